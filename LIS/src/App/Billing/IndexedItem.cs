/*
 * Pairs an item of any type with a row index; both are fixed at construction, and only the item's
 * own members can change afterwards.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System.Windows.Forms;

namespace App.Billing
{
    internal class IndexedItem<TItem>
    {
        private TItem _item;
        private int _rowIndex;

        public IndexedItem(TItem item, int rowIndex) 
        {
            Item = item;
            RowIndex = rowIndex;
        }

        public TItem Item
        {
            get => _item;
            private set => _item = value;
        }

        public int RowIndex 
        {
            get => _rowIndex;
            private set => _rowIndex = value; 
        }
    }
}
