using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        /// <summary>
        /// No load started, or a finished load (including a faulted or cancelled one), counts as
        /// not loading (as in InvoiceInsuranceForm).
        /// </summary>
        private bool IsLoading => loadTask != null && !loadTask.IsCompleted;

        /// <summary>
        /// Closing handler, as the other invoice screens' OnClosing: while charges load the user is
        /// told so and the form stays open.
        /// </summary>
        private void OnFormClosing(object sender, CancelEventArgs e)
        {
            try
            {
                if (!e.Cancel)
                {
                    bool loading = IsLoading;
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
        /// Row indicator draw of the invoice grid, as InvoiceForm2's: the status image is set once
        /// the row's data is loaded, through RowIndicatorContext.
        /// </summary>
        private void OnRowIndicatorCustomDraw(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            var state = new RowIndicatorContext { DrawArgs = e };
            var view = sender as GridView;
            view.EnsureRowLoaded(state.DrawArgs.RowHandle, state.SetRowIndicatorImage);
        }

        /// <summary>
        /// Cases of the given orders, fetched off the UI thread (as LoadCanceledTestsAsync).
        /// </summary>
        private Task<IList<CaseOrderDTO>> LoadCaseOrdersAsync(IEnumerable<int> orderIds)
        {
            var loader = new CaseOrderLoader { OrderIds = orderIds };
            return Task.Run(new Func<IList<CaseOrderDTO>>(loader.FetchCasesByOrder));
        }

        /// <summary>
        /// Sets the status of the given charges off the UI thread (as InvoiceForm2's overload).
        /// </summary>
        private Task SetChargeStatusAsync(IEnumerable<int> chargeIds, BillingChargeStatus status)
        {
            var state = new ChargeStatusState { ChargeIds = chargeIds, Status = status };
            return Task.Run(new Action(state.UpdateChargeStatus));
        }

        private sealed class ChargeStatusState
        {
            public IEnumerable<int> ChargeIds;
            public BillingChargeStatus Status;

            internal void UpdateChargeStatus()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                {
                    service.UpdateStatus(ChargeIds, Status);
                }
            }
        }

        /// <summary>
        /// State of ApplyChargesAsync: creates the patient invoices for the pending charges (as
        /// InvoiceForm's patient invoicing does), then matches the rows whose ids were invoiced.
        /// </summary>
        private sealed class InvoiceCreator
        {
            public List<InvoiceClientPatientDTO> invoices;
            public List<ChargeClientPatientDTO> charges;
            public List<int> ids;

            internal void CreateInvoices()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
                {
                    service.CreatePatientInvoices(invoices, charges);
                }
            }

            internal bool IsInIdList(InvoiceClientPatientDTO invoice)
            {
                return ids.Contains(invoice.Id);
            }
        }

        /// <summary>
        /// State of OnCheckRequiredResultsClick: the missing-information check of the listed
        /// invoices through the patient invoice service.
        /// </summary>
        private sealed class MissingInfoChecker
        {
            public List<InvoiceClientPatientDTO> invoices;
            public InvoicePatientService invoiceService;

            internal List<RequiredResultDTO> CheckMissingInfo()
            {
                return invoiceService.CheckMissingInfo(invoices);
            }
        }

        /// <summary>
        /// Per-invoice matcher of LoadInvoiceDetailsAsync: case orders and cancelled tests belong to
        /// the invoice when they carry its order id (as InvoiceForm2's matchers).
        /// </summary>
        private sealed class CaseOrderMatcher
        {
            public InvoiceClientPatientDTO invoice;

            internal bool MatchesCaseOrderC(CaseOrderDTO caseOrder)
            {
                return caseOrder.OrderId == invoice.OrderId;
            }

            internal bool MatchesCaseOrderD(CaseOrderDTO caseOrder)
            {
                return caseOrder.OrderId == invoice.OrderId;
            }

            internal bool MatchesCanceledTestAlt(OrderCanceledTestDTO canceledTest)
            {
                return canceledTest.OrderId == invoice.OrderId;
            }
        }
    }
}
