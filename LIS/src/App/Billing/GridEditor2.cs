/*
 * Wraps a DevExpress GridControl and its CustomGridView2 to show a list of TDto entities, keeping
 * the filter lists, default sort, toolbar items and selection state in one object. The constructor
 * stores the control, view and behavior manager, creates the working lists, turns on multi-select
 * and hooks the view's async-completion and the control's load events. Visible row ids come from
 * BuildQuery, narrowed by the grid's active filter and ordered by its first sort column; selected
 * ids come from the view's selected rows. Toolbar buttons are matched by the CommandProperty value
 * in their Tag. Dispose releases the data source and empties the shared lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using CommandProperty = LIS.Express.BasicForm.GridEdit.CommandProperty;

namespace App.Billing
{
    internal partial class GridEditor2<TDto> : IReportableGrid, System.IDisposable, LIS.Express.Core.GridEditEntities.IGridIndexable, IGridController<TDto>
      where TDto : LISDTO
    {

        public object GridDataSource => this.GridControl.DataSource;
        /// <summary>
        /// ExpandAll reads this; when it is null or empty, ExpandAll falls back to CollapseAll.
        /// </summary>
        public DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection DefaultSortInfo { get => defaultSortInfo; set => defaultSortInfo = value; }
        /// <summary>
        /// Returns the editor's own list instance, not a copy, so callers that add or remove
        /// expressions change the editor's filters directly; Dispose clears this same list.
        /// </summary>
        public List<System.Linq.Expressions.Expression<System.Func<TDto, bool>>> Filters => filterExpressions;
        public DevExpress.XtraGrid.GridControl GridControl => gridControl;
        public GridDefinition GridStatus { get => gridStatus; set => gridStatus = value; }
        public CustomGridView2 GridView => gridViewHost;
        /// <summary>
        /// پروپاتی برای بررسی اینکه در لیست کاربر درحالت انتخاب ردیف هست و یا نه
        /// </summary>
        public bool IsSelectingRow { get => isSelectingRow; private set => isSelectingRow = value; }

        /// <summary>
        /// Starts as true from the field initializer and can only be changed inside the class.
        /// </summary>
        public bool LoadGridDataFirstTime { get => isFirstDataLoad; private set => isFirstDataLoad = value; }
        public int? SelectedEntityId { get => selectedEntityId; private set => selectedEntityId = value; }
        /// <summary>
        /// Like Filters, this exposes the live list held in sourceFilterExpressions, which Dispose
        /// clears.
        /// </summary>
        public List<System.Linq.Expressions.Expression<System.Func<TDto, bool>>> SourceFilters => sourceFilterExpressions;
        public IEnumerable<int> VisibleRowIds
        {
            get
            {
                // One converter is shared by both the filter step and the ordering step so the
                // grid's criteria and sort descriptors are translated the same way.
                var converter = new DevExpress.Data.Linq.CriteriaToExpressionConverter();

                // The ids are materialized with ToList inside this using block, so the query runs
                // while the operation service is still open rather than after it has been
                // disposed.
                using (CreateOperationService())
                {
                    // The view's ActiveFilterCriteria is translated into a Where clause on the
                    // query, so the ids match what the user's grid filter currently shows.
                    var source = BuildQuery().AppendWhere(converter, GridView.ActiveFilterCriteria);


                    // When the view has no sort column the ids are returned unordered. Only the
                    // first sort column is honoured, so a secondary sort in the grid is not
                    // reflected in the order of the returned ids.
                    var sortInfo = GridView.SortInfo;
                    var sorted = (IQueryable<TDto>)source;
                    if (sortInfo.Count > 0)
                    {
                        var column = sortInfo[0].Column;
                        // The sort is rebuilt from the column's FieldName and direction; for
                        // example a descending sort on a column with FieldName "Code" becomes an
                        // ORDER BY Code DESC on the query.
                        var sortCriteria = new DevExpress.Data.ServerModeOrderDescriptor(new DevExpress.Data.Filtering.OperandProperty(column.FieldName),
                            column.SortOrder == DevExpress.Data.ColumnSortOrder.Descending);
                        sorted = (IQueryable<TDto>)source.MakeOrderBy(converter, sortCriteria);
                    }

                    var parameterExpression = System.Linq.Expressions.Expression.Parameter(typeof(TDto));
                    // Builds x => x.Id by hand because TDto is only known as a LISDTO subtype; the
                    // projection keeps the query returning plain ints instead of whole entities.
                    var selector = System.Linq.Expressions.Expression.Lambda<System.Func<TDto, int>>(System.Linq.Expressions.Expression.Property(parameterExpression, nameof(MIVITIX.Core.DataTransferObjects.LISDTO.Id)), parameterExpression);
                    return sorted.Select(selector).ToList();
                }

            }
        }

        /// <summary>
        /// Always reports a List data source.
        /// </summary>
        public LIS.Express.Core.GridEntity2.Enum.GridDataSourceType DataSourceType => LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List;
        /// <summary>
        /// جهت تعیین اینکه در فرم نمایش داده شده گزارشی هم جهت نمایشگر بارکد باید حاضر باشد
        /// این متغیر استفاده می شود 
        /// در حقیقت اگر
        /// row در حالت انتخاب باشد
        /// یا
        /// در لیست خطا و نتیجه با شماره غیرانتخاب شده باشیم
        /// آنگاه نمایشگر گزارش بارکد کما کان فعال خواهد بود
        /// </summary>
        public bool PrintWhenSelected { get => printWhenSelected; private set => printWhenSelected = value; }

        /// <summary>
        /// The selected rows are copied with ToList at once, but GetEntityId and the filter run
        /// only when the result is enumerated; non-int ids and ids of zero or less are dropped, so
        /// a selection of ids 5, 0 and 12 yields 5 and 12.
        /// </summary>
        public IEnumerable<int> SelectedRowIds => LIS.Express.Core.Extensions.GridViewExtensions.GetSelectedDataRows(this.GridView).ToList().Select(i => GetEntityId(i)).Where(id => id is int entityId && entityId > 0).Cast<int>();

        /// <summary>
        /// Reading returns the row-selection flag; writing also restyles the view to match it.
        /// </summary>
        private bool IsRefreshing
        {
            get => IsSelectingRow;
            set
            {
                IsSelectingRow = value;
                // BeginUpdate and EndUpdate bracket the changes so the view repaints once after
                // all the settings below are applied.
                GridView.BeginUpdate();
                // Leaving selection mode clears any selected rows, so SelectedRowIds is empty
                // afterwards.
                if (!IsSelectingRow)
                    GridView.ClearSelection();
                // In selection mode the focused row is drawn with a full-row focus and keeps its
                // highlight when the grid loses focus; outside it, no focus rectangle is shown.
                GridView.FocusRectStyle = IsSelectingRow ? DrawFocusRectStyle.RowFullFocus : DrawFocusRectStyle.None;
                GridView.OptionsSelection.EnableAppearanceFocusedRow = IsSelectingRow;
                GridView.OptionsSelection.EnableAppearanceHideSelection = IsSelectingRow;
                GridView.EndUpdate();
            }
        }

        /// <summary>
        /// سازنده کلاس
        /// </summary>
        /// <param name="ChargeGrid">گریدکنترل در فرم</param>
        public GridEditor2(DevExpress.XtraGrid.GridControl ChargeGrid, CustomGridView2 grid, DevExpress.Utils.Behaviors.BehaviorManager dataEntityFactory)
        {
            gridControl = ChargeGrid;
            gridViewHost = grid;
            behaviorManager = dataEntityFactory;
            // The numbers are only starting capacities for the lists, not limits.
            canSaveConditions = new System.Collections.Generic.List<System.Func<bool>>(10);
            initializeHandlers = new System.Collections.Generic.List<System.Action>(10);
            disposeHandlers = new System.Collections.Generic.List<System.Action>(10);
            flattenedBarItems = new System.Collections.Generic.List<LIS.Express.Core.BarItems.LISBarItem>();
            barItems = new System.Collections.Generic.List<DevExpress.XtraBars.BarItem>();
            rootItems = new System.Collections.Generic.List<DevExpress.XtraBars.BarItem>();
            filterExpressions = new System.Collections.Generic.List<System.Linq.Expressions.Expression<System.Func<TDto, bool>>>();
            sourceFilterExpressions = new System.Collections.Generic.List<System.Linq.Expressions.Expression<System.Func<TDto, bool>>>();

            // مالتی سلکت انجام شود که بعد تسک ردیف های انتخاب شده را انجام دهیم 
            GridView.OptionsSelection.MultiSelect = true;
            // HandleRefresh runs when the view finishes an asynchronous operation, and
            // HandleDataChanged when the control loads.
            GridView.AsyncCompleted += HandleRefresh;
            GridControl.Load += HandleDataChanged;
            TooltipProviders = new System.Collections.Generic.Dictionary<string, System.Func<TDto, string>>();
        }

        /// <summary>
        /// Leaves every list, the control and the view unset; Dispose tolerates this through its
        /// null checks, and SetColumnsVisible and SetBarItemVisibility return early because
        /// barItems is null.
        /// </summary>
        public GridEditor2()
        {
        }

        /// <summary>
        /// Null-conditional calls let this run even on an instance made with the parameterless
        /// constructor, where the lists were never created.
        /// </summary>
        public void Dispose()
        {
            (dataSource as System.IDisposable)?.Dispose();
            reportActions?.Clear();
            Filters?.Clear();
            SourceFilters?.Clear();
            TooltipProviders?.Clear();
            barItems?.Clear();
            flattenedBarItems?.Clear();
            rootItems?.Clear();
            barManager = null;
            bar = null;
            RowSelectionRequested = null;
            EntityFactory = null;
            afterLoad = null;
        }

        /// <summary>
        /// Despite the method name, it sets Enabled on matching buttons and leaves their visibility
        /// unchanged. A BarButtonItem matches when any of its links points to an item whose Tag is
        /// a CommandProperty with a Value listed in itemNames; for itemNames containing "Print", a
        /// button tagged with CommandProperty Value "Print" is enabled or disabled, and non-button
        /// items are skipped.
        /// </summary>
        public void SetColumnsVisible(bool enabled, System.Collections.Generic.IEnumerable<string> itemNames)
        {
            if (itemNames == null || barItems == null)
                return;

            var menuStripCommandWithProperties =
                barItems.Where(u => u is DevExpress.XtraBars.BarButtonItem _barButtonItem && _barButtonItem.ItemLinks
                                                             .Any(w =>
                                                             {
                                                                   if (w.Item.Tag is CommandProperty commandProperty)
                                                                       return itemNames.Contains(commandProperty.Value);

                                                                   return false;
                                                             })).ToList();

            menuStripCommandWithProperties?.ForEach(item =>
            {
                ((DevExpress.XtraBars.BarButtonItem)item).Enabled = enabled;
            });
        }

        public void SetBarItemVisibility(DevExpress.XtraBars.BarItemVisibility visibility, System.Collections.Generic.IEnumerable<string> itemNames)
        {
            if (itemNames == null || barItems == null)
                return;
            var menuStripCommandWithProperties =
                barItems.Where(u => u is DevExpress.XtraBars.BarButtonItem _barButtonItem && _barButtonItem.ItemLinks.Any(w => itemNames.Contains(((w.Item.Tag as CommandProperty)?.Value)))).ToList();

            menuStripCommandWithProperties?.ForEach(item =>
            {
                ((DevExpress.XtraBars.BarButtonItem)item).Visibility = visibility;
            });

        }

        public void RestoreLayout()
        {
        }

        public void ToggleGrouping(bool useCallback = true)
        {
            // EndUpdate is called on both paths below, keeping the control's update count
            // balanced.
            GridControl.BeginUpdate();
            // When a load callback is set and allowed, it runs instead of RefreshData.
            if (useCallback && afterLoad != null)
            {
                afterLoad();
                GridControl.EndUpdate();
                return;
            }

            GridView.RefreshData();
            GridControl.EndUpdate();
        }

        /// <summary>
        /// شود True فیلتر وضعیت الزامی خواهد شد اگر تنظیمات وضعیت ها
        /// در جدول مجموعه ثوابت به فرم لود شدن ایتم های گرید اعمال گردد
        /// و در صورت لود Reset آنگاه الزامی از فیلتر اعمال شده 
        /// و فیلتر حذف خواهد شد
        /// درصورت نیاز به فیلتر فعال نمودن نام تابع نوشته شده قابل دسترس می باشد
        /// </summary>
        public void SetStatus(MIVITIX.Core.BusinessLogic.Enums.EntityStatus status)
        {
            // Without a "Status" column the method returns before the switch, so even an
            // out-of-range status is ignored rather than throwing.
            var colStatus = GridView.Columns["Status"];
            if (colStatus == null)
                return;
            string filterValue = "";
      switch (status)
      {
        case MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active:
          // Active shows only active records and Inactive only inactive ones; Both uses an empty
          // filter string, which removes the status filter.
          filterValue = "[Active] = true";
          break;
        case MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Inactive:
          filterValue = "[Active] = false";
          break;
        case MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Both:
          filterValue = "";
          break;
        default:
          throw new System.ArgumentOutOfRangeException(nameof(status), status, null);
      }
            // The criterion is attached to the Status column's FilterInfo although it tests the
            // Active field.
            colStatus.FilterInfo = new ColumnFilterInfo(filterValue);
        }

        /// <summary>
        /// اگر سورت دیفالت تعریف شده باشد ایتم های سورت به لیست سورت گرید اعمال خواهند شد
        /// در غیر اینصورت بر اساس ستونی که به عنوان شماره ردیف در نظر
        /// گرفته شده یک سورت تغریف خواهیم کرد
        /// </summary>
        public void ExpandAll()
        {
            // ToArray takes a snapshot of the default sort, which is added to the view's sort list
            // without clearing the existing entries first.
            if (DefaultSortInfo != null && System.Linq.Enumerable.Any(DefaultSortInfo))
                GridView.SortInfo.AddRange(DefaultSortInfo.ToArray());
            else
                CollapseAll();
        }

        public void CollapseAll()
        {
            // The column is looked up by a resource string; when absent, an Id-bound column with
            // that caption is added and the lookup is repeated.
            var column = GridView.Columns[ResourceStrings.GetString2(82514)];
            if (column == null)
            {
                System.Linq.Expressions.Expression<System.Func<TDto, int>> property = x => x.Id;
                this.AddColumn(property, b => b.WithCaption(ResourceStrings.GetString2(82514)), null, null, null, null);
                column = GridView.Columns[ResourceStrings.GetString2(82514)];
                // If the added column still cannot be found under that key, no sort is applied.
                if (column == null)
                    return;
            }
            // The column is taken out of grouping before being added as a sort, using its current
            // SortOrder.
            column.GroupIndex = -1;
            var sort = GridView.SortInfo.Add(column, column.SortOrder);
        }

        public event System.EventHandler<LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs> RowSelected;

        public event ExportEventHandler SelectionChanged;

        public System.Action BeforeRefresh;

        public System.Action AfterRefresh;

        /// <summary>
        /// Cleared by Dispose together with EntityFactory and afterLoad.
        /// </summary>
        public System.Action<bool> RowSelectionRequested;

        public System.Func<CommentPermissions> EntityFactory;

        private const string DatabaseIdColumnName = "Database Id";

        /// <summary>
        /// Holds the same criterion that SetStatus applies for active records.
        /// </summary>
        private const string ActiveFilter = "[Active] = true";

        private readonly DevExpress.Utils.Behaviors.BehaviorManager behaviorManager;

        private readonly System.Collections.Generic.Dictionary<MIVITIX.Core.Shared.Enums.ReportTypeEnum, System.Action<MIVITIX.Core.Shared.Enums.ReportTypeEnum>> reportActions;

        private readonly System.Collections.Generic.Dictionary<string, System.Func<TDto, string>> TooltipProviders;

        private readonly System.Collections.Generic.List<System.Action> initializeHandlers;

        private readonly System.Collections.Generic.List<System.Action> disposeHandlers;

        private readonly System.Collections.Generic.List<System.Func<bool>> canSaveConditions;

        private readonly System.Threading.Tasks.Task loadTask;

        /// <summary>
        /// Initialized at declaration, so it exists even when the parameterless constructor is
        /// used.
        /// </summary>
        private readonly System.Collections.Generic.List<int> pendingRowIds = new System.Collections.Generic.List<int>();

        private object dataSource;

        private string ColumnName;

        private int LastRowHandle = -1;

        private bool SelectFirstOnLoad;

        private string statusText;

        private bool isFirstDataLoad = true;

        private System.Linq.Expressions.Expression<System.Func<TDto, bool>> activeFilter;

        /// <summary>
        /// ToggleGrouping calls this in place of RefreshData when it is set; Dispose sets it to
        /// null.
        /// </summary>
        private System.Action afterLoad;

        private DevExpress.XtraBars.BarManager barManager;

        private DevExpress.XtraBars.Bar bar;

        private System.Collections.Generic.List<DevExpress.XtraBars.BarItem> barItems;

        private System.Collections.Generic.List<LIS.Express.Core.BarItems.LISBarItem> flattenedBarItems;

        private System.Collections.Generic.List<DevExpress.XtraBars.BarItem> rootItems;

        private bool clearSortingOnLoad;

        private System.Func<string, DevExpress.Export.Xl.XlCellFormatting> cellFormatFactory;

        private System.Action beforeClose;

        private System.Action onSaved;

        private System.Action<int> SelectedCountChanged;

        private bool SuppressSelection;

        private bool RowClickPending;

        private System.Action<TDto, int> onRowLoaded;

        private DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection defaultSortInfo;

        private readonly System.Collections.Generic.List<System.Linq.Expressions.Expression<System.Func<TDto, bool>>> filterExpressions;

        private readonly DevExpress.XtraGrid.GridControl gridControl;

        private GridDefinition gridStatus;

        private readonly CustomGridView2 gridViewHost;

        private bool isSelectingRow;

        private int? selectedEntityId;

        private readonly System.Collections.Generic.List<System.Linq.Expressions.Expression<System.Func<TDto, bool>>> sourceFilterExpressions;

        private bool printWhenSelected;
    }

}
