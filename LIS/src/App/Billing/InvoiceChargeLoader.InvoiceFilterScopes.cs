using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        /// <summary>
        /// Charges that are still pending and already saved (they carry an id).
        /// </summary>
        private bool IsChargePendingWithId(ChargeClientPatientDTO charge)
        {
            return charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.PENDING && charge.ChargeId > 0;
        }

        /// <summary>
        /// The job status 3 that keeps invoices out of the selection (see LoadInvoices); the text is
        /// read as ProcessOrderStatuses reads it, so a number or a status name both work.
        /// </summary>
        private bool IsJobStatusAlternate(InvoiceClientPatientDTO invoice)
        {
            return EnumHelper.StringToValue<OrderRequisitionStatus>(invoice.JobStatus) == (OrderRequisitionStatus)3;
        }

        private bool HasJobStatusNotThree(InvoiceClientPatientDTO invoice)
        {
            return !IsJobStatusAlternate(invoice);
        }

        private int SelectInvoiceKey(InvoiceClientPatientDTO invoice)
        {
            return invoice.Id;
        }

        /// <summary>
        /// The rows of the reloaded patients, which FilterRows removes before they are added again.
        /// </summary>
        private bool MatchesOrderFilter(InvoiceClientPatientDTO invoice, IEnumerable<int> patientIds)
        {
            return patientIds.Contains(invoice.Id);
        }

        /// <summary>
        /// The invoices of the given orders, as the first load reads them.
        /// </summary>
        private List<InvoiceClientPatientDTO> FetchFilteredInvoices(InvoiceClientService service, IEnumerable<int> orderIds)
        {
            return service.GetInvoicesByOrderIds(orderIds).ToList();
        }

        /// <summary>
        /// Fills the fetched invoices with their charges, like ApplyChargeFilter does for grid rows.
        /// </summary>
        private void RefreshFilteredInvoices(InvoiceClientService service, List<InvoiceClientPatientDTO> invoices)
        {
            var charges = service.GetChargesByOrderIds(invoices.Select(x => x.Id).ToList());
            foreach (var invoice in invoices.Where(x => charges.ContainsKey(x.Id)))
            {
                invoice.Charges = charges[invoice.Id];
                invoice.ChargesFullyLoaded = true;
            }
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Manual or automatic billing mode, the invoices the load passes on as selected.
            /// </summary>
            internal bool IsStandardBillingMode(InvoiceClientPatientDTO invoice)
            {
                return invoice.BillingMode == BillingSystemStatus.Manual || invoice.BillingMode == BillingSystemStatus.Automatic;
            }
        }

        /// <summary>
        /// Takes the billing locks of the orders; OrderIds keeps the ids that were locked.
        /// </summary>
        private sealed class OrderConcurrencyScope
        {
            public InvoiceChargeLoader Owner;

            public IEnumerable<int> OrderIds;

            internal IEnumerable<int> GetOrdersByIds()
            {
                OrderIds = Owner.GetOrdersByIds(OrderIds);
                return OrderIds;
            }
        }

        /// <summary>
        /// Maps each order already locked in the billing area to the name of its holder.
        /// </summary>
        private sealed class ConcurrencyAlertScope
        {
            public InvoiceChargeLoader Owner;

            public IEnumerable<int> OrderIds;

            internal Dictionary<int, string> CreateOrderLookup()
            {
                return Owner.changeTracker.GetLockOwners<Order>(OrderIds, ConcurrenceArea.Billing);
            }
        }

        private sealed class InvoiceFetchClosure
        {
            public InvoiceChargeLoader Owner;

            public InvoiceClientService InvoiceService;

            public List<int> OrderIds;

            internal List<InvoiceClientPatientDTO> FetchInvoices()
            {
                return InvoiceService.GetInvoicesByOrderIds(OrderIds).ToList();
            }
        }

        private sealed class ChargeAttacher
        {
            public InvoiceClientPatientDTO Invoice;

            internal bool HasSameId(InvoiceClientPatientDTO fetched)
            {
                return fetched.Id == Invoice.Id;
            }
        }

        private sealed class ChargeBatch
        {
            public List<ChargeClientPatientDTO> Charges;

            public List<int> BillingStatusIds;

            public List<int> SelectedInvoiceIds;

            internal bool IsSelectedInvoice(InvoiceClientPatientDTO invoice)
            {
                return SelectedInvoiceIds.Contains(invoice.Id);
            }
        }

        private sealed class PerDiemClosure
        {
            public ChargeBatch Selection;

            public PerDiemService PerDiemService;

            internal void AddToPerDiem()
            {
                PerDiemService.AddToPerDiem(Selection.Charges);
            }
        }

        private sealed class ChargePerdiemClosure
        {
            public ChargeBatch Selection;

            public InvoiceChargeServices InvoiceChargeService;

            internal void SetChargePerdiem()
            {
                InvoiceChargeService.SetChargePerdiem(Selection.Charges.Select(c => c.ChargeId).ToList());
            }
        }

        private sealed class BillingOrderRunner
        {
            public ChargeBatch Selection;

            public BillingOrderService BillingOrderService;

            internal void UpdateBillingStatus()
            {
                BillingOrderService.UpdateBillingStatus(Selection.BillingStatusIds);
            }
        }

        /// <summary>
        /// The submitted invoices' orders take the Invoiced job status the grid shows after.
        /// </summary>
        private sealed class ClientPatientSelection
        {
            public List<InvoiceClientPatientDTO> Invoices;

            public OrderService OrderService;

            internal void UpdateOrderStatuses()
            {
                OrderService.UpdateOrderJobStatus(Invoices.Select(x => x.Id).ToList(), OrderRequisitionStatus.Invoiced);
            }
        }

        private sealed class InvoiceApplyClosure
        {
            public InvoiceChargeLoader Owner;

            public List<InvoiceClientPatientDTO> Invoices;

            internal void ApplyInvoices()
            {
                Owner.ProcessOrderStatuses(Invoices);
            }
        }

        /// <summary>
        /// Keeps the selected ids in step with the filtered invoices.
        /// </summary>
        private sealed class InvoiceFilterContext
        {
            public InvoiceChargeLoader Owner;

            public IEnumerable<int> ExcludedOrderIds;

            internal void SelectInvoice(InvoiceClientPatientDTO invoice)
            {
                if (!Owner.selectedIds.Contains(invoice.Id))
                {
                    Owner.selectedIds.Add(invoice.Id);
                }
            }

            internal bool IsNotExcluded(InvoiceClientPatientDTO invoice)
            {
                return !ExcludedOrderIds.Contains(invoice.Id);
            }

            internal void DeselectInvoice(InvoiceClientPatientDTO invoice)
            {
                Owner.selectedIds.Remove(invoice.Id);
                invoice.IsSelected = false;
            }
        }
    }
}
