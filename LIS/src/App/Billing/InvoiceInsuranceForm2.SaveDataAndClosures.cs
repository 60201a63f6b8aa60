using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    // Members of InvoiceInsuranceForm2 that its pieces call and no piece declared, written from their callers
    // (the same steps as InvoicePatientForm's).
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        private bool IsBillingModeNone(InvoiceInsuranceDTO invoice)
        {
            return invoice.BillingMode == BillingSystemStatus.None;
        }

        private bool IsInsuranceInfoComplete(InvoiceInsuranceDTO invoice)
        {
            return invoice.MissingType == MissingTypes.Accepted;
        }

        /// <summary>
        /// Reloads the given orders' invoices from the service and puts them in the grid in place of the old rows.
        /// </summary>
        private async Task SaveData(IEnumerable<int> orderIds)
        {
            var filter = new IdSetFilter { Ids = orderIds.ToList(), OwnerForm = this };
            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
            {
                var loader = new InvoiceLoader { InvoiceService = invoiceService, Filter = filter };
                var invoices = await Task.Run(loader.LoadInvoices);
                invoiceGrid.FilterRows(filter.IsIncluded);
                invoiceGrid.AddRange(invoices);
                UpdateChargeChecksums(invoices);
                UpdateInvoiceChecksums(invoices);
            }
        }

        /// <summary>
        /// Puts the reloaded charges of the orders whose jobs ended into their invoice rows.
        /// </summary>
        private void UpdateChargesByOrder(Dictionary<int, List<ChargeInsuranceDTO>> chargesByOrder)
        {
            foreach (var invoice in invoiceGrid.GetRowList())
            {
                if (chargesByOrder.TryGetValue(invoice.Id, out var charges))
                {
                    var matcher = new InvoiceIdMatcher { InvoiceId = invoice.Id, OwnerForm = this };
                    var assigner = new ChargeParentAssigner { Invoice = invoice, IdMatcher = matcher };
                    charges.ForEach(assigner.AssignParentAndChecksum);
                    invoice.Charges = charges;
                }
            }

            invoiceGrid.RefreshView();
        }

        /// <summary>
        /// The refresh button saves the charges of the selected invoices.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            SaveCharges();
        }

        private sealed partial class RecordIdHolder
        {
            public InvoiceInsuranceForm2 Owner;
            public IEnumerable<int> ExistingIds;
        }

        private sealed partial class InvoiceLoader
        {
            internal List<InvoiceInsuranceDTO> LoadInvoices()
            {
                return InvoiceService.GetInvoicesByOrderIds(Filter.Ids).ToList();
            }
        }

        /// <summary>
        /// State of UpdateSelectedCharges: the selected charges are cancelled, and the orders whose charges are then all
        /// cancelled get their billing status recomputed.
        /// </summary>
        private sealed class ChargeStatusUpdate
        {
            public ChargeService ChargeService;
            public BillingOrderService BillingOrderService;
            public List<int> ChargeIds;
            public List<int> BillingOrderIds;

            internal void UpdateChargeStatus()
            {
                ChargeService.UpdateStatus(ChargeIds, BillingChargeStatus.Cancelled);
            }

            internal void UpdateBillingOrderStatus()
            {
                BillingOrderService.UpdateBillingStatus(BillingOrderIds);
            }

            internal bool ContainsBillingOrderId(InvoiceInsuranceDTO invoice)
            {
                return BillingOrderIds.Contains(invoice.Id);
            }
        }

        /// <summary>
        /// State of WaiveSelectedCharges: the order ids captured before the waiver.
        /// </summary>
        private sealed class InsuranceInvoiceBatch
        {
            public List<int> OrderIds;

            internal bool ContainsOrderId(InvoiceInsuranceDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }
        }

        /// <summary>
        /// As InvoicePatientForm's ChargeData: charges are waived before the billing status is recomputed.
        /// </summary>
        private sealed class ChargeWaiver
        {
            public InsuranceInvoiceBatch OrderIdFilter;
            public ChargeService Charges;
            public BillingOrderService OrderBilling;

            internal void WaiveAndUpdateBilling()
            {
                Charges.WaiveOrderCharges(OrderIdFilter.OrderIds);
                OrderBilling.UpdateBillingStatus(OrderIdFilter.OrderIds);
            }
        }

        /// <summary>
        /// State of SaveCharges: the charges shown are saved for the selected orders.
        /// </summary>
        private sealed class LoadContext
        {
            public List<int> OrderIds;
            public List<ChargeInsuranceDTO> OrderCharges;
            public InvoiceInsuranceService InvoiceInsuranceService;

            internal void SaveOrderCharges()
            {
                InvoiceInsuranceService.UpdateOrderCharges(OrderIds, OrderCharges);
            }
        }

        private sealed partial class DelegateCache2
        {
            internal int GetInvoiceId(InvoiceInsuranceDTO invoice) => invoice.Id;
            internal int GetInvoiceRowId(InvoiceInsuranceDTO invoice) => invoice.Id;

            /// <summary>
            /// True when the invoice has charges and every one of them is cancelled.
            /// </summary>
            internal bool AllChargesMatchStatus(InvoiceInsuranceDTO invoice) => invoice.Charges != null && invoice.Charges.Any() && invoice.Charges.All(charge => charge.ChargeStatus == BillingChargeStatus.Cancelled);
        }
    }
}
