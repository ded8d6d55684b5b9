/*
 * Formats a duration in seconds as minutes and seconds below one hour, or as hours and minutes
 * from one hour up, and switches the unit to match. NaN makes the value undefined, and tick counts
 * are converted to seconds first.
 */
namespace QualaTia.InfoCells
{
	using System;

	public class ShortTimeSpanInfoItem : InfoItem
	{
		public ShortTimeSpanInfoItem(InfoProvider ip, string itemID, string itemGroup, string itemTitle, string descr,
			AlarmController ac)
			: base(ip, itemID, itemGroup, itemTitle, descr, TxtLib.mUnit_TimeMS, ac)
		{
		}

		public override void Set(double Seconds)
		{
			string strMesureUnit;
			string strValue;

			if (double.IsNaN(Seconds))
			{
				Undef();
				return;
			}
			// 3599.9 stays in minute:second form, while 3600 switches to hours. The cast to long
			// drops the fraction.
			if (Seconds >= 3600.0)
			{
				strMesureUnit = TxtLib.mUnit_TimeHM;
				strValue = GarroTo.Tools.StrUtils.Seconds2HrMinStr((long)Seconds);
			}
			else
			{
				strMesureUnit = TxtLib.mUnit_TimeMS;
				strValue = GarroTo.Tools.StrUtils.Seconds2MinSecStr((long)Seconds);
			}

			Set(Seconds, strValue);
			lock (theLocker) { propMesureUnit = strMesureUnit; }
		}

		public override void Set(long Seconds)
		{
			Set((double)Seconds);
		}

		public virtual void SetTicks(long Ticks)
		{
			// One second is TimeSpan.TicksPerSecond ticks, which is 10,000,000.
			Set((double)Ticks / TimeSpan.TicksPerSecond);
		}
	}
}
