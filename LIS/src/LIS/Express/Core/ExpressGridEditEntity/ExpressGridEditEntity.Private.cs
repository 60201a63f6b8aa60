/*
 * Connects the toolbar buttons, the filter radio group, the page-size combo and the grid view's
 * events to the presenter stored in gridPresenter, and re-raises grid events to host code.
 * CreateGridBuilder sets gridPresenter, so it must run before any handler or method that calls
 * into the presenter: refresh, select or unselect all, print, reset, toggle and paging. The
 * full-screen path runs in three steps. InitFullScreen creates the host form once and embeds this
 * control in it, ShowFullScreen shows that form modally, and CloseFullForm saves the column
 * grouping and closes it. BuildLayoutAsync hooks the layout selector, which exchanges the grid
 * layout as serialized bytes.
 */
using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LIS.Express.Core.ExpressGridEditEntity
{
    //This part support which do app features, eg. open form, close form, printing...
    public partial class ExpressGridEditEntity : DevExpress.XtraEditors.XtraUserControl
    {
        #region #Handlers

        // Show the grid in full screen
        private void fullScreenItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // InitFullScreen must run first, because it creates fullScreenForm on first use and
            // ShowFullScreen reads that field.
            InitFullScreen();
            ShowFullScreen();
        }

        // Forward column filter changes
        private void gridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // The delegate is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null call.
            EventHandler temp = this.FilterChanged;
            if (temp != null)
                temp(sender, e);
        }

        private void gridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // With no subscriber nothing is raised, and the grid paints the row indicator itself.
            if(CustomDrawRowIndicator!=null)
            {
                CustomDrawRowIndicator(sender, e);
            }
        }

        // Event Update grid value have selected
        private void filterRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The radio group's EditValue, which is the Value of the chosen item, is sent with the
            // GridView as sender rather than this control.
            var temp = this.ValueChanged;
            if (temp != null)
                temp(this.gridView, new SelectedValueEventArgs(this.filterRadioGroup.EditValue));
        }

        // Forward custom cell editors
        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            this.CustomRowCellEdit?.Invoke(sender, e);
        }

        // Colour selected rows
        private void gridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (sender is GridView view)
            {
                if (view.IsRowSelected(e.RowHandle))
                {
                    // For a data row inside a group, this handle is the group row that contains
                    // it.
                    var parentRowHandle = view.GetParentRowHandle(e.RowHandle);

                    // A selected data row whose parent group row is also selected gets
                    // LightSkyBlue. A selected group row, a selected row without a group parent,
                    // and a selected data row under an unselected group all get the dark blue (1,
                    // 129, 196).
                    e.Appearance.BackColor = (!view.IsGroupRow(e.RowHandle) && view.IsGroupRow(parentRowHandle)) ?
                        view.IsRowSelected(parentRowHandle) ? Color.LightSkyBlue : Color.FromArgb(1, 129, 196) :
                        Color.FromArgb(1, 129, 196);

                    e.Appearance.ForeColor = Color.White;
                    // HighPriority makes these colours win over the grid's own selected and
                    // focused row appearance.
                    e.HighPriority = true;

                    return;
                }
            }

            // Unselected rows get white with alpha 150, so the background shows partly through.
            e.Appearance.BackColor = Color.FromArgb(150, Color.White);
        }

        // Event Reset layout in grid view was default
        private void resetItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ResetGrid();
        }

        private void printItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The button stays disabled while printing runs, so it cannot be clicked again during
            // the call.
            this.printItem.Enabled = false;
            if(this.printClickHandler != null)
            {
                // A handler registered through OnPrintClick takes precedence and receives the
                // dictionary given to SetReportParams; this is null if that method was never
                // called.
                this.printClickHandler(this.reportParams);
                this.printItem.Enabled = true;
            }
            else
            {
                // Without a handler, the presenter prints CurrentReportType in ReportExpress
                // format, with the parent form as owner.
                this.gridPresenter.PrintReport(this.ParentForm, this.CurrentReportType, ReportFormat.ReportExpress, null, false);
                this.printItem.Enabled = true;
            }
        }

        private void exportExcelItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var saveFileDialog = new SaveFileDialog { Filter = "Excel file (*.xlsx)|*.xlsx" })
            {
                if (saveFileDialog.ShowDialog() == DialogResult.Cancel) return;

                // Only selected rows are exported when any exist, otherwise all rows. The flag
                // stays set after the export.
                gridView.OptionsPrint.PrintSelectedRowsOnly = gridView.SelectedRowsCount > 0;

                var exportPath = saveFileDialog.FileName;

                // Unbound expression columns are written as Excel formulas, not as computed
                // values.
                var options = new XlsxExportOptionsEx { UnboundExpressionExportMode = DevExpress.Export.UnboundExpressionExportMode.AsFormula };
                try
                {
                    gridControl.ExportToXlsx(exportPath, options);
                }
                catch (IOException ex)
                {
                    // An IOException is logged and reported to the user with the OpenFileError
                    // message.
                    MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex, null);
                    var dialogResult = MessageDialogs.ShowMessage($"{LIS.Properties.Resources.OpenFileError}", ReviewStage.Submitted, MessageBoxButtons.OK, "", this.ParentForm);
                    return;
                }
                catch (Exception ex)
                {
                    // Any other failure is logged only, and no message is shown.
                    MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex, null);
                    return;
                }

            }
        }

        #endregion

        #region #Private implement

        private void SaveGridStatus()
        {
            // Captures each column's name and group index, so the grouping in effect when the
            // full-screen form closes is kept in GridStatus.
            GridStatus = new GridDefinition() { Columns = this.gridView.Columns.Select((gridColumn) => new GridColumn2() { Name = gridColumn.Name, GroupIndex = gridColumn.GroupIndex }).ToList() };
        }

        public void InitFullScreen(string titleText = null)
        {
            // The host form is created once and then reused, so only the title from the first call
            // takes effect.
            if (this.fullScreenForm == null)
            {
                this.fullScreenForm = new EmbeddedHostForm()
                {
                    CallerForm = this.ParentForm,
                    Text = !string.IsNullOrEmpty(titleText) ? titleText : this.ParentForm?.Text,
                    WindowState = FormWindowState.Maximized
                };
            }
            // Disable expand each times user open the Full form
            this.fullScreenItem.Enabled = false;
            this.fullScreenForm.EmbedControl(this);
        }

        public void ShowFullScreen(string titleText = null)
        {
            // Shows the host form modally over CallerForm; the full-screen button is enabled again
            // only after the dialog closes.
            var result = WinFormsHelpers.ShowDialogTracked(this.fullScreenForm, this.fullScreenForm.CallerForm);
            // Allow expand after user close the Full form
            this.fullScreenItem.Enabled = true;
        }

        /// <summary>
        /// Only use when close full form
        /// </summary>
        public void CloseFullForm()
        {
            // Returns quietly when full screen was never opened.
            if (this.fullScreenForm == null)
                return;

            this.SaveGridStatus();
            this.fullScreenForm.Close();
        }

        /// <summary>
        /// Set index which used for identify filter
        /// </summary>
        /// <param name="index">Index target</param>
        public void SetFilterIndex(int index)
        {
            // Setting SelectedIndex raises SelectedIndexChanged, so ValueChanged reaches
            // subscribers just as it does for a user click.
            this.filterRadioGroup.SelectedIndex = index;
        }

        /// <summary>
        /// Get index which used for identify filter
        /// </summary>
        /// <returns>the index filter</returns>
        public int GetFilterIndex() => this.filterRadioGroup.SelectedIndex;

        /// <summary>
        /// Get the value which used for identify filter
        /// </summary>
        /// <returns>the filter value</returns>
        /// <typeparam name="T">Any type</typeparam>
        public T GetfilterValue<T>() => (T)this.filterRadioGroup.EditValue;

        /// <summary>
        /// Reload data and reformat header grid
        /// </summary>
        public void ReloadData() => this.refreshItem_ItemClick(this, null);

        /// <summary>
        /// UnSelect all item
        /// </summary>
        public void UnSelectAllRow() => this.gridPresenter.Unlock();

        /// <summary>
        /// Select all item
        /// </summary>
        public void SelectAllRow() => this.gridPresenter.Lock();

        /// <summary>
        /// Same as UnSelectAllRow; both call gridPresenter.Unlock.
        /// </summary>
        public void UnselectAll() => this.gridPresenter.Unlock();

        /// <summary>
        /// Enable Select standard grid view with selected checkbox
        /// SelectAll
        /// UnselectAll
        /// </summary>
        public void EnableSelectAll(bool enable)
        {
            // Only the select-all button changes; unselect-all keeps its own state.
            this.selectAllItem.Enabled = enable;
        }

        public void RemoveSelectOptions()
        {
            this.selectAllItem.Visibility = BarItemVisibility.Never;
            this.unselectAllItem.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Reset grid to default.
        /// </summary>
        public void Clear()
        {
            // Print and export stay disabled until OnRowSelected reports at least one row.
            this.gridPresenter.Reset();
            // Disable some items when grid is clear
            printItem.Enabled = false;
            exportExcelItem.Enabled = false;
        }

        internal void ResetGrid()
        {
            // A saved custom layout is restored first, and grouping, selection, filters and column
            // errors are cleared after it, before the presenter commits.
            this.RestoreDefaultLayout();
            this.gridView.ClearGrouping();
            this.gridView.ClearSelection();
            this.gridView.ClearColumnsFilter();
            this.gridView.ClearColumnErrors();
            this.gridPresenter.Commit();
        }

        internal void SetPageSize(int pageSize)
        {
            // The handler is detached while the value is set, so a page size set in code does not
            // call GoToIndex.
            this.pageComboBox.SelectedIndexChanged -= pageComboBox_SelectedIndexChanged;
            // The value is stored as a string, like the combo items;
            // pageComboBox_SelectedIndexChanged parses it back with int.TryParse.
            this.pageComboBox.EditValue = pageSize.ToString();
            this.pageComboBox.SelectedIndexChanged += pageComboBox_SelectedIndexChanged;
        }

        internal void SetFilterItems(IList<EnumItem> items, int selectedIndex = -1)
        {
            // Each item is inserted at position 0, so for items A, B, C the group holds C, B, A,
            // and selectedIndex counts in that reversed order. The default of -1 leaves nothing
            // selected.
            this.filterRadioGroup.Properties.Items.Clear();
            foreach (var item in items)
            {
                this.filterRadioGroup.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.RadioGroupItem(item.Value, item.Name));
            }
            this.filterRadioGroup.SelectedIndex = selectedIndex;
        }

        internal void SaveLayout(bool value = true)
        {
            this.gridPresenter.SetReadOnly(value);
        }

        internal GridEditor<TDataSource> CreateGridBuilder<TDataSource>(Action<IGridView<TDataSource>> configure) where TDataSource : LISDTO
        {
            if (configure == null)
                throw new ArgumentNullException(ResourceStrings.GetString2(359097));

            // The bar host and navigator callback are set before configure runs and Initialize
            // runs after it. The row and data events are attached only after Initialize, so
            // nothing raised during setup reaches OnRowSelected or OnDataSourceChanged.
            var builder = new GridEditor<TDataSource>(this.gridView);
            builder.SetBarHost(this.barManager1, this.bar1);
            builder.Navigate(SetNavigatableControl);
            configure(builder);
            builder.Initialize();
            builder.RowSelected += OnRowSelected;
            builder.DataSourceChanged += OnDataSourceChanged;
            this.gridView.ValidatingEditor += gridView_ValidatingEditor;
            this.gridPresenter = builder;
            // Print and export start disabled and are enabled by OnRowSelected once rows exist.
            this.printItem.Enabled = false;
            this.exportExcelItem.Enabled = false;
            return builder;
        }

        private void SetNavigatableControl(DevExpress.XtraEditors.INavigatableControl control)
        {
            // The builder receives this method as a callback so it can point the navigator at
            // another control.
            this.navigator.NavigatableControl = control;
        }

        internal async Task BuildLayoutAsync(FormEnum formType)
        {
            // The designer hides the layout panel; it becomes visible only here.
            this.layoutPanel.Visible = true;
            this.layoutSelector.ApplyLayout += layoutSelector_ApplyLayout;
            this.layoutSelector.GetLayout += layoutSelector_GetLayout;
            // The grid's current layout is passed to the selector as bytes.
            await this.layoutSelector.Build(formType, GetLayoutBytes());
        }

        private byte[] GetLayoutBytes()
        {
            var stream = new MemoryStream();
            this.gridView.SaveLayoutToStream(stream);
            return stream.ToArray();
        }

        #endregion

        #region #Events

        /// <summary>
        /// Optimaze search record follow "Enter" in row grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridControl_EditorKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled; every other key passes through untouched.
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            // Enter moves to the next row, and from the last visible row it wraps back to the
            // first.
            if (!this.gridView.IsLastVisibleRow)
            {
                this.gridView.MoveNext();
            }
            else
            {
                this.gridView.MoveFirst();
            }
        }

        private void refreshItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Hosts reload first and the presenter is set read-only afterwards. ReloadData comes
            // through here with null event args.
            this.Reload?.Invoke(sender, e);
            this.gridPresenter.SetReadOnly(true);
        }

        private void toggleItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.gridPresenter.ResetLayout();
        }

        private void unselectAllItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.gridPresenter.Unlock();
        }

        private void selectAllItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.gridPresenter.Lock();
        }

        private void pageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null or non-numeric value is ignored.
            if (int.TryParse(this.pageComboBox.EditValue?.ToString(), out int index))
            {
                this.gridPresenter.GoToIndex(index);
            }
        }

        private void layoutSelector_ApplyLayout(object sender, LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs e)
        {
            using (var stream = new MemoryStream())
            {
                // The bytes are copied into a stream, which is then rewound, because
                // RestoreLayoutFromStream reads from the current position.
                stream.Write(e.Layout, 0, e.Layout.Length);
                stream.Seek(0, SeekOrigin.Begin);
                this.gridView.RestoreLayoutFromStream(stream);
            }
        }

        private void layoutSelector_GetLayout(object sender, LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs e)
        {
            // Answers the selector's request with the current layout, serialized the same way as
            // the bytes passed in by BuildLayoutAsync.
            e.Layout = GetLayoutBytes();
        }
        #endregion

        // Forward editor validation
        private void gridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            var temp = this.ValidationCells;
            if (temp != null)
                temp(sender, e);
        }

        // Event Update row index for reading
        private void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            // A count of zero disables print and export; otherwise the count is shown as text, for
            // example 3 rows gives "3".
            bool hasRowValue = e.RowCount > 0;
            this.printItem.Enabled = hasRowValue;
            this.exportExcelItem.Enabled = hasRowValue;
            this.rowCountItem.EditValue = e.RowCount.ToString();

            // Subscribers receive the GridView as sender, not this control.
            this.RowSelected?.Invoke(this.gridView, e);
        }

        // Update the selected row count
        private void OnDataSourceChanged()
        {
            // After a data source change, the box shows the number of ids in the presenter's
            // SelectedIds rather than the total row count, and DataChanged is raised after it is
            // updated.
            var length = this.gridPresenter.SelectedIds.Count();

            this.rowCountItem.EditValue = length.ToString();
            this.DataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
