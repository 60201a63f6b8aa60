using MIVITIX.Core.DataTransferObjects.Results;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        private sealed partial class DelegateCache
        {
            // Cached non-null filter for the run results of an order (IsValidRunChanged check).
            public static System.Func<EditableResult, bool> TestRunIsValid;

            // Results of an order, read by the run-change check.
            internal IEnumerable<EditableResult> SelectResultsAlt(RatioOrderResult order)
            {
                return order.Results;
            }
        }
    }
}
