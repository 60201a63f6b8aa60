/*
 * Runs four grid actions on the currently selected requisitions: a comments dialog for the whole
 * selection, two handlers that open a single requisition, and an export of the selection to an
 * Excel file. Each handler reads the selection through GetSelectedRequisitions and returns
 * silently when its count does not fit. It then shows a splash screen while a form is prepared and
 * closes the splash before the user interacts with it. The export flow runs a settings dialog,
 * then a save-file dialog, then fetches the data off the UI thread and writes it to the chosen
 * path.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Utils.ExcelExportSettings;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.ExcelExport;
using MIVITIX.Core.DataTransferObjects.Billing.ExcelExport;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        /// <summary>
        /// Works on any non-empty selection and hands every selected Id to a single comments form
        /// rather than one form per requisition.
        /// </summary>
        private async void UpdateReviewStatusAsync()
        {
            List<RequisitionViewDTO> requisitionViews = GetSelectedRequisitions().ToList();
            // An empty selection returns before any splash screen is shown.
            if (!requisitionViews.Any())
            {
                return;
            }

            List<int> requisitionIds = requisitionViews.Select(view => view.Id).ToList();

            SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // The splash stays up while CreateAsync builds the form and is closed only after that
            // construction finishes, just before the modal dialog appears.
            using (RequisitionCommentsForm commentsForm = await RequisitionCommentsForm.CreateAsync(requisitionIds))
            {
                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(commentsForm, this.reportGrid.Options);
            }
        }

        /// <summary>
        /// Requires exactly one selected requisition, so zero or several selections do nothing. The
        /// form is opened with the parent form as owner.
        /// </summary>
        private async void PrintCommentAsync()
        {
            List<RequisitionViewDTO> requisitionViews = GetSelectedRequisitions().ToList();
            if (requisitionViews.Count != 1)
            {
                return;
            }

            int requisitionId = requisitionViews.First().Id;

            SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (ExpressOrderRequisitionForm requisitionForm = new ExpressOrderRequisitionForm())
            {
                SplashHelper.CloseSplash(true);
                await requisitionForm.OpenRequisitionAsync(requisitionId, true, this.ParentForm);
            }

            // Reloads the grid only after the awaited open has completed and the using block has
            // disposed the form.
            RefreshAll();
        }

        /// <summary>
        /// Follows the same flow as PrintCommentAsync, except that the grid's Options is passed to
        /// OpenRequisitionAsync instead of the parent form.
        /// </summary>
        private async void AddCommentAsync()
        {
            List<RequisitionViewDTO> requisitionViews = GetSelectedRequisitions().ToList();
            if (requisitionViews.Count != 1)
            {
                return;
            }

            int requisitionId = requisitionViews.First().Id;

            SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (ExpressOrderRequisitionForm requisitionForm = new ExpressOrderRequisitionForm())
            {
                SplashHelper.CloseSplash(true);
                await requisitionForm.OpenRequisitionAsync(requisitionId, true, this.reportGrid.Options);
            }

            RefreshAll();
        }

        private async void ExportResultsVariableToExcel()
        {
            // The query is filled in stages: requisition Ids now, and settings and service only
            // after both dialogs are accepted.
            ExcelExportQuery query = new ExcelExportQuery();

            List<RequisitionViewDTO> requisitionViews = GetSelectedRequisitions().ToList();
            if (!requisitionViews.Any())
            {
                return;
            }

            query.RequisitionIds = requisitionViews.Select(rq => rq.Id).ToList();

            SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (ExportSettingsForm settingsForm = new ExportSettingsForm())
            {
                SplashHelper.CloseSplash(true);

                // Cancelling the settings dialog returns without touching any file; the first
                // splash was already closed above.
                if (WinFormsHelpers.ShowDialogTracked(settingsForm, this.reportGrid.Options) != DialogResult.OK)
                {
                    return;
                }

                using (SaveFileDialog ExcelFileSaveDialog = new SaveFileDialog { Filter = ResourceStrings.GetString2(399486) })
                {
                    if (WinFormsHelpers.ShowCommonDialog(ExcelFileSaveDialog, this.reportGrid.Options) != DialogResult.OK)
                    {
                        return;
                    }

                    // Stops the export when the dialog returns OK without a file name.
                    if (string.IsNullOrEmpty(ExcelFileSaveDialog.FileName))
                    {
                        return;
                    }

                    // A second splash covers the data fetch and the file write.
                    SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                    query.ExportSettings = settingsForm.ExportSettings;
                    // The service comes from the global provider and is disposed by the using
                    // block below once the export finishes.
                    query.ExportService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ExcelExportService>();

                    using (query.ExportService)
                    {
                        // Task.Run moves GetExportData onto a thread-pool thread so the UI thread
                        // is not blocked. In WinForms the await resumes on the UI thread, so the
                        // workbook is written there.
                        IEnumerable<ExcelExportDataDTO> excelDataList = await Task.Run(() => query.GetExportData());

                        try
                        {
                            // Column names and field names are both built from the chosen export
                            // settings. The fetched data is materialised into a list before it is
                            // written.
                            OfficeFileApiHelper.ExcelExportDetailed(
                                excelDataList.ToList(),
                                query.ExportSettings.WorksheetMode,
                                ExcelColumnBuilder.GetColumnNames(query.ExportSettings),
                                ExcelColumnBuilder.GetFieldNames(query.ExportSettings),
                                ExcelFileSaveDialog.FileName,
                                200,
                                null);
                        }
                        catch (IOException)
                        {
                            // An IOException during the write shows an error message; other
                            // exception types are not caught here.
                            DialogResult result = MessageDialogs.ShowMessage(LIS.Properties.Resources.OpenFileError, ReviewStage.Submitted, MessageBoxButtons.OK, "", this.reportGrid.Options);
                        }

                        // Reached after a successful write or a handled IOException.
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }
    }
}
