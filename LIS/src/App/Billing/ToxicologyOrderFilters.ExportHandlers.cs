/*
 * Event handlers for a toxicology order grid, each acting on the items returned by
 * toxicologyOrders.GetItems(). Most handlers follow one pattern: build a context object, attach a
 * service created through IProviderService inside a using block, run the work on a worker thread
 * with Task.Run, and show a splash form while it runs. The print-to-folder and billing-export
 * handlers call RefreshOrders once their work finishes. The HL7 button hands off to a shared
 * handler with the Billing export type.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.HL7ExportLogs;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters
    {
        /// <summary>
        /// Creates one export log per listed item and saves them all on a worker thread. There is
        /// no empty-selection check, so the save and the closing message run even when the list is
        /// empty.
        /// </summary>
        private async void OnCreateHl7ExportLogsClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            HL7ExportContext exportContext = new HL7ExportContext();

            // The service is stored on the context so SaveExportLogs can reach it. The await sits
            // inside the using, so the service is disposed only after the save has finished.
            using (exportContext.ExportLogService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<HL7ExportLogService>())
            {
                exportContext.PendingExportLogs = toxicologyOrders.GetItems().ToList().Select(DelegateCache.Instance.CreateHl7ExportLog).ToList();
                await Task.Run(() => exportContext.SaveExportLogs());
            }

            SplashHelper.CloseSplash(true);
            MessageDialogs.ShowMessage(LIS.Properties.Resources.Hl7CreatedShortly, ReviewStage.Draft, MessageBoxButtons.OK, string.Empty, gridEditor.ParentForm);
        }

        /// <summary>
        /// Asks for a target folder, loads the Order entities for the selected ids, and runs one
        /// report exporter per order. Returns at once if nothing is selected.
        /// </summary>
        private async void OnPrintToFolderClick(object sender, EventArgs e)
        {
            FolderPrintContext printContext = new FolderPrintContext();
            List<ToxicologyOrderDTO> selectedOrders = toxicologyOrders.GetItems().ToList();

            if (!selectedOrders.Any())
            {
                return;
            }

            printContext.SelectedOrderIds = selectedOrders.Select(DelegateCache.Instance.ReadOrderIdForExport).ToList();

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            printContext.FolderDialog = new FolderBrowserDialog
            {
                RootFolder = Environment.SpecialFolder.Desktop
            };

            SplashHelper.CloseSplash(true);

            // Cancelling the dialog or getting an empty path ends the handler with no export and
            // no refresh.
            if (WinFormsHelpers.ShowCommonDialog(printContext.FolderDialog, gridEditor.ParentForm) != DialogResult.OK || string.IsNullOrEmpty(printContext.FolderDialog.SelectedPath))
            {
                return;
            }

            OrderExportContext exportContext = new OrderExportContext();
            // PrintContext, which carries the selected ids and the chosen folder dialog, is
            // attached before the orders are queried.
            exportContext.PrintContext = printContext;

            using (exportContext.OrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                IEnumerable<Order> orders = await Task.Run(() => exportContext.GetOrdersMatchingSelection());

                // One exporter is built per loaded order, using the print context's
                // CreatePrintReport.
                List<OrderReportExporter> exporters = orders.Select(printContext.CreatePrintReport).ToList();

                SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82025), false, false, ParentFormState.Unlocked);

                // The progress range runs from 1 to the order count; for example, 3 orders give a
                // range of 1..3.
                SplashHelper.SetProgressRange(1, orders.Count());

                foreach (OrderReportExporter exporter in exporters)
                {
                    // The splash is reset before each exporter starts.
                    SplashHelper.ResetSplash();

                    exporter.ExecuteAsync(null, CancellationToken.None);
                }

                SplashHelper.CloseSplash(true);
            }

            RefreshOrders();
        }

        /// <summary>
        /// Collects the ids of the selected orders, runs the billing context on a worker thread
        /// with a BillingOrderService attached, then reloads the grid.
        /// </summary>
        private async void OnBillingExportClick(object sender, EventArgs e)
        {
            RestoreWaivedOrdersContext billingContext = new RestoreWaivedOrdersContext();
            List<ToxicologyOrderDTO> selectedOrders = toxicologyOrders.GetItems().ToList();

            if (!selectedOrders.Any())
            {
                return;
            }

            billingContext.OrderIds = selectedOrders.Select(DelegateCache.Instance.ReadOrderIdForTotal).ToList();

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (billingContext.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                await Task.Run(() => billingContext.Run());
            }

            SplashHelper.CloseSplash(true);

            RefreshOrders();
        }

        /// <summary>
        /// Opens the patient form only when exactly one order is selected; any other count returns
        /// silently.
        /// </summary>
        private async void OnShowPatientClick(object sender, EventArgs e)
        {
            List<ToxicologyOrderDTO> selectedOrders = toxicologyOrders.GetItems().ToList();

            if (selectedOrders.Count != 1)
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            int patientId = selectedOrders.First().PatientId;

            // If validation fails, the splash is closed before returning, since nothing later in
            // this path would close it.
            if (!PatientValidation.ValidatePatientById(patientId))
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            // The form is created while the splash is still showing. The splash closes just before
            // the modal dialog opens, and the using disposes the form once the dialog closes.
            using (SelectPatientForm patientForm = await SelectPatientForm.CreateForPatientAsync(patientId))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(patientForm, gridEditor.ParentForm);
            }
        }

        /// <summary>
        /// Delegates to the shared HL7 handler with the Billing export type.
        /// </summary>
        private async void OnExportHl7Click(object sender, EventArgs e)
        {
            await createHL7FileForEachInvoiceToolStripMenuItem_Click(HL7ExportType.Billing);
        }
    }
}
