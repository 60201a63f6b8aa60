/*
 * Holds a column's caption text and whether the column is shown.
 */
namespace App.Billing
{
    internal class ColumnDescriptor
    {
        public bool Visible { get; set; }
        public string Text { get; set; }
    }
}
