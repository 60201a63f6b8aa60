/*
 * Event handlers for a quality-control results form, tying a grid of controls (controlResults), a
 * grid of their results (alphaResults/resultGrid) and a comment panel together. Selecting controls
 * splits their results into unsaved ones (Id 0), passed to OnResultsChangedAsync, and stored ones,
 * passed to ResetResults. The isLoaded flag lets an edit to ControlLevelRangeId be copied to every
 * other row without re-entering its own handler. Instrument cells get a search lookup editor
 * cached in editorCache per test and control. Load, form-shown and refresh all forward to
 * OnSaveSelected.
 */
using AutoMapper;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Utils;

namespace App.Billing
{
    internal partial class AlphaResultsForm : ScannerForm
    {
        private void OnLoadClicked(object sender, ItemClickEventArgs e)
        {
            // Forwards its sender and args unchanged to the same handler used by form-shown and
            // refresh.
            OnSaveSelected(sender, e);
        }

        private void OnClearResultsClicked(object sender, ItemClickEventArgs e)
        {
            var allowedIds = controlResults.GetRowIds();
            // The predicate keeps rows whose Id is in the id list just read from the same grid.
            controlResults.FilterRows(o => allowedIds.Contains(o.Id));
            resultGrid.Clear();
            ScheduleRefresh();
        }

        private void OnResultsRowSelected(object sender, RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            // Example: RowCount 0 leaves both flags false and clears resultGrid; 1 sets both; 3
            // sets only hasRows.
            bool isSingle = rowCount == 1;
            bool hasRows = rowCount > 0;
            UpdateButtonStates(isSingle, hasRows);
            if (hasRows)
            {
                // get selected controls
                List<QCControlAlphaResultDTO> controls = e.ListDto
                    .Cast<QCControlAlphaResultDTO>()
                    .ToList();

                // An Id of 0 marks a result with no stored row, so it goes down the new-result
                // path.
                List<QCAlphaResultDTO> newResults = controls.SelectMany(o => o.Results)
                                                            .Where(o => o.Id == 0)
                                                            .ToList();

                OnResultsChangedAsync(newResults);

                // Results with a nonzero Id go to ResetResults after the new ones are handed to
                // OnResultsChangedAsync.
                List<QCAlphaResultDTO> savedResults = controls.SelectMany(o => o.Results)
                                                              .Where(o => o.Id != 0)
                                                              .ToList();

                ResetResults(savedResults);

                // Returning here keeps resultGrid from being cleared when rows are selected.
                return;
            }
            resultGrid.Clear();
        }

        private string ResultTypeText(QCResultType resultType)
        {
            // Both text helpers delegate to EnumHelper.ValueToString with the same second
            // argument, so enum display stays consistent.
            return EnumHelper.ValueToString(resultType, true);
        }

        private string LevelText(QCLevel level)
        {
            return EnumHelper.ValueToString(level, true);
        }

        private void OnCommentRowSelected(object sender, RowselectedEventArgs e)
        {
            // Single() cannot throw here because RowCount is exactly 1; zero or several selected
            // results disable and clear the panel.
            if (e.RowCount == 1)
            {
                QCAlphaResultDTO result = e.ListDto
                    .Cast<QCAlphaResultDTO>()
                    .Single();

                commentPanel.Enabled = true;
                commentPanel.CommentsText = result.Comment;
                return;
            }

            commentPanel.Enabled = false;
            commentPanel.Clear();
        }

        private void OnApplyAllCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (applyAllCheck.Checked)
            {
                // isLoaded also guards re-entry: SetRowCellValue below raises this event again,
                // and those nested calls stop here because isLoaded is set to true first.
                if (isLoaded)
                {
                    // don't want to do this when we're changing value in code
                    return;
                }

                GridView view = (GridView)sender;
                GridColumn column = view.Columns.ColumnByFieldName(nameof(QCAlphaResultDTO.ControlLevelRangeId));

                // Only edits to ControlLevelRangeId are copied to the other rows.
                if (column == null || e.Column != column)
                {
                    // wrong column to update others
                    return;
                }

                isLoaded = true;
                // Sorting is suspended so row handles 0 to DataRowCount-1 keep pointing at the
                // same rows while values change.
                view.BeginSort();
                try
                {
                    int rowCount = view.DataRowCount;
                    for (int row = 0; row < rowCount; row++)
                    {
                        // Example: with 4 rows and row 2 edited, rows 0, 1 and 3 receive e.Value.
                        if (row == e.RowHandle)
                        {
                            // don't change the edited row
                            continue;
                        }

                        view.SetRowCellValue(row, column, e.Value);
                    }
                }
                finally
                {
                    // The finally block resets isLoaded even if a set fails; otherwise every later
                    // apply-all edit would be ignored.
                    view.EndSort();
                    isLoaded = false;
                }
            }
        }

