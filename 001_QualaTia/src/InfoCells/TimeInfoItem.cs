/*
 * Time-of-day item that stores a DateTime as its tick count and shows it as 24-hour "HH:mm".
 */
using System;

namespace QualaTia.InfoCells
{
	public class TimeInfoItem : InfoItem
	{
		public TimeInfoItem(InfoProvider ip, string itemID, string itemGroup, string itemTitle, string descr, AlarmController ac) : base(ip, itemID, itemGroup, itemTitle, descr, TxtLib.mUnit_TimeHM, ac)
		{
		}

		public virtual void Set(DateTime dt)
		{
			// Skips the store when the same ticks are already set.
			if (base.Undefined || base.valLong != dt.Ticks)
			{
			base.Set(dt.Ticks, dt.ToString("HH:mm"));
			}
		}

		public override void Set(long ticks)
		{
			this.Set(new DateTime(ticks));
		}
	}
}
