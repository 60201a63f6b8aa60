/*
 * A DevExpress user control that wraps a grid view with surrounding panels, bar items and
 * navigation buttons, and exposes them to its host through properties, helpers and events. Most
 * properties pass straight through to a child control's Visible, Enabled or Visibility setting, or
 * to a backing field. Selection helpers read the grid view's selected row handles and its data
 * source. The status filter converts between a radio group index and EntityStatus. OnRowSelected
 * first updates the navigation buttons and bar items, then raises the grid event, and the Invoke
 * methods call stored handlers, returning false when none is attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.LIS.Environment;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MIVITIX.Core.BusinessLogic.Enums;

namespace App.Billing
{
    internal partial class BillingSummaryPanel : XtraUserControl
    {
        #region Properties


        public MIVITIX.Core.Shared.Enums.ReportFormat ReportFormat
        {
            get { return reportFormat; }
            set { reportFormat = value; }
        }

        /// <summary>
        /// The getter and setter pass the same dictionary reference through, so changes made by a
        /// caller to the returned dictionary are seen by this control.
        /// </summary>
        public Dictionary<string, object> OtherReportParams
        {
            get { return filterValues; }
            set { filterValues = value; }
        }

        public void SetExcelExportOptions(DevExpress.XtraPrinting.XlsxExportOptionsEx options)
        {
            exportOptions = options;
        }

        /// <summary>
        /// DefaultValue only tells the designer when to skip serializing the property; it does not
        /// set the panel's visibility at runtime.
        /// </summary>
        [DefaultValue(false)]
        public bool ContentVisible
        {
            get { return bottomPanel.Visible; }
            set { bottomPanel.Visible = value; }
        }

        /// <summary>
        /// The getter counts any visibility other than Never as visible, but the setter only writes
        /// Always or Never, so an item set elsewhere to OnlyInCustomizing reads back as true.
        /// </summary>
        [DefaultValue(true)]
        public bool PrintItemVisible
        {
            get { return printItem.Visibility != BarItemVisibility.Never; }
            set { printItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
        }

        [DefaultValue(true)]
        public bool ExportItemVisible
        {
            get { return exportItem.Visibility != BarItemVisibility.Never; }
            set { exportItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
        }

        public bool ContentEnabled
        {
            get
            {
                return bottomPanel.Enabled;
            }
            set
            {
                bottomPanel.Enabled = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public bool AutoRefresh
        {
            get
            {
                return rightPanel.Visible;
            }
            set
            {
                rightPanel.Visible = value;
            }
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public bool ShowFilterRow
        {
            get { return this.MainGridView.OptionsView.ShowAutoFilterRow; }
            set { this.MainGridView.OptionsView.ShowAutoFilterRow = value; }
        }

        [DefaultValue(false)]
        public bool HeaderVisible
        {
            get { return footerPanel.Visible; }
            set { footerPanel.Visible = value; }
        }


        public SortOrder2 ActiveFilter
        {
            get
            {
                return searchState.State;
            }
            set
            {
                searchState.State = value;
            }
        }


        public SortingDirection DefaultSortingDirection
        {
            get { return sortDirection; }
            set { sortDirection = value; }
        }

        /// <summary>
        /// With rows selected, reads the id column of the first selected row handle, using a column
        /// name from the resource lookup. The "as int?" cast yields null for a value that is not a
        /// boxed int, and then the stored selectedId is returned instead. The setter only writes
        /// the field and does not change the grid's selection.
        /// </summary>
        public int? SelectedRowId
        {
            get
            {
                if (gridView.SelectedRowsCount > 0)
                {
                    var rowIndex = gridView.GetSelectedRows().First();
                    var val = gridView.GetRowCellValue(rowIndex, ResourceStrings.GetString2(82514)) as int?;
                    if (val.HasValue)
                        return val;
                    return selectedId;
                }
                return selectedId;
            }
            set
            {
                selectedId = value;
            }
        }

        /// <summary>
        /// The order here is the reverse of SelectedRowId: a stored selectedId wins over the grid
        /// selection. If the first selected row is not a Tval, null is returned and idSelector is
        /// never called.
        /// </summary>
        public int? GetSelectedValue<Tval>(Func<Tval, int> idSelector) where Tval : LISEntity
        {
            if (selectedId.HasValue)
                return selectedId.Value;
            if (gridView.SelectedRowsCount > 0)
            {
                var val = gridView.GetRow(gridView.GetSelectedRows()[0]) as Tval;
                return val == null ? null : idSelector(val);
            }
            return null;
        }

        /// <summary>
        /// Index 0 reads as Inactive and 1 as Active; any other index, including -1 when nothing is
        /// chosen, reads as Both. The setter leaves the index unchanged for values outside these
        /// three.
        /// </summary>
        public EntityStatus StatusFilter
        {
            get
            {
                switch (choiceGroup.SelectedIndex)
                {
                    case 0:
                        return EntityStatus.Inactive;
                    case 1:
                        return EntityStatus.Active;
                    default:
                        return EntityStatus.Both;
                }
            }
            set
            {
                switch (value)
                {
                    case EntityStatus.Active:
                        choiceGroup.SelectedIndex = 1;
                        break;
                    case EntityStatus.Inactive:
                        choiceGroup.SelectedIndex = 0;
                        break;
                    case EntityStatus.Both:
                        choiceGroup.SelectedIndex = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads and writes the raw radio index without the EntityStatus mapping.
        /// </summary>
        public int StatusFilterIndex
        {
            get { return choiceGroup.SelectedIndex; }
            set { choiceGroup.SelectedIndex = value; }
        }

        /// <summary>
        /// The filtered sequence is copied with ToList before removing, because Where enumerates
        /// the same list that Remove changes. A null predicate removes every item. Items are
        /// removed only when the data source is also an IList&lt;Tval&gt;.
        /// </summary>
        public void RemoveEntities<Tval>(Func<Tval, bool> predicate = null)
        {
            var entitys = gridView.DataSource as IEnumerable<Tval>;

            if (predicate != null)
                entitys = entitys.Where(predicate);

            foreach (var entity in entitys?.ToList())
            {
                if (gridView.DataSource is IList<Tval> source)
                    source.Remove(entity);
            }
        }

        /// <summary>
        /// The projection is deferred, so ids are read from the entities each time the result is
        /// enumerated.
        /// </summary>
        private IEnumerable<int> GetEntityIds()
        {
            var entities = gridView.DataSource as IEnumerable<LISEntity>;
            return entities.Select(p => p.Id);
        }

        /// <summary>
        /// Both RowSelect and CheckBoxRowSelect read as FullRowSelect, so writing back a value that
        /// was read from CheckBoxRowSelect turns the grid into RowSelect. In the setter, the three
        /// column and header modes leave the current mode unchanged, and any unlisted value throws.
        /// </summary>
        public DataGridViewSelectionMode SelectionMode
        {
            get
            {
                switch (gridView.OptionsSelection.MultiSelectMode)
                {
                    case GridMultiSelectMode.RowSelect:
                        return DataGridViewSelectionMode.FullRowSelect;
                    case GridMultiSelectMode.CellSelect:
                        return DataGridViewSelectionMode.CellSelect;
                    default:
                        throw new ArgumentOutOfRangeException();
                    case GridMultiSelectMode.CheckBoxRowSelect:
                        return DataGridViewSelectionMode.FullRowSelect;
                }
            }
            set
            {
                switch (value)
                {
                    case DataGridViewSelectionMode.CellSelect:
                        gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
                        break;
                    case DataGridViewSelectionMode.FullRowSelect:
                        gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(ResourceStrings.GetString2(359145), value, null);
                    case DataGridViewSelectionMode.FullColumnSelect:
                    case DataGridViewSelectionMode.RowHeaderSelect:
                    case DataGridViewSelectionMode.ColumnHeaderSelect:
                        break;
                }
            }
        }

        /// <summary>
        /// The getter and setter use different members: the view's IsMultiSelect and
        /// OptionsSelection.MultiSelect.
        /// </summary>
        public bool MultiSelect
        {
            get { return gridView.IsMultiSelect; }
            set { gridView.OptionsSelection.MultiSelect = value; }
        }

        /// <summary>
        /// Returns -1 when nothing is selected, otherwise the first entry that GetSelectedRows
        /// returns.
        /// </summary>
        public int FirstSelectedRowHandle
        {
            get
            {
                if (gridView.SelectedRowsCount <= 0)
                    return -1;
                return gridView.GetSelectedRows()[0];
            }
        }

        public int SelectedRowCount
        {
            get
            {
                return gridView.SelectedRowsCount;
            }
        }

        public int TotalRowCount
        {
            get
            {
                // DataRowCount counts data rows only, not group rows.
                return gridView.DataRowCount;
            }
        }

        /// <summary>
        /// The setter replaces only the field reference; it does not add the new box to any control
        /// collection.
        /// </summary>
        public TextBox PrimaryTextBox
        {
            get { return filterTextBox; }
            set { filterTextBox = value; }
        }

        public TextBox SecondaryTextBox
        {
            get { return commentTextBox; }
            set { commentTextBox = value; }
        }

        public bool IsActive
        {
            get { return isLoading; }
            set { isLoading = value; }
        }

        public EntityStatus CurrentStatus
        {
            get { return statusFilter; }
        }

        [DefaultValue(true)]
        public bool AllowEditing
        {
            get
            {
                return leftPanel.Visible;
            }
            set
            {
                leftPanel.Visible = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowRowIndicator
        {
            get { return gridView.OptionsView.ShowIndicator; }
            set { gridView.OptionsView.ShowIndicator = value; }
        }

        /// <summary>
        /// Checks this control's own design mode and Site, then each ancestor's Site. As a last
        /// resort, a null entry assembly, which happens when the process did not start from a
        /// managed entry point, is also treated as design time.
        /// </summary>
        public bool IsRunningInDesigner
        {
            get
            {
                if (DesignMode || (Site != null && Site.DesignMode))
                    return true;

                for (var control = Parent; control != null; control = control.Parent)
                {
                    if (control.Site != null)
                    {
                        if (control.Site.DesignMode)
                            return true;
                    }
                }

                if (System.Reflection.Assembly.GetEntryAssembly() == null)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Unlike PrintItemVisible, the getter is true only for Always.
        /// </summary>
        public bool DetailItemVisible
        {
            get { return refreshItem.Visibility == BarItemVisibility.Always; }
            set { refreshItem.Visibility = value == false ? BarItemVisibility.Never : BarItemVisibility.Always; }
        }

        public Control.ControlCollection ChildControls
        {
            get
            {
                // base.Controls is the control's own child collection, which includes the panels
                // used above.
                return base.Controls;
            }
        }

        private DataGridView LegacyGrid
        {
            get
            {
                return null;
            }
        }

        public PanelControl ButtonPanel
        {
            get
            {
                return topPanel;
            }
        }

        public bool AllowSelection
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }


        #endregion

        /// <summary>
        /// The buttons are updated before the handler runs, so subscribers see the new enabled
        /// states. With no subscriber, the null-conditional call does nothing.
        /// </summary>
        void OnRowSelected(int selectedCount)
        {
            UpdateNavigationState(selectedCount);

            columnHandler?.Invoke(gridControl, new SelectedRowsEventArgs(selectedCount));
        }

        /// <summary>
        /// The last row in the view info is the last row currently laid out. cancelButton is
        /// enabled only when such a row exists and is not selected, and moveUpButton is disabled
        /// while handle 0 is selected. For example, with visible handles 0 to 9, selecting 9
        /// disables cancelButton and selecting 0 disables moveUpButton.
        /// </summary>
        void UpdateNavigationState(int selectedCount)
        {
            int? lastVisibleRowHandle = null;

            if (gridView.GetViewInfo() is GridViewInfo viewInfo)
            {
                if (viewInfo.RowsInfo.Any())
                    lastVisibleRowHandle = viewInfo.RowsInfo.Last().RowHandle;
            }

            cancelButton.Enabled = lastVisibleRowHandle != null && !gridView.GetSelectedRows().Contains(lastVisibleRowHandle.Value);
            moveUpButton.Enabled = !gridView.GetSelectedRows().Contains(0);

            // For example, a count of 3 shows "3" and enables the add and delete items, while a
            // count of 0 disables them.
            searchItem.EditValue = selectedCount.ToString();

            var hasSelection = selectedCount > 0;
            addItem.Enabled = hasSelection;
            deleteItem.Enabled = hasSelection;
        }


        public void RefreshCell(int columnIndex, int rowHandle)
        {
            // columnIndex is a position in the Columns collection, not the column's visible
            // position.
            gridView.RefreshRowCell(rowHandle, gridView.Columns[columnIndex]);
        }

        void ApplyNavigatorHints()
        {
            navigator.Buttons.First.Hint = LocalizedStrings.GridEntitiesFirstPageButton;
            navigator.Buttons.Last.Hint = LocalizedStrings.GridEntitiesPreviousPageButton;
            navigator.Buttons.Next.Hint = LocalizedStrings.GridEntitiesPreviousPageButton;
            navigator.Buttons.Prev.Hint = LocalizedStrings.GridEntitiesPreviousPageButton;
            navigator.Buttons.NextPage.Hint = LocalizedStrings.GridEntitiesNextPageButton;
            navigator.Buttons.PrevPage.Hint = LocalizedStrings.GridEntitiesLastPageButton;

        }

        public void AddDataChangedCallback(Action<Dictionary<string, object>> callback)
        {
            // Delegates are combined, so adding the same callback twice makes it run twice.
            onParametersChanged += callback;
        }

        public void DisableExportItem()
        {
            pasteItem.Enabled = false;
        }

        void LogSelectionState()
        {
            var selectedCount = gridView.SelectedRowsCount;
            var rowCount = gridView.RowCount;
        }

        /// <summary>
        /// Backing delegates for the custom event accessors below; the Invoke methods call them
        /// directly.
        /// </summary>
        private CellActionHandler cellAction;
        private ActionRequestedHandler cellEditCallback;
        private CanCloseHandler rowLoadCallback;
        private GridEventHandler columnHandler;

        [Browsable(true)]
        public event CellActionHandler SelectionChanged2
        {
            add { cellAction += value; }
            remove { cellAction -= value; }
        }

        [Browsable(true)]
        public event ActionRequestedHandler ActionRequested
        {
            add { cellEditCallback += value; }
            remove { cellEditCallback -= value; }
        }

        /// <summary>
        /// When several handlers are attached, the multicast call returns the last handler's
        /// result. With none attached, it returns false.
        /// </summary>
        public bool InvokeActionRequested(object sender, EventArgs e)
        {
            if (cellEditCallback != null)
                return cellEditCallback(sender, e);
            return false;
        }

        [Browsable(true)]
        public event CanCloseHandler RowDataChanged
        {
            add { rowLoadCallback += value; }
            remove { rowLoadCallback -= value; }
        }

        /// <summary>
        /// Follows the same rules as InvokeActionRequested: it returns the last handler's result,
        /// or false when no handler is attached.
        /// </summary>
        public bool InvokeRowDataChanged(object sender, EventArgs e)
        {
            if (rowLoadCallback != null)
                return rowLoadCallback(sender, e);
            return false;
        }

    }
}
