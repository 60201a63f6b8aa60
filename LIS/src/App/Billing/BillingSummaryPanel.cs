/*
 * A DevExpress user control that hosts one grid with its bar toolbars, a status radio group and a
 * find panel, and lets callers bind entity data to it and read what the user selected. The
 * constructor builds the controls and sets defaults. CreateDataSource then wraps the panel's own
 * grid control, view and behavior manager in an EntityGrid, lets the caller configure it, wires
 * its callbacks and stores it as the current data source. Changes to the radio group either go to
 * SelectionChanged3 subscribers or become an active/inactive status filter on that data source.
 * The selection helpers read rows by grid row handle, most of them through the "Id" column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls.ExpressCustomLayoutComBox;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingSummaryPanel : XtraUserControl
    {
        /// <summary>
        /// Null until CreateDataSource stores the grid it built. SelectedIds guards against null,
        /// but ApplyStatusFilter and GetSelectedEntities read it directly, so CreateDataSource must
        /// run before either of them.
        /// </summary>
        private IReportHost dataSource;
        private EmbeddedHostForm gridOptions;
        private bool suppressEvents;
        private Dictionary<string, object> reportParameters;
        private DevExpress.XtraPrinting.XlsxExportOptionsEx exportOptions;
        private GridDefinition gridStatus;
        public Dictionary<int, SummaryResult> SummaryResults;
        private ReportTypeEnum reportType;
        private ReportFormat reportFormat;
        private Dictionary<string, object> filterValues;
        private TextBox filterTextBox;
        private TextBox commentTextBox;
        /// <summary>
        /// Set and cleared by ShowLoading and HideLoading. The IsLoading property does not read
        /// this field; it reports the grid view's own asynchronous state.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Readonly and set once, to Active, in the constructor.
        /// </summary>
        private readonly EntityStatus statusFilter;
        private int? selectedId;
        private bool isReadOnly;
        private Action<Dictionary<string, object>> onParametersChanged;
        private const int MaxPageSize = 10000;
        private SortingDirection sortDirection;
        private Action<DataGridViewCellMouseEventArgs> cellMouseCallback;
        private Action<EventArgs> eventCallback;
        // Backing delegates of the panel's events (BillingSummaryPanel.RowsSummaryAndPrinting and .EventsAndNavigation).
        private DataRefreshHandler dataRefreshed;
        private DataBoundHandler dataBound;
        private CancelHandler cancelling;
        private ActionRequestedHandler2 actionRequested;
        private Action exportStarted;
        private Action refreshRequested;
        private Action closeCallback;
        private Action printCallback;
        private Action<List<int>> selectionCallback;
        private Action<List<int>> deselectionCallback;
        private ChangedHandler printFinishedHandlers;
        private LoadHandler loadCallback;
        private EventHandler changeHandler;

        private System.ComponentModel.IContainer components;
        private PanelControl topPanel;
        private PanelControl middlePanel;
        private PanelControl bottomPanel;
        private SimpleButton moveUpButton;
        private SimpleButton cancelButton;
        private PanelControl leftPanel;
        private PanelControl rightPanel;
        private PanelControl headerPanel;
        private ScannerStatusIcon searchState;
        private PanelControl footerPanel;
        private ControlNavigator navigator;
        private PanelControl filterPanel;
        private PanelControl gridPanel;
        private PanelControl buttonPanel;
        private PanelControl statusPanel;
        private TextEdit searchEdit;
        private GridControl gridControl;
        private GridView gridView;
        private RadioGroup choiceGroup;
        private RepositoryItemRichTextEdit noteRepository;
        public PanelControl mainPanel;
        public ToolTipController toolTipController;
        protected internal BehaviorManager behaviorManager;
        private StandaloneBarDockControl topDock;
        private BarManager barManager;
        private Bar mainBar;
        private BarButtonItem addItem;
        private BarButtonItem deleteItem;
        private BarButtonItem refreshItem;
        private BarButtonItem exportItem;
        private BarButtonItem printItem;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarDockControl bottomDock;
        private BarDockControl barDock;
        private BarStaticItem statusItem;
        private BarEditItem searchItem;
        private RepositoryItemTextEdit searchRepository;
        private StandaloneBarDockControl secondaryDock;
        private BarManager secondaryBarManager;
        private Bar secondaryBar;
        private BarButtonItem copyItem;
        private BarButtonItem pasteItem;
        private BarButtonItem columnItem;
        private BarDockControl secondaryLeftDock;
        private BarDockControl secondaryRightDock;
        private BarDockControl secondaryTopDock;
        private BarDockControl secondaryBottomDock;
        private PanelControl layoutPanel;
        private ExpressCustomLayoutComboBox layoutComboBox;
        private RepositoryItemTimeEdit timeRepository;

        public BillingSummaryPanel()
        {
            // Must come first, because every line after it uses controls such as the grid view
            // that BuildLayout creates.
            BuildLayout();
            // Shows the find box in its own panel, so it is not drawn inside the grid.
            MainGridView.OptionsFind.FindPanelLocation = GridFindPanelLocation.Panel;
            statusFilter = EntityStatus.Active;
            AllowEditing = true;
            AutoRefresh = true;
            selectedId = null;
            HeaderVisible = false;
            ApplyNavigatorHints();
        }

        /// <summary>
        /// When this event has subscribers, a change of the status radio group is passed to them
        /// and the built-in status filter is not applied.
        /// </summary>
        internal event DataEventHandler SelectionChanged3;

        public bool IsLoading => gridView.IsAsyncInProgress;

        public GridDefinition GridStatus
        {
            get => gridStatus;
            set => gridStatus = value;
        }

        public int FirstSelectedId
        {
            get
            {
                // With no selection FirstOrDefault yields 0, which is itself a valid row handle,
                // so the selection count check is what stops a read of row 0 when nothing is picked.
                var rowHandle = gridView.GetSelectedRows().FirstOrDefault();
                // A row that is selected but not loaded yet also yields 0, so callers cannot tell
                // it apart from no selection.
                if (gridView.SelectedRowsCount > 0 && gridView.IsRowLoaded(rowHandle))
                {
                    // Unboxing cast: the "Id" cell must hold a boxed int, and a null cell would
                    // throw here.
                    return (int)gridView.GetRowCellValue(rowHandle, "Id");
                }

                return 0;
            }
        }

        public bool HasSelection => gridView.GetSelectedRows().Any();

        /// <summary>
        /// Reloads the rows from the bound data source, for example after the records were
        /// changed outside the grid.
        /// </summary>
        public void RefreshCache()
        {
            gridControl.RefreshDataSource();
        }

        /// <summary>
        /// The value of the checked item of the status radio group, as given to FillRadioGroup.
        /// </summary>
        public int ViewMode
        {
            // Unboxing cast: EditValue must hold an int, so reading this before a value is set
            // throws.
            get => (int)choiceGroup.EditValue;
            set => choiceGroup.EditValue = value;
        }

        /// <summary>
        /// Shows the panel filling its host again, for example after it was taken back from the
        /// viewer form into the screen's own grid panel.
        /// </summary>
        public void ShowPanel()
        {
            Dock = DockStyle.Fill;
            // Brings back the refresh button whenever the panel is shown again.
            refreshItem.Visibility = BarItemVisibility.Always;
            Visible = true;
            BringToFront();
        }

        /// <summary>
        /// Marks the grid as busy while a long call runs: a wait cursor, and no input to the grid
        /// until HideLoading.
        /// </summary>
        public void ShowLoading()
        {
            isLoading = true;
            UseWaitCursor = true;
            // Disabling the control blocks clicks and keys to the grid. HideLoading undoes the
            // three steps in reverse order.
            gridControl.Enabled = false;
        }

        public void HideLoading()
        {
            gridControl.Enabled = true;
            UseWaitCursor = false;
            isLoading = false;
        }

        /// <summary>
        /// Removes every row shown, so stale rows are not seen until the grid is filled again.
        /// </summary>
        public void ClearRows()
        {
            gridControl.DataSource = null;
        }

        /// <summary>
        /// Selects the given row handles again; null (or anything that is not a set of handles)
        /// just drops the selection.
        /// </summary>
        public void RestoreSelection(object selection)
        {
            // Cleared first, so the handles given replace the old selection instead of adding to
            // it.
            gridView.ClearSelection();
            if (selection is IEnumerable<int> rowHandles)
            {
                foreach (var rowHandle in rowHandles)
                {
                    gridView.SelectRow(rowHandle);
                }
            }
        }

        /// <summary>
        /// Focuses the given row handle again; null leaves no row focused.
        /// </summary>
        public void RestoreFocusedRow(object focusedRow)
        {
            // Anything that is not an int, null included, becomes InvalidRowHandle, which leaves
            // no row focused.
            gridView.FocusedRowHandle = focusedRow is int rowHandle ? rowHandle : GridControl.InvalidRowHandle;
        }

        /// <summary>
        /// Filters the rows shown by the given criteria; null shows every row.
        /// </summary>
        public void ApplyFilter(DevExpress.Data.Filtering.CriteriaOperator filter)
        {
            gridView.ActiveFilterCriteria = filter;
        }

        /// <summary>
        /// Redraws the rows from the data already loaded, without reading the source again.
        /// </summary>
        public void RefreshView()
        {
            gridView.RefreshData();
        }

        public bool ShowFooter { get => gridView.OptionsView.ShowFooter; set => gridView.OptionsView.ShowFooter = value; }

        public bool AutoSizeColumns { get => gridView.OptionsView.ColumnAutoWidth; set => gridView.OptionsView.ColumnAutoWidth = value; }

        public bool ShowGroupPanel { get => gridView.OptionsView.ShowGroupPanel; set => gridView.OptionsView.ShowGroupPanel = value; }

        public bool ShowFindPanel { get => gridView.OptionsFind.AlwaysVisible; set => gridView.OptionsFind.AlwaysVisible = value; }

        public bool AllowFiltering { get => gridView.OptionsCustomization.AllowFilter; set => gridView.OptionsCustomization.AllowFilter = value; }

        /// <summary>Lets the grid show its scroll bars when the rows or columns overflow.</summary>
        public bool AllowScrollBars
        {
            get => gridControl.ScrollBars != ScrollBars.None;
            // Setting true always turns on both bars. The getter is true for any value other than
            // None, so a grid that shows only a vertical bar also reads as true.
            set => gridControl.ScrollBars = value ? ScrollBars.Both : ScrollBars.None;
        }

        /// <summary>Shows or hides the grid's border (designers set it).</summary>
        public bool UseBorder
        {
            get => gridView.BorderStyle != DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // Turning the border on always sets the Default style, not any custom one set earlier.
            set => gridView.BorderStyle = value ? DevExpress.XtraEditors.Controls.BorderStyles.Default : DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        }

        /// <summary>The ids of the selected rows, as the grid's data source reports them (empty before it is bound).</summary>
        public IEnumerable<int> SelectedIds => dataSource?.SelectedIds ?? Enumerable.Empty<int>();

        public bool SuppressEvents
        {
            set => suppressEvents = value;
        }

        public IEnumerable<int> SelectedRowHandles
        {
            get
            {
                var ids = new List<int>();
                // Negative handles are left out: in XtraGrid these are group rows and the invalid
                // handle, which carry no Id.
                foreach (var rowHandle in gridView.GetSelectedRows().Where(handle => handle >= 0))
                {
                    // Rows that the asynchronous source has not fetched yet are skipped, and so
                    // are null Ids. The list therefore holds Id values, not handles, and can be
                    // shorter than the selection.
                    if (gridView.IsRowLoaded(rowHandle))
                    {
                        var value = gridView.GetRowCellValue(rowHandle, "Id");
                        if (value != null)
                        {
                            ids.Add((int)value);
                        }
                    }
                }

                return ids;
            }
        }

        public async Task<IList<int>> GetSelectedRowsAsync()
        {
            // Lets the grid gather the selection without blocking the UI thread. The result is the
            // view's list of selected row handles.
            IList<int> i = await gridView.GetSelectedRowsAsync();

            return i;
        }

        internal IList<T> GetSelectedEntities<T>() where T : LISDTO
        {
            // In List mode each handle is turned into its index in the bound list. For example,
            // after sorting, handle 0 may be list item 5, and item 5 is what gets returned.
            if (dataSource.DataSourceType == GridDataSourceType.List)
            {
                var rows = gridControl.DataSource as IList<T>;

                var selectedItems = new List<T>();

                foreach (var rowHandle in gridView.GetSelectedRows())
                {
                    var dataSourceIndex = gridView.GetDataSourceRowIndex(rowHandle);
                    selectedItems.Add(rows[dataSourceIndex]);
                }

                return selectedItems;
            }

            // In every other mode each row goes through GetRowAs, and anything that is not a T is
            // dropped, so the result can be shorter than the selection.
            return gridView.GetSelectedRows()
                .Select(GetRowAs<T>)
                .Where(x => x is T)
                .Select(x => (T)x).ToList();
        }

        public IEnumerable<int> SelectedRowHandles2
        {
            get
            {
                // Raw handles straight from the view, group rows included, unlike
                // SelectedRowHandles, which returns filtered Ids.
                return gridView.GetSelectedRows();
            }
        }

        public IEnumerable<T> GetFilteredRows<T>(Func<T, bool> predicate = null)
        {
            // The "as" cast gives null when the source is not an IEnumerable of T. That null is
            // returned as is, and the predicate is never run on it.
            var rows = this.gridView.DataSource as IEnumerable<T>;

            if (predicate != null)
            {
                // Where is lazy, so the predicate runs only when the caller enumerates the result.
                rows = rows?.Where(predicate);
            }

            return rows;
        }

        public TResult SelectRowValue<T, TResult>(Func<T, TResult> expression, int rowHandle) where T : class
        {
            // Rows from the asynchronous source come wrapped in a thread-safe proxy. Any row that
            // is not such a proxy, including a missing handle, returns default.
            var row = this.gridView.GetRow(rowHandle) as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread;

            if (row == null)
            {
                return default(TResult);
            }

            // OriginalRow is the unwrapped object. The cast to T throws if it holds a different
            // type.
            return expression((T)row.OriginalRow);
        }

        public ScannerForm Options => gridOptions;

        public GridView MainGridView => gridView;

        public IReportHost CurrentDataSource => dataSource;

        public void HideToolbarItems()
        {
            // Only print and export are hidden; the other toolbar buttons keep their state.
            printItem.Visibility = BarItemVisibility.Never;
            exportItem.Visibility = BarItemVisibility.Never;
        }

        public EntityGrid<TEntity, TDto> CreateDataSource<TEntity, TDto>(Action<EntityGrid<TEntity, TDto>> configure)
            where TEntity : LISEntity
            where TDto : LISDTO
        {
            if (configure == null)
            {
                throw new ArgumentNullException(nameof(configure));
            }

            // The new grid drives this panel's own control, view and behavior manager, not copies
            // of them.
            var grid = new EntityGrid<TEntity, TDto>(gridControl, gridView, behaviorManager);
            grid.SetBarHost(barManager, mainBar);
            // Configure runs before Initialize, so whatever the caller sets is in place when
            // Initialize runs.
            configure(grid);
            grid.Initialize();
            // Each new grid starts on active records, matching the constructor's statusFilter.
            grid.SetStatus(EntityStatus.Active);
            grid.RefreshView2();
            // Add and delete start disabled whatever the configure callback did.
            addItem.Enabled = false;
            deleteItem.Enabled = false;
            grid.SetSelectionChangedCallback(OnRowSelected);
            grid.SetRowChangedCallback(UpdateNavigationState);
            // Each call adds one more handler, so calling CreateDataSource twice makes every
            // status change run OnStatusChanged twice.
            SubscribeEvents();
            // Stored last, after the callbacks and events are wired, and then returned so the
            // caller can keep using it.
            dataSource = grid;
            return grid;
        }

        private void SubscribeEvents()
        {
            choiceGroup.SelectedIndexChanged += OnStatusChanged;
        }

        private void OnStatusChanged(object sender, EventArgs e)
        {
            if (SelectionChanged3 != null)
            {
                // The return makes the subscribers a replacement for ApplyStatusFilter, not an
                // addition to it.
                SelectionChanged3(gridView, new SelectedValueEventArgs(choiceGroup.EditValue));
                return;
            }

            ApplyStatusFilter();
        }

        private void ApplyStatusFilter()
        {
            // Index 0 maps to Active and 1 to Inactive. Any other index, such as 2 or -1 when
            // nothing is checked, keeps Both.
            var status = EntityStatus.Both;
            if (choiceGroup.SelectedIndex == 0)
            {
                status = EntityStatus.Active;
            }
            else if (choiceGroup.SelectedIndex == 1)
            {
                status = EntityStatus.Inactive;
            }

            dataSource.SetStatus(status);
        }

        private void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only the column header menu is extended; row and group menus stay as they are.
            if (e.MenuType == GridMenuType.Column)
            {
                var menu = e.Menu as GridViewColumnMenu;
                if (menu?.Column != null)
                {
                    // Adds three items for the column that was clicked: not fixed, fixed to the
                    // left and fixed to the right, each built by CreateFixedColumnMenuItem with
                    // its FixedStyle.
                    menu.Items.Add(CreateFixedColumnMenuItem(LIS.Properties.Resources.NotFixed, menu.Column, FixedStyle.None));
                    menu.Items.Add(CreateFixedColumnMenuItem(LIS.Properties.Resources.FixedLeft, menu.Column, FixedStyle.Left));
                    menu.Items.Add(CreateFixedColumnMenuItem(LIS.Properties.Resources.FixedRight, menu.Column, FixedStyle.Right));
                }
            }
        }
    }
}
