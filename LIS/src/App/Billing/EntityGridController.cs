/*
 * Wraps a DevExpress GridControl and its CustomGridView2 view of TDTO rows, and exposes helpers
 * for selection, status filtering, default sorting and toolbar item visibility. Rows reach the
 * grid either through an instant-feedback source or as a list built from a projection query on a
 * service returned by GetService, and ToggleGrouping reloads through whichever path dataSourceType
 * names. VisibleRowIds turns the view's active filter and first sort column into LINQ and runs
 * them against that query rather than walking loaded rows. The three-argument constructor creates
 * the shared collections; the parameterless one leaves every field null, which is why Dispose
 * checks each one before use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Export.Xl;
using DevExpress.Utils.Behaviors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.Extensions;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Drive;
using LIS.Express.Core.Interfaces;

namespace App.Billing
{
    internal partial class EntityGridController<TEntity, TDTO> : IReportableGrid, IDisposable, IGridController<TDTO> where TEntity : LISDTO where TDTO : LISDTO
    {

        #region Events

        /// <summary>
        /// Backing delegates for the explicit RowSelected and SelectionChanged accessors, so the
        /// class can invoke them directly.
        /// </summary>
        private EventHandler<RowselectedEventArgs> rowSelectedHandler;
        private RowEventHandler selectionChangedHandler;

        public event EventHandler<RowselectedEventArgs> RowSelected
        {
            add => rowSelectedHandler += value;
            remove => rowSelectedHandler -= value;
        }

        public event RowEventHandler SelectionChanged
        {
            add => selectionChangedHandler += value;
            remove => selectionChangedHandler -= value;
        }

        #endregion

        public Action AfterLoad;
        public Action<bool> ReadOnlyChanged;
        public Func<CommentPermissions> RowActivationCheck;

        /// <summary>
        /// ActiveOnlyFilter holds the same criteria text SetStatus applies for EntityStatus.Active.
        /// </summary>
        private const string IdColumnName = "Database Id";
        private const string ActiveOnlyFilter = "[Active] = true";

        private readonly BehaviorManager behaviorManager;
        private readonly Dictionary<ReportTypeEnum, Action<ReportTypeEnum>> ReportHandlers;
        private readonly Dictionary<string, Func<TDTO, string>> ColumnTooltipProviders;

        private readonly List<Func<Task>> asyncLoaders;
        private readonly List<Action> pendingActions;
        private readonly List<Func<bool>> guards;

        private readonly Task loadTask;
        private EntityInstantFeedbackSource feedbackSource;
        private string gridColumnName;
        private bool isModified;
        private string lastBodyText;
        /// <summary>
        /// Holds one change tracker per GridMode; Dispose clears it.
        /// </summary>
        private readonly Dictionary<GridMode, ChangeTrackerBase<TEntity, TDTO>> entityCache;
        private Expression<Func<TEntity, bool>> baseFilter;
        private Action listLoader;
        private BarManager barManager;
        private Bar toolbar;
        private List<BarItem> barItems;
        private List<LISBarItem> barItemSources;
        private List<BarItem> buttonItems;
        private bool toolbarReady;
        private Func<string, XlCellFormatting> cellFormatter;
        private Action onRowSelected;
        private Action onDataLoaded;
        private Action<int> onRowFocused;
        private bool isDataLoading;
        private bool isFiltering;
        private GridColumnSortInfoCollection defaultSortInfo;
        /// <summary>
        /// Filters and SourceFilters are exposed as live lists, so callers add predicates directly
        /// and Dispose empties them.
        /// </summary>
        private readonly List<Expression<Func<TEntity, bool>>> filters;
        private readonly List<Expression<Func<TEntity, bool>>> sourceFilters;
        private readonly GridControl gridControl;
        private GridDefinition gridStatus;
        private readonly CustomGridView2 gridView;
        private bool isSelectingRow;
        private int? selectedEntityId;
        private readonly GridDataSourceType dataSourceType;
        private bool printWhenSelected;
        private readonly List<int> selectedIds = new List<int>();
        private int focusedRowHandle = -1;
        private bool loadFirstTime = true;

        public EntityGridController(GridControl ChargeGrid, CustomGridView2 grid, BehaviorManager dataEntityFactory)
        {
            gridControl = ChargeGrid;
            gridView = grid;
            behaviorManager = dataEntityFactory;
            dataSourceType = GridDataSourceType.FeedBack;
            // The initial capacity of 10 only preallocates; the lists grow beyond it as needed.
            guards = new List<Func<bool>>(10);
            asyncLoaders = new List<Func<Task>>(10);
            pendingActions = new List<Action>(10);
            barItemSources = new List<LISBarItem>();
            barItems = new List<BarItem>();
            buttonItems = new List<BarItem>();
            filters = new List<Expression<Func<TEntity, bool>>>();
            sourceFilters = new List<Expression<Func<TEntity, bool>>>();
            // Multi-select is turned on here so that GetSelectedDataRows, and with it
            // SelectedRowIds, can report more than one row.
            GridView.OptionsSelection.MultiSelect = true;
            GridView.AsyncCompleted += OnDataLoaded;
            // The Load handler is attached only in List mode, but dataSourceType has just been set
            // to FeedBack, so from this constructor the handler is never attached.
            if (DataSourceType == GridDataSourceType.List)
            {
                GridControl.Load += OnGridShown;
            }

            ColumnTooltipProviders = new Dictionary<string, Func<TDTO, string>>();
            entityCache = new Dictionary<GridMode, ChangeTrackerBase<TEntity, TDTO>>();
        }

        public EntityGridController()
        {
        }

        public GridColumnSortInfoCollection DefaultSortInfo
        {
            get => defaultSortInfo;
            set => defaultSortInfo = value;
        }

        public List<Expression<Func<TEntity, bool>>> Filters => filters;

        public List<Expression<Func<TEntity, bool>>> SourceFilters => sourceFilters;

        public GridControl GridControl => gridControl;

        public GridDefinition GridStatus
        {
            get => gridStatus;
            set => gridStatus = value;
        }

        public CustomGridView2 GridView => gridView;

        public bool IsSelectingRow
        {
            get => isSelectingRow;
            private set => isSelectingRow = value;
        }

        public bool LoadGridDataFirstTime
        {
            get => loadFirstTime;
            private set => loadFirstTime = value;
        }

        public int? SelectedEntityId
        {
            get => selectedEntityId;
            private set => selectedEntityId = value;
        }

        /// <summary>
        /// Builds the query on the server side, so only the Id values of rows passing the grid's
        /// active filter come back, in the grid's order; with no sort column, in the query's order.
        /// </summary>
        public IEnumerable<int> VisibleRowIds
        {
            get
            {
                var converter = new CriteriaToExpressionConverter();
                using (var dbService = GetService())
                {
                    // The view's filter criteria are converted to an expression and appended as a
                    // Where on the projection, so filtering happens in the query itself.
                    var dataQuery = GetProjection(dbService).AppendWhere(converter, gridView.ActiveFilterCriteria);
                    // Without a sort column the ids come back in whatever order the projection
                    // produces.
                    if (gridView.SortInfo.Count == 0)
                        return ((IQueryable<TDTO>)dataQuery).Select(i => i.Id).ToList();
                    // Only the first sort column is applied; any further sort columns in the view
                    // are ignored here.
                    var columns = gridView.SortInfo[0].Column;
                    var with =
                        dataQuery.MakeOrderBy(converter, new ServerModeOrderDescriptor(
                            new OperandProperty(columns.FieldName), columns.SortOrder == ColumnSortOrder.Descending)) as
                            IQueryable<TDTO>;

                    // Builds the selector i => i.Id by reflection over LISDTO's Id getter, because
                    // MakeOrderBy's result is cast back to IQueryable<TDTO> and needs a typed
                    // lambda.
                    var entity = Expression.Parameter(typeof(TDTO), "i");
                    var expressionId = Expression.Lambda<Func<TDTO, int>>(Expression.Property(entity,
                        typeof(LISDTO).GetMethod("get_Id")), entity);
                    // ToList forces the query to run inside the using block, before dbService is
                    // disposed.
                    return with.Select(expressionId).ToList();
                }
            }
        }

        public GridDataSourceType DataSourceType => dataSourceType;

        public bool PrintWhenSelected
        {
            get => printWhenSelected;
            private set => printWhenSelected = value;
        }

        public IEnumerable<int> SelectedRowIds
        {
            get
            {
                // Each selected row handle is looked up with GetRow; handles whose row is not a
                // TDTO become null and are dropped below, so the result can be shorter than the
                // selection.
                var source = gridView.GetSelectedDataRows().ToList().Select(delegate (int i)
                {
                    object result;
                    if (gridView.GetRow(i) is TDTO tDTO)
                    {
                        result = tDTO.Id;
                    }
                    else
                    {
                        result = null;
                    }

                    return result;
                });
                // The ids are boxed as object so null can stand for skipped rows, then unboxed by
                // Cast<int> after the nulls are filtered out.
                return source.Where(i => i != null).Cast<int>();
            }
        }

        #region private method

        private bool IsSelectingRow2
        {
            get => IsSelectingRow;
            // BeginUpdate and EndUpdate wrap the selection and appearance changes so the view
            // redraws once; turning selection mode off also clears any existing selection.
            set
            {
                IsSelectingRow = value;
                gridView.BeginUpdate();
                if (!IsSelectingRow)
                {
                    gridView.ClearSelection();
                }

                gridView.FocusRectStyle = IsSelectingRow
                    ? DrawFocusRectStyle.RowFullFocus
                    : DrawFocusRectStyle.None;
                gridView.OptionsSelection.EnableAppearanceFocusedRow = IsSelectingRow;
                gridView.OptionsSelection.EnableAppearanceHideSelection = IsSelectingRow;
                gridView.EndUpdate();
            }
        }        

        #endregion

        public void Dispose()
        {
            // The GetQueryable handler is detached before the source is disposed, so the source no
            // longer holds a reference back to this controller.
            if (feedbackSource != null)
            {
                feedbackSource.GetQueryable -= OnGetQueryable;
            }

            feedbackSource?.Dispose();

            entityCache?.Clear();
            Filters?.Clear();
            SourceFilters?.Clear();
            ColumnTooltipProviders?.Clear();

            barItems?.Clear();
            barItemSources?.Clear();
            buttonItems?.Clear();

            barManager = null;
            toolbar = null;

            RowActivationCheck = null;
            onRowSelected = null;
            listLoader = null;
        }

        /// <summary>
        /// Sets Available and Visibility together on each bar item whose name is in names; items
        /// not named are left unchanged, and a null names or barItems makes the call a no-op.
        /// </summary>
        public void SetColumnsVisible(bool visible, IEnumerable<string> names)
        {
            if (names == null || barItems == null)
            {
                return;
            }

            barItems.Where(item => names.Contains(item.Name)).ToList().ForEach(delegate (BarItem item)
            {
                var items = barItems;
                bool available = item.Available = visible;
                item.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            });
        }

        /// <summary>
        /// Like SetColumnsVisible but sets only Visibility, leaving Available as it was.
        /// </summary>
        public void SetBarItemVisibility(BarItemVisibility visible, IEnumerable<string> names)
        {
            if (names == null || barItems == null)
            {
                return;
            }

            barItems.Where(item => names.Contains(item.Name)).ToList().ForEach(delegate (BarItem item)
            {
                var items = barItems;
                item.Visibility = visible;
            });
        }

        public void RestoreLayout()
        {
        }

        /// <summary>
        /// Reloads the grid data inside a BeginUpdate/EndUpdate pair: FeedBack mode refreshes the
        /// feedback source if one exists, and List mode uses listLoader when set or else queries
        /// the projection and binds the materialized list.
        /// </summary>
        public void ToggleGrouping(bool needRefresh = true)
        {
            gridControl.BeginUpdate();
            if (dataSourceType == GridDataSourceType.FeedBack)
            {
                if (feedbackSource != null)
                {
                    feedbackSource.Refresh();
                }
            }
            else if (dataSourceType == GridDataSourceType.List)
            {
                if (listLoader != null)
                {
                    listLoader.Invoke();
                    // This early-return path closes the update block itself so BeginUpdate and
                    // EndUpdate stay paired.
                    gridControl.EndUpdate();
                    return;
                }

                using (var dbService = GetService())
                {
                    // ToList materializes the rows while dbService is still open, so the grid is
                    // bound to an in-memory list rather than a live query.
                    gridControl.DataSource = GetProjection(dbService).ToList();
                    gridView.RefreshData();
                }
            }

            gridControl.EndUpdate();
        }

        public void SetStatus(EntityStatus status)
        {
            // Without an Active column the status cannot be expressed, so the call does nothing.
            var gridColumn = gridView.Columns["Active"];
            if (gridColumn == null)
            {
                return;
            }

            string facetName;
            switch (status)
            {
                case EntityStatus.Active:
                    facetName = "[Active] = true";
                    break;
                case EntityStatus.Inactive:
                    facetName = "[Active] = false";
                    break;
                case EntityStatus.Both:
                    facetName = "";
                    break;
                default:
                    // Any value outside Active, Inactive and Both throws instead of leaving the
                    // filter unchanged.
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }

            // Assigning a new ColumnFilterInfo replaces whatever filter the Active column had
            // before.
            gridColumn.FilterInfo = new ColumnFilterInfo(facetName);
        }

        /// <summary>
        /// Sets the default sorter.
        /// </summary>
        public void ExpandAll()
        {
            // With no default sort configured, control passes to CollapseAll instead of sorting.
            if (DefaultSortInfo is null || !DefaultSortInfo.Any())
            {
                CollapseAll();
                return;
            }

            // The default sort entries are appended to the view's current SortInfo; existing sort
            // entries are not removed first.
            gridView.SortInfo.AddRange(DefaultSortInfo.ToArray());
        }
    }
}
