/*
 * Generic holder pairing a value with the row and column where it sits in a grid.
 */
namespace App.Billing
{
    class Cell<T>
    {
        private int rowIndex;
        private int columnIndex;
        private T value;
        public int RowIndex { get => rowIndex; set => rowIndex = value; }
        public int ColumnIndex { get => columnIndex; set => columnIndex = value; }
        public T Value { get => value; set => this.value = value; }
    }
}
