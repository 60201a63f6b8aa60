/*
 * Exposes the panel's paging, validation, save and selection hooks as public events, most of them
 * backed by private delegate fields, so callers attach to the panel rather than to its inner
 * controls. The Raise methods let other parts of the panel fire those delegates, and the
 * validating ones return false when nobody is subscribed. A group of grid events is forwarded
 * straight to the inner grid view. The remaining private handlers keep the layout in step with
 * resizing, limit page-size input to digits, check page sizes against a maximum and report
 * selected row ids from the data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Properties;

namespace App.Billing
{
    internal partial class GridExportPanel : XtraUserControl
    {
        #region Members

        /// <summary>
        /// Custom accessors store subscribers in the private pageRequest field, which
        /// RaisePageRequest invokes.
        /// </summary>
        [Browsable(true)]
        public event EngineEventHandler PageRequest
        {
            add => pageRequest += value;
            remove => pageRequest -= value;
        }

        [Browsable(true)]
        public event RowValidateHandler ValidatingPage
        {
            add => rowValidator += value;
            remove => rowValidator -= value;
        }

        /// <summary>
        /// With several subscribers, the delegate call yields only the last handler's return value.
        /// With none, the result is false, so an unhandled check counts as not passing.
        /// </summary>
        public Boolean RaiseValidatingPage(Object sender, EventArgs e)
        {
            if (rowValidator != null)
            {
                return rowValidator(sender, e);
            }

            return false;
        }

        [Browsable(true)]
        public event CellRenderer PageSizeValidating
        {
            add => cellRenderer += value;
            remove => cellRenderer -= value;
        }

        /// <summary>
        /// Same pattern as RaiseValidatingPage: the result is false when no handler is attached,
        /// otherwise it is the last handler's result.
        /// </summary>
        public Boolean RaisePageSizeValidating(Object sender, EventArgs e)
        {
            if (cellRenderer != null)
            {
                return cellRenderer(sender, e);
            }

            return false;
        }

        public event DataBinder PageLoaded
        {
            add => dataBinder += value;
            remove => dataBinder -= value;
        }

        /// <summary>
        /// The null-conditional invoke makes raising a no-op when nothing is subscribed, and
        /// PageChanged and PageSaving below work the same way.
        /// </summary>
        public void RaisePageLoaded(Object sender, EventArgs e)
        {
            dataBinder?.Invoke(sender, e);
        }

        public event ColumnProvider PageChanged
        {
            add => columnProvider += value;
            remove => columnProvider -= value;
        }

        public void RaisePageChanged(Object sender, StateChangedEventArgs e)
        {
            columnProvider?.Invoke(sender, e);
        }

        public event CancelRowHandler PageSaving
        {
            add => pageSaving += value;
            remove => pageSaving -= value;
        }

        /// <summary>
        /// Every handler receives the same CancelEventArgs instance, so a Cancel value set by a
        /// handler is visible to the caller through e.
        /// </summary>
        public void RaisePageSaving(Object sender, CancelEventArgs e)
        {
            pageSaving?.Invoke(sender, e);
        }

        /// <summary>
        /// These accessors attach handlers directly to gridView, so they run with the grid view's
        /// own sender and arguments.
        /// </summary>
        public event RowCellClickEventHandler GridRowCellClick
        {
            add => gridView.RowCellClick += value;
            remove => gridView.RowCellClick -= value;
        }
        public event RowCellStyleEventHandler GridRowCellStyle
        {
            add => gridView.RowCellStyle += value;
            remove => gridView.RowCellStyle -= value;
        }

        public event CustomFilterDialogEventHandler GridCustomFilterDialog
        {
            add => gridView.CustomFilterDialog += value;
            remove => gridView.CustomFilterDialog -= value;
        }
        public event FilterPopupCheckedListBoxEventHandler GridFilterPopupCheckedList
        {
            add => gridView.ShowFilterPopupCheckedListBox += value;
            remove => gridView.ShowFilterPopupCheckedListBox -= value;
        }
        public event CustomRowCellEditEventHandler GridCustomRowCellEdit
        {
            add => gridView.CustomRowCellEdit += value;
            remove => gridView.CustomRowCellEdit -= value;
        }

        public event ColumnActionHandler DataRequest
        {
            add => dataRequest += value;
            remove => dataRequest -= value;
        }

        public event Action ClearRequested
        {
            add => clearRequested += value;
            remove => clearRequested -= value;
        }

        /// <summary>
        /// Subscribers are stored in the onExport field, which RaiseSaveRequested fires.
        /// </summary>
        public event Action SaveRequested
        {
            add => onExport += value;
            remove => onExport -= value;
        }

        /// <summary>
        /// Subscribers are stored in the onPrint field.
        /// </summary>
        public event Action ReloadRequested
        {
            add => onPrint += value;
            remove => onPrint -= value;
        }

        public event Action ExportRequested
        {
            add => exportRequested += value;
            remove => exportRequested -= value;
        }

        /// <summary>
        /// These are plain delegate properties rather than events, so assigning one replaces any
        /// earlier callback instead of adding to it.
        /// </summary>
        public Action<DataGridViewCellMouseEventArgs> BeforeColumnHeaderMouseClick
        {
            get => beforeColumnHeaderMouseClick;
            set => beforeColumnHeaderMouseClick = value;
        }
        public Action<EventArgs> BeforeResetOrderMouseClick
        {
            get => beforeResetOrderMouseClick;
            set => beforeResetOrderMouseClick = value;
        }

        public event Action<List<int>> RowIdsRequested
        {
            add => onRowsSelected += value;
            remove => onRowsSelected -= value;
        }

        public event Action<List<int>> RowIdsRemoved
        {
            add => onRowsDeselected += value;
            remove => onRowsDeselected -= value;
        }

        #endregion

        #region Windows Members

        /// <summary>
        /// Panel widths below 500 get the narrower summary panel, and widths of 500 and above get
        /// the wider one.
        /// </summary>
        private void ResizeSidePanel(object sender, EventArgs e)
        {
            if (Width < 500)
            {
                summaryPanel.Width = 126;
                return;
            }

            summaryPanel.Width = 188;
        }

        /// <summary>
        /// Accepts only 1 through MaxPageSize inclusive. Zero or negative values fail silently,
        /// while values above the maximum also show an alert that is passed MaxPageSize. For
        /// example, with a maximum of 200, 0 returns false quietly, 200 returns true, and 201 shows
        /// the alert and returns false.
        /// </summary>
        private Boolean IsValidPageSize(Int32 progRecordNo)
        {
            if (progRecordNo < 1)
            {
                return false;
            }

            if (progRecordNo <= MaxPageSize)
            {
                return true;
            }

            MessageDialogs.ShowMessage(() => Resources.MaxPageSizeAlert,
                                      ReviewStage.Draft,
                                      MessageBoxButtons.OK,
                                      String.Empty,
                                      ParentForm,
                                      MaxPageSize);

            return false;
        }


        /// <summary>
        /// Setting Handled stops the key from reaching the text box, so anything other than a
        /// digit, backspace or space is dropped.
        /// </summary>
        private void DigitsOnlyKeyPress(Object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar))
            {
                if (e.KeyChar != (Char)8 && e.KeyChar != (Char)32) //Backspace and space
                {
                    e.Handled = true;
                }
            }
        }
        private void RaisePageRequest(Object sender, EngineEventArgs e)
        {
            pageRequest?.Invoke(sender, e);
        }
        /// <summary>
        /// Centres the two buttons on the panel's middle with a 4 pixel gap. For a 60 pixel panel
        /// the middle is 30, so exportButton ends at 28 and closeButton starts at 32.
        /// </summary>
        private void LayoutButtons(Object sender, EventArgs e)
        {
            Int32 middlePoint = buttonPanel.Height / 2;

            exportButton.Top = middlePoint - 2 - exportButton.Height; //middlePoint
            closeButton.Top = middlePoint + 2;
        }

        private void RaiseSaveRequested(Object sender, EventArgs e)
        {
            onExport?.Invoke();
        }

        private void HandleItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowReportViewer(null);
            HideReportViewer(null);
        }

        /// <summary>
        /// Disposes the designer components and the data source, then clears the references so the
        /// panel no longer holds them.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                dataSource?.Dispose();
                dataSource = null;
                firstTextBox = null;
                filterTextBox = null;
            }
            base.Dispose(disposing);
        }


        private void OnPanelPaint(Object sender, PaintEventArgs e)
        {
        }

        private void RaiseRowIdsRequested(Object sender, EventArgs e)
        {
            // A selection that includes the invalid row handle raises nothing at all, not even an
            // empty list.
            if (gridView.GetSelectedRows().Contains(DevExpress.XtraGrid.GridControl.InvalidRowHandle))
            {
                return;
            }
            // When dataSource or its SelectedRowIds is null, subscribers get a new empty list;
            // otherwise ToList hands them a fresh list of the ids.
            onRowsSelected?.Invoke(dataSource?.SelectedRowIds?.ToList() ?? new List<int>());
        }
        #endregion
    }
}
