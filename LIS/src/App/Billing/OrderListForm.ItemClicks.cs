/*
 * Toolbar click handlers for the order grid form. Three of them act on the orders selected in the
 * grid: Excel export, queuing HL7 export log entries, and resetting reference-lab sends. A fourth
 * starts an HL7 billing export through HL7ExportFormAll. Each handler shows a splash screen, runs
 * the service call on the thread pool with Task.Run, and closes the splash when the work is done.
 * Services are created through the provider service and disposed by using blocks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.ExcelExport;
using MIVITIX.Core.BusinessLogic.Services.HL7ExportLogs;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.HL7ExportLogs;

namespace App.Billing;

internal partial class OrderEntryForm2 : GridForm
{
    /// <summary>
    /// This handler does not read the grid selection; it passes the billing export type to the
    /// shared HL7 export routine.
    /// </summary>
    private async void Hl7ExportItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        await HL7ExportFormAll(HL7ExportType.Billing);
    }
    private async void ExportDataItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        // The selection is copied into a list once, so the emptiness check and the id projection
        // below see the same orders.
        List<OrderViewDTO> selectedOrders = GetSelectedOrders().ToList();
        if (!selectedOrders.Any())
        {
            return;
        }

        var selectedIds = selectedOrders.Select(order => order.Id).ToList();
        // The splash covers the construction of the settings form and is closed before that form
        // is shown, so it does not sit over the modal dialog.
        SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

        using var exportSelectionForm = new ExportSettingsForm();
        SplashHelper.CloseSplash(true);

        // Cancelling either dialog returns with no splash open, because the splash was already
        // closed above.
        if (WinFormsHelpers.ShowDialogTracked(exportSelectionForm, reportGrid.Options) != DialogResult.OK)
            return;

        using SaveFileDialog fileDialog = new SaveFileDialog();
        fileDialog.Filter = ResourceStrings.GetString2(399486);

        if (WinFormsHelpers.ShowCommonDialog(fileDialog, reportGrid.Options) != DialogResult.OK)
            return;

        if (string.IsNullOrEmpty(fileDialog.FileName))
            return;

        // A second splash covers the data load and the workbook write.
        SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

        var selectedExportColumns = exportSelectionForm.ExportSettings;

        // With a using declaration, the service is disposed when the method ends, after the export
        // has finished.
        using var excelExportService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ExcelExportService>();

        // The query runs off the UI thread, and the await resumes on the form's thread before the
        // workbook is written.
        var orderExcelExportData = await Task.Run(() => excelExportService.GetOrderExportData(selectedIds, selectedExportColumns));

        // Only an IOException from writing the workbook is caught and reported. Any other
        // exception propagates out of the handler.
        try
        {
            OfficeFileApiHelper.ExcelExportDetailed(orderExcelExportData.ToList(),
                selectedExportColumns.WorksheetMode,
                LIS.Express.Forms.Utils.ExcelExportSettings.ExcelColumnBuilder.GetColumnNames(selectedExportColumns),
                LIS.Express.Forms.Utils.ExcelExportSettings.ExcelColumnBuilder.GetFieldNames(selectedExportColumns),
                fileDialog.FileName,
                200,
                null
            );
        }
        catch (IOException)
        {
            MessageDialogs.ShowMessage(
                Resources.OpenFileError, ReviewStage.Submitted, MessageBoxButtons.OK, "", reportGrid.Options);
        }

        SplashHelper.CloseSplash(true);
    }
    private async void Hl7ExportDataItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
        using (IHL7ExportLogService hl7Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<HL7ExportLogService>())
        {
            // One log DTO is built per selected order, with only OrderId set. With no selection,
            // nothing is inserted but the confirmation message still appears.
            List<HL7ExportLogDTO> logDTOs = GetSelectedOrders().Select(x => new HL7ExportLogDTO() { OrderId = x.Id }).ToList();
            // Each DTO is inserted in its own call as a one-element array, on a background thread.
            await Task.Run(() => logDTOs.ForEach(x => hl7Service.Insert(new[] { x })));
        }

        SplashHelper.CloseSplash(true);
        DialogResult result = MessageDialogs.ShowMessage(
            Resources.Hl7CreatedShortly, ReviewStage.Draft, MessageBoxButtons.OK, "", reportGrid.Options);
    }
    private async void ResendOrdersItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        List<int> orderIds = GetSelectedOrders().Select(x => x.Id).ToList();
        // With no selected orders, the handler does nothing and shows no splash.
        if (orderIds.Any())
        {
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // Resending puts the orders' sent reference-lab tests back to Requested (as
            // OrderEntryForm2.OnResetSentOrdersClick does), so they are sent again.
            using OrderServices orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>();
            await Task.Run(() => orderService.ResetOrdersSentToReferenceLabData(orderIds));
            SplashHelper.CloseSplash(true);
            // The grid is reloaded after the reset so that the orders' new state is shown.
            RefreshView();
        }
    }
}
