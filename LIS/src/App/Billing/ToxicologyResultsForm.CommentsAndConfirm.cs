/*
 * Manages the comment and critical-result dialogs and several grid and toolbar handlers for
 * toxicology result entry. EditCriticalData copies a result's critical info into a
 * ResultAdditionalInfoForm, shows it modally, and writes the confirmed values back.
 * ConfirmResultsAsync runs EditCriticalData over the pending results that carry critical data.
 * EditResultComments and TryEditComments show a CommentsDialog, for one result or for a batch, and
 * treat a cancel as success only when Preferences.CommentCorrectedResults is off.
 * SaveToxicologyResults groups critical results by order, refreshes each result's ratio through
 * the toxicology service, and maps every refreshed order back onto its bound order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Toxicology;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;

namespace App.Billing
{
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        #region Instance fields

        #region Private

        /// <summary>
        /// Add further info like specimen integrity to critical comments
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>Bool if the operations was successful.</returns>
        private bool EditCriticalData(ToxicologyResult2 result)
        {
            // When the preference is off, no dialog is shown and true is returned, so callers
            // proceed as if the user had confirmed.
            if (!Preferences.AllowCriticalAdditionalInfo)
            {
                return true;
            }

            // The splash covers building the dialog and is closed once the form exists, before the
            // modal dialog is shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(214390), false, false, ParentFormState.Locked);

            // The dialog works on a new ResultAdditionalInfo copied field by field, so the result
            // is unchanged until the user confirms.
            using (var criticalInfo = new ResultAdditionalInfoForm(new MIVITIX.Core.Domain.Data.ComplexTypes.ResultAdditionalInfo()
            {
                SpecimenIntegrity = result.CriticalResultData.SpecimenIntegrity,
                ConfirmationReason = result.CriticalResultData.ConfirmationReason,
                ProperlyLabeled = result.CriticalResultData.ProperlyLabeled,
                Comments = result.CriticalResultData.Comments
            }))
            {
                SplashHelper.CloseSplash(true);

                // Cancelling returns false and leaves CriticalResultData as it was.
                if (WinFormsHelpers.ShowDialogTracked(criticalInfo, this) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return false;
                }

                // A new DTO replaces the old one with the dialog's values, and its Comments are
                // then added to the result through AddComment.
                result.CriticalResultData = new MIVITIX.Core.DataTransferObjects.Results.CriticalResultInfoDTO()
                {
                    SpecimenIntegrity = criticalInfo.Info.SpecimenIntegrity,
                    ConfirmationReason = criticalInfo.Info.ConfirmationReason,
                    ProperlyLabeled = criticalInfo.Info.ProperlyLabeled,
                    Comments = criticalInfo.Info.Comments
                };

                //Add CriticalInfo to the Critical Result Comments
                result.AddComment(result.CriticalResultData.Comments);
                return true;
            }
        }

        /// <summary>
        /// Returns false only when the user cancels while CommentCorrectedResults is on; a cancel
        /// changes nothing on the result.
        /// </summary>
        private bool EditResultComments(ToxicologyResult2 result)
        {
            using (var infoDialog = new CommentsDialog())
            {
                infoDialog.LoadComments(new MIVITIX.Core.Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo()
                {
                    InternalComments = result.UpdatedResultAdditionalInfo.InternalComments,
                    ReportComments = result.UpdatedResultAdditionalInfo.ReportComments
                });
                // The internal comments are captured before the dialog opens so that a change can
                // be detected afterwards.
                string text = result.UpdatedResultAdditionalInfo.InternalComments;
                if (WinFormsHelpers.ShowDialogTracked(infoDialog, this) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return !Preferences.CommentCorrectedResults;
                }

                string reportComments = infoDialog.Info.ReportComments;
                string internalComments = infoDialog.Info.InternalComments;
                // The report comment is added on every confirmation, even when it was not edited.
                result.AddReportComment(reportComments);
                // An order-level internal comment is added only when the text changed, for example
                // from "a" to "a b". The order is matched by OrderId; no match yields null and is
                // skipped, while two matches would make SingleOrDefault throw. The user id falls
                // back to 0 when there is none.
                if (text != internalComments)
                {
                    (from p in orders
                     where p.Id == result.OrderId
                     select p).SingleOrDefault()?.AddInternalComment(internalComments, MIVITIX.Core.Shared.Enums.LocationType.QualityOrders, UserAuthenticator.CurrentUserId.GetValueOrDefault());
                }

                result.UpdatedResultAdditionalInfo = new MIVITIX.Core.DataTransferObjects.Results.UpdatedResultAdditionalInfoDTO()
                {
                    ReportComments = infoDialog.Info.ReportComments,
                    InternalComments = infoDialog.Info.InternalComments
                };
                return true;
            }
        }

        /// <summary>
        /// Collects one pair of comments for a whole batch. The dialog starts empty, and the
        /// results are only checked for emptiness.
        /// </summary>
        private bool TryEditComments(IEnumerable<ToxicologyResult2> results, out MIVITIX.Core.DataTransferObjects.Results.UpdatedResultAdditionalInfoDTO additionalInfo)
        {
            // For an empty batch, no dialog is shown and the out value is null, with true
            // returned.
            if (!results.ToList().Any())
            {
                additionalInfo = null;
                return true;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(215809), false, false, ParentFormState.Locked);

            using (var infoDialog = new CommentsDialog())
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(infoDialog, this) == System.Windows.Forms.DialogResult.Cancel)
                {
                    // On cancel, the out value holds empty strings rather than null, which sets it
                    // apart from the empty-batch case.
                    additionalInfo = new MIVITIX.Core.DataTransferObjects.Results.UpdatedResultAdditionalInfoDTO()
                    {
                        ReportComments = string.Empty,
                        InternalComments = string.Empty
                    };

                    return !Preferences.CommentCorrectedResults;
                }


                additionalInfo = new MIVITIX.Core.DataTransferObjects.Results.UpdatedResultAdditionalInfoDTO()
                {
                    ReportComments = infoDialog.Info.ReportComments,
                    InternalComments = infoDialog.Info.InternalComments
                };

                return true;
            }
        }
        #endregion

        #region Protected

        /// <summary>
        /// Returns true when pendingItems is null or none of them has critical data. All stops at
        /// the first false from EditCriticalData. With three critical results and a cancel on the
        /// second, the third is never shown and false is returned.
        /// </summary>
        private async Task<bool> ConfirmResultsAsync(IEnumerable<ToxicologyResult2> pendingItems)
        {
            if (pendingItems != null)
            {
                // The Where query is lazy, so the ToList check and the All call each enumerate
                // pendingItems again.
                IEnumerable<ToxicologyResult2> criticalResults = pendingItems.Where(p => p.HasCriticalData);
                if (criticalResults != null && criticalResults.ToList().Any())
                {
                    return criticalResults.All(EditCriticalData);
                }
            }

            return true;
        }

        private void ReindexRows()
        {
            int index = 0;
            // Rows are numbered from 0 in descending order id order (the order they are loaded in), and Index and SourceIndex
            // are kept equal.
            foreach (EditableOrderResult row in orders.OrderByDescending(p => p.Id))
            {
                // For example, orders with ids 5, 9 and 7 get indexes 9→0, 7→1 and 5→2.
                row.Index = row.SourceIndex = index;
                index++;
            }
        }
        #endregion

        #region Private

        void OnCriticalDataClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the first row from GetRows is edited, and the value returned by
            // EditCriticalData is not used here.
            ToxicologyResult2 result = ResultData.GetRows<ToxicologyResult2>().FirstOrDefault();

            if (result == null || !result.HasCriticalData)
            {
                return;
            }

            EditCriticalData(result);
        }

        protected override async void OpenCases(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Delegates entirely to the base implementation.
            base.OpenCases(sender, e);
        }

        void SaveToxicologyResults(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Uses the selected rows when the grid has a selection, otherwise filteredResults, and
            // keeps only the rows with critical data. If none remain, nothing is done.
            List<ToxicologyResult2> results = (from item in (ResultData.HasSelection ? ResultData.GetRows<ToxicologyResult2>().ToList() : filteredResults.ToList())
                                               where item.HasCriticalData
                                               select item).ToList();
            if (!results.Any())
            {
                return;
            }

            // The service comes from the provider service and is disposed when the using block
            // ends.
            using (IResultToxicologyServices resultToxicologyServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ResultToxicologyServices>())
            {
                // A single result setting is built once and shared by every order and result in
                // this run.
                MIVITIX.Core.DataTransferObjects.Settings.ResultSetting resultSettings = CreateResultSetting();
                foreach (var item in from p in results
                                     group p by p.OrderId)
                {
                    IEnumerable<ToxicologyResult2> calibrators = item;
                    // Each group's order is found by its OrderId, and groups whose order is not in
                    // the form's orders are skipped.
                    EditableOrderResult analysis = orders.SingleOrDefault((EditableOrderResult p) => p.Id == calibrators.First().OrderId);
                    if (analysis == null)
                    {
                        continue;
                    }

                    // The order is mapped to a DTO once per group, so every result of that order
                    // is refreshed against the same DTO.
                    MIVITIX.Core.DataTransferObjects.Results.OrderResultEditableDTO orderResult = LISMapper.Instance.Mapper.Map<PatientOrder, MIVITIX.Core.DataTransferObjects.Results.OrderResultEditableDTO>(analysis);
                    foreach (ToxicologyResult2 current in calibrators)
                    {
                        MIVITIX.Core.DataTransferObjects.Results.Toxicology.ResultToxicologyEditableDTO resultToxicology = LISMapper.Instance.Mapper.Map<ToxicologyResult2, MIVITIX.Core.DataTransferObjects.Results.Toxicology.ResultToxicologyEditableDTO>(current);
                        MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult dto = new MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult();
                        // RefreshResultRatio reports validation through dto by ref. A result with
                        // errors is left as it was in orderResult.
                        resultToxicologyServices.RefreshResultRatio(orderResult, resultToxicology, resultSettings, ref dto);
                        if (!dto.HasErrors)
                        {
                            // Without errors, the refreshed values are mapped onto the existing
                            // result in orderResult.Results that has the same Id. If no such
                            // result is found, the refreshed values are not copied.
                            MIVITIX.Core.DataTransferObjects.Results.Toxicology.ResultToxicologyEditableDTO resultToxicologyEditableDTO = orderResult.Results.SingleOrDefault((MIVITIX.Core.DataTransferObjects.Results.ResultEditableDTO p) => p.Id == resultToxicology.Id) as MIVITIX.Core.DataTransferObjects.Results.Toxicology.ResultToxicologyEditableDTO;
                            if (resultToxicologyEditableDTO != null)
                            {
                                MIVITIX.Core.DataTransferObjects.Results.Toxicology.ResultToxicologyEditableDTO result = LISMapper.Instance.Mapper.Map(resultToxicology, resultToxicologyEditableDTO);
                            }
                        }
                    }

                    // The refreshed order is mapped back onto the bound order once per order,
                    // after all of its results are refreshed, and on the UI thread.
                    InvokeOnUiThread3(delegate
                    {
                        LISMapper.Instance.Mapper.Map<MIVITIX.Core.DataTransferObjects.Results.OrderResultEditableDTO, EditableOrderResult>(orderResult, analysis);
                    });
                }
            }
        }

        private async void OnSaveClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes the click straight to ConfirmAndSaveResults with the same arguments.
            ConfirmAndSaveResults(sender, e);
        }

        /// <summary>
        /// Calls ClearInputs with the load event's arguments ignored.
        /// </summary>
        private async void OnFormLoad(object sender, EventArgs e)
        {
            // Wired to the comment panel's clear button: empties the comment inputs.
            ClearInputs();
        }

        /// <summary>
        /// Calls SaveResultButton_Click with the shown event's sender and arguments.
        /// </summary>
        private async void OnFormShown(object sender, EventArgs e)
        {
            // Wired to the comment panel's save button: saves the selected results with the entry.
            SaveResultButton_Click(sender, e);
        }

        private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Only cells of the DecimalResult column in a CustomGridView2 are handled; all other
            // cells keep their default editor.
            if (e.Column.FieldName != ExpressionHelper.GetExpressionPath<ToxicologyResult2, decimal?>(p => p.DecimalResult) || !(sender is CustomGridView2 view))
            {
                return;
            }

            // Rows that are not ToxicologyResult2, and rows whose type is not Numeric, keep the
            // default editor.
            ResultType? resultType = (view.GetRow(e.RowHandle) as ToxicologyResult2)?.ResultType;
            if (resultType != ResultType.Numeric)
            {
                return;
            }

            // The cache key joins a resource string with the editor type name. One editor is
            // created for that key, registered once with the grid's RepositoryItems, and reused
            // for every numeric cell afterwards.
            string key = string.Concat(ResourceStrings.GetString2(215842), typeof(RepositoryItemTextEdit).Name);
            RepositoryItemTextEdit textEdit;
            if (!repositoryItems.ContainsKey(key))
            {
                textEdit = new RepositoryItemTextEdit();
                textEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                textEdit.Appearance.BackColor = Color.Transparent;
                textEdit.Appearance.ForeColor = Color.Black;
                textEdit.AllowMouseWheel = false;
                // SelectAllOnEnter from the shared delegate cache is attached to the editor's
                // Click event.
                textEdit.Click += DelegateCache2.Instance.SelectAllOnEnter;
                view.GridControl.RepositoryItems.Add(textEdit);
                repositoryItems[key] = textEdit;
            }
            else
            {
                textEdit = (RepositoryItemTextEdit)repositoryItems[key];
            }

            e.RepositoryItem = textEdit;
        }
        #endregion

        #endregion
    }
}
