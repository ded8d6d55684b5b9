/*
 * Boolean info item that shows its value with the two-element false/true label array given at
 * construction instead of the default True/False strings.
 */
namespace QualaTia.InfoCells
{
	public class BoolInfoItem : InfoItem
	{
		private string[] falseTrueStrings;

		public BoolInfoItem(InfoProvider ip, string itemID, string itemGroup, string itemTitle, string descr, string[] FalseTrueStrings, AlarmController ac) : base(ip, itemID, itemGroup, itemTitle, descr, "", ac)
		{
			this.falseTrueStrings = FalseTrueStrings;
		}

		public override void Set(bool b)
		{
			base.Set(b, this.falseTrueStrings);
		}
	}
}
