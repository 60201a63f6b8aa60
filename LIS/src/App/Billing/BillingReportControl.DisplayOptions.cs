using DevExpress.XtraEditors;

namespace App.Billing
{
    internal partial class BillingReportControl : XtraUserControl
    {
        /// <summary>
        /// A grid embedded in a host form shows no top panel of its own; the host carries it.
        /// </summary>
        public bool IsEmbedded
        {
            get { return !topPanel.Visible; }
            set { topPanel.Visible = !value; }
        }

        /// <summary>
        /// Shows or hides the dock that holds the grid's toolbar.
        /// </summary>
        public bool ShowToolbar
        {
            get { return standaloneDock.Visible; }
            set { standaloneDock.Visible = value; }
        }

        /// <summary>
        /// Lets the user edit the grid's cells; callers turn it off where an edit could reach
        /// more than one row of the same test.
        /// </summary>
        public bool AllowBulkEdit
        {
            get { return gridView.OptionsBehavior.Editable; }
            set { gridView.OptionsBehavior.Editable = value; }
        }

        /// <summary>
        /// True while the grid's cells can be edited.
        /// </summary>
        public bool IsEditable
        {
            get { return gridView.OptionsBehavior.Editable; }
        }

        /// <summary>
        /// Shows the grid's loading panel while data is fetched, and hides it again.
        /// </summary>
        public void SetLoading(bool loading)
        {
            gridView.LoadingPanelVisible = loading;
        }
    }
}
