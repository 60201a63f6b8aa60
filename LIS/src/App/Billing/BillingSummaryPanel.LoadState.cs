namespace App.Billing
{
    // Display option the designers set on the panel (WorksheetForm).
    internal partial class BillingSummaryPanel
    {
        /// <summary>
        /// The saved-layout picker (load a saved grid state) is shown in the panel's header, as
        /// InitializeAsync shows it.
        /// </summary>
        public bool LoadState
        {
            get => layoutPanel.Visible;
            set => layoutPanel.Visible = value;
        }
    }
}
