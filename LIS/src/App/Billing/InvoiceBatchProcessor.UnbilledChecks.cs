using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        /// <summary>
        /// An invoice is unbilled while it is not waived and has not been handed to the refresh
        /// loop yet (the same test ChargeRefreshContext.IsUnbilled makes).
        /// </summary>
        private bool IsInvoiceUnbilled(InvoiceClientPatientDTO invoice)
        {
            return !processedIds.Contains(invoice.Id) && invoice.JobStatus != EnumHelper.ValueToString(OrderRequisitionStatus.Waived, true);
        }

        /// <summary>
        /// True when the invoice has charges and every one of them is cancelled.
        /// </summary>
        private bool AllChargesCancelled(InvoiceClientPatientDTO invoice)
        {
            return invoice.Charges.Any() && invoice.Charges.All(charge => charge.ChargeStatus == BillingChargeStatus.Cancelled);
        }

        private bool IsChargeUnbilled(InvoiceClientPatientDTO invoice)
        {
            return IsInvoiceUnbilled(invoice);
        }

        /// <summary>
        /// Puts the charges read back for each finished order on its invoice row, re-links and
        /// re-checksums them, and drops the order from the pending ids.
        /// </summary>
        private void ApplyChargesByOrder(Dictionary<int, List<ChargeClientPatientDTO>> chargesByOrder)
        {
            foreach (KeyValuePair<int, List<ChargeClientPatientDTO>> entry in chargesByOrder)
            {
                var scope = new IdComparer { TargetId = entry.Key, Owner = this };
                InvoiceClientPatientDTO invoice = fieldAccess.GetRows().FirstOrDefault(scope.MatchesInvoiceId);
                if (invoice != null)
                {
                    var assignment = new ChargeAssignmentContext { Invoice = invoice, IdScope = scope };
                    entry.Value.ForEach(assignment.AssignParentAndChecksum);
                    invoice.Charges = entry.Value;
                    invoice.CheckSum = ComputeInvoiceChecksum(invoice);
                }
                pendingIds.RemoveAll(scope.MatchesId);
            }
            fieldAccess.RefreshView();
        }

        private async void OnChargeGridReload(object sender, EventArgs e)
        {
            await ReloadAsync(false);
        }

        private sealed partial class BillingMarkState
        {
            public InvoiceBatchProcessor Owner;

            public List<InvoiceClientPatientDTO> InvoiceList;
        }

        private sealed class InvoiceFetchContext
        {
            public MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoicePatientService InvoiceService;

            public List<int> OrderIds;

            internal List<InvoiceClientPatientDTO> FetchInvoices()
            {
                return InvoiceService.GetInvoicesByOrderIds(OrderIds).ToList();
            }
        }

        private sealed class InvoiceMatchContext
        {
            public InvoiceClientPatientDTO SelectedInvoice;

            internal bool IsSameInvoice(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id == SelectedInvoice.Id;
            }
        }

        private sealed partial class DelegateCache
        {
            internal static Func<ChargeClientPatientDTO, int> ChargeCodeKey;

            internal bool IsInvoiceClosed(InvoiceClientPatientDTO invoice)
            {
                return !invoice.IsOpen;
            }

            internal int GetChargeIdKey(ChargeClientPatientDTO charge)
            {
                return charge.Id;
            }

            internal IEnumerable<ChargeClientPatientDTO> SelectChargeList(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool IsBillableCharge(ChargeClientPatientDTO charge)
            {
                // The sensitivity editor takes the sensitivity charges only.
                return charge.ChargeType == BillingCharge.Sensitivity;
            }

            internal int GetChargeId(ChargeClientPatientDTO charge)
            {
                return charge.ChargeId;
            }

            internal int SelectPatientId(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int SelectInvoiceIdKey(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int WrapClientId(InvoiceClientPatientDTO invoice)
            {
                return invoice.ClientId;
            }

            internal int GetInvoicePatientId(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceIdValue(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }
        }
    }
}
