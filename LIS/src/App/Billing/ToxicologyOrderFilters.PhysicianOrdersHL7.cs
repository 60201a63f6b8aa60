/*
 * Two grid menu actions for the toxicology orders list run service work on a background thread
 * behind a splash form that locks the parent form. One assigns the primary physician to every
 * order currently in the grid. The other checks the grid's orders for information missing for a
 * DFT export, writes HL7 export log entries for the orders that pass, and offers a rejection
 * report for the rest.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.HL7ExportLogs;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        private async void processPhysicianOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var assignedOrders = toxicologyOrders.GetItems().ToList();

            // With no orders the handler returns before the splash is shown, so nothing is left to
            // close.
            if (!assignedOrders.Any())
                return;

            var assignedOrderIds = assignedOrders.Select(x => x.Id).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The service is disposed only after the awaited update finishes, and the splash
            // closes after that.
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                await Task.Run(() => orderService.UpdatePrimaryPhysicianToOrder(assignedOrderIds));
            }

            SplashHelper.CloseSplash(true);
        }

        private async Task createHL7FileForEachInvoiceToolStripMenuItem_Click(HL7ExportType export)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using var hL7ExportLogService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<HL7ExportLogService>();
            using var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();

            var assignedOrders = toxicologyOrders.GetItems().ToList();

            var assignedOrderIds = assignedOrders.Select(x => x.Id).ToList();

            var hl7BillingExportMode = SettingsStore.GetBillingSetting().HL7BillingExportMode;

            // Each result names an order that lacks information required for the export under the
            // configured billing mode.
            var missingInvoiceRequiredResults = await Task.Run(() => billingOrderService.CheckDftExportMissingInfo(assignedOrderIds, hl7BillingExportMode, export));

            var missingInvoiceRequiredResultOrderIds = missingInvoiceRequiredResults.Select(x => x.OrderId).ToList();

            // Except removes flagged ids and duplicates, e.g. assigned {1, 2, 3} with missing {2}
            // leaves {1, 3}.
            var orderIdsToExport = assignedOrderIds.Except(missingInvoiceRequiredResultOrderIds).ToList();

            if (orderIdsToExport.Any())
            {
                // One export log per passing order, each built by the same factory carrying the
                // requested export type.
                var hl7ExportLogDtos = assignedOrders.Where(e => orderIdsToExport.Contains(e.Id)).Select(new ExportLogFactory { exportType = export }.CreateExportLog).ToList();

                await Task.Run(() => hL7ExportLogService.Insert(hl7ExportLogDtos));

                // The splash is closed before any message box, so it is not still shown while a
                // modal dialog waits.
                SplashHelper.CloseSplash(true);

                MessageDialogs.ShowMessage(LIS.Properties.Resources.Hl7CreatedShortly, ReviewStage.Draft, MessageBoxButtons.OK, "", gridEditor.ParentForm);
            }
            else
            {
                SplashHelper.CloseSplash(true);
            }

            if (missingInvoiceRequiredResults.Any())
            {
                // The rejection report is built only when the user answers Yes.
                if (MessageDialogs.ShowMessage(() => LIS.Properties.Resources.OrderRejectionReportMessage, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", gridEditor.ParentForm) == DialogResult.Yes)
                {
                    WinFormsHelpers.ShowDialogTracked(ReportFactory.Instance.CreateReport(missingInvoiceRequiredResults, ReportTypeEnum.OrderRejection, ReportFormat.Standard, null, null, null), gridEditor.ParentForm);
                }
            }
        }
    }
}
