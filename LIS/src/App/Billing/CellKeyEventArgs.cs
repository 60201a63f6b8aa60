/*
 * Key event data that adds a grid cell position to the pressed keys: the key data goes to
 * KeyEventArgs, while the column and row indexes are fixed at construction.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System.Windows.Forms;

namespace App.Billing
{
    internal class CellKeyEventArgs : KeyEventArgs
    {
        private int _columnIndex;
        private int _rowIndex;

        public CellKeyEventArgs(Keys keyData, int columnIndex, int rowIndex) : base(keyData)
        {
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
        }

        public int ColumnIndex 
        {
            get => _columnIndex;
            private set => _columnIndex = value;
        }

        public int RowIndex 
        {
            get => _rowIndex;
            private set => _rowIndex = value; 
        }
    }
}
