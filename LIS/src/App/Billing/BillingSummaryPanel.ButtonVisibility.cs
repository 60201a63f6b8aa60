using DevExpress.XtraBars;

namespace App.Billing
{
    partial class BillingSummaryPanel
    {
        /// <summary>
        /// Shows or hides the toolbar's add (new record) item.
        /// </summary>
        public bool ShowNewButton
        {
            get { return addItem.Visibility != BarItemVisibility.Never; }
            set { addItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
        }

        /// <summary>
        /// Shows or hides the toolbar's delete item.
        /// </summary>
        public bool ShowDeleteButton
        {
            get { return deleteItem.Visibility != BarItemVisibility.Never; }
            set { deleteItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
        }

        /// <summary>
        /// Shows or hides the toolbar's export item (HideToolbarItems hides it together with print).
        /// </summary>
        public bool ShowExportButton
        {
            get { return exportItem.Visibility != BarItemVisibility.Never; }
            set { exportItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
        }
    }
}
