/*
 * Stores InfoItem entries and finds one by ID with a linear scan, returning null when none
 * matches.
 */
using System.Collections.ObjectModel;

namespace QualaTia.InfoCells
{
	public class InfoCollection : Collection<InfoItem>
	{
		public InfoItem GetByID(string ID)
		{
			foreach (InfoItem ii in this)
			{
				if (ii.ID == ID)
					return ii;
			}
			return null;
		}
	}
}
