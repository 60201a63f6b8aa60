/*
 * Handles the toolbar buttons of the billing order grid: each handler reads the selected rows
 * through GetSelectedOrders and then opens one order for editing, exports HL7, writes an Excel
 * file, queues billing messages again or re-exports charges into a chosen folder. Every handler is
 * async void, so the service calls run on the thread pool through Task.Run and the UI work resumes
 * once they complete. A locked splash form covers each slow step and is closed before the
 * settings, file, folder and progress dialogs open, so it never sits above them. The edit and
 * charge-export handlers end by calling RefreshParentView so the grid shows the changed orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.ExcelExport;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.ExcelExport;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Services.HL7ExportLogs;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using LIS.Express.Forms.Orders;
using LIS.Express.Forms.Orders.Enums;
using System.Threading.Tasks;
using System.IO;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using ExcelColumnBuilder = LIS.Express.Forms.Utils.ExcelExportSettings.ExcelColumnBuilder;

namespace App.Billing
{
    partial class BillingOrderExporter
    {
        private async void editBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<BillingOrderSearchDTO> selectedRows = GetSelectedOrders().ToList();

            // Editing works on exactly one row, so with no rows or several rows selected the
            // button does nothing.
            if (selectedRows.Count != 1)
                return;

            int selectedOrderId = selectedRows.First().Id;
            
            // The splash covers only the construction of the requisition form and is closed before
            // that form is shown.
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using var editOrderForm = new OrderRequisitionForm2();

            SplashHelper.CloseSplash(true);

            // ShowOrder is awaited, so the grid refresh below runs only after the edit session
            // completes, and the form is disposed when the handler leaves its scope.
            await editOrderForm.ShowOrder(this, OrderEditSource.Default, selectedOrderId, true);

            RefreshParentView();
        }

        private async void exportHL7BarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The Manual export type is passed here, while the rejection handler below queues its
            // logs with the Billing type.
            await CreateHL7ForInvoiceOrders(HL7ExportType.Manual);
        }

        private async void excelExportBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedRows = GetSelectedOrders().ToList();

            if (selectedRows.Count == 0)
                return;

            SaveFileDialog sfd;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using var excelSettingsForm = new ExportSettingsForm();

            SplashHelper.CloseSplash(true);

            // If the settings dialog is cancelled, the handler ends without asking for a file
            // name.
            if (WinFormsHelpers.ShowDialogTracked(excelSettingsForm, reportGrid.Options) == DialogResult.OK)
            {
                using (sfd = new SaveFileDialog())
                {
                    sfd.Filter = Resources.ExcelFileFilter;

                    // A dialog that returns OK with an empty file name is treated the same as a
                    // cancel.
                    if (WinFormsHelpers.ShowCommonDialog(sfd, reportGrid.Options) != DialogResult.OK || string.IsNullOrEmpty(sfd.FileName))
                        return;

                    SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                    var orderIds = selectedRows.Select(o => o.Id).ToList();
                    var pageColumnsModel = excelSettingsForm.ExportSettings;
                    // The service stays alive until the end of the enclosing using block, which is
                    // after the workbook has been written.
                    using var exportService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ExcelExportService>();

                    // The data is fetched on a worker thread, so the UI thread keeps pumping
                    // messages for the splash. The chosen settings model is passed to the service
                    // together with the order ids.
                    var exportTask = Task.Run(() => exportService.GetOrderExportData(orderIds, pageColumnsModel));

                    var excelExportData = await exportTask;

                    try
                    {
                        // The worksheet mode, header captions and field names all come from the
                        // same settings model, so the written columns follow what the user picked
                        // in the settings form.
                        OfficeFileApiHelper.ExcelExportDetailed(excelExportData.ToList(), pageColumnsModel.WorksheetMode,
                            ExcelColumnBuilder.GetColumnNames(pageColumnsModel), ExcelColumnBuilder.GetFieldNames(pageColumnsModel),
                            sfd.FileName, 200, null);
                    }
                    catch (IOException)
                    {
                        // Only an IOException, such as a target file locked by another program, is
                        // turned into a message here; any other exception propagates out of the
                        // handler.
                        MessageDialogs.ShowMessage(Resources.OpenFileError, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, reportGrid.Options);
                    }

                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void resendHl7orderRejectionBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedRows = GetSelectedOrders().ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var selectedOrderRows = selectedRows.Select(o => o.Id).ToList();

            using var hlExportLogService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<HL7ExportLogService>();

            // A billing log is queued for each selected order not yet exported (as the twin order
            // screen does for this menu item); the confirmation message below follows whenever the
            // call returns, as it reports only that messages will be created shortly.
            await Task.Run(() => hlExportLogService.AddGenerateOnlyOnlyNotExported(selectedRows.Select(o => CreateHl7ExportLog(o, HL7ExportType.Billing)).ToList()));

            SplashHelper.CloseSplash(true);

            MessageDialogs.ShowMessage(Resources.Hl7CreatedShortly, ReviewStage.Draft, MessageBoxButtons.OK, "", reportGrid.Options);
        }

        private async void resendHl7orderModificationBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedRows = GetSelectedOrders().ToList();

            if (!selectedRows.Any())
                return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var selectedOrderRows = selectedRows.Select(o => o.Id).ToList();

            // The selected orders' billing messages are written again, with their charges
            // recalculated, into a folder the user picks (as the twin order screens do for this
            // menu item: BillingOrderActions' ExportOrdersToFolder(ConfirmResult.Cancel)).
            string exportLocation = SettingsStore.GetBillingSetting().Path;
            var folderDialog = new FolderBrowserDialog { RootFolder = Environment.SpecialFolder.Desktop };
            // The folder dialog starts at the configured billing path when that directory exists,
            // and otherwise it starts from the desktop root.
            if (Directory.Exists(exportLocation))
            {
                folderDialog.SelectedPath = exportLocation;
            }

            SplashHelper.CloseSplash(true);

            // A cancelled dialog or an empty selected path ends the handler before any export
            // starts.
            if (WinFormsHelpers.ShowCommonDialog(folderDialog, reportGrid.Options) != DialogResult.OK || string.IsNullOrEmpty(folderDialog.SelectedPath))
                return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The selected ids are handed to the exporter through Orders before the progress form
            // starts the job.
            var exporter = new OrderChargeExporter(folderDialog.SelectedPath, ConfirmResult.Cancel)
            {
                Orders = selectedOrderRows
            };
            using (var progressForm = new ProgressForm(exporter) { Text = ResourceStrings.GetString2(82058) })
            {
                // The job is started before the splash closes and the modal progress dialog opens,
                // and RequiredResults is read only after that dialog has closed.
                progressForm.StartJob();
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(progressForm, reportGrid.Options);
            }

            // Orders held back for missing results get an optional PDF report.
            var requiredResults = exporter.RequiredResults;
            if (requiredResults.Any())
            {
                // The user is asked only when RequiredResults has entries. Only a Yes answer
                // builds the PDF from those entries and shows it as a tracked modal dialog.
                if (MessageDialogs.ShowMessage(() => Resources.OrderRejectionReportMessage, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", reportGrid.Options) == DialogResult.Yes)
                {
                    WinFormsHelpers.ShowDialogTracked(ReportFactory.Instance.CreateReport(requiredResults, ReportTypeEnum.ExportOrdersNotResultedReport, ReportFormat.PDF, null, null, null), reportGrid.Options);
                }
            }

            // The grid is reloaded so rows show the state after the export.
            RefreshParentView();
        }
    }
}
