/*
 * Reads, expands and shows row selection on a DevExpress grid, and passes status, layout, column
 * and report actions to the controller held in `dataSource`. `ProcessSelection` builds and
 * configures that controller and stores it last, so every method that calls into `dataSource`
 * depends on it having run (or on some other assignment). Selection is read in two ways: as raw
 * handles from `gridView`, or with selected group rows expanded into the data-row handles beneath
 * them. The event handlers keep that expansion consistent in the UI: clicking a group selects or
 * clears its nested rows, and selected children of a selected group get their own colour. An
 * unbound Status column is filled from a dictionary keyed by each row's `LisTestMedicalRecord`
 * value. The report button either passes the stored parameters to a callback or prints through the
 * controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.GridEntity2;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using DevExpress.XtraBars;
using LIS.Express.Forms.Billing;
using LIS.Express.Forms.Billing.Enums;
using System.ComponentModel.Design;
using System.Security.Policy;
using System.Drawing.Printing;
using LIS.Express.Core.GridEntity2.Enum;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraPivotGrid;
using MIVITIX.LIS.Reports.Express;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraRichEdit;
using DevExpress.XtraReports;
using System.IO;

namespace App.Billing
{
    /// <summary>
    /// GridExportPanel
    /// </summary>
    internal partial class GridExportPanel : XtraUserControl
    {
        #region Methods

        /// <summary>
        /// GetSelectedItems
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        internal IList<T> GetSelectedItems<T>() where T : LISDTO
        {
            // There are two paths. A List source is read directly by data-source index. Any other
            // source goes through group-expanded handles, `ReadTypedRow`, and
            // `RowDelegateCache<T>` filtering and unwrapping.
            if (dataSource.DataSourceType == GridDataSourceType.List)
            {
                // If the grid is bound to something that is not an `IList<T>`, the cast yields
                // null and an empty list is returned instead of throwing.
                var ds = gridControl.DataSource as IList<T>;

                var lstResult = new List<T>();
                if (ds == null) { return lstResult; }

                // `GetDataSourceRowIndex` turns each visible handle into its position in the bound
                // list, so sorting or filtering the view does not change which item is returned.
                foreach (var i in gridView.GetSelectedRows())
                {
                    var rowIndex = gridView.GetDataSourceRowIndex(i);
                    lstResult.Add(ds[rowIndex]);
                }
                return lstResult;
            }
            else
            {
                // `AllSelectedRowHandles` is used here, so selecting a group row also brings in
                // every data row nested under it.
                List<T> lstResult = AllSelectedRowHandles
                    .Select(ReadTypedRow<T>)
                    .Where(RowDelegateCache<T>.Instance.IsNotLoadedRow)
                    .Select(RowDelegateCache<T>.Instance.SafeUnwrapRow)
                    .ToList();

                return lstResult;
            }
        }

        /// <summary>
        /// SelectedRowHandles
        /// </summary>
        public IEnumerable<int> SelectedRowHandles
        {
            get
            {
                return gridView.GetSelectedRows();
            }
        }

        /// <summary>
        /// AllSelectedRowHandles
        /// </summary>
        public IEnumerable<int> AllSelectedRowHandles
        {
            get
            {
                // `t` gathers the data-row handles found under selected group rows, and `s` keeps
                // the raw selection.
                List<int> t = new List<int>();
                List<int> s = gridView.GetSelectedRows().ToList();
                foreach (int h in s)
                {
                    // Data-row handles skip the expansion; they enter the result through the
                    // `AddRange` below.
                    if (!gridView.IsGroupRow(h)) { continue; }
                    var childRows = new ArrayList();
                    CollectGroupDataRowHandles(gridView, h, childRows);
                    foreach (int childrow in childRows)
                    {
                        t.Add(childrow);
                    }
                }
                // Example: the selection is {-1, 3} and group -1 holds rows 3 and 4. Then `t` is
                // [3, 4], and after `AddRange` it is [3, 4, -1, 3]. `Distinct` gives 3, 4, -1, so
                // group handles stay in the result and callers must skip them.
                t.AddRange(s);
                return t.Distinct();
            }
        }

        /// <summary>
        /// HasGridView
        /// </summary>
        public bool HasGridView
        {
            get
            {
                // Becomes true only at the end of `ProcessSelection`, because `dataSource` is
                // assigned after all controller setup.
                return dataSource != null;
            }
        }

        /// <summary>
        /// HasSelectedItems
        /// </summary>
        /// <param name="includeGroupRows"></param>
        /// <returns></returns>
        public bool HasSelectedItems(bool includeGroupRows = false)
        {
            // Each handle is mapped to a row object by `GetRowAt` and tested with
            // `CallSiteCache.Instance.IsNotLoaded`. The result is true as soon as one matches, and
            // false for an empty selection.
            return (includeGroupRows ? AllSelectedRowHandles.ToList() : SelectedRowHandles.ToList()).Select(GetRowAt).ToList().Any(CallSiteCache.Instance.IsNotLoaded);
        }

        /// <summary>
        /// HasSelectedRows2
        /// </summary>
        /// <param name="includeGroupRows"></param>
        /// <returns></returns>
        public bool HasSelectedRows2(bool includeGroupRows = false)
        {
            if (!includeGroupRows)
            {
                // Both branches give false when nothing is selected. The group-expanded branch can
                // also match data rows that are selected only through their group.
                return SelectedRowHandles.Any(CheckDataRowAt);
            }
            return AllSelectedRowHandles.Any(IsDataRowAt);
        }

        /// <summary>
        /// IsDataRowHandle
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public bool IsDataRowHandle(int rowIndex)
        {
            return gridView.IsDataRow(rowIndex);
        }

        /// <summary>
        /// IsGroupRowHandle
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public bool IsGroupRowHandle(int rowIndex)
        {
            return gridView.IsGroupRow(rowIndex);
        }

        /// <summary>
        /// GetDataSource
        /// </summary>
        /// <param name="predicate"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IEnumerable<T> GetDataSource<T>(Func<T, bool> predicate = null)
        {
            // Returns null when the view's source is not an `IEnumerable<T>`. The predicate is
            // applied lazily through `Where`, so filtering runs only when the caller enumerates.
            var ds = gridView.DataSource as IEnumerable<T>;
            if (predicate != null)
            {
                ds = ds?.Where(predicate);
            }
            return ds;
        }

        /// <summary>
        /// GetRowValue
        /// </summary>
        public TR GetRowValue<T, TR>(Func<T, TR> getResult, int rowIndex) where T : class
        {
            // Only rows wrapped in `ReadonlyThreadSafeProxyForObjectFromAnotherThread` are read.
            // Any other row object, or a handle with no row, yields `default(TR)`, for example
            // null or 0. A wrapped row whose `OriginalRow` is not a `T` throws
            // `InvalidCastException`.
            var laoded_row = gridView.GetRow(rowIndex) as ReadonlyThreadSafeProxyForObjectFromAnotherThread;
            return laoded_row == null ? default(TR) : getResult((T)laoded_row.OriginalRow);
        }

        /// <summary>
        /// DataProvider
        /// </summary>
        public ScannerForm DataProvider { get { return layoutSettings; } }

        /// <summary>
        /// GridView
        /// </summary>
        public CustomGridView2 GridView { get { return gridView; } }

        /// <summary>
        /// CurrentSelection
        /// </summary>
        public IReportableGrid CurrentSelection { get { return dataSource; } }

        /// <summary>
        /// HideBarItems
        /// </summary>
        public void HideBarItems()
        {
            // Only these two items are hidden; every other bar item keeps its visibility.
            exportItem.Visibility = BarItemVisibility.Never;
            clearItem.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// ProcessSelection
        /// </summary>
        /// <param name="registerCustomColumns"></param>
        public EntityGridController<TDTO, Vr> ProcessSelection<TDTO, Vr>(Action<EntityGridController<TDTO, Vr>> registerCustomColumns)
            where TDTO : LISDTO
            where Vr : LISDTO
        {
            // The null check runs before any UI state changes, so a failed call leaves the open
            // and copy items as they were.
            if (registerCustomColumns == null)
            {
                throw new ArgumentNullException("registerCustomColumns");
            }

            // Neither item is re-enabled in this method. `openItem` is turned back on only by the
            // report click handler.
            openItem.Enabled = false;
            copyItem.Enabled = false;

            // Order matters: bar manager first, then custom columns, then grid initialization,
            // then the initial Active status and read-only options, all before the controller
            // becomes the panel's data source.
            var gridEntityStyle = new EntityGridController<TDTO, Vr>(gridControl, gridView, Behaviors);
            gridEntityStyle.AttachRadialMenu(barManager, mainBar);
            registerCustomColumns(gridEntityStyle);
            gridEntityStyle.InitializeGrid();
            gridEntityStyle.SetStatus(EntityStatus.Active);
            gridEntityStyle.ApplyReadOnlyOptions();
            // `UpdateSelectionState` is registered as the controller's row-changed handler. The
            // status radio group is then wired so later choices reach `SetStatus`.
            gridEntityStyle.SetRowChangedHandler(UpdateSelectionState);
            SubscribeSelectionChanged();
            // Assigning the controller last means `HasGridView` and the delegating methods only
            // see a fully initialized controller.
            dataSource = gridEntityStyle;
            return gridEntityStyle;
        }

        /// <summary>
        /// SubscribeSelectionChanged
        /// </summary>
        private void SubscribeSelectionChanged()
        {
            choiceGroup.SelectedIndexChanged += OnStatusSelectionChanged;
        }

        /// <summary>
        /// OnStatusSelectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStatusSelectionChanged(object sender, EventArgs e)
        {
            // When `actionCompleted` is set, it replaces the default behaviour. It receives
            // `gridView` as sender and the choice group's `EditValue`, and the grid's status
            // filter is not changed here.
            if (actionCompleted == null)
            {
                ApplyStatusFromSelection();
            }
            else
            {
                actionCompleted(gridView, new SelectedValueEventArgs(choiceGroup.EditValue));
            }
        }

        /// <summary>
        /// ApplyStatusFromSelection
        /// </summary>
        private void ApplyStatusFromSelection()
        {
            // Index 0 maps to Active, index 1 to Inactive, and any other index, including -1 for
            // no choice, maps to Both.
            var status = EntityStatus.Both;
            if (choiceGroup.SelectedIndex == 0)
            {
                status = EntityStatus.Active;
            }
            else if (choiceGroup.SelectedIndex == 1)
            {
                status = EntityStatus.Inactive;
            }
            // Requires `dataSource` to be set. That holds on the `ProcessSelection` path, because
            // the event is subscribed there just before the assignment.
            dataSource.SetStatus(status);
        }

        /// <summary>
        /// OnPopupMenuShowing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // Only column-header menus for an actual column get the three pinning items; other
            // menu types are left untouched.
            if (e.MenuType == GridMenuType.Column)
            {
                var menu = e.Menu as GridViewColumnMenu;
                if (menu?.Column == null) return;
                // Each item pins `menu.Column` to no side, the left or the right, through
                // `CreateFixedColumnMenuItem`.
                var notFixed = menu.Items.Add(
                    CreateFixedColumnMenuItem(LIS.Properties.Resources.NotFixed, menu.Column, FixedStyle.None));
                var FixedLeft = menu.Items.Add(
                    CreateFixedColumnMenuItem(LIS.Properties.Resources.FixedLeft, menu.Column, FixedStyle.Left));
                var FixedRight = menu.Items.Add(
                    CreateFixedColumnMenuItem(LIS.Properties.Resources.FixedRight, menu.Column, FixedStyle.Right));
            }
        }

        /// <summary>
        /// CountSelectedRowsIncludingGroups
        /// </summary>
        public int CountSelectedRowsIncludingGroups(GridView view)
        {
            // Each selected handle adds its data-row count: 1 for a data row, or the recursive
            // total for a group. A group of 3 rows selected together with one of its rows gives 4,
            // because that row is counted twice.
            return view.GetSelectedRows().Sum(rowHandle => CountGroupDataRows(view, rowHandle));
        }

        /// <summary>
        /// CollectGroupDataRows
        /// </summary>
        public void CollectGroupDataRows(GridView view, int rowHandle, ArrayList childRows)
        {
            // A non-group handle adds nothing. The recursion goes through nested groups, so only
            // leaf data rows are gathered, as row objects, and an object already in the list (by
            // `Equals`) is not added again.
            if (!view.IsGroupRow(rowHandle)) { return; }
            var groupRowsCount = view.GetChildRowCount(rowHandle);
            for (var i = 0; i < groupRowsCount; i++)
            {
                var rh = view.GetChildRowHandle(rowHandle, i);
                if (view.IsGroupRow(rh))
                    CollectGroupDataRows(view, rh, childRows);
                else
                {
                    var row = view.GetRow(rh);
                    if (!childRows.Contains(row))
                    {
                        childRows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// CollectGroupDataRowHandles
        /// </summary>
        public void CollectGroupDataRowHandles(GridView view, int rowHandle, ArrayList childRows)
        {
            // Same walk as `CollectGroupDataRows`, but it stores handles as boxed ints. `Contains`
            // compares them by value, so a handle is never added twice.
            if (!view.IsGroupRow(rowHandle)) { return; }
            var groupRowsCount = view.GetChildRowCount(rowHandle);
            for (var i = 0; i < groupRowsCount; i++)
            {
                var rh = view.GetChildRowHandle(rowHandle, i);
                if (view.IsGroupRow(rh))
                    CollectGroupDataRowHandles(view, rh, childRows);
                else
                {
                    if (!childRows.Contains(rh))
                    {
                        var index = childRows.Add(rh);
                    }
                }
            }
        }

        /// <summary>
        /// CountGroupDataRows
        /// </summary>
        /// <param name="view"></param>
        /// <param name="rowHandle"></param>
        /// <returns></returns>
        public int CountGroupDataRows(GridView view, int rowHandle)
        {
            // Example: a group with subgroups of 2 and 3 data rows returns 2 + 3 = 5, and a plain
            // data row returns 1.
            return !view.IsGroupRow(rowHandle) ? 1 : Enumerable.Range(0, view.GetChildRowCount(rowHandle)).Select(i => view.GetChildRowHandle(rowHandle, i)).Sum(rh => CountGroupDataRows(view, rh));
        }

        /// <summary>
        /// RefreshSelection
        /// </summary>
        public void RefreshSelection()
        {
            // Delegates to the controller's `SaveLayout`; `dataSource` must already be assigned.
            dataSource.SaveLayout();
        }

        /// <summary>
        /// ReloadSelection
        /// </summary>
        public void ReloadSelection()
        {
            // Delegates to the controller's `ResetColumns`; `dataSource` must already be assigned.
            dataSource.ResetColumns();
        }

        /// <summary>
        /// DeleteSelectedRows2
        /// </summary>
        public void DeleteSelectedRows2()
        {
            // Works on the view's current selection, whatever `dataSource` holds.
            gridView.DeleteSelectedRows();
        }

        /// <summary>
        /// ApplyColumnFilter
        /// </summary>
        /// <param name="selectFirstEntry"></param>
        /// <param name="parameters"></param>
        public void ApplyColumnFilter(bool selectFirstEntry, IEnumerable<string> parameters)
        {
            // The flag and names are passed to the controller unchanged.
            dataSource.SetColumnsVisible(selectFirstEntry, parameters);
        }

        /// <summary>
        /// ApplyBarItemVisibility
        /// </summary>
        /// <param name="visabilityState"></param>
        /// <param name="parameters"></param>
        public void ApplyBarItemVisibility(BarItemVisibility visabilityState, IEnumerable<string> parameters)
        {
            // The visibility state and item names are passed to the controller unchanged.
            dataSource.SetBarItemVisibility(visabilityState, parameters);
        }

        /// <summary>
        /// SetReportParameters
        /// </summary>
        /// <param name="_AdditionalInformation"></param>
        public void SetReportParameters(Dictionary<string, object> _AdditionalInformation)
        {
            // Keeps the caller's dictionary reference, so later changes by the caller show up when
            // the report button passes it on.
            parameters = _AdditionalInformation;
        }

        /// <summary>
        /// ShowReportPreview
        /// </summary>
        public void ShowReportPreview()
        {
            // `ApplySelectionModified` is invoked with this panel as sender and null event args.
            ApplySelectionModified(this, null);
        }

        /// <summary>
        /// ShowReportIfSelected
        /// </summary>
        /// <param name="lstCalculatedRowsIndex"></param>
        public void ShowReportIfSelected(IEnumerable<object> lstCalculatedRowsIndex)
        {
            // Nothing happens with an empty selection. A selected group row counts as a selection
            // here.
            if (!SelectedRowHandles.ToList().Any()) return;
            ShowReportPreview();
        }

        /// <summary>
        /// AddSummaryColumn
        /// </summary>
        /// <param name="_SummaryResult"></param>
        public void AddSummaryColumn(Dictionary<int, SummaryResult> _SummaryResult)
        {
            // The dictionary is keyed by the integer value of each row's `LisTestMedicalRecord`.
            // Each call adds another `CustomUnboundColumnData` subscription.
            SummaryResults = _SummaryResult;
            gridView.CustomUnboundColumnData += OnCustomUnboundColumnData;
            // Throws if no column named `InvoiceLineSampleNumber` exists. If that column is at
            // visible index 4, Status is placed at index 3.
            var invoiceLineSampleNumberIndex = gridView.Columns.ColumnByName("InvoiceLineSampleNumber").VisibleIndex;
            var gridColumn = new GridColumn
            {
                Caption = "Status",
                FieldName = "Status",
                UnboundType = UnboundColumnType.String,
                Visible = true,
                VisibleIndex = invoiceLineSampleNumberIndex - 1
            };
            var columnIndex = gridView.Columns.Add(gridColumn);
        }

        /// <summary>
        /// OnCustomUnboundColumnData
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                // Unbound data is requested by list-source index, so that index is converted to a
                // handle to check whether an async row has been loaded yet.
                int rowHandle = gridView.GetRowHandle(e.ListSourceRowIndex);
                if (gridView.IsRowLoaded(rowHandle))
                {
                    // A loaded row's `LisTestMedicalRecord` goes through its string form to an int
                    // key. A null cell, a non-numeric value, or a key missing from
                    // `SummaryResults` throws here.
                    var dr = gridView.GetListSourceRowCellValue(e.ListSourceRowIndex, "LisTestMedicalRecord");
                    string a = dr.ToString();
                    // Only get requests are filled; set requests leave the value untouched.
                    if (e.IsGetData)
                    {
                        e.Value = SummaryResults[Convert.ToInt32(a)];
                    }
                }
                else
                {
                    // For an unloaded row, loading is requested and `e.Value` is left unset for
                    // this pass.
                    gridView.LoadRow(rowHandle);
                }
            }
        }

        /// <summary>
        /// OnRowStyle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRowStyle(object sender, RowStyleEventArgs e)
        {
            var view = sender as GridView;
            // A selected data row whose parent group is also selected gets light sky blue. Every
            // other selected row gets the darker blue. `HighPriority` makes these colours override
            // the default selection painting.
            if (view != null && (view.IsRowSelected(e.RowHandle)))
            {
                var parentRowHandle = view.GetParentRowHandle(e.RowHandle);
                e.Appearance.BackColor = (!view.IsGroupRow(e.RowHandle) &&
                                          (view.IsGroupRow(parentRowHandle) && view.IsRowSelected(parentRowHandle)))
                    ? Color.LightSkyBlue
                    : Color.FromArgb(1, 129, 196);
                e.Appearance.ForeColor = Color.White;
                e.HighPriority = true;
                return;
            }
            // Unselected group rows get black text, and every unselected row gets white at alpha
            // 150.
            if (gridView.IsGroupRow(e.RowHandle))
                e.Appearance.ForeColor = Color.Black;
            e.Appearance.BackColor = Color.FromArgb(150, Color.White);
        }
        /// <summary>
        /// OnRowClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRowClick(object sender, RowClickEventArgs e)
        {
            var view = sender as GridView;
            if (view == null) return;
            // `BeginUpdate`/`EndUpdate` batch the selection changes below into a single repaint.
            view.BeginUpdate();
            // The clicked row's selection state is read once and copied to all its nested data
            // rows, so they follow the group.
            var isSelected = view.IsRowSelected(e.RowHandle);
            // Negative handles are group rows in the grid, so only group clicks are expanded.
            if (e.RowHandle < 0)
            {
                var childRows = new ArrayList();
                CollectGroupDataRowHandles(view, e.RowHandle, childRows);
                foreach (var row in childRows)
                {
                    if (isSelected)
                        view.SelectRow((int)row);
                    else
                        view.UnselectRow((int)row);
                }
            }
            view.EndUpdate();
        }

        /// <summary>
        /// OnReportItemClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReportItemClick(object sender, ItemClickEventArgs e)
        {
            // The open item is disabled while the action runs and re-enabled on both paths. An
            // exception from either call leaves it disabled.
            openItem.Enabled = false;
            // When `onParametersChanged` is set, it receives the stored parameters (null if
            // `SetReportParameters` was never called), and the panel prints nothing itself.
            if (onParametersChanged != null)
            {
                onParametersChanged(parameters);
                openItem.Enabled = true;
                return;
            }
            // The controller prints with the parent form and the panel's report type, format and
            // extra parameters, always passing false as the last argument.
            dataSource.PrintReport(ParentForm, ReportType, ReportFormat, OtherReportParams, false);
            openItem.Enabled = true;
        }
        #endregion
    }
}
