/*
 * Exposes the public surface of the billing report grid control: events, settings and selection
 * queries layered over a DevExpress grid view and the panels and bar buttons around it. Most
 * custom events store handlers in private delegate fields of the class, while two pass handlers
 * straight through to gridView events. Many property accessors read and write live control state,
 * such as panel visibility, bar item visibility and the status radio group, so a setter takes
 * effect on screen at once. The selection properties query gridView on each read; some return row
 * handles and others the values of the Id column.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Quản lý danh sách chung
    /// </summary>
    internal partial class BillingReportControl : XtraUserControl
    {
        /// <summary>
        /// Each of these events only adds or removes handlers on a private delegate field of this
        /// class, so subscribers run whenever the class invokes that field, and removing a handler
        /// that was never added leaves the field unchanged.
        /// </summary>
        public event GridActionHandler SelectionChanged2
        {
            add { presenter += value; }
            remove { presenter -= value; }
        }

        public event System.Action Saved
        {
            add { refreshAction += value; }
            remove { refreshAction -= value; }
        }

        public event System.Action Cancelled
        {
            add { cancelled += value; }
            remove { cancelled -= value; }
        }

        public event System.Action Refreshed
        {
            add { completedAction += value; }
            remove { completedAction -= value; }
        }

        public event System.Action Closed
        {
            add { closed += value; }
            remove { closed -= value; }
        }

        public event System.Action<List<int>> RowsChecked
        {
            add { rowSelectionAction += value; }
            remove { rowSelectionAction -= value; }
        }

        public event System.Action<List<int>> RowsUnchecked
        {
            add { pageSelectionAction += value; }
            remove { pageSelectionAction -= value; }
        }

        public event EventHandler Changed
        {
            add { changeHandler += value; }
            remove { changeHandler -= value; }
        }

        /// <summary>
        /// True once the reporting engine behind the Engine property has been assigned; Engine has
        /// a private setter, so only this class can change it.
        /// </summary>
        public bool HasEngine
        {
            get { return Engine != null; }
        }
        public bool IsDesignTime
        {
            get
            {
                // Checks this control's own design mode first, then walks up the parent chain,
                // because a control nested in a designed form may not have a site of its own.
                if (DesignMode || (Site != null && Site.DesignMode)) return true;
                for (var parent = Parent; parent != null; parent = parent.Parent)
                    if (parent.Site != null)
                        if (parent.Site.DesignMode) return true;

                // A null entry assembly, as when managed code is hosted by an unmanaged process
                // such as a designer, is also treated as design time.
                var entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly == null) return true;
                return false;
            }
        }

        public MIVITIX.Core.BusinessLogic.Enums.EntityStatus Status
        {
            get
            {
                // Maps the radio group index to a status: 0 gives Active, 1 gives Inactive, and
                // any other index, including -1 when nothing is chosen, gives Both.
                switch (layoutRadio.SelectedIndex)
                {
                    case 0: return MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
                    case 1: return MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Inactive;
                    default: return MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Both;
                }
            }
            set
            {
                // The inverse mapping of the getter; any status outside these three cases leaves
                // the radio group unchanged.
                switch (value)
                {
                    case MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Inactive:
                        layoutRadio.SelectedIndex = 1;
                        break;
                    case MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active:
                        layoutRadio.SelectedIndex = 0;
                        break;
                    case MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Both:
                        layoutRadio.SelectedIndex = 2;
                        break;
                }
            }
        }
        public bool IgnoreActiveCheckedChange
        {
            get { return ignoreActiveCheckedChange; }
            set { ignoreActiveCheckedChange = value; }
        }

        public GridDefinition GridStatus
        {
            get { return gridStatus; }
            set { gridStatus = value; }
        }

        public int? SelectedId
        {
            get
            {
                // Only the first selected handle is read; if its Id cell is not a boxed int, for
                // example null on a group row or a long, the as-cast yields null and the fallback
                // is used.
                if (gridView.SelectedRowsCount > 0)
                {
                    var handle = gridView.GetSelectedRows().First();
                    var id = gridView.GetRowCellValue(handle, "Id") as int?;
                    if (id.HasValue)
                    {
                        return id;
                    }
                }
                // With no selection, or no usable Id, the value last assigned through the setter
                // is returned.
                return defaultSelectedId;
            }
            // Setting this stores only the fallback value and does not change which grid row is
            // selected.
            set { defaultSelectedId = value; }
        }
        public int FirstSelectedId
        {
            get
            {
                var handle = gridView.GetSelectedRows().FirstOrDefault();
                // If nothing is selected, FirstOrDefault yields handle 0, a valid row, so the
                // selection count is checked too. 0 comes back when nothing loaded is selected.
                if (gridView.SelectedRowsCount > 0 && gridView.IsRowLoaded(handle))
                {
                    // The direct unboxing cast requires the Id cell to hold an int; a null or
                    // other type throws InvalidCastException or NullReferenceException.
                    return (int)(gridView.GetRowCellValue(handle, "Id"));
                }
                return 0;
            }
        }
        public IEnumerable<int> LoadedSelectedIds
        {
            get
            {
                var result = new List<int>();
                // Negative handles, such as group rows, are skipped, and rows not yet loaded are
                // skipped too, so the list can be shorter than SelectedCount.
                foreach (var rowHandle in gridView.GetSelectedRows().Where(handle => handle >= 0))
                {
                    if (gridView.IsRowLoaded(rowHandle))
                    {
                        result.Add((int)gridView.GetRowCellValue(rowHandle, "Id"));
                    }
                }
                return result;
            }
        }
        public IEnumerable<int> SelectedIds
        {
            get
            {
                var result = new List<int>();
                // Unlike LoadedSelectedIds, this yields row handles, not Id values.
                var InitrowSelection = gridView.GetSelectedRows().ToList();
                foreach (var rowHandle in InitrowSelection)
                {
                    // For a selected group row, the handles collected by CollectUniqueRows for
                    // that group are added as its members.
                    if (gridView.IsGroupRow(rowHandle))
                    {
                        var dataRowHandles = new ArrayList();
                        // Lưu tất cả các dòng thuộc nhóm
                        CollectUniqueRows(gridView, rowHandle, dataRowHandles);
                        foreach (var dataRowHandle in dataRowHandles)
                        {
                            result.Add((int)dataRowHandle);
                        }
                    }
                }
                // The selected handles themselves, group handles included, follow the collected
                // ones, and Distinct drops repeats, e.g. a group at -1 with child rows 3 and 4,
                // plus row 3 also selected, yields 3, 4, -1.
                result.AddRange(InitrowSelection);
                return result.Distinct();
            }
        }

        public IEnumerable<int> SelectedRows
        {
            // Returns the grid's raw selected handles, with no filtering of group or unloaded
            // rows.
            get { return gridView.GetSelectedRows(); }
        }

        public Dictionary<string, object> OtherReportParams
        {
            get { return otherReportParams; }
            set { otherReportParams = value; }
        }

        public ReportTypeEnum ReportType
        {
            get { return reportType; }
            set { reportType = value; }
        }

        public ReportFormat ReportFormat
        {
            get { return reportFormat; }
            set { reportFormat = value; }
        }
        public MIVITIX.Core.Domain.Data.SortingDirection DefaultSortingDirection
        {
            get { return defaultSortingDirection; }
            set { defaultSortingDirection = value; }
        }

        /// <summary>
        /// Reads the stored entityStatus field, which the Status property neither reads nor writes;
        /// Status always reflects the radio group instead.
        /// </summary>
        public MIVITIX.Core.BusinessLogic.Enums.EntityStatus Previous => entityStatus;

        /// <summary>
        /// Despite its name, this shows or hides bottomPanel.
        /// </summary>
        [DefaultValue(false)]
        public bool HeaderPanelVisible
        {
            get { return bottomPanel.Visible; }
            set { bottomPanel.Visible = value; }
        }
        [DefaultValue(false)]
        public bool SearchPanelVisible
        {
            set { buttonPanel.Visible = value; }
            get { return buttonPanel.Visible; }
        }

        public bool SearchPanelEnabled
        {
            get { return buttonPanel.Enabled; }
            set { buttonPanel.Enabled = value; }
        }
        [DefaultValue(true)]
        public bool ShowRowIndicator
        {
            get { return gridView.OptionsView.ShowIndicator; }
            set { gridView.OptionsView.ShowIndicator = value; }
        }

        [DefaultValue(false)]
        public bool FilterPanelVisible
        {
            get { return filterPanel.Visible; }
            set { filterPanel.Visible = value; }
        }
        /// <summary>
        /// Despite its name, this reads and writes the visibility of footerPanel only.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]

        public bool AutoRefresh
        {
            get { return footerPanel.Visible; }
            set { footerPanel.Visible = value; }
        }
        /// <summary>
        /// Despite its name, this reads and writes the visibility of gridPanel.
        /// </summary>
        [DefaultValue(true)]
        public bool IsInitialized
        {
            get { return gridPanel.Visible; }
            set { gridPanel.Visible = value; }
        }
        /// <summary>
        /// The getter is true only for Always, so a button set elsewhere to any other visibility
        /// reads as false, and writing false hides it with Never.
        /// </summary>
        [DefaultValue(true)]
        public bool TertiaryButtonVisible
        {
            get { return closeButton.Visibility == BarItemVisibility.Always; }
            set { closeButton.Visibility = value == false ? BarItemVisibility.Never : BarItemVisibility.Always; }
        }

        [DefaultValue(true)]
        public bool SecondaryButtonVisible
        {
            get { return excelButton.Visibility == BarItemVisibility.Always; }
            set { excelButton.Visibility = value == false ? BarItemVisibility.Never : BarItemVisibility.Always; }
        }
        public int RowCount
        {
            get { return gridView.DataRowCount; }
        }
        /// <summary>
        /// The getter reports the view's effective IsMultiSelect while the setter writes the
        /// option, so the two are not guaranteed to match.
        /// </summary>
        public Boolean MultiSelect
        {
            get { return gridView.IsMultiSelect; }
            set { gridView.OptionsSelection.MultiSelect = value; }
        }
        public DataGridViewSelectionMode SelectionMode
        {
            get
            {
                // Both RowSelect and CheckBoxRowSelect read as FullRowSelect, so writing back what
                // was read switches a checkbox grid to plain RowSelect.
                switch (gridView.OptionsSelection.MultiSelectMode)
                {
                    case GridMultiSelectMode.RowSelect:
                        return DataGridViewSelectionMode.FullRowSelect;
                    case GridMultiSelectMode.CellSelect:
                        return DataGridViewSelectionMode.CellSelect;
                    case GridMultiSelectMode.CheckBoxRowSelect:
                        return DataGridViewSelectionMode.FullRowSelect;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

            }
            set
            {
                // Only CellSelect and FullRowSelect change the grid; column and header selection
                // modes are accepted but ignored, and values outside the enumeration throw.
                switch (value)
                {
                    case DataGridViewSelectionMode.CellSelect:
                        gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
                        break;
                    case DataGridViewSelectionMode.FullRowSelect:
                        gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
                        break;
                    case DataGridViewSelectionMode.FullColumnSelect:
                    case DataGridViewSelectionMode.RowHeaderSelect:
                    case DataGridViewSelectionMode.ColumnHeaderSelect:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(value), value, null);

                }
            }
        }

        /// <summary>
        /// Callback slots rather than events: each assignment replaces the previous delegate, and
        /// null clears it.
        /// </summary>
        public System.Action<DataGridViewCellMouseEventArgs> BeforeColumnHeaderMouseClick
        {
            get { return beforeColumnHeaderMouseClick; }
            set { beforeColumnHeaderMouseClick = value; }
        }
        public System.Action<EventArgs> BeforeResetOrderMouseClick
        {
            get { return beforeResetOrderMouseClick; }
            set { beforeResetOrderMouseClick = value; }
        }

        /// <summary>
        /// Handlers are attached straight to gridView, so they receive the grid view as sender
        /// rather than this control.
        /// </summary>
        public event FilterPopupCheckedListBoxEventHandler FilterPopupShowing
        {
            add { gridView.ShowFilterPopupCheckedListBox += value; }
            remove { gridView.ShowFilterPopupCheckedListBox -= value; }
        }
        public event CustomRowCellEditEventHandler RowCellEditRequested
        {
            add { gridView.CustomRowCellEdit += value; }
            remove { gridView.CustomRowCellEdit -= value; }
        }

        public int FirstSelectedRow
        {
            get
            {
                // Returns the first selected row handle, or -1 when nothing is selected; the
                // handle may be negative for a group row, so -1 alone does not prove an empty
                // selection.
                return gridView.SelectedRowsCount > 0 ?
                    gridView.GetSelectedRows()[0] : -1;
            }
        }
        public int SelectedCount
        {
            get { return gridView.SelectedRowsCount; }
        }
        /// <summary>
        /// Delegates to reportSettings.State, so reportSettings must be assigned before this is
        /// read or written.
        /// </summary>
        public SortOrder2 ReportOptions
        {
            set { reportSettings.State = value; }
            get { return reportSettings.State; }
        }
        /// <summary>
        /// Backed by the columnFilter field; HasEngine tests this value for null.
        /// </summary>
        public IReportableGrid Engine
        {
            get { return columnFilter; }
            private set { columnFilter = value; }
        }
        public System.Windows.Forms.TextBox ControlFieldSearchLeft
        {
            set { controlFieldSearchLeft = value; }
            get { return controlFieldSearchLeft; }
        }
        public System.Windows.Forms.TextBox ControlFieldSearchRight
        {
            set { controlFieldSearchRight = value; }
            get { return controlFieldSearchRight; }
        }

        public bool IsLeft
        {
            set { isLeft = value; }
            get { return isLeft; }
        }

        /// <summary>
        /// Read-only view of the dataContext field; this class offers no public setter for it.
        /// </summary>
        public EmbeddedHostForm Data
        {
            get { return dataContext; }
        }
        public bool HasSelection
        {
            // Any handle counts, including group rows, so this can be true while FirstSelectedId
            // still returns 0.
            get { return gridView.GetSelectedRows().Any(); }
        }
        /// <summary>
        /// Write-only: it sets the isLoading field, which the IsLoading property does not read.
        /// </summary>
        public bool SuppressEvents
        {
            set { isLoading = value; }
        }
        public bool PrimaryButtonVisible
        {
            get { return primaryBarButton.Visibility == BarItemVisibility.Always; }
            set { primaryBarButton.Visibility = value == false ? BarItemVisibility.Never : BarItemVisibility.Always; }
        }

        /// <summary>
        /// Reports only whether the grid view is running an asynchronous operation, independent of
        /// SuppressEvents.
        /// </summary>
        public bool IsLoading
        {
            get { return gridView.IsAsyncInProgress; }
        }

    }
}
