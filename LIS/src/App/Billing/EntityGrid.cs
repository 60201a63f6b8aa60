/*
 * Connects a DevExpress grid control and view to row data, tooltips and a toolbar built from a
 * tree of bar item descriptions. The constructor stores the controls, creates the collections,
 * turns on multi-row selection and subscribes to the view's AsyncCompleted event and the control's
 * Load event. Toolbar setup takes three calls in order: AddBarItemTree flattens each tree into
 * flatBarItems, SetBarHost supplies the bar manager and main bar, and BuildBarItems creates the
 * DevExpress items, registers them and links the top-level ones to the main bar. Afterwards the
 * by-name helpers change Enabled or Visibility on the built items.
 */
using System;
using System.Linq;

namespace App.Billing;

internal partial class EntityGrid<TEntity, TDTO> : IReportHost, IDisposable, IGridPresenter<TDTO>
    where TEntity : MIVITIX.Core.Domain.Data.Entities.LISEntity
    where TDTO : MIVITIX.Core.DataTransferObjects.LISDTO
{
    private DevExpress.Data.Linq.EntityInstantFeedbackSource instantFeedbackSource;
    private System.Linq.IQueryable<TEntity> baseQuery;
    private System.Func<System.Linq.IQueryable<TEntity>, System.Linq.IQueryable<TDTO>> queryModifier;
    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private readonly DevExpress.Utils.Behaviors.BehaviorManager behaviorManager;
    private readonly System.Collections.Generic.Dictionary<MIVITIX.Core.Shared.Enums.ReportTypeEnum, System.Action<MIVITIX.Core.Shared.Enums.ReportTypeEnum>> reportActions;
    private string columnName;
    /// <summary>
    /// Caption shown for the database identifier column.
    /// </summary>
    private const string DatabaseIdCaption = "Database Id";
    /// <summary>
    /// Criteria strings in DevExpress filter syntax, comparing the Active column to true or false.
    /// </summary>
    private const string ActiveFilter = "[Active] = true";
    private const string InactiveFilter = "[Active] = false";
    private bool reloadOnAsyncComplete;
    private LIS.Express.Core.GridEntity2.Enum.GridDataSourceType dataSourceType;
    private string listKey;
    /// <summary>
    /// Keyed by GridMode, so it holds at most one notifier per mode.
    /// </summary>
    private System.Collections.Generic.Dictionary<GridMode, UpdateNotifierBase<TEntity, TDTO>> lookupCache;
    private readonly System.Collections.Generic.List<System.Linq.Expressions.Expression<System.Func<TEntity, bool>>> filterExpressions;
    public System.Action LoadCompleted;
    public System.Action AfterRefresh;
    public System.Action<bool> EditModeChanged;
    public System.Func<CommentPermissions> CurrentRowProvider;
    private string valueToolTipColumn;
    private System.Action buildAction;
    private readonly System.Collections.Generic.Dictionary<string, System.Func<TDTO, string>> tooltipProviders;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.Bar mainBar;
    /// <summary>
    /// Every built DevExpress item, top level and nested, in build order; the by-name helpers
    /// search this list.
    /// </summary>
    private System.Collections.Generic.List<DevExpress.XtraBars.BarItem> allBarItems;
    /// <summary>
    /// Bar item descriptions in breadth-first order with ParentName filled in, as produced by
    /// AddBarItemTree.
    /// </summary>
    private System.Collections.Generic.List<LIS.Express.Core.BarItems.LISBarItem> flatBarItems;
    /// <summary>
    /// Items with no parent in flatBarItems; only these are linked directly to mainBar.
    /// </summary>
    private System.Collections.Generic.List<DevExpress.XtraBars.BarItem> topLevelBarItems;
    private bool barsInitialized;
    private bool isExportEnabled;
    private System.Func<string, DevExpress.Export.Xl.XlCellFormatting> cellFormatter;
    private System.EventHandler<LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs> rowSelected;
    private readonly System.Collections.Generic.List<System.Action> initializers;
    private readonly System.Collections.Generic.List<System.Action> postLoadActions;
    private System.Action beforeLoad;
    private System.Action onLoaded;
    private System.Action<int> onRowCountChanged;
    private System.Action<int> onRowChanged;
    private readonly System.Collections.Generic.List<System.Func<bool>> canExecuteChecks;
    private readonly System.Threading.Tasks.Task loadTask;
    private DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection sortInfo;
    private GridDefinition gridContext;
    private System.Linq.IQueryable<TEntity> filteredQuery;
    private System.Action<TDTO> RowActivated;
    private SelectionChangedHandler loadState;
    private bool isLoading;
    private int? focusedRowHandle;
    private bool isFilterActive;
    private System.Linq.Expressions.Expression<System.Func<TEntity, bool>> currentFilter;
    private bool autoLoadEnabled = true;
    private readonly System.Collections.Generic.List<int> selectedRowHandles = new System.Collections.Generic.List<int>();
    private int lastRowHandle = -1;

    /// <summary>
    /// Initialize a new instance of grid
    /// </summary>
    /// <param name="gridControl"></param>
    /// <param name="gridView"></param>
    /// <param name="behaviorManager"></param>
    public EntityGrid(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Views.Grid.GridView gridView, DevExpress.Utils.Behaviors.BehaviorManager behaviorManager)
    {
        this.gridControl = gridControl;
        this.gridView = gridView;
        this.behaviorManager = behaviorManager;
        // The data source type starts as List, so the check below always passes in this
        // constructor and the Load handler is always attached.
        dataSourceType = LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List;
        canExecuteChecks = new System.Collections.Generic.List<System.Func<bool>>(10);
        initializers = new System.Collections.Generic.List<System.Action>(10);
        postLoadActions = new System.Collections.Generic.List<System.Action>(10);
        flatBarItems = new System.Collections.Generic.List<LIS.Express.Core.BarItems.LISBarItem>();
        allBarItems = new System.Collections.Generic.List<DevExpress.XtraBars.BarItem>();
        topLevelBarItems = new System.Collections.Generic.List<DevExpress.XtraBars.BarItem>();
        filterExpressions = new System.Collections.Generic.List<System.Linq.Expressions.Expression<System.Func<TEntity, bool>>>();
        // Lets the user select several rows at once.
        gridView.OptionsSelection.MultiSelect = true;
        // Fires when asynchronous loading in the view finishes, which runs OnGridAsyncCompleted.
        gridView.AsyncCompleted += this.OnGridAsyncCompleted;
        if (dataSourceType == LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List)
        {
            gridControl.Load += this.HandleDataSourceChanged;
        }

        tooltipProviders = new System.Collections.Generic.Dictionary<string, System.Func<TDTO, string>>();
        lookupCache = new System.Collections.Generic.Dictionary<GridMode, UpdateNotifierBase<TEntity, TDTO>>();
    }

    /// <summary>
    /// Assigns nothing beyond the field initializers, so the controls, the readonly lists and the
    /// dictionaries stay null on an instance built this way.
    /// </summary>
    public EntityGrid()
    {
    }

    /// <summary>
    /// Get or set the column to use as value for tooltip
    /// </summary>
    private string _valueToolTipColumn
    {
        get { return valueToolTipColumn; }
        set { valueToolTipColumn = value; }
    }

    /// <summary>
    /// Only stores the delegate and returns the same instance so calls can be chained; the action
    /// is not run here.
    /// </summary>
    public EntityGrid<TEntity, TDTO> WithBuildAction(System.Action buildAction)
    {
        this.buildAction = buildAction;
        return this;
    }

    public EntityGrid<TEntity, TDTO> AddBarItemTree(LIS.Express.Core.BarItems.LISBarItem barItem)
    {
        // A childless item is added as is. Otherwise the tree is walked breadth first, and each
        // child's ParentName is set to its parent's Name before it is queued. Example: A with
        // children B and C, where B has child D, yields A, B, C, D, with B and C pointing to A and
        // D to B. The root's own ParentName is not changed.
        if (barItem.Children.Any())
        {
            var queue = new System.Collections.Generic.Queue<LIS.Express.Core.BarItems.LISBarItem>();
            this.flatBarItems.Add(barItem);
            barItem.Children.ForEach(child => { child.ParentName = barItem.Name; queue.Enqueue(child); });
            while (queue.Any())
            {
                LIS.Express.Core.BarItems.LISBarItem child = queue.Dequeue();
                this.flatBarItems.Add(child);
                foreach (var subChild in child.Children)
                {
                    subChild.ParentName = child.Name;
                    queue.Enqueue(subChild);
                }
            }
        }
        else
        {
            this.flatBarItems.Add(barItem);
        }

        return this;
    }

    /// <summary>
    /// Depends on SetBarHost having run first, because the last loop uses barManager and mainBar.
    /// </summary>
    private void BuildBarItems()
    {
        foreach (var barItems in flatBarItems)
        {
            DevExpress.XtraBars.BarItem barItem = null;
            // An item counts as top level when no entry in flatBarItems has a Name equal to its
            // ParentName. An item with children becomes a BarSubItem, and a leaf becomes a
            // BarButtonItem that takes its default Enabled state.
            if (!this.flatBarItems.Any(child => child.Name == barItems.ParentName))
            {
                if (!barItems.Children.Any())
                {
                    barItem = new DevExpress.XtraBars.BarButtonItem
                    {
                        Name = barItems.Name,
                        Caption = !string.IsNullOrEmpty(barItems.Caption) ? barItems.Caption : string.Empty,
                        Enabled = barItems.DefaultEnabled
                    };
                }
                else
                {
                    barItem = new DevExpress.XtraBars.BarSubItem
                    {
                        Name = barItems.Name,
                        Caption = !string.IsNullOrEmpty(barItems.Caption) ? barItems.Caption : string.Empty
                    };
                }

                topLevelBarItems.Add(barItem);
            }
            else
            {
                if (!barItems.Children.Any())
                {
                    barItem = new DevExpress.XtraBars.BarButtonItem
                    {
                        Name = barItems.Name,
                        Caption = !string.IsNullOrEmpty(barItems.Caption) ? barItems.Caption : string.Empty,
                        Enabled = barItems.DefaultEnabled
                    };
                }
                else
                {
                    barItem = new DevExpress.XtraBars.BarSubItem
                    {
                        Name = barItems.Name,
                        Caption = !string.IsNullOrEmpty(barItems.Caption) ? barItems.Caption : string.Empty
                    };
                }

                // Finds the parent among items already built. This works because breadth-first
                // order puts a parent before its children. The cast holds because any item named
                // as a parent has children and was therefore built as a BarSubItem.
                var dessidedChild = this.flatBarItems.Find(findChild => findChild.Name == barItems.Name);
                var parentChild = (DevExpress.XtraBars.BarSubItem)allBarItems.Find(findChild => findChild.Name == dessidedChild.ParentName);
                parentChild.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(barItem));
            }

            // Every item, at any depth, gets its image and click handler and is recorded in
            // allBarItems.
            barItem.ImageOptions.Image = barItems.Image;
            barItem.ItemClick += barItems.ClickEvent;
            allBarItems.Add(barItem);
        }

        foreach (var barItemDefer in allBarItems)
        {
            // Registers every item with the bar manager. Only top-level items are linked to the
            // main bar, and nested items are reached through their parent sub item's links.
            int index = barManager.Items.Add(barItemDefer);
            if (this.topLevelBarItems.Any(child => child.Name == barItemDefer.Name))
            {
                mainBar.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(barItemDefer));
            }
        }
    }

    /// <summary>
    /// Sets Enabled, not visibility, on each built bar item whose Name appears in the given names;
    /// names that match nothing are ignored.
    /// </summary>
    public void SetColumnsVisibility(bool commnadItemEnable, System.Collections.Generic.IEnumerable<string> lisBarItemNames)
    {
        this.allBarItems.Where(lisbarItems => lisBarItemNames.Contains(lisbarItems.Name)).ToList().ForEach(barItems =>
        {
            barItems.Enabled = commnadItemEnable;
        });
    }

    /// <summary>
    /// Applies the given visibility to each built bar item whose Name appears in the list.
    /// </summary>
    public void SetBarItemVisibility(DevExpress.XtraBars.BarItemVisibility barItemVisibility, System.Collections.Generic.IEnumerable<string> lisBarItemNames)
    {
        this.allBarItems.Where(lisbarItems => lisBarItemNames.Contains(lisbarItems.Name)).ToList().ForEach(barItems =>
        {
            barItems.Visibility = barItemVisibility;
        });
    }

    public DevExpress.XtraBars.BarItem GetToolbarItem(string barItemName)
    {
        // Returns null when no built item has that name; SingleOrDefault throws if two built items
        // share it.
        return this.allBarItems.SingleOrDefault(lisbarItems => lisbarItems.Name == barItemName);
    }

    public event System.EventHandler<LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs> RowSelected
    {
        add
        {
            this.rowSelected += value;
        }

        remove
        {
            this.rowSelected -= value;
        }
    }

    /// <summary>
    /// Provide the tooltip of the auto filter row and of the formatted cells
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="evt"></param>
    private void OnToolTipInfoRequested(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs evt)
    {
        // Only hover events over this grid control are handled, and only when its focused view is
        // a GridView.
        if (evt.SelectedControl == this.gridControl)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = this.gridControl.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view is null)
            {
                return;
            }

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(evt.ControlMousePosition);
            // Hovering over the auto-filter row shows a fixed resource text. The id combines the
            // row handle and the column, so each filter cell is treated as a separate tooltip.
            if (info.RowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
            {
                string tp = LIS.Properties.Resources.SearchCriteriaTooltip;
                string id = string.Format("{0} : {1}", info.RowHandle, info.Column);
                evt.Info = new DevExpress.Utils.ToolTipControlInfo(id, tp);
                return;
            }

            if (info.InRowCell)
            {
                // Cell tooltips appear only for columns that have a registered provider, keyed by
                // field name.
                if (this.tooltipProviders.Keys.Contains(info.Column.FieldName))
                {
                    if (this.gridControl.DataSource is System.Collections.Generic.IList<TDTO>)
                    {
                        // Row handles follow the view's sorting and grouping, so the handle is
                        // translated to a data source index before the list is indexed. A provider
                        // registered as null gives null text.
                        int index = this.gridView.GetDataSourceRowIndex(info.RowHandle);
                        var row = (this.gridControl.DataSource as System.Collections.Generic.IList<TDTO>)[index];
                        string textTrd = this.tooltipProviders[info.Column.FieldName]?.Invoke(row);
                        string idTrd = string.Format("{0} : {1}", info.RowHandle, info.Column);
                        evt.Info = new DevExpress.Utils.ToolTipControlInfo(idTrd, textTrd);
                        return;
                    }
                    else if (this.gridControl.DataSource is DevExpress.Data.Linq.EntityInstantFeedbackSource)
                    {
                        // Rows from the instant feedback source may not be loaded yet, so evt.Info
                        // is not set here and the loaded row is passed to SetToolTipInfo in a
                        // callback.
                        this.gridView.EnsureRowLoaded(info.RowHandle, loaded => this.SetToolTipInfo(loaded, evt, info));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Set the bar manager and the main bar that host the bar items
    /// </summary>
    public void SetBarHost(DevExpress.XtraBars.BarManager barManager, DevExpress.XtraBars.Bar mainBar)
    {
        this.barManager = barManager;
        this.mainBar = mainBar;
    }

    /// <summary>
    /// When reloadOnAsyncComplete is set, the row with handle 0 is selected before LoadCompleted is
    /// raised, so subscribers already see that selection.
    /// </summary>
    private void OnGridAsyncCompleted(object sender, System.EventArgs args)
    {
        if (this.reloadOnAsyncComplete)
        {
            this.SelectRowAt(0);
        }

        this.LoadCompleted?.Invoke();
    }
}
