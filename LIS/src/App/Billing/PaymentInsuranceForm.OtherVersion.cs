// Another version's members of PaymentInsuranceForm: they use ManagerFactory, IBOPaymentInsuranceCharges, Filter<,>, PaymentInsuranceService.CheckCardBillUsedShift, which exist nowhere; nothing in the program calls them. Out of the build (README).
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Domain.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;

using DataTransferObjectParam = MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO;
using DataTransferObject = MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO;
using EntityParamater = MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments.BillingPaymentCharges;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        private async Task ReloadChargesAsync(IEnumerable<int> resultIds)
        {
            Filter<EntityParamater, int> filter = new Filter<EntityParamater, int>(x => resultIds.Contains(x.Id));
            IBOPaymentInsuranceCharges manager = ManagerFactory.Instance.GetManager<IBOPaymentInsuranceCharges>();
            // Each entry returned maps an id to an invoice value; an empty result means no
            // conflicts and nothing is logged.
            Dictionary<int, string> resultData = await manager.ReassignInsuranceChargesBalance(filter);

            if (!resultData.Any())
                return;

            this.ShowConcurrencyErrors(resultData);
        }
        private static async Task CheckCardBillUsedShiftAsync(List<PaymentInsuranceDTO> currentPayments)
        {
            using (var paymentInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>())
            {
                await Task.Run(() => paymentInsuranceService.CheckCardBillUsedShift(currentPayments));
            }
        }

        private async Task ProcessSelectedInvoicesAsync(IEnumerable<int> selected_objects)
        {
            // The service stays open until every await below completes, including the charge
            // loading.
            using (var invoiceInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
            {
                List<int> invoiceIds = await Task.Run(() => System.Linq.Enumerable.ToList(invoiceInsuranceService.GetInvoicesIdsWithPendingReviewPayments()));

                List<int> selectedIds = System.Linq.Enumerable.ToList(selected_objects);
                // Only selected invoices that are also pending review count as already used; an
                // empty intersection skips the prompt and loads every selection.
                List<int> usedPaymentIds = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Intersect(selectedIds, invoiceIds));

                if (System.Linq.Enumerable.Any(usedPaymentIds))
                {
                    DialogResult result = MessageDialogs.ShowMessage(ResourceStrings.GetString2(410825), ResourceStrings.GetString2(410987), ResourceStrings.GetString2(411008), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.AbortRetryIgnore, "", this.ParentForm, SwitchState.Off);

                    switch (result)
                    {
                        // Abort reloads the used invoices and only loads the rest; when every
                        // selected invoice was used, nothing more is loaded.
                        case DialogResult.Abort:
                            List<int> unusedPaymentIds = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Except(selectedIds, usedPaymentIds));
                            await this.ReloadChargesAsync(usedPaymentIds);
                            if (System.Linq.Enumerable.Any(unusedPaymentIds))
                            {
                                await this.LoadChargesAsync(unusedPaymentIds);
                            }
                            break;
                        // Retry loads all selected invoices, including the ones pending review.
                        case DialogResult.Retry:
                            await this.LoadChargesAsync(selectedIds);
                            break;
                        // Any other answer, such as Ignore or closing the dialog, loads nothing.
                        default:
                            break;
                    }
                }

                else
                {
                    await this.LoadChargesAsync(selectedIds);
                }
            }
        }
    }
}
