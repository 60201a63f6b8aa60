namespace App.Billing
{
    // Option the group screen sets on the panel (TestGroupForm).
    internal partial class BillingSummaryPanel
    {
        /// <summary>
        /// Rows keep the order the user drags them into: while reordering is allowed, sorting by a
        /// column header is turned off, since a column sort would override the dragged order.
        /// </summary>
        public bool AllowRowReorder
        {
            get => !gridView.OptionsCustomization.AllowSort;
            set => gridView.OptionsCustomization.AllowSort = !value;
        }
    }
}
