/*
 * Exposes the billing summary panel's public events and handles its layout, input, selection,
 * export and disposal. Some events keep their own delegate fields, which are combined and removed
 * by hand and fired through the Raise methods; others pass subscribers straight to gridView's
 * events, so the grid itself fires them. Selection handlers read the selected ids from dataSource
 * and hand them to the stored callbacks, while toolbar handlers lock, unlock or mark dataSource
 * read-only. Export either hands the selected ids to dataSource or writes the grid to an xlsx
 * file, depending on suppressEvents. Dispose releases dataSource and gridOptions and clears the
 * text box fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Export;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using LIS.Properties;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class BillingSummaryPanel : XtraUserControl
    {
        #region Events

        public event DataRefreshHandler DataRefreshed
        {
            // Delegate.Combine with a null field yields the new handler alone, so the first
            // subscription needs no special case; Remove returns null once the last handler
            // leaves, which is why the Raise methods use a null-conditional call.
            add => dataRefreshed = (DataRefreshHandler)Delegate.Combine(dataRefreshed, value);
            remove => dataRefreshed = (DataRefreshHandler)Delegate.Remove(dataRefreshed, value);
        }

        /// <summary>
        /// Public so outside code can fire the event with its own sender and arguments; with no
        /// subscribers nothing happens.
        /// </summary>
        public void RaiseDataRefreshed(object sender, EventArgs e)
        {
            dataRefreshed?.Invoke(sender, e);
        }

        public event DataBoundHandler DataBound
        {
            add => dataBound = (DataBoundHandler)Delegate.Combine(dataBound, value);
            remove => dataBound = (DataBoundHandler)Delegate.Remove(dataBound, value);
        }

        public void RaiseDataBound(object sender, DevExpress.XtraGrid.Views.Base.RowEventArgs e)
        {
            dataBound?.Invoke(sender, e);
        }

        public event CancelHandler Cancelling
        {
            add => cancelling = (CancelHandler)Delegate.Combine(cancelling, value);
            remove => cancelling = (CancelHandler)Delegate.Remove(cancelling, value);
        }

        public void RaiseCancelling(object sender, CancelEventArgs e)
        {
            cancelling?.Invoke(sender, e);
        }

        public event RowCellClickEventHandler CellClicked
        {
            // No field is kept here: subscribers go directly onto gridView's RowCellClick, so
            // removing one must pass the same delegate instance that was added.
            add => gridView.RowCellClick += value;
            remove => gridView.RowCellClick -= value;
        }

        public event RowCellStyleEventHandler CellStyling
        {
            add => gridView.RowCellStyle += value;
            remove => gridView.RowCellStyle -= value;
        }

        public event CustomFilterDialogEventHandler CustomFilterRequested
        {
            add => gridView.CustomFilterDialog += value;
            remove => gridView.CustomFilterDialog -= value;
        }

        public event FilterPopupCheckedListBoxEventHandler FilterPopupOpening
        {
            add => gridView.ShowFilterPopupCheckedListBox += value;
            remove => gridView.ShowFilterPopupCheckedListBox -= value;
        }

        public event CustomRowCellEditEventHandler CellEditRequested
        {
            add => gridView.CustomRowCellEdit += value;
            remove => gridView.CustomRowCellEdit -= value;
        }

        public event ActionRequestedHandler2 ActionRequested2
        {
            add => actionRequested = (ActionRequestedHandler2)Delegate.Combine(actionRequested, value);
            remove => actionRequested = (ActionRequestedHandler2)Delegate.Remove(actionRequested, value);
        }

        public event Action ExportStarted
        {
            add => exportStarted = (Action)Delegate.Combine(exportStarted, value);
            remove => exportStarted = (Action)Delegate.Remove(exportStarted, value);
        }

        public event Action RefreshRequested
        {
            add => refreshRequested = (Action)Delegate.Combine(refreshRequested, value);
            remove => refreshRequested = (Action)Delegate.Remove(refreshRequested, value);
        }

        /// <summary>
        /// Subscribers to this event are stored in closeCallback, and those of ResetRequested in
        /// printCallback, so whatever invokes those fields fires these events.
        /// </summary>
        public event Action PrintRequested2
        {
            add => closeCallback = (Action)Delegate.Combine(closeCallback, value);
            remove => closeCallback = (Action)Delegate.Remove(closeCallback, value);
        }

        public event Action ResetRequested
        {
            add => printCallback = (Action)Delegate.Combine(printCallback, value);
            remove => printCallback = (Action)Delegate.Remove(printCallback, value);
        }

        /// <summary>
        /// A plain property rather than an event: assigning replaces any earlier callback instead
        /// of adding to it.
        /// </summary>
        public Action<DataGridViewCellMouseEventArgs> BeforeColumnHeaderMouseClick { get => cellMouseCallback; set => cellMouseCallback = value; }

        public Action<EventArgs> BeforeResetOrderMouseClick { get => eventCallback; set => eventCallback = value; }

        public event Action<List<int>> SelectionChanged
        {
            add => selectionCallback = (Action<List<int>>)Delegate.Combine(selectionCallback, value);
            remove => selectionCallback = (Action<List<int>>)Delegate.Remove(selectionCallback, value);
        }

        public event Action<List<int>> LastRowSelected
        {
            add => deselectionCallback = (Action<List<int>>)Delegate.Combine(deselectionCallback, value);
            remove => deselectionCallback = (Action<List<int>>)Delegate.Remove(deselectionCallback, value);
        }

        #endregion Events

        #region Methods

        private void AdjustSidePanelWidth(object sender, EventArgs e)
        {
            // Below 500 pixels wide the side panel narrows: a control width of 499 gives 126,
            // while 500 or more gives 188.
            if (Width < 500)
            {
                rightPanel.Width = 126;
            }
            else
            {
                rightPanel.Width = 188;
            }
        }

        /// <summary>
        /// Returns false for zero or negative sizes without any message, and for sizes above
        /// MaxPageSize after showing an alert that is passed MaxPageSize; callers must check the
        /// result before using the size.
        /// </summary>
        private bool ValidatePageSize(int pageSize)
        {
            if (pageSize < 1)
            {
                return false;
            }
            if (pageSize > MaxPageSize)
            {
                MessageDialogs.ShowMessage(
                    () => Resources.MaxPageSizeAlert,
                    ReviewStage.Draft,
                    MessageBoxButtons.OK, string.Empty, ParentForm, MaxPageSize
                );
                return false;
            }
            return true;
        }

        private void RestrictToDigits(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar))
            {
                // Backspace and space pass through because Keys.Back and Keys.Space cast to char
                // equal the backspace and space characters; any other non-digit is marked handled,
                // so the text box never receives it.
                if (e.KeyChar != (char)Keys.Back && e.KeyChar != (char)Keys.Space)
                {
                    e.Handled = true;
                }
            }
        }

        private void RaiseCellAction(object sender, CellEventArgs e)
        {
            // Forwards the cell event only when a cellAction handler has been set.
            if (cellAction != null)
            {
                cellAction(sender, e);
            }
        }

        private void CenterNavigationButtons(object sender, EventArgs e)
        {
            // Splits the bottom panel at its midline with a 4-pixel gap: for a height of 60 and a
            // 24-pixel move-up button, that button's top is 30 - 2 - 24 = 4 and the cancel
            // button's top is 32.
            int lineHeight = bottomPanel.Height / 2;
            moveUpButton.Top = lineHeight - 2 - moveUpButton.Height;
            cancelButton.Top = lineHeight + 2;
        }

        private void RaiseRefreshRequested(object sender, EventArgs e)
        {
            if (refreshRequested != null)
            {
                refreshRequested();
            }
        }

        private void OnResetClick(object sender, ItemClickEventArgs e)
        {
            // ShowViewer and then HideViewer are both called with null, so the viewer ends hidden.
            ShowViewer(null);
            HideViewer(null);
        }

        protected override void Dispose(bool disposing)
        {
            // Cleanup runs only when disposing; the fields are then set to null so later code
            // reaching them through this panel sees no disposed objects.
            if (disposing)
            {
                components?.Dispose();

                dataSource?.Dispose();
                dataSource = null;

                if (gridOptions != null)
                {
                    gridOptions.Dispose();
                    gridOptions = null;
                }

                filterTextBox = null;
                commentTextBox = null;
            }
            base.Dispose(disposing);
        }

        private void OnPaintSurface(object sender, PaintEventArgs e)
        {
        }

        private void RaiseSelectionChanged(object sender, EventArgs e)
        {
            // When row handle 0 is among the selected rows the callback is skipped; otherwise it
            // receives a new list of dataSource's selected ids, or an empty list when dataSource
            // or its ids are null.
            if (gridView.GetSelectedRows().Contains(0))
            {
                return;
            }
            Action<List<int>> selectionChanged = selectionCallback;
            selectionChanged?.Invoke(dataSource?.SelectedIds?.ToList() ?? new List<int>());
        }

        private void RaiseLastRowSelected(object sender, EventArgs e)
        {
            // Takes the handle of the last row in the view's row layout info; it stays null when
            // the view info is not a GridViewInfo or holds no rows, and in that case the callback
            // always runs.
            int? rowHandle = null;
            if (gridView.GetViewInfo() is GridViewInfo gridViewInfo && gridViewInfo.RowsInfo.Any())
            {
                rowHandle = gridViewInfo.RowsInfo.Last().RowHandle;
            }

            if (rowHandle != null && gridView.GetSelectedRows().Contains(rowHandle.GetValueOrDefault()))
            {
                return;
            }
            Action<List<int>> lastRowSelected = deselectionCallback;
            lastRowSelected?.Invoke(dataSource?.SelectedIds?.ToList() ?? new List<int>());
        }

        private void EnsureFocusedRow(object sender, EventArgs e)
        {
            // With nothing selected, row handle 0 is focused so the grid keeps a current row.
            if (gridView.SelectedRowsCount == 0)
            {
                gridView.FocusedRowHandle = 0;
            }
        }

        private void OnMoveUpClick(object sender, ItemClickEventArgs e)
        {
            // The move-up button unlocks dataSource, while the move-down handler below locks it.
            dataSource.Unlock();
        }

        private void OnMoveDownClick(object sender, ItemClickEventArgs e)
        {
            dataSource.Lock();
        }

        private void OnExportClick(object sender, ItemClickEventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                // The save dialog's file filter comes from a resource lookup; a Cancel result
                // skips the export entirely.
                sfd.Filter = ResourceStrings.GetString2(168457);
                if (sfd.ShowDialog() != DialogResult.Cancel)
                {
                    string fileName = sfd.FileName;
                    // With suppressEvents set, dataSource writes the file from its selected ids,
                    // and the grid export below is skipped.
                    if (suppressEvents)
                    {
                        dataSource.ExportReport(ParentForm, dataSource.SelectedIds, fileName);
                    }
                    else
                    {
                        // Exports only the selected rows when any are selected, otherwise every
                        // row.
                        gridView.OptionsPrint.PrintSelectedRowsOnly = gridView.SelectedRowsCount > 0;

                        // When exportOptions is set, the assignment below changes that same
                        // object, so formula mode stays on it for later exports.
                        var xlsxExportOptions = exportOptions ?? new
                        XlsxExportOptionsEx();
                        xlsxExportOptions.UnboundExpressionExportMode =
                        UnboundExpressionExportMode.AsFormula;

                        // An IOException is logged and reported to the user in a dialog; any other
                        // exception is only logged.
                        try
                        {
                            gridControl.ExportToXlsx(fileName, xlsxExportOptions);
                        }
                        catch (IOException ie)
                        {
                            LISLogger.WriteErrorLog(ie);
                            MessageDialogs.ShowMessage(
                                Resources.OpenFileError,
                                ReviewStage.Submitted,
                                MessageBoxButtons.OK, string.Empty, ParentForm
                            );
                        }
                        catch (Exception ex)
                        {
                            LISLogger.WriteErrorLog(ex);
                        }
                    }
                }
            }
        }

        private void OnSelectAllClick(object sender, ItemClickEventArgs e)
        {
            // Marks dataSource read-only; nothing happens when dataSource is null.
            dataSource?.SetReadOnly(true);
        }
        #endregion Methods
    }
}
