using System.Collections.Generic;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor
    {
        /// <summary>
        /// The price of each charge as loaded, keyed by the charge row id, so later edits to its
        /// Price can be compared against it.
        /// </summary>
        private readonly Dictionary<int, decimal> originalChargePrices = new Dictionary<int, decimal>();
    }
}
