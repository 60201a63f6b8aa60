/*
 * Supplies the per-cell editors and the button and key handlers for entering QC control results in
 * a grid. ConfigureRowCellEditor picks an editor for each cell. An Instrument cell gets a lookup
 * filled from that control's instruments. A Result cell gets a text editor shaped by the result's
 * DecimalValues. Each editor is cached under a composite key, so rows with the same key share one
 * editor. Tab in a result editor moves down the results grid and wraps to the first row.
 * Submitting filters the results according to the edit mode, clears selection and the pending
 * grid, and closes the form only in edit mode. ValidateResults asks the user to keep, delete or
 * stop for each result whose lot or tests are missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using LIS.Properties;

namespace App.Billing
{
    internal partial class ControlResultGridBuilder : ScannerForm
    {
        #region Private Methods

        /// <summary>
        /// Runs for each cell the grid edits. Returning without setting e.RepositoryItem leaves the
        /// column's own editor in place. The field name is compared with the text WinFormsHelpers
        /// derives from a lambda over the property.
        /// </summary>
        private void ConfigureRowCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            var fieldName = e.Column.FieldName;
            var instrumentExpression =
                (Expression<Func<QCResultDTO, int>>)(dto => dto.Instrument);
            if (fieldName == WinFormsHelpers.GetExpressionBody(instrumentExpression))
            {
                var qcResultDtoGridView = (GridView)sender;
                var qcControlResultDto = qcResultDtoGridView.GetRow(e.RowHandle) as QCResultDTO;
                if (qcControlResultDto == null) return;
                // Single throws if no control row, or more than one, has this ControlId.
                var qcControlInstrumentsDtOs = controlResults.GetRows().Single(control => control.Id == qcControlResultDto.ControlId).Instruments;
                // There is one lookup per control, shared by every result row of that control.
                var dictKeyNameAsControlId = $"control_{qcControlResultDto.ControlId}";
                if (searchLookUpEditCache.ContainsKey(dictKeyNameAsControlId))
                {
                    e.RepositoryItem = searchLookUpEditCache[dictKeyNameAsControlId];
                    return;
                }

                // The new lookup copies its key, value and display members from the column's
                // editor. If that editor is not a RepositoryItemSearchLookUpEdit, the cast gives
                // null and the property reads throw.
                var searchBaseRepositoryItemSearchLookUpEdit =
                    qcResultDtoGridView.Columns[e.Column.FieldName].ColumnEdit as RepositoryItemSearchLookUpEdit;
                var qcResultlForQCControl = new RepositoryItemSearchLookUpEdit()
                {
                    KeyMember = searchBaseRepositoryItemSearchLookUpEdit.KeyMember,
                    ValueMember = searchBaseRepositoryItemSearchLookUpEdit.ValueMember,
                    DisplayMember = searchBaseRepositoryItemSearchLookUpEdit.DisplayMember,
                    NullText = string.Empty,
                    ShowDropDown = ShowDropDown.DoubleClick
                };

                Action<IQueryBuilder2<QCControlInstrumentDTO>> setupPopupView = cc =>
                    {
                        // One popup column: field Name, captioned with the field name.
                        cc.Include(instrument => instrument.Name, nameof(QCControlInstrumentDTO.Name));
                    };
                setupPopupView(new GridColumnBuilder3<QCControlInstrumentDTO>(qcResultlForQCControl.PopupView));

                // A null instrument list becomes an empty dropdown instead of a null data source.
                qcResultlForQCControl.DataSource = qcControlInstrumentsDtOs ?? Enumerable.Empty<QCControlInstrumentDTO>();
                searchLookUpEditCache.Add(dictKeyNameAsControlId, qcResultlForQCControl);
                e.RepositoryItem = qcResultlForQCControl;
                return;
            }
            var resultExpression = (Expression<Func<QCResultDTO, string>>)(dto => dto.Result);
            if (e.Column.FieldName == WinFormsHelpers.GetExpressionBody(resultExpression))
            {
                var qcResultDtoGridView = (GridView)sender;
                var qcControlResultDto = qcResultDtoGridView.GetRow(e.RowHandle) as QCResultDTO;
                if (qcControlResultDto == null) return;

                // The key includes control, lot and test because DecimalValues can differ for each
                // of them. A result with no lot gets an empty lot part.
                var dictionaryKeyOfControlTest = $"control_{qcControlResultDto.ControlId}_lot_{qcControlResultDto.QcLotDto?.Id}_test_{qcControlResultDto.TestId}";
                if (textEditCache.ContainsKey(dictionaryKeyOfControlTest))
                {
                    e.RepositoryItem = textEditCache[dictionaryKeyOfControlTest];
                    return;
                }

                var repositoryItemTextEditForTestColumn = new RepositoryItemTextEdit();
                repositoryItemTextEditForTestColumn.DisplayFormat.FormatType = FormatType.Numeric;
                // Example: DecimalValues "00" gives display format and mask "0.00", so 3.1 is
                // shown as 3.10.
                if (!string.IsNullOrEmpty(qcControlResultDto.DecimalValues))
                {
                    repositoryItemTextEditForTestColumn.DisplayFormat.FormatString = $"0.{qcControlResultDto.DecimalValues}";
                    repositoryItemTextEditForTestColumn.Mask.EditMask = $"0.{qcControlResultDto.DecimalValues}";
                }
                else
                {
                    // With no decimal setting, the regex accepts forms such as "12", "1.5" and
                    // ".5". It also accepts a single sign character, optionally followed by such a
                    // number or spaces. UseMaskAsDisplayFormat makes the shown text follow the
                    // mask.
                    repositoryItemTextEditForTestColumn.Mask.EditMask =
                        "\\d+|\\d+(\\.\\d+)?|\\.\\d+|(([+,-]{1})(\\d+|\\d+(\\.\\d+)?|\\.\\d+|( *)?)?)";
                    repositoryItemTextEditForTestColumn.Mask.UseMaskAsDisplayFormat = true;
                }

                // The mask type must match the EditMask chosen above: regex text when there are no
                // decimals, and a numeric format string when there are.
                repositoryItemTextEditForTestColumn.Mask.MaskType = string.IsNullOrEmpty(qcControlResultDto.DecimalValues) ? MaskType.RegEx : MaskType.Numeric;
                repositoryItemTextEditForTestColumn.Mask.SaveLiteral = false;
                // The handler is attached only when an editor is created, so a cached editor never
                // gets it twice.
                repositoryItemTextEditForTestColumn.KeyDown += OnEditorKeyDown;

                textEditCache.Add(dictionaryKeyOfControlTest, repositoryItemTextEditForTestColumn);
                e.RepositoryItem = repositoryItemTextEditForTestColumn;
            }
        }

        private void SubmitResults(object sender, EventArgs e)
        {
            // The parent form stays locked behind the splash until CloseSplash at the end.
            SplashHelper.ShowSplashForm(this, true, true, Resources.RetrievingData, Resources.SavingChanges, false, false, ParentFormState.Locked);
            // The row ids are captured before FilterResults or FilterFailedResults run, and the
            // filter below tests against them.
            var controlIds = controlResults.GetRowIds();
            if (editMode == ToggleState3.Off)
            {
                FilterResults();
            }
            else
            {
                FilterFailedResults();
            }
            controlResults.FilterRows(control => !controlIds.Contains(control.Id));
            controlsGrid.UnSelectAllRow();
            pendingGrid.Clear();
            ResetSelection();
            SplashHelper.CloseSplash(true);
            // Only in edit mode does the form close after submitting. Otherwise it stays open for
            // more entry.
            if (editMode == ToggleState3.On)
            {
                Close();
            }
        }

        private void OnClearClick(object sender, EventArgs e)
        {
            // Only visible rows are blanked. Rows hidden by a filter keep their result and
            // comment.
            foreach (var qcResult in results.GetVisibleRows())
            {
                qcResult.Result = "";
                qcResult.Comment = "";
            }
            commentPanel.Clear();
            results.SaveLayout();
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            var view = results.GetGridView();
            // KeyData includes modifier keys, so Shift+Tab does not match and keeps its default
            // behaviour.
            if (e.KeyData != Keys.Tab) return;
            if (view.IsLastRow) view.MoveFirst();
            else view.MoveNext();
            view.ShowEditor();
            // Marking the key handled stops the default Tab from moving focus out of the grid.
            e.Handled = true;
        }

        /// <summary>
        /// qcTestEnabledState controls the refresh column, autofill, add and save. Save also needs
        /// edit mode Off. canBeSelected controls only the "_saveButton" column.
        /// </summary>
        private void UpdateButtonStates(bool canBeSelected, bool qcTestEnabledState)
        {
            var dontChangeFocus = qcTestEnabledState;
            controlResults.SetColumnsVisibility(dontChangeFocus, new[] { "_refreshSimpleButton" });
            controlResults.SetColumnsVisibility(canBeSelected, new[] { "_saveButton" });
            autoFillButton.Enabled = dontChangeFocus;
            saveButton.Enabled = dontChangeFocus && editMode == ToggleState3.Off;
            addButton.Enabled = dontChangeFocus;
        }

        private void OnApplyCommentClick(object sender, EventArgs e)
        {
            var qcResultIds = results.GetRowIds().ToList();
            string commentsFromUser = commentPanel.CommentsText;
            // Every row id that results returns gets the panel text, replacing any comment already
            // there.
            results.SetFieldValues(qcResultIds, nameof(QCResultDTO.Comment), commentsFromUser);
        }

        private void ReplaceResults(IList<QCResultDTO> qcResults)
        {
            results.BindRows(qcResults);
            pendingGrid.RefreshRows();
            pendingGrid.UnSelectAllRow();
        }

        /// <summary>
        /// In both dialogs Yes is Keep, No is Delete and Cancel stops the whole check. A delete
        /// starts the removal and returns, so later results are not checked in this pass.
        /// </summary>
        private void ValidateResults(IList<QCResultDTO> qcResults)
        {
            foreach (var qcResult in qcResults)
            {
                var missingTest = qcResult.MissingTest;
                var missingLot = qcResult.MissingLot;
                if (missingTest || missingLot)
                {
                    // Example: missingTest true and missingLot false gives "test". Both true gives
                    // "lot and test".
                    var missingItems = !missingTest ? "lot" : !missingLot ? "test" : "lot and test";
                    var missingMessage = new MessageDialog2("There's an issue with this Control - missing " + missingItems,
                        "The " + missingItems + " for Selected Instrument should be added first in LIS then run import feature in Control Configuration before Results can be entered for control " + qcResult.ControlName,
                        MessageBoxButtons.YesNoCancel, SystemIcons.Warning, Resources.Keep, Resources.Delete,
                        Resources.Cancel, null, null, SwitchState.Off);
                    var result = missingMessage.ShowOwnedDialog(this);
                    if (result == DialogResult.Cancel) return;
                    // Keeping a result with a missing lot or test skips its lot-test check and
                    // goes to the next result.
                    if (result == DialogResult.Yes) continue;
                    if (result == DialogResult.No)
                    {
                        RemoveControlResultsAsync(qcResult.ControlId);
                        return;
                    }
                }

                // The lot-test dialog appears only for results flagged MissingLotTest. Keep falls
                // through to the next result.
                if (!qcResult.MissingLotTest) continue;
                var lotTestMessage = new MessageDialog2("There's an issue with this Lot",
                    "The tests " + qcResult.MissingLotTests + " should be added first in LIS before Results can be entered for lot " + qcResult.QcLotDto.LotNumber,
                    MessageBoxButtons.YesNoCancel, SystemIcons.Warning, Resources.Keep, Resources.Delete,
                    Resources.Cancel, null, null, SwitchState.Off);
                var lotTestResult = lotTestMessage.ShowOwnedDialog(this);
                if (lotTestResult == DialogResult.Cancel) return;
                if (lotTestResult == DialogResult.No)
                {
                    RemoveLotTestAsync(qcResult.QcLotDto.Id, qcResult.ControlId);
                    return;
                }
            }
        }

        private void ResetSelection()
        {
            InvokeOnUiThread3(NotifyRowSelection);
        }

        #endregion

        /// <summary>
        /// components is disposed only on explicit disposal, not when called from a finalizer. The
        /// base class then runs its own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
