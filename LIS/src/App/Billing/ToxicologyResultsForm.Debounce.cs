namespace App.Billing
{
    internal partial class ToxicologyResultsForm
    {
        /// <summary>
        /// How long DrainBarcodeQueueAsync waits after a scan before loading, so a burst of scans is
        /// handled by one load.
        /// </summary>
        private const int _debounceInMillisecond = 500;
    }
}
