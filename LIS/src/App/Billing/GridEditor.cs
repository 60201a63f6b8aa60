/*
 * Wraps a DevExpress GridView and its GridControl for rows of a LISDTO type, acting as presenter,
 * view, binder and report host in one object. A caller constructs it with a GridView, chains the
 * fluent setters (data source, column builder, row styles, validators, bar items, bar host), then
 * calls Initialize. Initialize builds the data source into the control, hooks the grid events and
 * creates the toolbar from the collected bar-item tree. Loading, filtering and batching go through
 * innerDataSource, while selection, cell edits and tooltips are read back from the view by row
 * handle. Selection changes update the count handler, the RowSelected event and the fields that
 * the mouse-down guard reads, and per-field dictionaries route cell edits and editor validation to
 * registered delegates.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.ExpressGridEditEntity.DataSources;
using LIS.Express.Core.Extensions;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// The LISDTO constraint is what lets every selection and report method read an integer Id from
    /// each row.
    /// </summary>
    internal class GridEditor<T> : IReportHost, IDisposable, IGridPresenter<T>, IGridView<T>, IGridBinder
        where T : LISDTO
    {
        /// <summary>
        /// True while at least one row is selected; set on each SelectionChanged and read by the
        /// mouse-down guard.
        /// </summary>
        private bool isRowSelected;
        /// <summary>
        /// True when more than one row is selected; the mouse-down guard then lets clicks on an
        /// already selected row pass without running the guards.
        /// </summary>
        private bool multiSelectEnabled;
        /// <summary>
        /// Stored by Navigate and called only inside SetDataSourceObject, so Navigate has to come
        /// first for the handler to see a navigatable source.
        /// </summary>
        private Action<INavigatableControl> navigationHandler;
        private readonly GridControl gridControl;
        private readonly GridView gridView;
        /// <summary>
        /// Null until SetDataSourceWithType or SetDataSourceObject runs; Initialize, SetReadOnly,
        /// ClearSelection6 and the row-editing methods all dereference it.
        /// </summary>
        private IDataSource2<T> innerDataSource;
        /// <summary>
        /// Created by ConfigureGrid; the tooltip and selection handlers dereference it, so
        /// ConfigureGrid must run before those events fire.
        /// </summary>
        private GridColumnBuilder5<T> columnBuilder;
        private IGridLauncher gridLauncher;
        private BarManager _barManager;
        private Bar _bar;
        /// <summary>
        /// Every DevExpress item built for the toolbar, in creation order; name lookups for
        /// enabling, visibility and GetToolbarItem search this list.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> barItems;
        /// <summary>
        /// Flat breadth-first list of the LISBarItem tree, filled by AddBarItem and read once by
        /// ToolItemsDataStructuringBarCreate.
        /// </summary>
        private List<LISBarItem> barItemTopSkeleton;
        /// <summary>
        /// Items whose node is nobody's child; only these are linked directly onto the bar.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> barItemGroups;
        /// <summary>
        /// Set by OnDataChanged; when present, SetReadOnly calls it instead of rebinding the list
        /// itself.
        /// </summary>
        private Action refreshHandler;
        private Action<int> selectionCountHandler;
        /// <summary>
        /// Keyed by column field name, so each field holds at most one cell-change delegate.
        /// </summary>
        private readonly Dictionary<string, Action<object, CellValueChangedEventArgs>> cellValueChanged;
        private readonly Dictionary<string, Func<object, int, string, object, QueryOptions>> cellValueValidationDelegates;
        /// <summary>
        /// Guards consulted by the mouse-down handler before the grid is allowed to move the
        /// selection to another row.
        /// </summary>
        private readonly List<Func<bool>> _handlersToCheck;
        private string _fieldNameToGroupBy;
        private const string DefaultGroupFieldName = "Code";
        /// <summary>
        /// Row handle of the single selected row, or -1 when none or several rows are selected.
        /// </summary>
        private int selectedRowIndex = -1;
        private ColumnSortOrder _columnSortOrderToGroupBy = ColumnSortOrder.Descending;

        /// <summary>
        /// Only the guard list is created here; the GridView constructor sets everything else, so
        /// only that one yields a usable instance.
        /// </summary>
        public GridEditor()
        {
            _handlersToCheck = new List<Func<bool>>(10);
        }

        /// <summary>
        /// Chains to the default constructor so the guard list also exists; the data source type
        /// starts as List.
        /// </summary>
        public GridEditor(GridView grid) : this()
        {
            DataSourceType = GridDataSourceType.List;
            gridView = grid;
            gridControl = grid.GridControl;
            gridLauncher = new GridReportPrinter<T>(gridView);
            cellValueChanged = new Dictionary<string, Action<object, CellValueChangedEventArgs>>();
            cellValueValidationDelegates = new Dictionary<string, Func<object, int, string, object, QueryOptions>>();
            Filters = new List<Func<T, bool>>();
            barItemTopSkeleton = new List<LISBarItem>();
            barItems = new List<DevExpress.XtraBars.BarItem>();
            barItemGroups = new List<DevExpress.XtraBars.BarItem>();
        }

        public event EventHandler<RowselectedEventArgs> RowSelected;

        /// <summary>
        /// Editing state is shown by the view's loading panel, so setting true overlays the grid
        /// and false removes the overlay.
        /// </summary>
        public bool IsEditing
        {
            get { return gridView.LoadingPanelVisible; }
            set { gridView.LoadingPanelVisible = value; }
        }

        /// <summary>
        /// Changes the Enabled flag of the toolbar items whose Name is listed; names that match no
        /// item are ignored, and ToList materializes the matches before they are changed.
        /// </summary>
        public void SetColumnsVisibility(bool enabled, IEnumerable<string> barItemNames)
        {
            if (barItemNames == null || barItems == null) return;
            barItems
                .Where(barItem => barItemNames.Contains(barItem.Name))
                .ToList()
                .ForEach(barItem => barItem.Enabled = enabled);
        }

        /// <summary>
        /// Same name matching as SetColumnsVisibility, applied to Visibility; unknown names are
        /// ignored.
        /// </summary>
        public void SetBarItemVisibility(DevExpress.XtraBars.BarItemVisibility visible, IEnumerable<string> barItemNames)
        {
            if (barItemNames == null || barItems == null) return;
            barItems
                .Where(barItem => barItemNames.Contains(barItem.Name))
                .ToList()
                .ForEach(barItem => barItem.Visibility = visible);
        }

        /// <summary>
        /// Appends the node and then its descendants breadth first, so a parent always precedes its
        /// children in the list. Example: A with children B and C, and B with child D, gives A, B,
        /// C, D. The toolbar builder relies on this order to find a parent's submenu already
        /// created. Adding the same node twice stores it twice.
        /// </summary>
        public IGridView<T> AddBarItem(LISBarItem _bar)
        {
            if (!_bar.Children.Any())
            {
                barItemTopSkeleton.Add(_bar);
                return this;
            }

            barItemTopSkeleton.Add(_bar);
            Queue<LISBarItem> queueBarItemsUntyped = new Queue<LISBarItem>();
            _bar.Children.ForEach(i => queueBarItemsUntyped.Enqueue(i));
            while (queueBarItemsUntyped.Any())
            {
                LISBarItem item = queueBarItemsUntyped.Dequeue();
                barItemTopSkeleton.Add(item);
                foreach (LISBarItem nestetItem in item.Children)
                {
                    queueBarItemsUntyped.Enqueue(nestetItem);
                }
            }
            return this;
        }

        /// <summary>
        /// Walks the bound list by data-source index and maps each index to a row handle; negative
        /// handles are skipped. Each matching row is focused and selected, so focus ends on the
        /// last match, and rows selected earlier stay selected. Ids.Contains is a linear scan per
        /// row.
        /// </summary>
        public void SelectRows(IEnumerable<int> Ids)
        {
            var varl = gridControl.DataSource as IList<T>;
            if (varl == null)
            {
                return;
            }

            for (int i = 0; i < varl.Count; i++)
            {
                int rowHandle = gridView.GetRowHandle(i);
                if (rowHandle >= 0 && Ids.Contains(varl[i].Id))
                {
                    gridView.FocusedRowHandle = rowHandle;
                    gridView.SelectRow(gridView.FocusedRowHandle);
                }
            }
        }

        /// <summary>
        /// Copies the ids into a HashSet so each row check is a constant-time lookup. A null
        /// predicate selects every row whose Id is listed; otherwise the row must also pass it.
        /// BeginUpdate and the EndUpdate in finally keep the view from repainting per row, even if
        /// the predicate throws.
        /// </summary>
        public void SelectRowsWhere(IEnumerable<int> Ids, Predicate<T> predicate)
        {
            HashSet<int> Id = new HashSet<int>(Ids);

            var varl = gridControl.DataSource as IList<T>;
            if (varl == null)
            {
                return;
            }

            gridView.BeginUpdate(); // Отложить обновления для оптимизации
            try
            {
                gridView.ClearSelection(); // Сбросить текущий выбор
                gridView.OptionsSelection.MultiSelect = true; // Убедиться, что MultiSelect включен

                for (int i = 0; i < varl.Count; i++)
                {
                    var entity = varl[i];
                    if (Id.Contains(entity.Id))
                    {
                        if (predicate != null)
                        {
                            if (!predicate(entity))
                                continue;
                        }
                        int rowHandle = gridView.GetRowHandle(i);
                        if (rowHandle >= 0) // Проверка, что это не строка-фильтр или группирующая строка
                        {
                            gridView.SelectRow(rowHandle);
                        }
                    }
                }
            }
            finally
            {
                gridView.EndUpdate();
            }
        }

        /// <summary>
        /// For a List source this rebinds through SetReadOnly(true), which calls the refresh
        /// handler when one is set; any other source type is given a null data source.
        /// </summary>
        public void ClearSelection6()
        {
            if (innerDataSource.DataSourceType == GridDataSourceType.List)
            {
                SetReadOnly(true);
            }
            else
            {
                innerDataSource.SetDataSource(null);
            }
        }

        /// <summary>
        /// Replaces the column's filter with the given criteria text; the column must exist, as the
        /// indexer gives null for an unknown field name.
        /// </summary>
        public void SortBy(string columnName, string filterBy)
        {
            gridView.Columns[columnName].FilterInfo = new ColumnFilterInfo(filterBy);
        }

        /// <summary>
        /// Builds the criteria "[field] = id" from the arguments, e.g. field "Code" and id 5 give
        /// "[Code] = 5", with the customization name as display text or "" when null. The condition
        /// is added to the active filter, so it combines with the filters already there unless
        /// clearFilter clears them first.
        /// </summary>
        public void ApplyFieldRule(string v, string grid_Magazine_customizationName, object id, bool clearFilter = false)
        {
            if (clearFilter)
            {
                gridView.ClearColumnsFilter();
            }
            ViewColumnFilterInfo viewColumnFilterInfo = new ViewColumnFilterInfo(gridView.Columns[v],
                new ColumnFilterInfo($"[{v}] = {id}", grid_Magazine_customizationName ?? ""));
            var filterIndex = gridView.ActiveFilter.Add(viewColumnFilterInfo);
        }

        /// <summary>
        /// Only reloads the view from its data source; no layout is stored.
        /// </summary>
        public void SaveLayout()
        {
            gridView.RefreshData();
        }

        public GridView GetGridView()
        {
            return gridView;
        }

        public int GetRowCount()
        {
            return gridView.RowCount;
        }

        public int GetSelectedCount()
        {
            return gridView.SelectedRowsCount;
        }

        /// <summary>
        /// Repaints the indicator cell of the given handle; the focused row itself is not moved.
        /// </summary>
        public void SetFocusedRow(int newRowIndex)
        {
            gridView.InvalidateRowIndicator(newRowIndex);
        }

        /// <summary>
        /// Returns the whole bound list, or null when the control's data source is not an IList of
        /// T.
        /// </summary>
        public IEnumerable<T> GetSelectedRows3()
        {
            return gridControl.DataSource as IList<T>;
        }

        /// <summary>
        /// SingleOrDefault returns null when no item has the name and throws when two items share
        /// it.
        /// </summary>
        public DevExpress.XtraBars.BarItem GetToolbarItem(string barItemName)
        {
            return barItems.SingleOrDefault(barItem => barItem.Name == barItemName);
        }

        public void SetSelectionCountHandler(Action<int> act)
        {
            selectionCountHandler = act;
        }

        /// <summary>
        /// Must be called before Initialize, since toolbar creation adds every item to this manager
        /// and links the top-level ones onto this bar.
        /// </summary>
        public void SetBarHost(BarManager barManager, Bar bar)
        {
            _barManager = barManager;
            _bar = bar;
        }

        public void ClearColumnFilters()
        {
            gridView.ClearColumnsFilter();
        }

        /// <summary>
        /// Turns the flattened skeleton into DevExpress items, in skeleton order. A node with
        /// children becomes a BarSubItem and a leaf becomes a BarButtonItem using DefaultEnabled.
        /// Nodes that appear in no node's child list are top-level and recorded in barItemGroups;
        /// others are linked into their parent's submenu, found in barItems by name. All matching
        /// is by Name, so two nodes sharing a name resolve to the same parent or item.
        /// </summary>
        private void ToolItemsDataStructuringBarCreate()
        {
            foreach (LISBarItem item in barItemTopSkeleton)
            {
                DevExpress.XtraBars.BarItem itemToCreate = null;
                // Top-level test: no node in the skeleton lists this name among its children.
                if (!barItemTopSkeleton.Any(a => a.Children.Any(f => f.Name == item.Name)))
                {
                    if (item.Children.Any())
                       {
                            itemToCreate = new DevExpress.XtraBars.BarSubItem()
                            {
                                Name = item.Name,
                                Caption = !string.IsNullOrEmpty(item.Caption) 
                                                ? item.Caption
                                                : string.Empty
                            };

                        }
                        else
                        {
                            itemToCreate = new DevExpress.XtraBars.BarButtonItem()
                            {
                                Name = item.Name,
                                Caption = !string.IsNullOrEmpty(item.Caption)
                                                ? item.Caption
                                                : string.Empty,
                                Enabled = item.DefaultEnabled
                            };

                        }
                        barItemGroups.Add(itemToCreate);
                }
                else if (barItemTopSkeleton.Any(a => a.Children.Any(f => f.Name == item.Name)))
                {
                    if (item.Children.Any())
                       {
                            itemToCreate = new DevExpress.XtraBars.BarSubItem()
                            {
                                Name = item.Name,
                                Caption = !string.IsNullOrEmpty(item.Caption)
                                                ? item.Caption
                                                : string.Empty
                            };

                        }
                    else
                    {
                        itemToCreate = new DevExpress.XtraBars.BarButtonItem()
                        {
                            Name = item.Name,
                            Caption = !string.IsNullOrEmpty(item.Caption)
                                            ? item.Caption
                                            : string.Empty,
                            Enabled = item.DefaultEnabled
                        };

                    }
                    // The parent is the first node listing this name as a child; because it has
                    // children it was built as a BarSubItem, and breadth-first order guarantees it
                    // is already in barItems when the child arrives.
                    var itemParent = barItemTopSkeleton.Find(topItem => topItem.Children.Any(child => child.Name == item.Name));
                    ((DevExpress.XtraBars.BarSubItem)barItems
                            .Find(parentBarItem => parentBarItem.Name == itemParent.Name)).LinksPersistInfo.Add(new LinkPersistInfo(itemToCreate));
                }
               
                // Image and click handler come from the node; the item joins barItems here so that
                // its own children, processed later, can find it.
                if (itemToCreate != null)
                {
                    itemToCreate.ImageOptions.Image = item.Image;
                    itemToCreate.ItemClick += item.ClickEvent;
                    barItems.Add(itemToCreate);

                }
            }
            // Every item is registered with the manager, but only top-level items get a link on
            // the bar; nested ones are reached through their submenu links.
            foreach (var item in barItems)
            {   
                _barManager.Items.Add(item);
                if (barItemGroups.Any(w => w.Name == item.Name))
                {
                    _bar.LinksPersistInfo.Add(new LinkPersistInfo(item));
                }
            }
        }

        /// <summary>
        /// The grid control, not this editor, is passed as the event sender.
        /// </summary>
        protected virtual void OnRowSelected(RowselectedEventArgs e)
        {
            RowSelected?.Invoke(gridControl, e);
        }

        /// <summary>
        /// Each call adds another RowStyle handler, so several highlights can stack. Negative
        /// handles (group and filter rows) are skipped, and selected rows keep the default
        /// selection look. A matching row gets the color from createRowStyleFromBaseOn, or red when
        /// that is null or returns nothing, at alpha 150 with white text; HighPriority lets this
        /// override other appearances. A null predicate returns without subscribing.
        /// </summary>
        public IGridView<T> SetRowHighlight(Func<T, bool> filterPredicate, Func<T, Color> createRowStyleFromBaseOn = null)
        {
            if(filterPredicate == null) return this;
            gridView.RowStyle += (s, e) =>
            {
                if (e.RowHandle < 0) return;
                GridView view = s as GridView;
                view.EnsureRowLoaded(e.RowHandle, delegate (object ro)
                {
                    T t = ro as T;
                    if (t == null)
                    {
                        return;
                    }
                    if (!view.IsRowSelected(e.RowHandle))
                    {
                        if (filterPredicate.Invoke(t))
                        {
                            e.Appearance.BackColor = Color.FromArgb(150, createRowStyleFromBaseOn?.Invoke(t) ?? Color.Red);
                            e.Appearance.ForeColor = Color.White;
                            e.HighPriority = true;
                        }

                    }
                });

            };

            return this;
        }

        /// <summary>
        /// Handlers accumulate; each call adds one more indicator painter.
        /// </summary>
        public IGridView<T> SetRowIndicatorDraw(RowIndicatorCustomDrawEventHandler e)
        {
            gridView.CustomDrawRowIndicator += e;
            return this;
        }

        /// <summary>
        /// Supplies tooltips only for this grid control. Over the auto-filter row it shows the
        /// search-criteria text titled "[handle,column]". Over a data cell whose field has a
        /// selector in the column builder, the selector's text for that row becomes the tooltip.
        /// List sources map the handle to a list index; ScrollInfinite sources read the row from
        /// the view and skip rows not loaded yet.
        /// </summary>
        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridControl)
            {
                return;
            }
            GridView view = gridControl.FocusedView as GridView;
            GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
            if (info.RowHandle == GridControl.AutoFilterRowHandle)
            {
                string text = LIS.Properties.Resources.SearchCriteriaTooltip;
                string title = string.Format("[{0},{1}]", info.RowHandle, info.Column);
                e.Info = new ToolTipControlInfo(title, text);
            }
            if (info.InRowCell)
            {
                if (!view.IsFilterRow(info.RowHandle))
                {
                    // Requires ConfigureGrid to have run, since columnBuilder is dereferenced
                    // here.
                    if (columnBuilder.FieldSelectors.Keys.Contains(info.Column.FieldName))
                    {
                        if (DataSourceType == GridDataSourceType.List)
                        {
                            if (gridControl.DataSource is IList<T> Objectselector)
                            {
                                // Handles follow the view's sorting and grouping, so handle 0 may
                                // be list index 3; the list must be indexed by the data-source
                                // index, not the handle.
                                int row = gridView.GetDataSourceRowIndex(info.RowHandle);
                                var numSeriesObj = Objectselector[row];
                                string tooltioTitle = columnBuilder.FieldSelectors[info.Column.FieldName]?.Invoke(numSeriesObj);
                                string theTitle = string.Format("[{0},{1}]", info.RowHandle, info.Column);
                                e.Info = new ToolTipControlInfo(theTitle, tooltioTitle);
                                return;
                            }
                        }
                        else if (DataSourceType == GridDataSourceType.ScrollInfinite)
                        {
                            object rowobject = gridView.GetRow(info.RowHandle);
                            // Infinite scrolling hands out NotLoadedObject placeholders for rows
                            // still being fetched; those get no tooltip until the real row
                            // arrives.
                            if ((!(rowobject is DevExpress.Data.NotLoadedObject)) && rowobject != null)
                            {
                                var realObject = (T)rowobject;
                                string tooltioTitle = columnBuilder.FieldSelectors[info.Column.FieldName]?.Invoke(realObject);
                                string theTitle = string.Format("[{0},{1}]", info.RowHandle, info.Column);
                                e.Info = new ToolTipControlInfo(theTitle, tooltioTitle);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns on multi-row selection on the view.
        /// </summary>
        public IGridView<T> SetShowGroupPanel(bool multiselect)
        {
            gridView.OptionsSelection.MultiSelect = true;
            return this;
        }

        /// <summary>
        /// A non-editable grid switches to whole-row multi-select; making it editable leaves the
        /// selection mode as it was.
        /// </summary>
        public IGridView<T> SetAutoFilter(bool editable)
        {
            gridView.OptionsBehavior.Editable = editable;
            if (!editable)
            {
                gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            }
            return this;
        }

        /// <summary>
        /// Sets whether columns stretch to fill the view width.
        /// </summary>
        public IGridView<T> SetReadOnlyRows(bool autoColumnWidth)
        {
            gridView.OptionsView.ColumnAutoWidth = autoColumnWidth;
            return this;
        }

        /// <summary>
        /// Only the List type is accepted; note DataSourceType is already stored before the
        /// exception is thrown for other types.
        /// </summary>
        public IGridView<T> SetDataSourceWithType(GridDataSourceType dataSourceType, IList<T> beginDataList)
        {
            DataSourceType = dataSourceType;
            if (DataSourceType != GridDataSourceType.List)
            {
                throw new Exception("It works ONLY with List type");
            }

            innerDataSource = new ListDataSource<T>(beginDataList);
            return this;
        }

        /// <summary>
        /// The data source type follows the supplied source; the navigation handler is called with
        /// it only when the source is navigatable and Navigate has already stored a handler.
        /// </summary>
        public IGridView<T> SetDataSourceObject(IDataSource2<T> dataSour)
        {
            innerDataSource = dataSour;
            DataSourceType = dataSour.DataSourceType;
            if (dataSour is INavigatableControl navControll)
            {
                navigationHandler?.Invoke((INavigatableControl)innerDataSource);
            }
            return this;
        }

        /// <summary>
        /// Each call creates a fresh builder that replaces the previous one, and the configuration
        /// action runs on it at once.
        /// </summary>
        public IGridView<T> ConfigureGrid(Action<GridColumnBuilder5<T>> act)
        {
            columnBuilder = new GridColumnBuilder5<T>(gridView, this);
            act(columnBuilder);
            return this;
        }

        /// <summary>
        /// Failed row validation is shown to the user as an error rather than thrown, via the
        /// InvalidRowException handler.
        /// </summary>
        public IGridView<T> SetRowValidation(ValidateRowEventHandler eventValidate)
        {
            gridView.ValidateRow += eventValidate;
            gridView.InvalidRowException += InnerGridView_InvalidRowException;
            return this;
        }

        /// <summary>
        /// The action stored here replaces SetReadOnly's own rebinding for List sources.
        /// </summary>
        public IGridView<T> OnDataChanged(Action DataSourceNavigatorBar)
        {
            refreshHandler = DataSourceNavigatorBar;
            return this;
        }

        public IGridView<T> SetRowStyle(RowCellStyleEventHandler eventStyleCharacter)
        {
            gridView.RowCellStyle += eventStyleCharacter;
            return this;
        }

        /// <summary>
        /// Must follow the data-source setter, SetBarHost and ConfigureGrid, since it builds the
        /// source into the control, creates the toolbar and wires handlers that use the column
        /// builder. Handlers are added without being removed first, so a second call subscribes
        /// everything twice and builds the toolbar items again.
        /// </summary>
        internal void Initialize()
        {
            innerDataSource.Build(gridControl);
            gridView.DataSourceChanged += InnerGridView_DataSourceChanged;
            gridView.SelectionChanged += InnerGridView_SelectionChanged;
            gridView.CellValueChanged += InnerGridView_CellValueChanged;
            gridControl.EditorKeyDown += InnerDataSource_EditorKeyDown;
            gridView.ValidatingEditor += InnerGridView_ValidatingEditor;
            gridView.MouseDown += InnerGridView_MouseDown;
            gridControl.ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
            ToolItemsDataStructuringBarCreate();
        }

        /// <summary>
        /// Ignores clicks outside data rows and on group rows, and clicks on a row that is part of
        /// a multi-row selection. When a row is already selected and the click targets another
        /// handle, the guards run; if any returns true the mouse event is marked handled so the
        /// grid keeps the current selection. Example: with only handle 4 selected, clicking handle
        /// 7 runs the guards and clicking handle 4 does not.
        /// </summary>
        private void InnerGridView_MouseDown(object sender, MouseEventArgs e)
        {

            GridHitInfo hi = gridView.CalcHitInfo(e.Location);
            if (hi.InRow == false) return;
            if (hi.InGroupRow) return;
            int handle = hi.RowHandle;
            if (multiSelectEnabled && gridView.GetSelectedRows().Any(i => i == handle)) return;

            if (handle != selectedRowIndex && isRowSelected)
            {
                if (HandleRowSelelection())
                {
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        /// <summary>
        /// Any stops at the first guard returning true; with no guards registered the click always
        /// proceeds.
        /// </summary>
        private bool HandleRowSelelection()
        {
            return _handlersToCheck.Any(i => i());
        }

        /// <summary>
        /// Guards are only appended; there is no way to remove one.
        /// </summary>
        public void SetGuard(Func<bool> handlerToCheckIfMultiselectIsRenouceable)
        {
            _handlersToCheck.Add(handlerToCheckIfMultiselectIsRenouceable);
        }

        public event Action DataSourceChanged;
        /// <summary>
        /// Re-raises the view's data-source change as a parameterless event for outside listeners.
        /// </summary>
        private void InnerGridView_DataSourceChanged(object sender, EventArgs e)
        {
            DataSourceChanged?.Invoke();
        }

        /// <summary>
        /// Looks up a validator by the focused column's field name; its QueryOptions result decides
        /// validity through IsEnabled and supplies the error text through SearchText. Columns with
        /// no validator are left as the grid judges them.
        /// </summary>
        private void InnerGridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (cellValueValidationDelegates.ContainsKey(gridView.FocusedColumn.FieldName))
            {
                var value = cellValueValidationDelegates[gridView.FocusedColumn.FieldName](sender, gridView.FocusedRowHandle,
                   gridView.FocusedColumn.FieldName, e.Value);
                e.Valid = value.IsEnabled;
                e.ErrorText = value.SearchText;
            }
        }

        private void InnerGridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.DisplayError;
        }

        /// <summary>
        /// Subscribed in Initialize but performs no work.
        /// </summary>
        private void InnerDataSource_EditorKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Forwards the change to the single delegate registered for the column's field name; other
        /// columns are ignored.
        /// </summary>
        private void InnerGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (cellValueChanged.ContainsKey(e.Column.FieldName))
            {
                cellValueChanged[e.Column.FieldName].Invoke(sender, e);
                return;
            }
        }

        /// <summary>
        /// Order matters: the count handler and RowSelected event are raised first, then the fields
        /// the mouse-down guard reads are updated. Example: three selected rows give
        /// selectedRowIndex -1, isRowSelected true and multiSelectEnabled true; one selected row
        /// stores its handle.
        /// </summary>
        private void InnerGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            int selectedRowsCount = gridView.SelectedRowsCount;
            var selectedRowsCol = GetRows();
            selectionCountHandler?.Invoke(selectedRowsCount);
            OnRowSelected(new RowselectedEventArgs(columnBuilder.GetLookUpEditors(),
                selectedRowsCount,
                selectedRowsCol));
            int selectedRowHandle = 1 == selectedRowsCount ? gridView.GetSelectedRows().SingleOrDefault() : -1;
            selectedRowIndex = selectedRowHandle;
            isRowSelected = selectedRowsCount >= 1;
            multiSelectEnabled = selectedRowsCount > 1;
        }

        /// <summary>
        /// In-memory filters applied in order by GetRowList when the list is rebound.
        /// </summary>
        public List<Func<T, bool>> Filters { get; }

        /// <summary>
        /// Replaces the whole set; null entries are dropped, and calling with no arguments clears
        /// all filters.
        /// </summary>
        public void AddFilters(params Func<T, bool>[] funcs)
        {
            Filters.Clear();
            foreach (var fun in funcs.Where(formFilteringFunctions => formFilteringFunctions != null))
            {
                Filters.Add(fun);
            }
        }

        /// <summary>
        /// Expression filters go to the data source, unlike the delegate Filters applied in
        /// GetRowList.
        /// </summary>
        public GridEditor<T> SetFilter(params Expression<Func<T, bool>>[] formFilteringFunctions)
        {
            innerDataSource.SetFilter(formFilteringFunctions);
            return this;
        }

        /// <summary>
        /// Reads every entity from the data source, not the rows the view currently shows.
        /// </summary>
        public IEnumerable<T> GetVisibleRows()
        {
            return innerDataSource.GetAllEntities();
        }

        /// <summary>
        /// Works for List sources only. It walks data-row handles 0 up to DataRowCount and keeps
        /// rows whose visibility state is Visible, so rows hidden inside collapsed groups are left
        /// out.
        /// </summary>
        public IEnumerable<T> GetChangedRows()
        {
            if (DataSourceType != GridDataSourceType.List)
            {
                throw new Exception("It works ONLY with List type");
            }
            var tresult = new List<T>();
            for (var i = 0; i < gridView.DataRowCount; i++)
            {
                var isNotGroupRow = gridView.IsRowVisible(i);
                if (isNotGroupRow == RowVisibleState.Visible) tresult.Add(gridView.GetRow(i) as T);
            }
            return tresult;
        }

        /// <summary>
        /// Reads the field from each selected handle; the Cast is lazy, so a value of another type
        /// fails only when the result is enumerated.
        /// </summary>
        public IEnumerable<TValue> GetColumnValues<TValue>(string fieldName)
        {
            return gridView.GetSelectedRows().Select(row => gridView.GetRowCellValue(row, fieldName)).Cast<TValue>();
        }

        /// <summary>
        /// Selected data rows are read from the view, dropping nulls and not-yet-loaded
        /// placeholders; the query runs lazily each time it is enumerated.
        /// </summary>
        public IEnumerable<T> GetRows()
        {
            return GridViewExtensions.GetSelectedDataRows(gridView)
                .Select(row => gridView.GetRow(row))
                .Where(value => !(value is DevExpress.Data.NotLoadedObject) && value != null)
                .Cast<T>();
        }

        public IEnumerable<int> GetRowIds() => SelectedIds;

        public void FilterRows(Predicate<T> predicate)
        {
            innerDataSource.RemoveOfDataSource(predicate);
        }

        public void BindRows(IList<T> refreshDataSource)
        {
            innerDataSource.SetDataSource(refreshDataSource);
        }

        /// <summary>
        /// The position is passed to the data source along with the entity.
        /// </summary>
        public void InsertRowAt(T numeratorSeriesDto, int v)
        {
            innerDataSource.InsertInDataSource(numeratorSeriesDto, v);

        }

        public void RemoveRow(T numeratorSeriesDto)
        {
            innerDataSource.AddToDataSource(numeratorSeriesDto);
        }

        /// <summary>
        /// The sequence is materialized into a list before it is handed to the data source.
        /// </summary>
        public void AddRange(IEnumerable<T> entities)
        {
            innerDataSource.AddToDataSource(entities.ToList());
        }

        /// <summary>
        /// Only the toolbar lists are cleared and the bar references dropped.
        /// </summary>
        public void Dispose()
        {
            barItems?.Clear();
            barItemGroups?.Clear();
            barItemTopSkeleton?.Clear();
            _barManager = null;
            _bar = null;
        }

        /// <summary>
        /// SelectionChanged is detached while rebinding so that swapping the data source does not
        /// fire selection handlers, and reattached on each return path. For List sources a set
        /// refresh handler, when the flag is true, takes over the refresh; otherwise the filtered
        /// list from GetRowList is bound and reloaded. Other source types only refresh the existing
        /// binding.
        /// </summary>
        public void SetReadOnly(bool callingMethodCallHandleChangedActions = true)
        {
            gridView.SelectionChanged -= InnerGridView_SelectionChanged;
            gridControl.BeginUpdate();
            if (innerDataSource.DataSourceType == GridDataSourceType.List)
            {
                if (callingMethodCallHandleChangedActions && refreshHandler != null)
                {
                    refreshHandler();
                    gridControl.EndUpdate();
                    gridView.SelectionChanged += InnerGridView_SelectionChanged;
                    return;
                }
                gridControl.DataSource = GetRowList();
                gridView.RefreshData();
            }
            else
            {
                gridControl.RefreshDataSource();
            }
            gridControl.EndUpdate();
            gridView.SelectionChanged += InnerGridView_SelectionChanged;
        }

        /// <summary>
        /// Each filter narrows the previous result into a new list, in Filters order; with no
        /// filters the data source's own result is returned as is.
        /// </summary>
        public IList<T> GetRowList()
        {
            var tdataSource = innerDataSource.GetDataSource();
            foreach (var filterFun in Filters)
            {
                tdataSource = tdataSource.Where(filterFun).ToList();
            }

            return (IList<T>)tdataSource;
        }

        /// <summary>
        /// Uses the field set by SortBy, or "Code" when none was set, and does nothing if the view
        /// lacks that column. All existing sorting is cleared and replaced by that single column in
        /// the stored order, Descending by default, inside BeginSort and EndSort so the view
        /// re-sorts once.
        /// </summary>
        public void ResetLayout()
        {
            string fieldName = string.IsNullOrEmpty(_fieldNameToGroupBy) ? "Code" : _fieldNameToGroupBy;

            GridColumn column = gridView.Columns[fieldName];
            if (column == null)
            {
                return;
            }
            gridView.BeginSort();
            gridView.ClearSorting();
            GridColumnSortInfo sortGroup = gridView.SortInfo.Add(column, _columnSortOrderToGroupBy);
            gridView.EndSort();
        }

        /// <summary>
        /// The property expression is turned into a column name and only that column's Visible flag
        /// is changed; the column must exist.
        /// </summary>
        public void SortByColumn<TKey>(Expression<Func<T, TKey>> columnExpression, bool visible)
        {
            string columnName = TypeUtils.GetPropertyName<T, TKey>(columnExpression);
            gridView.Columns[columnName].Visible = visible;
        }

        /// <summary>
        /// Committing only reapplies the default sort.
        /// </summary>
        public void Commit()
        {
            ResetLayout();
        }

        /// <summary>
        /// Passes the batch number to the data source, which decides what a batch loads.
        /// </summary>
        public void GoToIndex(int batch)
        {
            innerDataSource.SetBatch(batch);
        }

        /// <summary>
        /// Must be called before SetDataSourceObject for the handler to be invoked.
        /// </summary>
        public void Navigate(Action<INavigatableControl> act)
        {
            navigationHandler = act;
        }

        /// <summary>
        /// Reads the Id cell of each selected data row, dropping nulls and not-loaded placeholders;
        /// recomputed on every enumeration.
        /// </summary>
        public IEnumerable<int> SelectedIds => GridViewExtensions.GetSelectedDataRows(gridView).ToList()
                                                             .Select(row => gridView.GetRowCellValue(row, nameof(LISDTO.Id)))
                                                             .Where(value => value != null && !(value is DevExpress.Data.NotLoadedObject))
                                                             .Cast<int>();

        public IEnumerable<int> VisibleIds => innerDataSource.AllIds;

        public GridDataSourceType DataSourceType { get; private set; }

        /// <summary>
        /// Only records the sort field path and order, with "Code" when no expression is given;
        /// ResetLayout, Commit or Hide applies them.
        /// </summary>
        public void SortBy<TKey>(Expression<Func<T, TKey>> vppropertyNameExpression = null, ColumnSortOrder columnSortOrderToGroupBy = ColumnSortOrder.Descending)
        {
            _fieldNameToGroupBy = vppropertyNameExpression != null ? ExpressionHelper.GetExpressionPath<T, TKey>(vppropertyNameExpression) : "Code";
            _columnSortOrderToGroupBy = columnSortOrderToGroupBy;
        }

        /// <summary>
        /// With no selected rows the report covers every id in the data source; otherwise the ids
        /// come from the selected rows' entities.
        /// </summary>
        public void PrintReport(Form callingForm,
            ReportTypeEnum reportType = ReportTypeEnum.ExpressDynamicGrid,
            ReportFormat format = ReportFormat.Pdf, Dictionary<string, object> inputParams = null, bool prepareDocumentForAllDataSourceEntities = false)
        {
            prepareDocumentForAllDataSourceEntities = prepareDocumentForAllDataSourceEntities || gridView.SelectedRowsCount == 0;
            IEnumerable<int> idsGridSelectedRows = prepareDocumentForAllDataSourceEntities ? innerDataSource.AllIds :
                gridView.GetSelectedRows().Select(selectedHandle => gridView.GetRow(selectedHandle)).Cast<T>().Select(row => row.Id);
            PreviewReport(callingForm, idsGridSelectedRows, reportType, format, inputParams);
        }

        /// <summary>
        /// The dynamic-grid report type opens a grid printer, passing null instead of an empty id
        /// list. Any other type shows a splash, asks the report factory for a form, closes the
        /// splash and shows the form modally over the calling form, disposing it in finally.
        /// </summary>
        private void PreviewReport(Form callingForm,
            IEnumerable<int> idsForReports,
            ReportTypeEnum reportType,
            ReportFormat format,
            Dictionary<string, object> inputParams)
        {
            if (reportType == ReportTypeEnum.ExpressDynamicGrid)
            {
                var tform = new GridReportPrinter<T>(gridView);
                if (!idsForReports.Any())
                {
                    tform.ShowGrid(null, GridDataSourceType.List, null);
                    return;
                }
                tform.ShowGrid(null, GridDataSourceType.List, idsForReports);
                return;
            }

            SplashHelper.ShowSplashForm(callingForm, true, true, LIS.Properties.Resources.PrplareDocument, LIS.Properties.Resources.PrplareDocument, false, false, ParentFormState.Locked);
            ScannerForm reportForm = ReportFactory.Instance.CreateReport<int>(idsForReports,
                                             reportType, format, null, null, inputParams);
            try
            {
                SplashHelper.CloseSplash(true);
                DialogResult dialog = WinFormsHelpers.ShowDialogTracked(reportForm, callingForm);
            }
            finally
            {
                if (reportForm != null)
                {
                    reportForm.Dispose();
                }
            }
        }

        /// <summary>
        /// Clears and then selects every row in the view.
        /// </summary>
        public void Lock()
        {
            gridView.ClearSelection();
            gridView.SelectAll();
        }

        /// <summary>
        /// In multi-select mode this clears the selection; otherwise it moves focus to the invalid
        /// row handle, so no row stays focused.
        /// </summary>
        public void Unlock()
        {
            if (gridView.IsMultiSelect)
            {
                gridView.ClearSelection();

                return;
            }
            gridView.FocusInvalidRow();
        }

        /// <summary>
        /// Same steps as Unlock.
        /// </summary>
        public void RefreshView()
        {
            if (gridView.IsMultiSelect)
            {
                gridView.ClearSelection();
                return;
            }
            gridView.FocusInvalidRow();
        }

        // IReportHost members that EntityGrid holds and this grid lacked, written over this grid's own parts.
        public bool IsReadOnly => !gridView.OptionsBehavior.Editable;

        /// <summary>
        /// Back to the default sort, as EntityGrid.Hide does.
        /// </summary>
        public void Hide() => ResetLayout();

        /// <summary>
        /// Prints with the default report type and format over the form that hosts the grid
        /// control.
        /// </summary>
        public void Print() => PrintReport(gridControl.FindForm());

        /// <summary>
        /// No tool is registered for any mode on this grid (EntityGrid keeps one per mode).
        /// </summary>
        public bool CanClose(GridMode mode) => false;

        /// <summary>
        /// Filters the EntityStatus column, when the grid has one; Both clears the filter.
        /// </summary>
        public void SetStatus(MIVITIX.Core.BusinessLogic.Enums.EntityStatus status)
        {
            // Example: a status whose numeric value is 2 gives the criteria "[EntityStatus] = 2";
            // the enum is written as its integer.
            GridColumn column = gridView.Columns[nameof(MIVITIX.Core.BusinessLogic.Enums.EntityStatus)];
            if (column == null)
            {
                return;
            }
            column.FilterInfo = status == MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Both ? new ColumnFilterInfo()
                : new ColumnFilterInfo($"[{column.FieldName}] = {(int)status}");
        }

        /// <summary>
        /// Writes the selected rows (every row when no ids are given) with the visible columns to an Excel file.
        /// </summary>
        public void ExportReport(Form owner, IEnumerable<int> ids, string path)
        {
            // Only whether ids has any element matters; the selected rows are taken from the view,
            // not looked up by these ids.
            GridRowsExport.ToExcel(gridView, ids.Any() ? GetRows() : GetVisibleRows(), path);
        }

        /// <summary>
        /// Clearing is left to the data source.
        /// </summary>
        public void Reset()
        {
            innerDataSource.Clear();
        }

        /// <summary>
        /// Dictionary.Add throws when the field name already has a handler.
        /// </summary>
        public void SubscribeCellChange(string FieldName, Action<object, CellValueChangedEventArgs> action)
        {
            cellValueChanged.Add(FieldName, action);
        }

        /// <summary>
        /// Dictionary.Add throws when the field already has a validator; the delegate receives
        /// sender, focused row handle, field name and the proposed value.
        /// </summary>
        public void AddCellValidator(string FieldName, Func<object, int, string, object, QueryOptions> action)
        {
            cellValueValidationDelegates.Add(FieldName, action);
        }

        /// <summary>
        /// Writes the object into the focused cell of the focused row.
        /// </summary>
        public void SetDataSource(object editedObject)
        {
            gridView.SetRowCellValue(gridView.FocusedRowHandle, gridView.FocusedColumn, editedObject);
        }

        /// <summary>
        /// Only a view bound to a List of T yields rows; any other source gives the action an empty
        /// list. The kept rows are those whose Id is among the selected ids, which are recomputed
        /// per element. BeginDataUpdate and EndDataUpdate make the view refresh once after the
        /// action changes the rows.
        /// </summary>
        public void ProcessRows(Action<List<T>> act)
        {
            gridView.BeginDataUpdate();
            List<T> outpout = gridView.DataSource is List<T> originalData
                ? originalData.Where(i => SelectedIds.Contains(i.Id)).ToList()
                : new List<T>();
            if (act != null)
            {
                act(outpout);
            }
            gridView.EndDataUpdate();
        }

        /// <summary>
        /// The column is checked first, so a bad name throws before any cell is written; the value
        /// then goes to every selected row handle.
        /// </summary>
        public void SetFieldValue(string fieldName, object valueToSet)
        {
            int[] selectedRows = gridView.GetSelectedRows();
            var fieldNameToAtribute = gridView.Columns[fieldName];

            if (fieldNameToAtribute == null)
            {
                throw new Exception("Column Name do not exits");
            }

            foreach (var handleRow in selectedRows)
            {
                gridView.SetRowCellValue(handleRow, fieldNameToAtribute, valueToSet);
            }
        }

        /// <summary>
        /// Keeps selected rows whose Id cell is in the list; the filter is lazy and runs in the
        /// loop, after the column check.
        /// </summary>
        public void SetFieldValues(List<int> listToFilterBy, string fieldName, object valueToFilter)
        {
            var dataRowsOfInterest = gridView.GetSelectedRows().Where(
                                                        rowId => listToFilterBy.Contains((int)gridView.GetRowCellValue(rowId, nameof(LISDTO.Id))));

            var fieldNameToAtribute = gridView.Columns[fieldName];

            if (fieldNameToAtribute == null)
            {
                throw new Exception("Column Name do not exits");
            }

            foreach (var handleRow in dataRowsOfInterest)
            {
                gridView.SetRowCellValue(handleRow, fieldNameToAtribute, valueToFilter);
            }
        }

        /// <summary>
        /// Safe to call before any data source is set.
        /// </summary>
        public void Unbind()
        {
            innerDataSource?.Clear();
        }
    }
}
