/*
 * Runs actions on the billing order search results: an HL7 billing export, an Excel export with
 * user-chosen settings, creation of HL7 export log entries, and a forced reset of order job
 * status. The actions read the current items of orderSearchSource, create a service through the
 * provider service, run the service call on a worker thread with Task.Run, and dispose the service
 * in a finally block. A splash form covers the slow work. The handlers are async void, so an
 * exception from awaited work is not returned to any caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Utils.ExcelExportSettings;
using LIS.Express.Helpers;

#nullable enable
namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private async void ExportHl7(int actionIndex)
        {
            var exportType = MIVITIX.Core.Shared.Enums.HL7ExportType.Billing;
            // actionIndex is not used; the whole send is handed to SendOrdersHl7Async with the
            // Billing export type.
            await SendOrdersHl7Async(exportType);
        }

        private async void ExportBillingToExcel(int actionIndex)
        {
            var selectedOrders = orderSearchSource.GetItems();
            List<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO> orders = selectedOrders.ToList();
            // With no items in the search source, no splash, dialog or service is created.
            if (!System.Linq.Enumerable.Any(orders))
            {
                return;
            }

            var orderIds = orders.Select((MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO order) => DelegateCache.Instance.GetSelectedId(order)).ToList();
            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var exportOptions = new ExportSettingsForm();
            try
            {
                // The splash is closed before the modal settings dialog opens. It is shown again
                // only after a file name has been chosen.
                SplashHelper.CloseSplash(true);
                // Cancelling either dialog returns early, and the enclosing finally blocks still
                // dispose the save dialog and the options form.
                if (WinFormsHelpers.ShowDialogTracked(exportOptions, gridEditor.ParentForm) != DialogResult.OK)
                {
                    return;
                }

                var saveDialog = new SaveFileDialog();
                saveDialog.Filter = ResourceStrings.GetString2(399486);
                try
                {
                    if (WinFormsHelpers.ShowCommonDialog(saveDialog, gridEditor.ParentForm) != DialogResult.OK)
                    {
                        return;
                    }

                    // An empty file name is handled the same way as a cancelled dialog.
                    if (string.IsNullOrEmpty(saveDialog.FileName))
                    {
                        return;
                    }

                    SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                    var exportSettings = exportOptions.ExportSettings;
                    // A new export service is created for each export and disposed in the finally
                    // block below, even when the query throws.
                    var exportService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.ExcelExport.ExcelExportService>();
                    try
                    {
                        // The export query runs on a worker thread, so the dialogs and splash stay
                        // on the UI thread around the await.
                        IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.ExcelExport.ExcelExportDataDTO> exportData = await Task.Run(new BillingExportState { ExportService = exportService, OrderIds = orderIds, ExportSettings = exportSettings }.GetExportData);
                        try
                        {
                            // Column headers and field names are both built from the same chosen
                            // settings. An IOException while writing the file shows the open-file
                            // error instead of propagating.
                            OfficeFileApiHelper.ExcelExportDetailed(exportData.ToList(), exportSettings.WorksheetMode, ExcelColumnBuilder.GetColumnNames(exportSettings), ExcelColumnBuilder.GetFieldNames(exportSettings), saveDialog.FileName, 200, null);
                        }
                        catch (IOException)
                        {
                            MessageDialogs.ShowMessage(LIS.Properties.Resources.OpenFileError, ReviewStage.Submitted, System.Windows.Forms.MessageBoxButtons.OK, "", gridEditor.ParentForm);
                        }

                        // This line is reached both after a successful write and after the IO
                        // error message, so the splash closes in either case.
                        SplashHelper.CloseSplash(true);
                        return;
                    }
                    finally
                    {
                        if (exportService != null)
                        {
                            exportService.Dispose();
                        }
                    }
                }
                finally
                {
                    if (saveDialog != null)
                    {
                        saveDialog.Dispose();
                    }
                }
            }
            finally
            {
                if (exportOptions != null)
                {
                    exportOptions.Dispose();
                }
            }
        }

        private async void GenerateHl7Logs(int actionIndex)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var hl7LogService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.HL7ExportLogs.HL7ExportLogService>();
            try
            {
                // The log objects are built on the UI thread, one per search item, so the worker
                // thread only receives the finished list.
                var logs = orderSearchSource.GetItems().ToList().Select((MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO order) => DelegateCache.Instance.CreateHl7ExportLog(order))
                    .ToList();
                await Task.Run(delegate
                {
                    hl7LogService.AddGenerateOnlyOnlyNotExported(logs);
                });
            }
            finally
            {
                if (hl7LogService != null)
                {
                    ((IDisposable?)hl7LogService).Dispose();
                }
            }

            // The splash closes and the message appears only after the service call has completed
            // and the service has been disposed.
            SplashHelper.CloseSplash(true);
            MessageDialogs.ShowMessage(LIS.Properties.Resources.Hl7CreatedShortly, ReviewStage.Draft, System.Windows.Forms.MessageBoxButtons.OK, "", gridEditor.ParentForm);
        }

        private async void ForceResetOrders(int actionIndex)
        {
            // Order keys come from GetOrderKey. The Excel export uses GetSelectedId instead. An
            // empty result returns before any splash is shown.
            var orderIds = orderSearchSource.GetItems().Select((MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO order) => DelegateCache.Instance.GetOrderKey(order)).ToList();
            if (!System.Linq.Enumerable.Any(orderIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>();
            try
            {
                await Task.Run(delegate
                {
                    // The reset task is created unstarted and then started and awaited through
                    // TaskRunner. The blocking Wait therefore runs on the worker thread, not the
                    // UI thread.
                    Task resetTask = new Task(() => orderService.ForceResetOrderJobStatus(orderIds));
                    TaskRunner.Start(resetTask);
                    Task task = resetTask;
                    TaskRunner.Wait(task);
                });

                // The grid reloads after the reset so that it shows the changed job status.
                SplashHelper.CloseSplash(true);
                gridEditor.ReloadData();
            }
            finally
            {
                if (orderService != null)
                {
                    orderService.Dispose();
                }
            }
        }


        /// <summary>
        /// Runs a task on the calling thread's terms: Start starts a task that was created but
        /// not started yet (a running one is left as it is), Wait blocks until it has finished.
        /// </summary>
        private static class TaskRunner
        {
            internal static void Start(Task task)
            {
                // Only a task in the Created state is started, because Task.Start throws
                // InvalidOperationException on a task that is already running or finished.
                if (task.Status == TaskStatus.Created)
                {
                    task.Start();
                }
            }

            internal static void Wait(Task task)
            {
                // Task.Wait rethrows a failure of the task wrapped in an AggregateException.
                task.Wait();
            }
        }
    }
}
