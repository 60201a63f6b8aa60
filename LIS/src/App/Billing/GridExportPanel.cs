/*
 * Hosts a DevExpress grid view inside a user control and reports what the user has selected in it:
 * the first selected ID, the IDs of all loaded selected rows, or the selected rows as typed DTOs.
 * IDs are read from a grid column whose name comes from a resource-string lookup, so every ID
 * reader depends on that column holding boxed integers. The DTO path depends on the data source
 * type: list sources are indexed directly, while other sources convert each row handle. Event
 * accessors forward subscribers to private delegate fields. ResetView returns the grid to an
 * ungrouped, unfiltered, unsorted state.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Core.GridEntities;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    internal partial class GridExportPanel : DevExpress.XtraEditors.XtraUserControl
    {
        #region + Fields and constructor

        //Our Grid Handler
        private IReportableGrid dataSource;
        private EmbeddedHostForm layoutSettings;

        /// <summary>
        /// Written only through the write-only IsRefreshSuppressed property below; it starts false.
        /// </summary>
        private bool refreshSuppressed = false;
        private Dictionary<string, object> parameters;
        private DevExpress.XtraPrinting.XlsxExportOptionsEx xlsxExportOptions;

        private bool isLoaded;
        private SelectionChangedHandler onSelectionChanged;
        private DataLoadedHandler dataLoaded;
        private ReportRequestedHandler onReportRequested;
        private ActionCompletedHandler actionCompleted;
        private GridDefinition gridStatus;
        public Dictionary<int, SummaryResult> SummaryResults;
        private ReportTypeEnum reportType;
        private ReportFormat reportFormat;
        private Dictionary<string, object> otherReportParams;
        private TextBox firstTextBox;
        private TextBox filterTextBox;
        private bool isBusy;
        private readonly EntityStatus entityStatus;
        private int? selectedEntityIdOverride;
        private bool isReadOnly;
        private Action<Dictionary<string, object>> onParametersChanged;
        private const int MaxPageSize = 10000;
        private SortingDirection sortDirection;
        private EngineEventHandler pageRequest;
        private RowValidateHandler rowValidator;
        private CellRenderer cellRenderer;
        private DataBinder dataBinder;
        private ColumnProvider columnProvider;
        private CancelRowHandler pageSaving;
        private ColumnActionHandler dataRequest;
        private Action clearRequested;
        private Action onExport;
        private Action onPrint;
        private Action exportRequested;
        private Action<DataGridViewCellMouseEventArgs> beforeColumnHeaderMouseClick;
        private Action<EventArgs> beforeResetOrderMouseClick;
        private Action<List<int>> onRowsSelected;
        private Action<List<int>> onRowsDeselected;
        private EventHandler changedHandler;

        private IContainer components;
        private PanelControl topPanel;
        private PanelControl buttonPanel2;
        private PanelControl buttonPanel;
        private SimpleButton exportButton;
        private SimpleButton closeButton;
        private PanelControl filterPanel;
        private PanelControl summaryPanel;
        private PanelControl gridPanel;
        private ScannerStatusIcon columnLayoutStore;
        private PanelControl navigatorPanel;
        private ControlNavigator gridNavigator;
        private PanelControl filterHostPanel;
        private PanelControl actionPanel;
        private PanelControl footerPanel;
        private PanelControl headerPanel;
        private TextEdit textEditor;
        private CustomGridControl gridControl;
        private CustomGridView2 gridView;
        private RadioGroup choiceGroup;
        public PanelControl ContentPanel;
        public ToolTipController ToolTips;
        protected internal BehaviorManager Behaviors;
        private StandaloneBarDockControl topBarDock;
        private BarManager barManager;
        private Bar mainBar;
        private BarButtonItem openItem;
        private BarButtonItem copyItem;
        private BarButtonItem reportItem;
        private BarButtonItem clearItem;
        private BarButtonItem exportItem;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarStaticItem statusItem;
        private BarEditItem searchItem;
        private RepositoryItemTextEdit searchRepository;
        private StandaloneBarDockControl secondaryBarDock;
        private BarManager secondaryBarManager;
        private BarButtonItem secondaryRefreshItem;
        private BarButtonItem refreshItem;
        private BarButtonItem secondaryPrintItem;
        private BarDockControl secondaryTopDock;
        private BarDockControl secondaryBottomDock;
        private BarDockControl secondaryLeftDock;
        private BarDockControl secondaryRightDock;
        private Bar secondaryBar;
        private PanelControl bottomPanel;

        /// <summary>
        /// InitializeComponent must run first because it creates the grid and panels that the later
        /// lines configure.
        /// </summary>
        public GridExportPanel()
        {
            InitializeComponent();

            // Puts the grid's find panel inside the group panel area.
            GridView.OptionsFind.FindPanelLocation = GridFindPanelLocation.GroupPanel;

            // entityStatus is readonly, so this constructor is the only place it can be assigned.
            entityStatus = EntityStatus.Active;
            SecondaryPanelVisible = true;
            IsAutoRefresh = true;
            selectedEntityIdOverride = null;
            IsFilterEnabled = false;
            SetNavigatorHints();
        }

        /// <summary>
        /// True while the grid view is still running an asynchronous operation.
        /// </summary>
        public bool IsLoading =>
            gridView.IsAsyncInProgress;
        public GridDefinition GridStatus
        {
            get { return gridStatus; }
            set { gridStatus = value; }
        }
        // 49155 ID of selected grid row
        public int FirstSelectedId
        {
            get 
            {
                // FirstOrDefault on an empty selection yields 0, which is also a valid row handle,
                // so the SelectedRowsCount check below is what separates "nothing selected" from
                // "row 0 selected".
                var firstRowHandle = 
                    gridView.GetSelectedRows().FirstOrDefault();

                // Gives 0 when nothing is selected or the first selected row has not been loaded,
                // so callers treat 0 as "no usable ID".
                return
                    gridView.SelectedRowsCount > 0 && gridView.IsRowLoaded(firstRowHandle) ? 
                        (int)gridView.GetRowCellValue(
                            firstRowHandle, 
                            ResourceStrings.GetString2(82514)
                        ) :
                        0; 
            }
        }

        /// <summary>
        /// Is There any selected records?
        /// </summary>
        public bool HasSelectedRows
        {
            // Counts every selected handle, including negative ones that LoadedSelectedIds skips,
            // so this can be true while LoadedSelectedIds is empty.
            get { return gridView.GetSelectedRows().Any(); }
        }

        #endregion

        #region + Events

        /// <summary>
        /// Each accessor below adds or removes the handler on its private delegate field, so
        /// subscribers are stored in those fields rather than in compiler-generated backing fields.
        /// </summary>
        public event SelectionChangedHandler SelectionChanged
        {
            add { onSelectionChanged += value; }
            remove { onSelectionChanged -= value; }
        }

        public event DataLoadedHandler DataLoaded
        {
            add { dataLoaded += value; }
            remove { dataLoaded -= value; }
        }

        /// <summary>
        /// Although the event is named RowFiltered, its subscribers are stored in
        /// onReportRequested.
        /// </summary>
        public event ReportRequestedHandler RowFiltered
        {
            add { onReportRequested += value; }
            remove { onReportRequested -= value; }
        }

        internal event ActionCompletedHandler ActionCompleted
        {
            add { actionCompleted += value; }
            remove { actionCompleted -= value; }
        }

        #endregion

        /// <summary>
        /// Write-only, so callers can set the flag but never read it back through this property.
        /// </summary>
        public bool IsRefreshSuppressed
        {
            set { refreshSuppressed = value; }
        }

        /// <summary>
        /// 49155 IDs of the loaded rows selected in the grid
        /// </summary>
        public IEnumerable<int> LoadedSelectedIds
        {
            get
            {
                // Create a new list to store the results
                List<int> selectedIds = new List<int>();

                // Negative handles are skipped. In DevExpress these are non-data rows such as
                // group rows, and they have no ID cell. For example, selected handles {-1, 3, 7}
                // reduce to {3, 7} here.
                foreach (int selectedRow in gridView.GetSelectedRows().Where(rowHandle => rowHandle >= 0))
                {
                    // Rows that are not loaded yet are left out instead of waiting for them. With
                    // handle 7 still unloaded, the example above yields only the ID of row 3.
                    if (gridView.IsRowLoaded(selectedRow))
                    {
                        // The unboxing cast needs the ID cell to hold an int. A null or other type
                        // in that cell throws instead of being skipped.
                        selectedIds.Add(
                            (int)gridView.GetRowCellValue(
                                selectedRow, 
                                ResourceStrings.GetString2(82514)
                            )
                        );
                    }
                }

                // A new list is built on every read, so callers get a snapshot that later
                // selection changes do not alter.
                return selectedIds;
            }
        }

        /// <summary>
        /// 49155 Get the DTOs for the selected rows
        /// </summary>
        internal IList<T> GetSelectedEntities<T>()
            where T : LISDTO
        {
            // For list sources, the bound list itself is indexed, which returns the original DTO
            // objects.
            if (dataSource.DataSourceType == GridDataSourceType.List)
            {
                // The as cast gives null if the bound data source is not an IList<T>. The indexing
                // below then needs it to be one.
                var rows =
                    gridControl.DataSource as IList<T>;

                var selectedEntities = new List<T>();

                foreach (int selectedDataSourceIndex in gridView.GetSelectedRows().Where(rowHandle => rowHandle >= 0))
                {
                    // Row handles follow the view's current sorting and grouping, while the list
                    // follows source order. The handle must therefore be mapped first. For
                    // example, after a descending sort over ten rows, handle 0 maps to list index
                    // 9.
                    var dataSourceRowIndex =
                        gridView.GetDataSourceRowIndex(selectedDataSourceIndex);
                    selectedEntities.Add(rows[dataSourceRowIndex]);
                }

                return selectedEntities;
            }

            // For other source types, each selected handle is converted by GetTypedRow. Null
            // results are dropped, and each remaining row is unwrapped through the cached
            // RowDelegateCache instance for T.
            return gridView.GetSelectedRows()
                .Select(GetTypedRow<T>)
                .Where(row => row != null).Select(
                    row =>
                        RowDelegateCache<T>.Instance.SafeUnwrapRow(row))
                .ToList();
        }

        // Clear grouping, selection, filters and sorting and collapse the grid
        internal void ResetView()
        {
            // Grouping, selection, column filters, column errors and sorting are each cleared with
            // their own call on the view.
            gridView.ClearGrouping();
            gridView.ClearSelection();
            gridView.ClearColumnsFilter();
            gridView.ClearColumnErrors();
            gridView.ClearSorting();
            // The null-conditional call lets ResetView run before any data source has been
            // assigned.
            dataSource?.CollapseAll();
        }

        private void SyncEditorState(object sender, ColumnDescriptor descriptor)
        {
            // Copies the descriptor's text and visibility onto the text editor. A null descriptor
            // throws here.
            textEditor.Text = descriptor.Text;
            textEditor.Visible = descriptor.Visible;
        }
    }
}
