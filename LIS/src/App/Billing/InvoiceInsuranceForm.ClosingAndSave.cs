using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.ViewModels.InternalComments;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    // Members of InvoiceInsuranceForm that its pieces call and no piece declared, written from their callers and from
    // the same steps of InvoicePatientForm / InvoiceForm / InvoiceInsuranceForm2.
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        /// <summary>
        /// When the form really closes (OnClosing did not keep it open), the order locks it holds are given up.
        /// </summary>
        private void OnFormClosing(object sender, CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                formState.Dispose();
            }
        }

        /// <summary>
        /// Puts the loaded insurances of the given invoices in the list in place of the old rows; with
        /// sendNotifications their charges are loaded as well.
        /// </summary>
        private void ApplyFilter(IEnumerable<int> invoiceIds, IList<InvoiceInsuranceDTO> insurances, bool sendNotifications)
        {
            var idList = invoiceIds.ToList();
            invoiceInsurances.FilterRows(invoice => idList.Contains(invoice.Id));
            invoiceInsurances.AddRange(insurances);
            ReloadAll();
            if (sendNotifications)
            {
                processedCount = 0;
                BeginLoad(idList);
            }
        }

        /// <summary>
        /// The reloaded invoices whose job is not completed are scheduled again: their orders get the AutoSchedule
        /// billing mode and an active job, as InvoicePatientForm's MarkInvoicesAsBilled.
        /// </summary>
        private async Task SaveInvoicesAsync(IList<InvoiceInsuranceDTO> invoices)
        {
            var pending = invoices.Where(invoice => invoice.JobStatus != OrderRequisitionStatus.Completed).ToList();
            if (!pending.Any())
            {
                return;
            }

            var orderIds = pending.Select(invoice => invoice.Id).ToList();
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                await Task.Run(() =>
                {
                    orderService.UpdateBillingSystemStatus(BillingSystemStatus.AutoSchedule, orderIds);
                    orderService.UpdateOrderJobStatus(orderIds, OrderRequisitionStatus.Active);
                });
            }

            foreach (var invoice in pending)
            {
                invoice.BillingMode = BillingSystemStatus.AutoSchedule;
                invoice.JobStatus = OrderRequisitionStatus.Active;
            }
        }

        /// <summary>
        /// Creates the insurance invoices of the given orders from their active charges (ChargeClosure), at most the
        /// billing setting's number of diagnoses per invoice, and returns the ids the service created.
        /// </summary>
        private async Task<IList<int>> GetInsuranceIdsAsync(List<InvoiceInsuranceDTO> invoices)
        {
            var closure = new ChargeClosure
            {
                invoices = invoices,
                charges = invoices.Where(invoice => invoice.Charges != null)
                    .SelectMany(invoice => invoice.Charges)
                    .Where(charge => charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.ACTIVE)
                    .ToList(),
                batchSize = SettingsStore.GetBillingSetting().MaximumDXsAllowedPerInvoice,
                createdInvoiceIds = new List<int>()
            };
            return await Task.Run(closure.CreateInvoicesBySp);
        }

        /// <summary>
        /// Saves the position order of the charges of the listed invoices (as InvoiceInsuranceForm2's ReorderCharges).
        /// </summary>
        private void ReorderCharges()
        {
            var charges = invoiceInsurances.GetVisibleRows()
                .Where(invoice => invoice.Charges != null && invoice.Charges.Any())
                .SelectMany(invoice => invoice.Charges)
                .ToList();
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
            {
                service.ReorderCharges(charges);
            }
        }

        /// <summary>
        /// Internal comments of the selected invoices (as InvoiceForm's ShowCommentsDialog, at the insurance invoice
        /// location).
        /// </summary>
        private void ShowCommentsDialog(object sender, ItemClickEventArgs e)
        {
            IEnumerable<int> invoiceIds = invoiceInsurances.GetRowIds();
            if (!invoiceIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);
            using (var form = new CommentDialog())
            {
                form.SetCommentType(TypeComment.TabComment);
                form.LoadForLocation<OrderInternalCommentDTO, OrderInternalCommentGridDTO>(LocationType.CreateInvoiceInsuranceBill, ResourceStrings.GetString2(310034));
                form.SetSelectedIds(invoiceIds);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        /// <summary>
        /// State of OnAssignDiagnosisClick: the orders, the diagnosis service and the chosen diagnoses. One order gets
        /// its diagnoses replaced; several orders get the diagnoses added.
        /// </summary>
        private sealed class BillingStateContext
        {
            public List<int> OrderIds;
            public DiagnosisService DiagnosisManager;
            public List<int> DiagnosisCodes;

            internal void UpdateOrderDiagnosis()
            {
                DiagnosisManager.UpdateOrders(OrderIds.Single(), DiagnosisCodes);
            }

            internal void AddDiagnosisToOrderList()
            {
                DiagnosisManager.AddDiagnosisToOrder(OrderIds, DiagnosisCodes);
            }
        }

        /// <summary>
        /// The diagnoses already on the single order, preselected in the picker.
        /// </summary>
        private sealed class OrderDiagnosisLookup
        {
            public BillingStateContext OrderContext;
            public int OrderId;

            internal List<int> LoadOrderDiagnoses()
            {
                return OrderContext.DiagnosisManager.GetByOrder(OrderId).ToList();
            }
        }
    }
}
