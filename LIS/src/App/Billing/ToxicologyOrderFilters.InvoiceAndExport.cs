/*
 * Event handlers for the billing actions on a toxicology order list: invoicing the listed orders,
 * editing one order, HL7 bill-post export and Excel export. Each handler reads the current items
 * from toxicologyOrders and shows a splash over gridEditor.ParentForm while a form or data loads.
 * It closes the splash before any modal dialog opens, and where the orders may have changed it
 * calls RefreshOrders afterward.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.ExcelExport;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters
    {
        #region Event Handlers

        /// <summary>
        /// Returns before any splash appears when the list is empty; otherwise every order id goes
        /// to a single invoice form picked by the first order's BillTo, so the other orders' BillTo
        /// values are not checked.
        /// </summary>
        private async void InvoiceSelectedOrders_Click(object sender, EventArgs e)
        {
            var toxOrderDTOs = toxicologyOrders.GetItems().ToList();
            if (!toxOrderDTOs.Any())
            {
                return;
            }

            var toxOrderIdList = toxOrderDTOs.Select(t => t.Id).ToList();
            // The splash stays up while the awaited form is being created; each case closes it as
            // soon as the form exists, before the modal dialog is shown.
            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Only the three handled billing types set this flag, so any other BillTo value skips
            // the refresh.
            var refreshOrders = false;
            switch (toxOrderDTOs.First().BillTo)
            {
                case BillingType.Insurance:
                    using (var form = await InvoiceInsuranceForm.CreateAsync(toxOrderIdList, false))
                    {
                        SplashHelper.CloseSplash(true);

                        form.AutoCalculate = false;
                        // Each invoice form is shown modally and disposed when its using block
                        // ends; the refresh happens only after that.
                        WinFormsHelpers.ShowDialogTracked(form, gridEditor.ParentForm);
                        refreshOrders = true;
                    }
                    break;
                case BillingType.Client:
                    using (var form = await InvoiceForm2.Task_ctor_with_ids(false, toxOrderIdList, true))
                    {
                        SplashHelper.CloseSplash(true);

                        form.autoRefresh = false;
                        WinFormsHelpers.ShowDialogTracked(form, gridEditor.ParentForm);
                        refreshOrders = true;
                    }
                    break;
                case BillingType.Patient:
                    using (var form = await InvoiceForm3.CreateAndRunAsync(false, toxOrderIdList, true))
                    {
                        SplashHelper.CloseSplash(true);

                        form.CloseWhenDone = false;
                        WinFormsHelpers.ShowDialogTracked(form, gridEditor.ParentForm);
                        refreshOrders = true;
                    }
                    break;
            }

            if (refreshOrders)
            {
                RefreshOrders();
            }
        }
        /// <summary>
        /// Acts only when exactly one order is listed; zero or several orders do nothing.
        /// </summary>
        private async void EditOrder_Click(object sender, EventArgs e)
        {
            var toxOrderDTOs = toxicologyOrders.GetItems().ToList();
            if (toxOrderDTOs.Count == 1)
            {
                var orderId = toxOrderDTOs.First().Id;
                SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                using (var form = new OrderRequisitionForm2())
                {
                    SplashHelper.CloseSplash(true);
                    // The form is disposed only after the awaited ShowOrder completes, and the
                    // orders are reloaded afterward.
                    await form.ShowOrder(gridEditor.ParentForm, OrderEditSource.Default, orderId, true);
                }

                RefreshOrders();
            }
        }
        /// <summary>
        /// Passes the bill-post export type to the shared HL7 routine, which creates a file for
        /// each invoice.
        /// </summary>
        private async void Hl7BillPost_Click(object sender, EventArgs e)
        {
            await createHL7FileForEachInvoiceToolStripMenuItem_Click(HL7ExportType.BillPost);
        }
        /// <summary>
        /// The flow is export settings dialog, then save file dialog, then data fetch, then file
        /// write; nothing is fetched until both dialogs return OK.
        /// </summary>
        private async void ExportExcel_Click(object sender, EventArgs e)
        {
            var toxOrderDTOs = toxicologyOrders.GetItems().ToList();
            if (toxOrderDTOs.Any())
            {
                var toxOrderIdList = toxOrderDTOs.Select(t => t.Id).ToList();

                SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                using (var viewForm = new ExportSettingsForm())
                {
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(viewForm, gridEditor.ParentForm) != DialogResult.OK)
                    {
                        return;
                    }

                    using (var saveFileDialog = new SaveFileDialog
                    {
                        Filter = global::LIS.Properties.Resources.ExcelFilter
                    })
                    {
                        if (WinFormsHelpers.ShowCommonDialog(saveFileDialog, gridEditor.ParentForm) != DialogResult.OK)
                        {
                            return;
                        }
                        // A dialog can return OK with an empty file name, and the export would
                        // then have no target path.
                        if (string.IsNullOrEmpty(saveFileDialog.FileName))
                        {
                            return;
                        }
                        // A second splash covers the data fetch and the file write; it is closed
                        // after the write succeeds or after an IOException has been reported.
                        SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                        var mode = viewForm.ExportSettings;
                        using (var excelExportHelperService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                   .Create<ExcelExportService>())
                        {
                            // Running the query on the thread pool keeps the UI thread free while
                            // the export rows are gathered; the service is disposed after the
                            // write finishes.
                            var excelExportList = await Task.Run(() => excelExportHelperService.GetOrderExportData(toxOrderIdList, mode));

                            // Export to Excel
                            try
                            {
                                // Column headers and field names are both built from the same
                                // export settings, and the worksheet layout comes from
                                // mode.WorksheetMode.
                                LIS.Express.Helpers.OfficeFileApiHelper.ExcelExportDetailed(excelExportList.ToList(), mode.WorksheetMode,
                                    LIS.Express.Forms.Utils.ExcelExportSettings.ExcelColumnBuilder.GetColumnNames(mode),
                                    LIS.Express.Forms.Utils.ExcelExportSettings.ExcelColumnBuilder.GetFieldNames(mode),
                                    saveFileDialog.FileName, 200, null);
                            }
                            catch (IOException)
                            {
                                // Only IOException is caught here, for example when the target
                                // file cannot be written; the user sees the resource error
                                // message.
                                var message = global::LIS.Properties.Resources.OpenFileError;
                                MessageDialogs.ShowMessage(message, ReviewStage.Submitted, MessageBoxButtons.OK, "", gridEditor.ParentForm);
                            }
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
