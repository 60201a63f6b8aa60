/*
 * Exports the selected billing orders as HL7 in several steps. It first creates or recalculates
 * their invoice charges, then splits the orders by the missing-information check. Each order that
 * passes gets an HL7 export log entry, all inserted in one batch, and the user is told the
 * messages will be created shortly. Orders that fail can then be viewed in a PDF rejection report.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.HL7ExportLogs;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingOrderExporter
    {
        /// <summary>
        /// HL7ExportType.Standard creates new charges, and any other value recalculates existing
        /// ones. The same value is also passed to the check and to every export log entry.
        /// </summary>
        private async Task CreateHL7ForInvoiceOrders(HL7ExportType hl7ExportType
        )
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var hl7ExportLogService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<HL7ExportLogService>())
            using (var invoiceChargeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceChargeServices>())
            using (var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                // The full order objects are kept, not only their ids, because the export log
                // entries are built from them.
                var billingOrdersSearch = this.GetSelectedOrders().ToList();
                var billingOrderIds = billingOrdersSearch.Select(x => x.Id).ToList();
                if (hl7ExportType == HL7ExportType.Standard)
                {
                    invoiceChargeServices.CreateChargesBySp(billingOrderIds);
                }
                else
                {
                    invoiceChargeServices.ReCalculateChargesBySp(billingOrderIds);
                }
                // CheckDftExportMissingInfo returns the orders that are still missing required results, so
                // those are the ones left out of the export.
                var hl7BillingExportMode = SettingsStore.GetBillingSetting().HL7BillingExportMode;
                var billingOrderListTask = Task.Run(() => billingOrderService.CheckDftExportMissingInfo(billingOrderIds, hl7BillingExportMode, hl7ExportType));
                var requiredResult = await billingOrderListTask;
                var requiredOrderIds = requiredResult.Select(x => x.OrderId).ToList();
                // Except keeps the selected ids the check did not return. For example, selecting
                // orders 1, 2 and 3 with 2 returned leaves 1 and 3. Except also drops duplicate
                // ids.
                var unprocessedBillingOrderIds = billingOrderIds.Except(requiredOrderIds).ToList();
                if (unprocessedBillingOrderIds.Any())
                {
                    var hl7ExportLogs = billingOrdersSearch.Where(x => unprocessedBillingOrderIds.Contains(x.Id)).Select(x => CreateHl7ExportLog(x, hl7ExportType)).ToList();
                    var createHl7TransactionQueueTask = Task.Run(() => hl7ExportLogService.Insert(hl7ExportLogs));
                    await createHl7TransactionQueueTask;

                    // The splash closes before the confirmation message appears.
                    SplashHelper.CloseSplash(true);
                    MessageDialogs.ShowMessage(Resources.Hl7CreatedShortly, ReviewStage.Draft, MessageBoxButtons.OK, "", reportGrid.Options);
                }

                if (requiredResult.Any())
                {
                    // The rejection report is built and shown only when the user answers Yes.
                    if (MessageDialogs.ShowMessage(() => Resources.OrderRejectionReportMessage, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", reportGrid.Options) == DialogResult.Yes)
                    {
                        WinFormsHelpers.ShowDialogTracked(ReportFactory.Instance.CreateReport<RequiredResultDTO>(requiredResult, ReportTypeEnum.OrderRejection, ReportFormat.PDF, null, null, null), reportGrid.Options);
                    }
                }
            }
        }
    }
}