        private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
                return;

            // Rows that are not a QCAlphaResultDTO keep the grid's default editor.
            QCAlphaResultDTO result = view.GetRow(e.RowHandle) as QCAlphaResultDTO;
            if (result == null)
                return;

            string fieldName = e.Column.FieldName;
            if (fieldName == nameof(QCAlphaResultDTO.Instrument))
            {
                // Single requires the result's ControlId to appear exactly once among
                // controlResults rows.
                IEnumerable<QCControlInstrumentDTO> instruments = controlResults.GetRows().Single(o => o.Id == result.ControlId)
                    .Instruments;

                // One editor is cached per test id and control id, so rows with the same TestId and
                // ControlId share one lookup and its instrument list.
                string key = string.Format("d_{0}_{1}_{2}", result.TestId, result.ControlId, typeof(RepositoryItemSearchLookUpEdit).Name);

                RepositoryItemSearchLookUpEdit editor;
                if (!editorCache.ContainsKey(key))
                {
                    editor = new RepositoryItemSearchLookUpEdit
                    {
                        DefaultBorderStyleInGrid = DevExpress.XtraEditors.Controls.BorderStyles.Default,
                    };
                    editor.Appearance.BackColor = Color.Transparent;
                    editor.Appearance.ForeColor = Color.Black;
                    // The text box is hidden, the drop-down opens only on double click, and the
                    // mouse wheel cannot change the value.
                    editor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    editor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
                    editor.AllowMouseWheel = false;

                    editor.KeyMember = nameof(QCControlInstrumentDTO.Id);
                    // ValueMember is Name, so the cell stores the instrument name, while KeyMember
                    // Id identifies popup rows.
                    editor.ValueMember = nameof(QCControlInstrumentDTO.Name);
                    editor.DisplayMember = nameof(QCControlInstrumentDTO.Name);
                    editor.NullText = string.Empty;

                    GridColumn column = new GridColumn();
                    column.FieldName = nameof(QCControlInstrumentDTO.Code);
                    column.Caption = nameof(QCControlInstrumentDTO.Code);
                    column.Visible = true;
                    editor.PopupView.Columns.Add(column);
                    // A null instrument list binds an empty source instead.
                    editor.DataSource = instruments ?? Enumerable.Empty<QCControlInstrumentDTO>();

                    // Registering the editor with the grid's RepositoryItems lets the grid use it
                    // as a cell editor.
                    view.GridControl.RepositoryItems.Add(editor);
                    editorCache[key] = editor;
                }
                else
                {
                    // A cached editor keeps the instrument list bound when it was first created.
                    editor = (RepositoryItemSearchLookUpEdit)editorCache[key];
                }
                e.RepositoryItem = editor;
                return;
            }
        }

        private async Task SaveResultsAsync(IEnumerable<int> controlIds)
        {
            // Saving here amounts to reloading the given controls through
            // ReloadControlResultsAsync.
            await ReloadControlResultsAsync(controlIds);
        }

        private void OnFormShownAsync(object sender, EventArgs e)
        {
            OnSaveSelected(sender, e);
        }

        private Task<List<QCControlAlphaResultDTO>> LoadControlResultsAsync(List<int> controlIds)
        {
            // The database read runs on a thread-pool thread so the UI thread stays responsive
            // while the caller awaits.
            return Task.Run(() =>
            {

                return Bg_GetControlWithNewResultsFromDataBase(controlIds);
                
            });
        }

        private void OnRefreshAsync(object sender, EventArgs e)
        {
            OnSaveSelected(sender, e);
        }

        private void OnResetResultsClicked(object sender, EventArgs e)
        {
            // Only visible rows are blanked; rows hidden by a filter keep their result and
            // comment.
            foreach (QCAlphaResultDTO result in alphaResults.GetVisibleRows())
            {
                result.Result = "";
                result.Comment = "";
            }

            commentPanel.Clear();

            alphaResults.SaveLayout();
        }

        /// <summary>
        /// if tab key is hit at last row we move to first row,
        /// else we move to next row
        /// </summary>
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            // The view is always taken from alphaResults, whatever the sender.
            GridView view = alphaResults.GetGridView();

            // KeyData includes modifiers, so Shift+Tab does not match and keeps its default
            // behavior.
            if (e.KeyData == Keys.Tab)
            {
                if (view.IsLastRow)
                {
                    view.MoveFirst();
                }
                else
                {
                    view.MoveNext();
                }
                // Opening the editor in the newly focused row lets typing continue; Handled stops
                // Tab from moving focus out of the grid.
                view.ShowEditor();
                e.Handled = true;
            }
        }
    }
}
