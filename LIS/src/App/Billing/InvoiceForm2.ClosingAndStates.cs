using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    // Members and state classes of InvoiceForm2 that its pieces use and no piece declared, written from their callers
    // and from the same steps of InvoiceForm3 / InvoicePatientForm.
    internal partial class InvoiceForm2 : ScannerForm
    {
        /// <summary>
        /// Closing handler, as InvoiceForm3's: while charges load the user is told so and the form stays open.
        /// </summary>
        private void HandleClosingAsync(object sender, CancelEventArgs e)
        {
            try
            {
                if (!e.Cancel)
                {
                    bool loading = loadTask != null && !loadTask.IsCompleted;
                    if (loading)
                    {
                        MessageDialogs.ShowMessage(ResourceStrings.GetString2(339129), ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                    }
                    e.Cancel = loading;
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Puts the reloaded invoices of the given ids in the grid in place of the old rows and clears the charge side
        /// (as InvoiceForm3's ApplySelection).
        /// </summary>
        private void ReplaceInvoiceRows(IList<InvoiceClientPatientDTO> loadedInvoices, List<int> ids)
        {
            invoices.FilterRows(invoice => ids.Contains(invoice.Id));
            invoices.AddRange(loadedInvoices);
            RefreshInvoiceView();
            invoiceEditEntity.UnSelectAllRow();
            chargeEditEntity.Clear();
        }

        private sealed partial class OrderEntryContext
        {
            internal List<int> LoadTags()
            {
                return Orders.GetTags(IdList.First()).ToList();
            }

            internal void SaveTags()
            {
                Orders.UpdateTags(IdList, Context.GetIds());
            }
        }

        /// <summary>
        /// State of InvoicePatientsAsync: the patient invoices are created for the active charges.
        /// </summary>
        private sealed class InvoiceCreationState
        {
            public List<InvoiceClientPatientDTO> Patients;
            public List<ChargeClientPatientDTO> Charges;
            public List<int> SelectedIds;

            internal IList<int> CreateAndMarkInvoices()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
                {
                    return service.CreateInvoices(Patients, Charges);
                }
            }

            internal bool IsSelectedInvoice(InvoiceClientPatientDTO invoice)
            {
                return SelectedIds.Contains(invoice.Id);
            }
        }

        /// <summary>
        /// State of LoadSelectedIdsAsync, as InvoiceForm3's LoadContext: the requested ids, those not locked elsewhere
        /// and the invoices loaded for them.
        /// </summary>
        private sealed class ResetInvoiceRowsState
        {
            public InvoiceForm2 Form;
            public IEnumerable<int> SelectedIds;
            public List<int> OrderIds;
            public IList<InvoiceClientPatientDTO> Invoices;

            internal IEnumerable<int> LoadOrderIds()
            {
                return Form.clientPatientCache.AcquireLocks<Order>(OrderIds, ConcurrenceArea.Order);
            }

            internal void ResetInvoiceRows()
            {
                Form.invoices.AddRange(Invoices);
                Form.RefreshInvoiceView();
                Form.invoiceEditEntity.UnSelectAllRow();
                Form.chargeEditEntity.Clear();
            }
        }

        /// <summary>
        /// State of GetAndSaveOrders: takes the order locks of this form for the ids it goes on with.
        /// </summary>
        private sealed class FilterContext
        {
            public InvoiceForm2 Form;
            public List<int> OrderIds;

            internal IEnumerable<int> GetOrderIds()
            {
                return Form.clientPatientCache.AcquireLocks<Order>(OrderIds, ConcurrenceArea.Order);
            }
        }

        /// <summary>
        /// State of BuildOrderLookupAsync: the orders of the ids that another session holds, with who holds them.
        /// </summary>
        private sealed class BuildLookupClosure
        {
            public InvoiceForm2 Form;
            public IEnumerable<int> OrderIds;

            internal Dictionary<int, string> GetOrderNames()
            {
                return Form.clientPatientCache.GetLockOwners<Order>(OrderIds, ConcurrenceArea.Order);
            }
        }

        /// <summary>
        /// State of ShowRequiredResultsReport: the missing information of the invoices is added to the required
        /// results before the report is built.
        /// </summary>
        private sealed class ExtraInfoState
        {
            public IList<RequiredResultDTO> RequiredResults;
            public IEnumerable<int> InvoiceIds;
            public MissingInformationServices MissingInfoService;

            internal void ApplyExtraInfo()
            {
                var results = RequiredResults;
                MissingInfoService.SetExtraInfoRequiredResult(ref results, InvoiceIds);
                RequiredResults = results;
            }
        }

        /// <summary>
        /// State of ApplyChargeGroups: the loaded charges go into their invoice rows, on the UI thread.
        /// </summary>
        private sealed class ChargeLoadState
        {
            public InvoiceForm2 Form;
            public Dictionary<int, List<ChargeClientPatientDTO>> ChargesByInvoice;

            internal void LoadCharges()
            {
                foreach (var invoice in Form.invoices.GetRowList())
                {
                    if (ChargesByInvoice.TryGetValue(invoice.Id, out var invoiceCharges))
                    {
                        invoiceCharges.ForEach(charge => charge.Parent = invoice);
                        invoice.Charges = invoiceCharges;
                        DelegateCache.Instance.MarkChargesLoaded(invoice);
                    }
                }

                Form.invoices.RefreshView();
            }
        }

        /// <summary>
        /// State of MultipleCreatedInvoice: the selected active charges are added to per diem billing and the billing
        /// status of their orders is recomputed.
        /// </summary>
        private sealed class PerDiemPostingState
        {
            public List<ChargeClientPatientDTO> Charges;
            public List<int> OrderIds;

            internal void PostChargesToPerDiem()
            {
                using (var perDiemService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PerDiemService>())
                {
                    perDiemService.AddToPerDiem(Charges);
                }

                using (var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
                {
                    billingOrderService.UpdateBillingStatus(OrderIds);
                }
            }
        }

        /// <summary>
        /// State of RefreshInvoices: the orders of the submitted invoices are marked viewed and their jobs as wrapping
        /// done (as InvoicePatientForm's SubmitInvoices).
        /// </summary>
        private sealed class BillingStatusState
        {
            public List<InvoiceClientPatientDTO> Invoices;
            public OrderService Orders;

            internal void SetBillingSystemStatus()
            {
                var orderIds = Invoices.Select(invoice => invoice.Id).ToList();
                Orders.UpdateBillingSystemStatus(BillingSystemStatus.Viewed, orderIds);
                Orders.UpdateOrderJobStatus(orderIds, OrderRequisitionStatus.WrappingDone);
            }
        }

        /// <summary>
        /// State of AddDiagnosis: the chosen diagnoses are added to the selected orders.
        /// </summary>
        private sealed class DiagnosisContext
        {
            public List<int> OrderIds;
            public List<int> DiagnosisIds;
            public DiagnosisService Diagnoses;

            internal void AddDiagnosesToOrders()
            {
                Diagnoses.AddDiagnosisToOrder(OrderIds, DiagnosisIds);
            }
        }
    }
}
