using System.Collections.Generic;

namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
        /// <summary>
        /// The order ids of one batch that LoadOrderBatch queries.
        /// </summary>
        private sealed class PendingIdsContext
        {
            public IEnumerable<int> Ids;
        }
    }
}
