/*
 * Shows a numeric code as text by looking it up in a fixed string array, with out-of-range codes
 * shown as the unknown value.
 */
namespace QualaTia.InfoCells
{
	public class IndexedInfoItem : InfoItem
	{
		string[] strInfoValues;

		public IndexedInfoItem(InfoProvider ip, string itemID, string itemGroup, string itemTitle, string descr,
			string mUnit, string[] strValues, AlarmController ac)
			: base(ip, itemID, itemGroup, itemTitle, descr, mUnit, ac)
		{
			strInfoValues = strValues;
		}

		public override void Set(long i)
		{
			// With three strings, 2 shows the third one, while -1 or 3 show strUnknownValue.
			Set(i,
				(i >= 0 && i < strInfoValues.Length)
				? strInfoValues[i]
				: InfoItem.strUnknownValue
				);
		}
	}
}
