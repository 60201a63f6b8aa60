/*
 * Runs two bulk actions on the orders selected in the grid: recreating their billing and queuing
 * HL7 exports. Both collect the selected order ids and show a splash that locks the parent form
 * while the work runs. The splash is closed before the results are shown. The export path creates
 * or recalculates charges first, then checks which orders lack required information, logs only the
 * complete ones and offers a report of the rest.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.HL7ExportLogs;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        /// <summary>
        /// Sends every selected order to BillingOrdersForm.ProcessOrdersAsync with
        /// BillingStatus.Recreate and shows the dialog it returns.
        /// </summary>
        private async void RecreateBillingTaskAll()
        {
            var list = GetSelectedOrders().ToList();
            // If no orders are selected, nothing is processed and no splash is shown.
            if (list.Any()!)
            {
                var orderIds = list.Select(x => x.Id).ToList();
                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, Resources.Database_processing, null, false, false, ParentFormState.Locked);
                var result = await BillingOrdersForm.ProcessOrdersAsync(orderIds, BillingStatus.Recreate, false);
                // The finally block disposes the returned result even if showing the dialog
                // throws.
                try
                {
                    SplashHelper.CloseSplash(true);
                    var answerResult = WinFormsHelpers.ShowDialogTracked(result, reportGrid.Options);
                }
                finally
                {
                    result?.Dispose();
                }
                // The grid is refreshed only after the result dialog has been closed.
                RefreshView();
            }
        }

        /// <summary>
        /// The export type decides whether charges are created (OrderAdd) or recalculated before
        /// the export check.
        /// </summary>
        private async Task HL7ExportFormAll(HL7ExportType exportType)
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.Database_processing, null, false, false, ParentFormState.Locked);
            // These three services are disposed when the method returns.
            using var LogService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<HL7ExportLogService>();
            using var chargeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceChargeServices>();
            using var BillingService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();
            var orders = GetSelectedOrders().ToList();
            var OrderIds = orders.Select(x => x.Id).ToList();
            // Charges are created or recalculated before the lookup below, so that lookup reflects
            // this run and only orders still lacking required information are held back from export.
            if (exportType == HL7ExportType.OrderAdd)
                chargeServices.CreateChargesBySp(OrderIds);
            else
                chargeServices.ReCalculateChargesBySp(OrderIds);
            var ExportMode = SettingsStore.GetBillingSetting().HL7BillingExportMode;
            // The check runs off the UI thread. Each returned entry names an order that is missing
            // information for the configured export mode.
            var requiredResults = await Task.Run(() => BillingService.CheckDftExportMissingInfo(OrderIds, ExportMode, exportType));
            var notExportIds = requiredResults.Select(x => x.OrderId).ToList();
            // For example, selected ids {1,2,3} with missing info on {2} give included ids {1,3}.
            var IncludedIds = OrderIds.Except(notExportIds).ToList();

            if (IncludedIds.Any())
            {
                // Only orders with no missing export information are logged.
                var Logs = orders.Where(x => IncludedIds.Contains(x.Id))
                                .Select(x => new HL7ExportLogDTO { OrderId = x.Id, ExportType = exportType }).ToList();
                await Task.Run(() => LogService.Insert(Logs));
                SplashHelper.CloseSplash(true);
                var answerResult = MessageDialogs.ShowMessage(Resources.Hl7CreatedShortly, ReviewStage.Draft, MessageBoxButtons.OK, "", reportGrid.Options);
            }
            // When any order was held back, the user can choose Yes to preview a report of what
            // each one is missing.
            if (requiredResults.Any())
            {
                if (MessageDialogs.ShowMessage(() => Resources.OrderRejectionReportMessage, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", reportGrid.Options) == DialogResult.Yes)
                {
                    WinFormsHelpers.ShowDialogTracked(ReportFactory.Instance.CreateReport(requiredResults, ReportTypeEnum.ReportPackage, ReportFormat.Preview, null, null, null), reportGrid.Options);
                }
            }
        }
    }
}
