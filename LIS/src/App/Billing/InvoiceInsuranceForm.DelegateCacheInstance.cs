/*
 * Provides small per-item callbacks, shared through one static instance, that map invoices and
 * key-value entries to values or mark invoices for loading their charges.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public DelegateCache()
            {
            }

            internal int GetInvoiceId(InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Sets the charge-load flag and the pending job status together, so every invoice
            /// passed here ends in the same state.
            /// </summary>
            internal void PrepareForChargeLoad(InvoiceInsuranceDTO invoice)
            {
                invoice.LoadCharges = true;
                invoice.JobStatus = OrderRequisitionStatus.Pending;
            }

            /// <summary>
            /// Keeps only the string side of the pair and drops the integer key.
            /// </summary>
            internal string GetEntryValue(KeyValuePair<int, string> entry)
            {
                return entry.Value;
            }
        }
    }
}
