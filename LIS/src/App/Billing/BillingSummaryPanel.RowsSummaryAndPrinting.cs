using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace App.Billing
{
    /// <summary>
    ///     The Class BillingSummaryPanel
    /// </summary>
    internal partial class BillingSummaryPanel : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Gets or sets the Report Type
        /// </summary>
        public ReportTypeEnum ReportType
        {
            get { return this.reportType; }
            set { this.reportType = value; }
        }

        /// <summary>
        /// Gets the total selected counts.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        public int CountSelectedRecords(GridView view)
        {
            // Group rows can be selected along with their data rows, so they are excluded here;
            // the count is of data rows only. For example, one selected group with three selected
            // children gives 3.
            return view.GetSelectedRows().Sum(f => view.IsGroupRow(f) ? 0 : 1);
        }

        /// <summary>
        /// Gets the row details.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="rowHandle">The row handle.</param>
        /// <param name="result">The result.</param>
        public void CollectDataRows(CustomGridView view, int rowHandle, ArrayList result)
        {
            // Only a group row has children to collect; a data row handle adds nothing to the
            // result.
            if (!view.IsGroupRow(rowHandle))
            {
                return;
            }

            for (int i = 0, rows = view.GetChildRowCount(rowHandle); i < rows; i++)
            {
                int childHandle = view.GetChildRowHandle(rowHandle, i);
                if (view.IsGroupRow(childHandle))
                {
                    // Nested groups are walked recursively, so every data row under the top group
                    // is reached whatever the grouping depth.
                    this.CollectDataRows(view, childHandle, result);
                }
                else
                {
                    var row = view.GetRow(childHandle);
                    // A row already in the list is skipped, so calling this for several
                    // overlapping groups into the same list keeps each row once.
                    if (!result.Contains(row))
                    {
                        result.Add(row);
                    }
                }
            }
        }


        /// <summary>
        /// Gets the group selected row handle.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="rowHandle">The row handle.</param>
        /// <param name="handles">The handles.</param>
        public void CollectRowHandles(CustomGridView view, int rowHandle, ArrayList handles)
        {
            if (!view.IsGroupRow(rowHandle))
            {
                return;
            }

            for (int i = 0, rows = view.GetChildRowCount(rowHandle); i < rows; i++)
            {
                int childHandle = view.GetChildRowHandle(rowHandle, i);
                if (view.IsGroupRow(childHandle))
                {
                    this.CollectRowHandles(view, childHandle, handles);
                }
                else if (!handles.Contains(childHandle))
                {
                    handles.Add(childHandle);
                }
            }
        }

        /// <summary>
        /// Counts the leaf rows.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="rowHandle">The row handle.</param>
        /// <returns></returns>
        public int CountLeafRows(CustomGridView view, int rowHandle)
        {
            if (!view.IsGroupRow(rowHandle))
            {
                // A data row counts as one leaf; a group adds up the leaves of all its children,
                // so an empty group counts as zero.
                return 1;
            }

            int sum = 0;

            for (int i = 0, rows = view.GetChildRowCount(rowHandle); i < rows; i++)
            {
                int childHandle = view.GetChildRowHandle(rowHandle, i);
                sum += this.CountLeafRows(view, childHandle);
            }

            return sum;
        }

        /// <summary>
        /// Fills the radio group.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="selected">The selected.</param>
        internal void FillRadioGroup(IList<EnumItem> items, int selected = -1)
        {
            this.choiceGroup.Properties.Items.Clear();
            foreach (var item in items)
            {
                // Each item is inserted at the front, so the radio group shows the items in the
                // reverse of their list order.
                this.choiceGroup.Properties.Items.Insert(0, new RadioGroupItem(item.Value, item.Name));
            }

            // The default of -1 leaves no radio item selected.
            this.choiceGroup.SelectedIndex = selected;

        }

        /// <summary>
        /// Refreshes the report.
        /// </summary>
        public void RefreshReport()
        {
            this.dataSource.Lock();
        }

        /// <summary>
        /// Resets the report.
        /// </summary>
        public void ResetReport()
        {
            this.dataSource.Unlock();
        }


        /// <summary>
        /// Deletes the selected rows from the grid.
        /// </summary>
        public void DeleteSelectedRecords()
        {
            this.gridView.DeleteSelectedRows();
        }

        private void EmptyHandler()
        {
        }

        public event GridEventHandler PrintRequested
        {
            add { this.columnHandler += value; }
            remove { this.columnHandler -= value; }
        }

        public event ChangedHandler PrintFinished
        {
            add { this.printFinishedHandlers += value; }
            remove { this.printFinishedHandlers -= value; }
        }

        public event LoadHandler PrintStarted
        {
            add { this.loadCallback += value; }
            remove { this.loadCallback -= value; }
        }

        /// <summary>
        /// Copies the text and visibility of the given descriptor to the search box.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The descriptor.</param>
        private void SyncCaption(object sender, ColumnDescriptor e)
        {
            this.searchEdit.Text = e.Text;
            this.searchEdit.Visible = e.Visible;
        }

        /// <summary>
        /// Sets the enabled state of the print button.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        public void SetPrintEnabled(bool enabled)
        {
            this.addItem.Enabled = enabled;
        }

        public void ApplyItemAvailability(bool enabled, IEnumerable<string> reportTextToShow)
        {
            this.dataSource.SetColumnsVisibility(enabled, reportTextToShow);
        }
        public void ApplyItemVisibility(BarItemVisibility enabled, IEnumerable<string> reportTextToShow)
        {
            this.dataSource.SetBarItemVisibility(enabled, reportTextToShow);
        }
        public void UpdateReportParams(Dictionary<string, object> otherSalesReportParams)
        {
            this.reportParameters = otherSalesReportParams;
        }

        /// <summary>
        /// Rebuilds the grid summary.
        /// </summary>
        public void RebuildGridSummary()
        {
            // The summary is rebuilt by running the same handler as the select-all click, with no
            // event arguments.
            this.OnSelectAllClick(this, null);
        }

        /// <summary>
        /// Rebuilds the grid summary when any row is selected.
        /// </summary>
        /// <param name="sourceData">The source data.</param>
        public void RebuildIfAnySelected(IEnumerable<object> sourceData)
        {
            // Nothing is rebuilt while no row is selected; the source data argument is not used.
            if (!this.SelectedRowHandles2.ToList().Any())
            {
                return;
            }

            this.RebuildGridSummary();
        }

        public void AddSummaryColumn(Dictionary<int, SummaryResult> paymentResult)
        {
            this.SummaryResults = paymentResult;
            // The handler is added on every call, so calling this more than once subscribes it
            // again each time.
            this.gridView.CustomUnboundColumnData += this.FillSummaryColumn;
            // This throws if the grid has no column named BillingTransactionType3, and the new
            // column is placed one position before it, at zero or above so that it stays visible.
            var index = this.gridView.Columns.ColumnByName("BillingTransactionType3")
                              .VisibleIndex;
            GridColumn unboundColumn = new GridColumn
            {
                Caption = "PaymentTypes",
                FieldName = "PaymentTypes",
                UnboundType = DevExpress.Data.UnboundColumnType.String,
                Visible = true,
                VisibleIndex = Math.Max(index - 1, 0),
            };
            var result = this.gridView.Columns.Add(unboundColumn);
        }

        /// <summary>
        /// Handles the CustomUnboundColumnData event of the grid view.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CustomColumnDataEventArgs"/> instance containing the event data.</param>
        private void FillSummaryColumn(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == "PaymentTypes")
            {
                // A row that is not loaded yet is only requested here, and its value is left unset
                // for this call.
                int rowHandle = this.gridView.GetRowHandle(e.ListSourceRowIndex);
                if (!this.gridView.IsRowLoaded(rowHandle))
                {
                    this.gridView.LoadRow(rowHandle);
                    return;
                }

                // The Id cell must hold a whole number that is a key in SummaryResults; otherwise
                // the conversion or the dictionary lookup throws.
                var sr = this.gridView.GetListSourceRowCellValue(e.ListSourceRowIndex, "Id").ToString();
                if (e.IsGetData)
                    e.Value = this.SummaryResults[Convert.ToInt32(sr)];
            }
        }
        /// <summary>
        /// Sets the row style
        /// </summary> 
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs"/> instance containing the event data.</param>
        private void StyleRows(object sender, RowStyleEventArgs e)
        {
            if (sender is GridView view)
            {
                if (view.IsRowSelected(e.RowHandle))
                {
                    int hh = view.GetParentRowHandle(e.RowHandle);
                    var appearence = e.Appearance;
                    // A selected data row inside a selected group gets the lighter blue, while a
                    // selected group row, or a row selected on its own, gets the darker blue.
                    appearence.BackColor =
                        (!view.IsGroupRow(e.RowHandle) && view.IsGroupRow(hh) && view.IsRowSelected(hh))
                            ? Color.LightSkyBlue
                            : Color.FromArgb(1, 129, 196);
                    e.Appearance.ForeColor = Color.White;
                    // High priority keeps this colour from being overridden by the grid's own
                    // selected-row appearance.
                    e.HighPriority = true;
                    return;
                }
            }

            // Unselected group rows get black text, and every unselected row gets a
            // half-transparent white background.
            if (this.gridView.IsGroupRow(e.RowHandle))
            {
                e.Appearance.ForeColor = Color.Black;
            }

            e.Appearance.BackColor = Color.FromArgb(150, Color.White);

        }

        /// <summary>
        /// Handles the row click event of the grid view.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RowClickEventArgs"/> instance containing the event data.</param>
        private void HandleRowClick(object sender, RowClickEventArgs e)
        {
            CustomGridView view = sender as CustomGridView;
            if (view == null)
            {
                return;
            }
            // Updates are batched so that many select and unselect calls repaint the grid only
            // once; EndUpdate must always follow.
            view.BeginUpdate();
            // The state of the clicked row is read after the click has applied it, and its
            // children are then set to the same state.
            var action = view.IsRowSelected(e.RowHandle);

            // Group rows have negative handles, so only a click on a group row spreads its
            // selection to its data rows.
            if (e.RowHandle < 0)
            {
                // Select rows grouped to the group row.
                ArrayList handles = new ArrayList();
                this.CollectRowHandles(view, e.RowHandle, handles);

                foreach (var t in handles)
                {
                    if (action)
                    {
                        view.SelectRow((int)t);
                    }
                    else
                    {
                        view.UnselectRow((int)t);
                    }
                }
            }

            view.EndUpdate();
        }

        /// <summary>
        /// Handles the Click event of the print button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
        private void OnPrintButtonClick(object sender, ItemClickEventArgs e)
        {
            // The button stays disabled while printing runs, so a second click cannot start
            // another print.
            this.addItem.Enabled = false;

            // When a parameters handler is attached, it takes over printing and the built-in
            // report is not printed.
            if (this.onParametersChanged != null)
            {
                this.onParametersChanged(this.reportParameters);
                this.addItem.Enabled = true;
                return;
            }
            this.dataSource.PrintReport(this.ParentForm, this.ReportType, this.ReportFormat,
                this.OtherReportParams, false);
            this.addItem.Enabled = true;
        }

        /// <summary>
        /// Raises the print started event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RaisePrintStarted(object sender, EventArgs e)
        {
            this.loadCallback?.Invoke(sender, e);
            // The print button stays disabled from the start of printing until RaisePrintFinished
            // enables it again.
            this.addItem.Enabled = false;
        }

        /// <summary>
        /// Raises the print finished event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RaisePrintFinished(object sender, EventArgs e)
        {
            this.printFinishedHandlers?.Invoke(sender, e);
            this.addItem.Enabled = true;
        }

        public void ShowViewer(string title = null)
        {
            // The viewer form is created only once and reused on later calls, so a title given
            // later is not applied.
            if (this.gridOptions == null)
            {
                this.gridOptions = new EmbeddedHostForm()
                {
                    CallerForm = this.ParentForm,
                    Text = !string.IsNullOrEmpty(title) ? title : this.ParentForm?.Text,
                    WindowState = FormWindowState.Maximized
                };
            }
            // Refresh is hidden while the panel sits in the viewer and shown again by HideViewer.
            this.refreshItem.Visibility = BarItemVisibility.Never;
            this.gridOptions.EmbedControl(this);
        }

        public void HideViewer(string title = null)
        {
            // This expects ShowViewer to have run first; if the viewer form was never created,
            // gridOptions is null here.
            var result = WinFormsHelpers.ShowDialogTracked(this.gridOptions, this.gridOptions.CallerForm);
            this.refreshItem.Visibility = BarItemVisibility.Always;
            // After the viewer closes, any applied saved layout is replaced by the default layout.
            this.RestoreLayout();
        }

        public void RestoreLayout()
        {
            if (layoutComboBox.Active && layoutComboBox.AppliedLayout)
            {
                layoutComboBox.RestoreDefaultLayout();
            }
        }

        public void CloseViewerForm()
        {
            if (gridOptions == null)
            {
                return;
            }
           
            // The column status is taken before the viewer closes, so it holds the columns as they
            // were inside the viewer.
            RefreshGridStatus();
            this.gridOptions.Close();
        }

        public void RefreshGridStatus()
        {
            // Each call builds a new snapshot of all columns, visible or not, replacing the
            // previous one.
            GridStatus = new GridDefinition();
            GridStatus.Columns = this.gridView.Columns.Select(c => new GridColumn2 { Name = c.Name, GroupIndex = c.GroupIndex }).ToList();
        }
        public void PrintCurrentReport()
        {
            this.dataSource?.PrintReport(this.ParentForm, this.ReportType, this.ReportFormat, this.OtherReportParams, false);
        }

        private DXMenuCheckItem CreateFixedColumnMenuItem(string caption, GridColumn column, FixedStyle style)
        {
            // The menu item starts checked when the column already uses this fixed style.
            return new DXMenuCheckItem(caption, column.Fixed == style, null, this.ToggleFixedColumn)
            {
                Tag = new ColumnFixInfo(column, style)
            };
        }

        private void ToggleFixedColumn(object sender, EventArgs e)
        {
            // The menu item carries its column and fixed style in its Tag; a missing Tag leaves
            // the column unchanged.
            var info = (sender as DXMenuItem).Tag as ColumnFixInfo;
            if (info == null)
            {
                return;
            }

            info.column.Fixed = info.fixedStyle;
        }
    }
}
