/*
 * Prepares billing orders for HL7 export from the orders currently in the search source. Charges
 * are first created or recalculated, then a check returns the orders that still lack required
 * information. Only the remaining orders get HL7 export log rows. The user is then offered a PDF
 * rejection report of the orders that were held back.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingOrderActions
    {
        /// <summary>
        /// ارسال سفارشات از طریق لاگ های اچ ال هفت
        /// </summary>
        private async Task SendOrdersHl7Async(HL7ExportType exportType)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725));

            // All three services come from the provider service and are disposed when the block
            // ends.
            using (var hl7LogService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.HL7ExportLogs.HL7ExportLogService>())
            using (var chargeService = GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceChargeServices>())
            using (var billingOrderService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<BillingOrderService>())
            {
                // The list is built once and reused, both for the id list and for building log
                // rows.
                var orders = orderSearchSource.GetItems().ToList();
                var OrderIds = orders.Select(x => x.Id).ToList();
                // FirstBilling creates new charges; every other export type recalculates charges
                // for the same ids.
                if (exportType == HL7ExportType.FirstBilling)
                    chargeService.CreateChargesBySp(OrderIds);
                else
                    chargeService.ReCalculateChargesBySp(OrderIds);

                // The configured export mode controls what the missing-information check requires.
                var testExportMode = SettingsStore.GetBillingSetting().HL7BillingExportMode;

                // Each returned row is an order still lacking a required result. Its
                // OrderId is matched against the selected ids below.
                var results = await Task.Run(() => billingOrderService.CheckDftExportMissingInfo(OrderIds, testExportMode, exportType));

                // These are the ids of orders that failed the check, not orders that are ready.
                var okChargeIds = results.Select(t => t.OrderId).ToList();
                // Example: selected ids [1,2,3] with one result for order 2 gives [1,3]. Except
                // also removes duplicate ids.
                var ExportedOrderIds = OrderIds.Except(okChargeIds).ToList();
                if (ExportedOrderIds.Any())
                {
                    // Builds one export log per passing order with the cached factory delegate.
                    var Logs = orders.Where(o => ExportedOrderIds.Contains(o.Id))
                        .Select(DelegateCache.Instance.CreateHl7ExportLog)
                        .ToList();
                    await Task.Run(() => hl7LogService.Insert(Logs));

                    // The splash closes before the confirmation dialog so it does not cover it.
                    SplashHelper.CloseSplash(true);
                    MessageDialogs
                        .ShowMessage(LIS.Properties.Resources.Hl7CreatedShortly, ReviewStage.Draft, MessageBoxButtons.OK, "", gridEditor.ParentForm);
                }

                if (results.Any())
                {
                    // Choosing Yes opens the pre-rejection PDF built from the failed rows.
                    if (MessageDialogs
                        .ShowMessage(() => LIS.Properties.Resources.OrderRejectionReportMessage, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", gridEditor.ParentForm) == DialogResult.Yes)
                    {
                        WinFormsHelpers
                            .ShowDialogTracked(ReportFactory.Instance.CreateReport(results, ReportTypeEnum.PreRejectionReceptBtn, ReportFormat.PdfFile), gridEditor.ParentForm);
                    }
                }
            }
        }
    }
}
