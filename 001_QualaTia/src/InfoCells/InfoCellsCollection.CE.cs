/*
 * Marks a cell's InfoItem Explorable when the cell enters the collection and clears the flag when
 * it is removed, replaced or cleared, then delegates to Collection<T>.
 */
using System.Collections.ObjectModel;

using GarroTo.Controls;

namespace QualaTia.InfoCells
{
    #region InfoCellsCollection (class)
    //Одновременно загружающая/убирающая в/из ScanProcessor-ов задания рендерить эту ячейку данных.
    internal class InfoCellsCollection : Collection<InfoCell>
    {
        #region InfoCellsCollection overloads
        protected override void InsertItem(int index, InfoCell item)
        {
            // Cells with no Info are not added, so every stored cell has an Info for the other
            // overrides to use.
            if (item.Info == null)
                return;

            item.Info.Explorable = true;

            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Info.Explorable = false;

            base.RemoveItem(index);
        }

        protected override void SetItem(int index, InfoCell item)
        {
            // The old item is cleared before the new one is set, so a replacement that shares the
            // same Info stays Explorable.
            this[index].Info.Explorable = false;

            item.Info.Explorable = true;

            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            foreach (InfoCell cell in this)
            {
                cell.Info.Explorable = false;
            }

            base.ClearItems();
        }
        #endregion
    }
	#endregion 
}
