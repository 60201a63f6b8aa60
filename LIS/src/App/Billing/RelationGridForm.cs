/*
 * Shows one entity set split across two DevExpress grids by a single shared set of linked ids. The
 * source grid queries rows whose Id is not in the set, and the target grid queries rows whose Id
 * is. Moves by double-click, drag and drop, filter-wide operations or id lists only change that
 * set, and then both instant-feedback sources refresh so their queries run again. The fluent query
 * methods collect conditions first. Validate then builds the data sources on a background task,
 * and SaveAsync waits for it and binds them, so MoveItem and everything that refreshes need that
 * pair to have run. Moving events let handlers cancel or edit the rows to move, and an optional
 * row limit caps how many rows can be linked.
 */
using AutoMapper.QueryableExtensions;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.DragDrop;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.Controls.FullRelations;
using LIS.Express.Core.Extensions;
using MIVITIX.Core.BusinessLogic.Archive.Repository;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using ScrollDirection = LIS.Express.Core.FormRelations.Enum.ScrollDirection;

namespace App.Billing
{
    /// <summary>
    /// Keeps two grids in sync: rows of the source grid can be moved to the target grid and back.
    /// </summary>
    /// <typeparam name="TModelIn">entity type read from the database</typeparam>
    /// <typeparam name="TModelOut">DTO type shown in the grids</typeparam>
    /// <typeparam name="TFormIn">form opened for the selected rows</typeparam>
    internal class RelationGridForm<TModelIn, TModelOut, TFormIn> : IRelationDiagram, IDisposable, IDtoQuery<TModelIn, TModelOut>
        where TModelIn : LISDTO where TModelOut : LISDTO where TFormIn : Form
    {
        /// <summary>
        /// Raised before rows go from the source grid to the target grid, with the owner form as
        /// sender. Handlers may set Cancel or change ToMove, and the code links the ToMove list
        /// rather than the original selection.
        /// </summary>
        public event EventHandler<MovingRelationEventArgs> RelationMoving;
        public event EventHandler<MoveRelationEventArgs> RelationMoved;
        /// <summary>
        /// Raised before rows go back from the target grid to the source grid, from ClearSelection2
        /// and the target double-click.
        /// </summary>
        public event EventHandler<MovingRelationEventArgs> RelationDragging;
        public event EventHandler<MoveRelationEventArgs> RelationDropped;
        /// <summary>
        /// When it has any subscriber, ExpandItem passes the selected ids to it and opens no form.
        /// </summary>
        public event EventHandler<IEnumerable<int>> SelectionChanged;

        /// <summary>
        /// The first auto-scroll step waits 500 ms after a direction change. OnAutoScrollTick then
        /// drops the interval to 50 ms between steps.
        /// </summary>
        private const int AutoScrollStartInterval = 500;
        private const int AutoScrollInterval = 50;

        /// <summary>
        /// Compared with the GridStringId tag of each column-menu item, cast to int. Matching items
        /// are hidden in OnPopupMenuShowing.
        /// </summary>
        private static readonly int[] HiddenColumnMenuItems = { 37, 79, 36, 39 };

        private readonly GridControl sourceGrid;
        private readonly GridControl targetGrid;
        private readonly GridView targetView;
        private readonly GridView sourceView;
        private readonly BehaviorManager behaviorManager;
        private readonly Timer autoScrollTimer;
        /// <summary>
        /// Applied only to source-grid queries and to FindRelationsByCode.
        /// </summary>
        private readonly List<Expression<Func<TModelIn, bool>>> sourceConditions;
        /// <summary>
        /// Applied to target-grid queries and to FindRelationsByCode.
        /// </summary>
        private readonly List<Expression<Func<TModelIn, bool>>> targetConditions;
        /// <summary>
        /// Applied to both grids' queries. ApplyFilter rebuilds it from filterFactory, and
        /// ResetFilter empties it.
        /// </summary>
        private readonly List<Expression<Func<TModelIn, bool>>> filterConditions;
        private Func<Expression<Func<TModelIn, bool>>> filterFactory;
        /// <summary>
        /// The only state that decides which grid shows a row. The query lambdas capture this field
        /// through the instance, so every query run reads its current contents, including after
        /// AddKeys or SetVisibleIds replace it.
        /// </summary>
        private HashSet<int> relatedIds;
        private Form ownerForm;
        private Expression<Func<TModelIn, int>> sortExpression;
        private bool hasChanges;
        /// <summary>
        /// Set by Validate. It stays null until Validate runs, and while it is null IsReadOnly is
        /// false.
        /// </summary>
        private Task loadTask;
        private EntityInstantFeedbackSource sourceDataSource;
        private EntityInstantFeedbackSource targetDataSource;
        /// <summary>
        /// Hash of the target grid's dumped control tree taken by UpdateChecksum. CanUndo compares
        /// the current hash with it.
        /// </summary>
        private string checksum;
        private ColumnSortOrder sourceSortOrder;
        private ColumnSortOrder targetSortOrder;
        private Action<ListMode> targetSelectionChanged;
        private Action<ListMode> sourceSelectionChanged;
        private Action<bool> hasChangesChanged;
        private ScrollDirection scrollDirection;
        /// <summary>
        /// -1 means no limit. Every move into the target compares the would-be linked count against
        /// this value.
        /// </summary>
        private int rowLimit = -1;
        private string searchField = ResourceStrings.GetString2(160893);

        #region Constructor & destructor

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="sourceIds">ids of the rows that are already linked</param>
        /// <param name="gcLeft">GridControl with the available rows</param>
        /// <param name="gcRight">GridControl with the linked rows</param>
        /// <param name="behaviorManager"> behavior manager </param>
        /// <param name="form"> owner form </param>
        /// <param name="onClose"> called when HasChanges is set </param>
        /// <param name="IsDraggable"> extend the search filter of both grids </param>
        public RelationGridForm(IEnumerable<int> sourceIds, GridControl gcLeft, GridControl gcRight, BehaviorManager behaviorManager, Form form, Action<bool> onClose = null,
          bool IsDraggable = false)
        {
            // Copies the ids into a set, so duplicates collapse to one entry.
            relatedIds = new HashSet<int>(sourceIds.ToList());
            sourceGrid = gcLeft;
            targetGrid = gcRight;
            // Both MainViews must be GridViews. Otherwise the cast yields null and the event
            // subscriptions below throw.
            targetView = gcRight.MainView as GridView;
            sourceView = sourceGrid.MainView as GridView;

            this.behaviorManager = behaviorManager;
            ownerForm = form;
            targetView.SelectionChanged += OnTargetSelectionChanged;
            sourceView.SelectionChanged += OnSourceSelectionChanged;

            sourceView.DoubleClick += OnSourceDoubleClick;
            targetView.DoubleClick += OnTargetDoubleClick;

            if (IsDraggable)
            {
                // The search-text expansion in OnColumnFilterChanged runs only when IsDraggable is
                // true.
                sourceView.ColumnFilterChanged += OnColumnFilterChanged;
                targetView.ColumnFilterChanged += OnColumnFilterChanged;
            }

            sourceView.PopupMenuShowing += OnPopupMenuShowing;
            targetView.PopupMenuShowing += OnPopupMenuShowing;

            hasChangesChanged = onClose;

            // Needs behaviorManager, which is assigned above, to look up the drag-drop behavior of
            // the target view.
            AttachDragDrop();

            targetView.ClearSorting();
            autoScrollTimer = new Timer();
            autoScrollTimer.Tick += OnAutoScrollTick;

            sourceConditions = new List<Expression<Func<TModelIn, bool>>>();
            targetConditions = new List<Expression<Func<TModelIn, bool>>>();
            filterConditions = new List<Expression<Func<TModelIn, bool>>>();
        }

        #endregion Constructor & destructor

        /// <summary>
        /// The setter calls the constructor's onClose callback on every assignment, even when the
        /// value does not change.
        /// </summary>
        public bool HasChanges
        {
            get => hasChanges;
            set
            {
                hasChanges = value;
                hasChangesChanged?.Invoke(hasChanges);
            }
        }

        /// <summary>
        /// Reads the Id cell of each selected target row. Rows that the instant-feedback source has
        /// not loaded yet come back as NotLoadedObject and are skipped, so the list can be shorter
        /// than the selection.
        /// </summary>
        public IEnumerable<int> RightSelectedIds
        {
            get
            {
                List<int> ints = new List<int>();
                foreach (int selectedIndex in targetView.GetSelectedRows().ToList())
                {
                    var dataObject = targetView.GetRowCellValue(selectedIndex, "Id");
                    if (!(dataObject is NotLoadedObject))
                    {
                        ints.Add((int)dataObject);
                    }
                }
                return ints;
            }
        }

        /// <summary>
        /// Same as RightSelectedIds, but reads from the source view.
        /// </summary>
        public IEnumerable<int> LeftSelectedIds
        {
            get
            {
                List<int> ints = new List<int>();
                foreach (int selectedIndex in sourceView.GetSelectedRows().ToList())
                {
                    var dataObject = sourceView.GetRowCellValue(selectedIndex, "Id");
                    if (!(dataObject is NotLoadedObject))
                    {
                        ints.Add((int)dataObject);
                    }
                }
                return ints;
            }
        }

        #region Query setup

        /// <summary>
        /// Replaces the whole linked set with the ids of the given items and refreshes both
        /// sources. The data sources must already exist, because MoveItem calls Refresh on them.
        /// </summary>
        public IDtoQuery<TModelIn, TModelOut> AddKeys(List<TModelOut> items)
        {
            relatedIds = new HashSet<int>(items.Select(e => e.Id).ToList());
            MoveItem(ViewMode.Standard);
            MoveItem(ViewMode.Compact);
            ResetSortingAndSelection();
            return this;
        }

        /// <summary>
        /// Lets the caller set up the source grid's columns, makes sure an Id column exists for the
        /// Id-based code here, and stores the source sort order.
        /// </summary>
        public IDtoQuery<TModelIn, TModelOut> OrderBy(Action<GridColumnConfigurator<TModelOut>> configure, ColumnSortOrder sortOrder = ColumnSortOrder.Descending)
        {
            var configurator = new GridColumnConfigurator<TModelOut>(sourceGrid, sourceView);
            configure(configurator);
            configurator.EnsureIdColumn();
            sourceSortOrder = sortOrder;
            return this;
        }

        /// <summary>
        /// Sets up the target grid's columns in the same way. The stored order decides the ordering
        /// direction in GetTargetQuery.
        /// </summary>
        public IDtoQuery<TModelIn, TModelOut> ThenOrderBy(Action<GridColumnConfigurator<TModelOut>> configure, ColumnSortOrder sortOrder = ColumnSortOrder.Descending)
        {
            var configurator = new GridColumnConfigurator<TModelOut>(targetGrid, targetView);
            configure(configurator);
            configurator.EnsureIdColumn();
            targetSortOrder = sortOrder;
            return this;
        }

        /// <summary>
        /// The key that GetTargetQuery orders by, in the direction set by targetSortOrder. When it
        /// is null, the query falls back to Id.
        /// </summary>
        public IDtoQuery<TModelIn, TModelOut> SortByNumber(Expression<Func<TModelIn, int>> expression)
        {
            sortExpression = expression;
            return this;
        }

        public IDtoQuery<TModelIn, TModelOut> WhereMatches(Expression<Func<TModelIn, bool>> expression)
        {
            sourceConditions.Add(expression);
            return this;
        }

        public IDtoQuery<TModelIn, TModelOut> WhereNot(Expression<Func<TModelIn, bool>> expression)
        {
            targetConditions.Add(expression);
            return this;
        }

        /// <summary>
        /// Stores the factory only. It is invoked later, in ApplyFilter.
        /// </summary>
        public IDtoQuery<TModelIn, TModelOut> WhereAny(Func<Expression<Func<TModelIn, bool>>> filterCondition)
        {
            filterFactory = filterCondition;
            return this;
        }

        #endregion

        #region IDisposable Support

        /// <summary>
        /// Releases both data sources, grids and views, clears conditions and callbacks, and
        /// detaches the auto-scroll tick handler.
        /// </summary>
        public void Dispose()
        {
            ownerForm = null;
            sourceDataSource?.Dispose();
            sourceDataSource = null;
            targetDataSource?.Dispose();
            targetDataSource = null;

            sourceGrid?.Dispose();
            targetGrid?.Dispose();
            targetView?.Dispose();
            sourceView?.Dispose();

            sourceConditions?.Clear();
            targetConditions?.Clear();

            targetSelectionChanged = null;
            sourceSelectionChanged = null;
            sortExpression = null;
            hasChangesChanged = null;

            autoScrollTimer.Tick -= OnAutoScrollTick;
        }

        #endregion IDisposable Support

        #region Handle method

        /// <summary>
        /// Stores the handler that OnTargetSelectionChanged calls with the target selection mode.
        /// </summary>
        public void SubscribeRelations(Action<ListMode> handler)
        {
            targetSelectionChanged = handler;
        }

        /// <summary>
        /// Stores the handler that OnSourceSelectionChanged calls with the source selection mode.
        /// </summary>
        public void UnsubscribeRelations(Action<ListMode> handler)
        {
            sourceSelectionChanged = handler;
        }

        /// <summary>
        /// Links every source row that matches the source grid's active filter, not only the
        /// visible or selected rows. The grid's filter criteria are converted to LINQ and appended
        /// to the source query before the ids are loaded.
        /// </summary>
        public void Reload()
        {
            var converter = new CriteriaToExpressionConverter();
            using (IBasicOperationService<TModelIn> service = CreateService())
            {
                var query = (IQueryable<TModelOut>)LinqQueryableHelpers.AppendWhere(GetSourceQuery(service), converter, sourceView.ActiveFilterCriteria);
                List<int> ids = query.Where(e => e != null).Select(e => e.Id).ToList();

                // Passes when there is no limit or when the new total fits. Example: with a limit
                // of 10, 4 linked rows and 7 matches, 11 > 10, so the message is shown and nothing
                // is linked.
                if ((rowLimit != -1 && ids.Count + relatedIds.Count <= rowLimit) || rowLimit == -1)
                {
                    relatedIds.UnionWith(ids);
                    RefreshBothSources();
                }
                else
                {
                    ShowLimitMessage();
                }
            }
        }

        /// <summary>
        /// Links the selected source rows. Cancelling returns without raising RelationMoved. When
        /// the limit blocks the move, RelationMoved is still raised, with an empty list.
        /// </summary>
        public void Refresh()
        {
            List<TModelOut> selected = GetSelectedItems(sourceView).Where(e => e != null).ToList();
            if (!selected.Any())
                return;

            List<LISDTO> listRowIds = new List<LISDTO>();
            var args = new MovingRelationEventArgs(selected.Cast<LISDTO>().ToList());

            RelationMoving?.Invoke(ownerForm, args);
            if (args.Cancel) return;

            if ((rowLimit != -1 && args.ToMove.Count + relatedIds.Count <= rowLimit) || rowLimit == -1)
            {
                // Uses args.ToMove so that edits made by RelationMoving handlers decide what gets
                // linked.
                relatedIds.UnionWith(args.ToMove.Where(e => e != null).Select(e => e.Id));
                listRowIds = args.ToMove.ToList();
                RefreshBothSources();
            }
            else
            {
                ShowLimitMessage();
            }

            RelationMoved?.Invoke(this, new MoveRelationEventArgs(listRowIds));
        }

        void IRelationDiagram.Validate()
        {
            Validate();
        }

        /// <summary>
        /// Uses a strict comparison, and ids.Count() counts duplicates and ids that are already
        /// linked. Example: with a limit of 10, 4 linked rows and 6 ids, 10 &lt; 10 fails and the
        /// message is shown.
        /// </summary>
        public void SelectRelations(IEnumerable<int> ids)
        {
            if ((rowLimit != -1 && relatedIds.Count + ids.Count() < rowLimit) || rowLimit == -1)
            {
                relatedIds.UnionWith(ids);
                RefreshBothSources();
                return;
            }
            ShowLimitMessage();
        }

        /// <summary>
        /// Unlinks the selected target rows. The removed ids come from the selection, while
        /// RelationDropped receives args.ToMove as handlers left it.
        /// </summary>
        public void ClearSelection2()
        {
            List<TModelOut> selected = GetSelectedItems(targetView).Where(e => e != null).ToList();
            if (!selected.Any())
                return;

            var args = new MovingRelationEventArgs(selected.Cast<LISDTO>().ToList());
            RelationDragging?.Invoke(ownerForm, args);
            if (args.Cancel) return;

            relatedIds.ExceptWith(selected.Select(e => e.Id));
            RefreshBothSources();

            List<LISDTO> listRowIds = args.ToMove.ToList();
            RelationDropped?.Invoke(this, new MoveRelationEventArgs(listRowIds));
        }

        /// <summary>
        /// Unlinks every target row that matches the target grid's active filter. No limit check is
        /// needed because the set only shrinks, and nothing is refreshed when no row matches.
        /// </summary>
        public void ZoomIn()
        {
            var converter = new CriteriaToExpressionConverter();
            using (IBasicOperationService<TModelIn> service = CreateService())
            {
                var query = (IQueryable<TModelOut>)LinqQueryableHelpers.AppendWhere(GetTargetQuery(service), converter, targetView.ActiveFilterCriteria);
                List<int> ids = query.Where(e => e != null).Select(e => e.Id).ToList();

                if (ids.Any())
                {
                    relatedIds.ExceptWith(ids);
                    RefreshBothSources();
                }
            }
        }

        public void ZoomOut()
        {
            throw new InvalidOperationException(ResourceStrings.GetString2(362606));
        }

        public void ResetLayout()
        {
            throw new InvalidOperationException(ResourceStrings.GetString2(362606));
        }

        /// <summary>
        /// Prints the selected source rows, or every source row when none are selected.
        /// </summary>
        public void SaveLayout()
        {
            List<TModelOut> items = GetSelectedItems(sourceView).ToList();
            items = items.Any() ? items : GetAllItems<TModelOut>().ToList();

            var printer = new GridReportPrinter<TModelOut>(sourceView);
            printer.PrintEntities(ownerForm, items);
        }

        /// <summary>
        /// Prints the selected target rows, or every linked row that passes the target query when
        /// none are selected.
        /// </summary>
        public void LoadLayout()
        {
            List<TModelOut> items = GetSelectedItems(targetView).ToList();
            items = items.Any() ? items : GetActiveItems<TModelOut>().ToList();

            var printer = new GridReportPrinter<TModelOut>(targetView);
            printer.PrintEntities(ownerForm, items);
        }

        public void SelectItem(ViewMode mode)
        {
            throw new InvalidOperationException(ResourceStrings.GetString2(362606));
        }

        public void HighlightItem(ViewMode mode)
        {
            throw new InvalidOperationException(ResourceStrings.GetString2(362606));
        }

        /// <summary>
        /// Standard mode uses the source selection, and any other mode uses the target selection.
        /// </summary>
        public void ExpandItem(ViewMode mode)
        {
            Type formType = typeof(TFormIn);
            IEnumerable<int> ids = mode == ViewMode.Standard ? LeftSelectedIds : RightSelectedIds;

            if (SelectionChanged != null)
            {
                SelectionChanged.Invoke(this, ids);
                return;
            }

            // The splash is shown before the form is created, because the constructor can be slow.
            // Each branch closes it before the modal dialog.
            SplashHelper.ShowSplashForm(ownerForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Unlocked);

            // Only the direct base type is compared, so TFormIn must derive straight from GridForm
            // or EntityEditForm to match a branch. Activator needs a public parameterless
            // constructor.
            if (typeof(TFormIn).BaseType == typeof(GridForm))
            {
                using (GridForm form = (GridForm)Activator.CreateInstance(formType))
                {
                    if (ids.Any())
                    {
                        form.Content.SetSelectedIds(ids.ToList());
                    }
                    // The splash is closed first, because the tracked dialog blocks until the user
                    // closes it.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, ownerForm);
                }
            }
            else if (typeof(TFormIn).BaseType == typeof(EntityEditForm))
            {
                using (EntityEditForm form = (EntityEditForm)Activator.CreateInstance(formType))
                {
                    if (ids.Any())
                    {
                        form.DialogHost.ApplyFilter(ids.ToList());
                    }
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, ownerForm);
                }
            }
        }

        /// <summary>
        /// Clears the sort order and the auto-filter row value on every column of the chosen view:
        /// source for Standard, target otherwise.
        /// </summary>
        public void CollapseItem(ViewMode mode)
        {
            if (mode == ViewMode.Standard)
            {
                foreach (GridColumn column in sourceView.Columns)
                {
                    column.SortOrder = ColumnSortOrder.None;
                    sourceView.SetAutoFilterValue(column, "", AutoFilterCondition.Default);
                }
                return;
            }

            foreach (GridColumn column in targetView.Columns)
            {
                column.SortOrder = ColumnSortOrder.None;
                targetView.SetAutoFilterValue(column, "", AutoFilterCondition.Default);
            }
        }

        /// <summary>
        /// Resets sorting to Id descending. The view must have an Id column, which OrderBy and
        /// ThenOrderBy make sure of.
        /// </summary>
        public void RemoveItem(ViewMode mode)
        {
            if (mode == ViewMode.Standard)
            {
                sourceView.ClearSorting();
                sourceView.Columns["Id"].SortOrder = ColumnSortOrder.Descending;
                return;
            }
            targetView.ClearSorting();
            targetView.Columns["Id"].SortOrder = ColumnSortOrder.Descending;
        }

        #endregion Handle method

        #region SOURCE DATA

        /// <summary>
        /// Searches the union of unlinked and linked rows. Each half still carries its own
        /// conditions and filterConditions. The condition's body and parameters are reused to build
        /// a TModelOut predicate, so it is evaluated on the projected DTOs. The results are listed
        /// inside the using block because the service is disposed when it ends.
        /// </summary>
        public IEnumerable<TItem> FindItems<TItem>(Expression<Func<TItem, bool>> condition = null) where TItem : LISDTO
        {
            using (IBasicOperationService<TModelIn> service = CreateService())
            {
                IQueryable<TModelOut> sourceQuery = GetSourceQuery(service);
                IQueryable<TModelOut> targetQuery = GetTargetQuery(service);

                if (condition == null)
                {
                    return sourceQuery.Union(targetQuery).ToList().Cast<TItem>();
                }

                var predicate = Expression.Lambda<Func<TModelOut, bool>>(condition.Body, condition.Parameters);
                return sourceQuery.Union(targetQuery).Where(predicate).ToList().Cast<TItem>();
            }
        }

        /// <summary>
        /// Returns the unlinked rows, materialized before the service is disposed.
        /// </summary>
        public IEnumerable<TItem> GetAllItems<TItem>() where TItem : LISDTO
        {
            using (IBasicOperationService<TModelIn> service = CreateService())
            {
                return GetSourceQuery(service).ToList().Cast<TItem>();
            }
        }

        public IEnumerable<TItem> GetActiveItems<TItem>() where TItem : LISDTO
        {
            using (IBasicOperationService<TModelIn> service = CreateService())
            {
                return GetTargetQuery(service).ToList().Cast<TItem>();
            }
        }

        /// <summary>
        /// Returns the ids of linked rows that still pass the target query, so it can omit ids in
        /// relatedIds that the filter or target conditions exclude.
        /// </summary>
        public IEnumerable<int> GetSelectedIds()
        {
            using (IBasicOperationService<TModelIn> service = CreateService())
            {
                return GetTargetQuery(service).Select(e => e.Id).ToList();
            }
        }

        /// <summary>
        /// An empty list does not clear the links. It unlinks the rows matching the target grid's
        /// active filter. Either way, the checksum is re-snapshotted so CanUndo treats this state
        /// as unchanged.
        /// </summary>
        public void SetVisibleIds(IEnumerable<int> sourceIds)
        {
            List<int> ids = sourceIds.ToList();
            if (!ids.Any())
            {
                ZoomIn();
                UpdateChecksum();
                return;
            }

            relatedIds = new HashSet<int>(ids);
            sourceView.ClearSelection();
            targetView.ClearSelection();
            RefreshBothSources();
            UpdateChecksum();
        }

        /// <summary>
        /// Returns true without asking when the target grid's control dump hashes the same as the
        /// last snapshot. Otherwise it shows a notification and returns true only on Yes.
        /// </summary>
        public bool CanUndo()
        {
            if (Checksum.GetCheckSum(WinFormsHelpers.DumpControlTree(targetGrid)) == checksum)
                return true;

            return NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, ownerForm) == DialogResult.Yes;
        }

        public IList<LISDTO> FindRelationsByCode(string code)
        {
            // Binds the data sources first when they are not bound yet.
            if (!IsReadOnly)
            {
                SaveAsync();
            }

            // Builds an equality predicate on the property named by searchField, which must exist
            // on TModelIn. String properties compare the code directly, and int properties compare
            // it only when it parses. A non-number code, or any other property type, keeps the
            // always-false predicate, so the result is empty.
            ParameterExpression parameter = Expression.Parameter(typeof(TModelIn), ResourceStrings.GetString2(6503));
            MemberExpression property = Expression.Property(parameter, searchField);
            Expression<Func<TModelIn, bool>> predicate = e => false;

            if (property.Type == typeof(string))
            {
                predicate = Expression.Lambda<Func<TModelIn, bool>>(Expression.Equal(property, Expression.Constant(code)), parameter);
            }
            else if (property.Type == typeof(int))
            {
                if (int.TryParse(code, out int number))
                {
                    predicate = Expression.Lambda<Func<TModelIn, bool>>(Expression.Equal(property, Expression.Constant(number)), parameter);
                }
            }

            using (IBasicOperationService<TModelIn> service = CreateService())
            {
                // Applies the source and target conditions, but neither filterConditions nor the
                // linked set, so both linked and unlinked rows can match.
                return RepositoryHelpers.Where(RepositoryHelpers.Where(service.GetAll(), sourceConditions), targetConditions)
                    .Where(predicate)
                    .ToList()
                    .Cast<LISDTO>()
                    .ToList();
            }
        }

        /// <summary>
        /// Ignores null or empty names and keeps the previous search field.
        /// </summary>
        public void SearchFor(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
                return;

            searchField = fieldName;
        }

        /// <summary>
        /// A limit of 0 rejects any move of one or more rows, and -1 removes the limit.
        /// </summary>
        public void ShowRelation(int limit)
        {
            rowLimit = limit;
        }

        public IEnumerable<LISDTO> ListRelatedEntities()
        {
            using (IBasicOperationService<TModelIn> service = CreateService())
            {
                return GetTargetQuery(service).ToList();
            }
        }

        /// <summary>
        /// Loads every row through FindItems and then filters by id in memory.
        /// </summary>
        public IEnumerable<LISDTO> ListEntitiesByIds(IEnumerable<int> ids)
        {
            return FindItems<LISDTO>(null).Where(e => ids.Contains(e.Id));
        }

        #endregion

        private void ResetSortingAndSelection()
        {
            sourceView.ClearSorting();
            sourceView.ClearSelection();
            targetView.ClearSorting();
            targetView.ClearSelection();
        }

        /// <summary>
        /// With AreSourceRowsThreadSafe false, the grid holds proxies, so the DTO is read from
        /// OriginalRow. Rows not loaded yet are skipped, and rows that are not TModelOut become
        /// null, which callers filter out.
        /// </summary>
        private IEnumerable<TModelOut> GetSelectedItems(GridView grid)
        {
            return grid.GetSelectedDataRows()
                .Select(rowHandle => grid.GetRow(rowHandle))
                .Where(row => !(row is NotLoadedObject))
                .Select(row => ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row)?.OriginalRow as TModelOut);
        }

        #region Drag and drop

        /// <summary>
        /// Only the target view's drag-drop behavior gets these handlers, so only drops onto the
        /// target grid are processed here.
        /// </summary>
        private void AttachDragDrop()
        {
            DragDropBehavior behavior = behaviorManager.GetBehavior<DragDropBehavior>(targetView);
            behavior.DragDrop += OnDragDrop;
            behavior.DragOver += OnDragOver;
        }

        /// <summary>
        /// Returns characters 0 through index inclusive. For "abc" and index 0 it returns "a".
        /// Together with GetSuffix, it splits the text at index.
        /// </summary>
        private string GetPrefix(char[] chars, int index)
        {
            string result = string.Empty;
            for (int i = 0; i <= index; i++)
            {
                result += chars[i].ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns the characters after index. For "abc" and index 0 it returns "bc".
        /// </summary>
        private string GetSuffix(char[] chars, int index)
        {
            string result = string.Empty;
            for (int i = index + 1; i < chars.Length; i++)
            {
                result += chars[i].ToString();
            }
            return result;
        }

        /// <summary>
        /// The drag data is an array of source row handles. Each one is unwrapped from the proxy to
        /// its DTO before RelationMoving handlers see it.
        /// </summary>
        private void MoveDraggedRows(DragDropEventArgs e)
        {
            GridView targetGridView = e.Target as GridView;
            GridView sourceGridView = e.Source as GridView;

            Point point = targetGridView.GridControl.PointToClient(Cursor.Position);
            targetGridView.CalcHitInfo(point);

            var args = new MovingRelationEventArgs(e.GetData<int[]>()
                .Select(rowHandle => (sourceGridView.GetRow(rowHandle) as ReadonlyThreadSafeProxyForObjectFromAnotherThread).OriginalRow)
                .Select(row => row as TModelOut)
                .ToList()
                .Cast<LISDTO>()
                .ToList());

            RelationMoving?.Invoke(ownerForm, args);
            if (args.Cancel) return;

            // When the move fits the limit, it links ToMove as handlers left it.
            if ((rowLimit != -1 && args.ToMove.Count + relatedIds.Count <= rowLimit) || rowLimit == -1)
            {
                relatedIds.UnionWith(args.ToMove.Select(item => item.Id));
                // Marked handled so the grid does not insert the dragged rows itself. The rows
                // appear only through the refreshed queries.
                e.Handled = true;
                RefreshBothSources();

                // RelationMoved receives the moved rows for a drag-and-drop move.
                RelationMoved?.Invoke(this, new MoveRelationEventArgs(args.ToMove.ToArray()));
                return;
            }

            // The drop is also marked handled when the limit blocks it, so no rows are inserted.
            e.Handled = true;
            ShowLimitMessage();
        }

        /// <summary>
        /// Builds the message from two resource strings around the limit number, owned by the form
        /// that contains the target grid.
        /// </summary>
        private void ShowLimitMessage()
        {
            MessageDialogs.ShowMessage(
                ResourceStrings.GetString2(362025) + rowLimit.ToString() + ResourceStrings.GetString2(362036),
                ReviewStage.Approved,
                MessageBoxButtons.OK,
                "",
                ControlExtensions.FindParentForm(targetGrid));
        }

        /// <summary>
        /// Hashes the target grid's control tree dump. CanUndo compares against this value.
        /// </summary>
        private void UpdateChecksum()
        {
            checksum = Checksum.GetCheckSum(WinFormsHelpers.DumpControlTree(targetGrid));
        }

        private void OnDragDrop(object sender, DragDropEventArgs e)
        {
            GridView targetGridView = e.Target as GridView;
            GridView sourceGridView = e.Source as GridView;

            // Returns when the action equals the combined Copy and Link flags.
            if (e.Action == (DragDropActions.Copy | DragDropActions.Link))
                return;

            // Drops inside the same view change no links. Only drops coming from another view move
            // rows.
            if (targetGridView != sourceGridView)
            {
                MoveDraggedRows(e);
            }
        }

        /// <summary>
        /// When the target view has rows, it drives auto-scroll and uses the grid's standard insert
        /// indicator. When it is empty, it draws an indicator over the whole row area so a drop
        /// anywhere is accepted.
        /// </summary>
        private void OnDragOver(object sender, DragOverEventArgs e)
        {
            GridView view = e.Target as GridView;
            GridViewInfo viewInfo;

            if (view.RowCount > 0)
            {
                // Only the first dragged handle is compared with the hovered row.
                int draggedRow = (e.Data as int[])[0];
                Point location = view.GridControl.PointToClient(new Point(e.Location.X, e.Location.Y));
                GridHitInfo hitInfo = view.CalcHitInfo(location);

                // Hovering over another row near the top or bottom edge starts scrolling, and
                // hovering over the dragged row stops it. Outside rows, the current direction is
                // kept.
                if (hitInfo.InRow && hitInfo.RowHandle != draggedRow)
                {
                    AutoScrollDirection = GetScrollDirection(GetViewInfo(view), location);
                }
                else if (hitInfo.InRow && hitInfo.RowHandle == draggedRow)
                {
                    AutoScrollDirection = ScrollDirection.None;
                }

                DragOverGridEventArgs args = DragOverGridEventArgs.GetDragOverGridEventArgs(e);
                e.InsertType = args.InsertType;
                e.InsertIndicatorLocation = args.InsertIndicatorLocation;
                e.Action = args.Action;
                Cursor.Current = args.Cursor;
                args.Handled = true;
                return;
            }

            viewInfo = view.GetViewInfo() as GridViewInfo;
            Cursor.Current = Cursors.Cross;
            e.InsertType = InsertType.AsChild;
            // The indicator covers the row area below the column header and group panel. For
            // example, with a bounds height of 300, a column panel of 20 and a group panel of 0,
            // it is 280 high and starts 20 px below the top.
            e.InsertIndicatorSize = new Size(viewInfo.Bounds.Width,
                viewInfo.Bounds.Height - viewInfo.ViewRects.ColumnPanelActual.Height - viewInfo.ViewRects.GroupPanel.Height);
            e.InsertIndicatorLocation = (e.Target as GridView).GridControl.PointToScreen(new Point(viewInfo.Bounds.X,
                viewInfo.Bounds.Y + viewInfo.ViewRects.ColumnPanelActual.Height + viewInfo.ViewRects.GroupPanel.Height));
            e.Handled = true;
        }

        #endregion Drag and drop

        /// <summary>
        /// When the active filter mentions the search column, it takes the typed value token by
        /// splitting the filter string on spaces. The value is the token after the first operator
        /// token, or two tokens after the second operator token. The value is stripped of four
        /// resource-defined strings and expanded into a broader filter for that column.
        /// </summary>
        private void OnColumnFilterChanged(object sender, EventArgs e)
        {
            if (((ColumnView)sender).ActiveFilterString.Contains(ResourceStrings.GetString2(160893)))
            {
                GridView view = sender as GridView;
                List<string> parts = view.ActiveFilterString.Split(' ').ToList();

                bool isFirstForm = true;
                int index = parts.IndexOf(ResourceStrings.GetString2(361900));
                if (index == -1)
                {
                    isFirstForm = false;
                    index = parts.IndexOf(ResourceStrings.GetString2(361933));
                }

                string value = string.Empty;
                if (isFirstForm)
                {
                    value = parts.ElementAt(index + 1);
                }
                else
                {
                    value = parts.ElementAt(index + 2);
                }

                string text = value
                    .Replace(ResourceStrings.GetString2(144177), string.Empty)
                    .Replace(ResourceStrings.GetString2(108106), string.Empty)
                    .Replace(ResourceStrings.GetString2(329880), string.Empty)
                    .Replace(ResourceStrings.GetString2(8515), string.Empty);

                List<string> conditions = new List<string>();
                string prefix = ResourceStrings.GetString2(361946);
                string suffix = ResourceStrings.GetString2(329880);
                string separator = ResourceStrings.GetString2(171791);
                char wildcard = '%';

                // The first condition matches the whole text with wildcards on both sides.
                conditions.Add(string.Concat(new string[] { prefix, wildcard.ToString(), text, wildcard.ToString(), suffix }));

                char[] chars = text.ToCharArray();
                // For each split point, it adds a pair of conditions: the text up to that point
                // followed by a wildcard, and the rest wrapped in wildcards. For "abc" this gives
                // "a%" with "%bc%", then "ab%" with "%c%". Text of one character or none adds no
                // pair.
                for (int i = 0; i < chars.Length - 1; i++)
                {
                    string condition = string.Concat(new string[]
                    {
                        prefix, GetPrefix(chars, i), wildcard.ToString(), suffix, separator,
                        prefix, wildcard.ToString(), GetSuffix(chars, i), wildcard.ToString(), suffix
                    });
                    conditions.Add(condition);
                }

                string filter = conditions.ElementAt(0);
                // Joins the conditions, wrapping each one after the first between two resource
                // strings.
                for (int i = 1; i < conditions.Count; i++)
                {
                    filter = filter + ResourceStrings.GetString2(361973) + conditions.ElementAt(i) + ResourceStrings.GetString2(8515);
                }

                view.ActiveFilter.Add(view.Columns[ResourceStrings.GetString2(160893)], new ColumnFilterInfo(filter, ResourceStrings.GetString2(361984)));
            }
        }

        private void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only column-header menus are changed. Other grid menus are left as they are.
            if (e.MenuType == GridMenuType.Column)
            {
                foreach (DXMenuItem item in (e.Menu as GridViewColumnMenu).Items.OfType<DXMenuItem>())
                {
                    if (item.Tag is GridStringId stringId && HiddenColumnMenuItems.Contains((int)stringId))
                    {
                        item.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the click lands on a row or cell, and then moves the whole source
        /// selection, not just the clicked row.
        /// </summary>
        private void OnSourceDoubleClick(object sender, EventArgs e)
        {
            var mouseEventArgs = e as DXMouseEventArgs;
            GridHitInfo info = (sender as GridView).CalcHitInfo(mouseEventArgs.Location);
            List<LISDTO> listRowIds = new List<LISDTO>();

            if (info.InRow || info.InRowCell)
            {
                var args = new MovingRelationEventArgs(GetSelectedItems(sourceView)
                    .Where(item => item != null)
                    .ToList()
                    .Cast<LISDTO>()
                    .ToList());

                RelationMoving?.Invoke(ownerForm, args);
                if (args.Cancel) return;

                // Uses the same limit rule as Refresh, counting ToMove after handlers have run.
                if ((rowLimit != -1 && args.ToMove.Count + relatedIds.Count <= rowLimit) || rowLimit == -1)
                {
                    relatedIds.UnionWith(args.ToMove.Where(item => item != null).Select(item => item.Id).ToList());
                    listRowIds = args.ToMove.ToList();
                    RefreshBothSources();
                }
                else
                {
                    ShowLimitMessage();
                }
            }

            // listRowIds holds the moved rows only when the move succeeds. Otherwise the event
            // carries an empty list.
            RelationMoved?.Invoke(this, new MoveRelationEventArgs(listRowIds));
        }

        private void OnSourceSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // One selected row gives Single, more than one gives Multiple, and none gives None.
            ListMode mode = sourceView.SelectedRowsCount == 1 ? ListMode.Single
                : sourceView.SelectedRowsCount > 1 ? ListMode.Multiple
                : ListMode.None;

            sourceSelectionChanged?.Invoke(mode);
        }

        private void OnTargetSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListMode mode = targetView.SelectedRowsCount == 1 ? ListMode.Single
                : targetView.SelectedRowsCount > 1 ? ListMode.Multiple
                : ListMode.None;

            targetSelectionChanged?.Invoke(mode);
        }

        /// <summary>
        /// Moves the whole target selection back. There is no limit check because the set shrinks,
        /// and RelationDropped is raised only when the click hit a row and was not cancelled.
        /// </summary>
        private void OnTargetDoubleClick(object sender, EventArgs e)
        {
            var mouseEventArgs = e as DXMouseEventArgs;
            GridHitInfo info = (sender as GridView).CalcHitInfo(mouseEventArgs.Location);
            List<LISDTO> listRowIds = new List<LISDTO>();

            if (info.InRow || info.InRowCell)
            {
                var args = new MovingRelationEventArgs(GetSelectedItems(targetView)
                    .Where(item => item != null)
                    .ToList()
                    .Cast<LISDTO>()
                    .ToList());

                RelationDragging?.Invoke(ownerForm, args);
                if (args.Cancel) return;

                relatedIds.ExceptWith(args.ToMove.Where(item => item != null).Select(item => item.Id));
                RefreshBothSources();

                listRowIds = args.ToMove.ToList();
                RelationDropped?.Invoke(this, new MoveRelationEventArgs(listRowIds));
            }
        }

        #region Auto scroll

        private GridViewInfo GetViewInfo(GridView view) => view.GetViewInfo() as GridViewInfo;

        /// <summary>
        /// The setter ignores the same value, so the timer is not restarted while the cursor stays
        /// in one edge zone. A new direction restarts the timer with the longer first delay, and
        /// None leaves it stopped.
        /// </summary>
        private ScrollDirection AutoScrollDirection
        {
            get { return scrollDirection; }
            set
            {
                if (AutoScrollDirection == value)
                    return;

                scrollDirection = value;

                autoScrollTimer.Stop();

                if (AutoScrollDirection != ScrollDirection.None)
                {
                    autoScrollTimer.Interval = AutoScrollStartInterval;
                    autoScrollTimer.Start();
                }
            }
        }

        /// <summary>
        /// A cursor within 10 px of the rows area's top gives Up, and within 10 px of its bottom
        /// gives Down, with Down checked last. For example, with rows from 40 to 400, y = 45 gives
        /// Up, 395 gives Down and 200 gives None.
        /// </summary>
        private ScrollDirection GetScrollDirection(GridViewInfo viewInfo, Point cursor)
        {
            var direction = ScrollDirection.None;

            if (cursor.Y <= viewInfo.ViewRects.Rows.Top + 10)
            {
                direction = ScrollDirection.Up;
            }

            if (cursor.Y >= viewInfo.ViewRects.Rows.Bottom - 10)
            {
                direction = ScrollDirection.Down;
            }

            return direction;
        }

        /// <summary>
        /// Returns 0 for None. Otherwise the sign comes from the current AutoScrollDirection
        /// property, which the tick has just set, so it matches the argument there.
        /// </summary>
        private int GetScrollStep(ScrollDirection direction)
        {
            if (direction == ScrollDirection.None)
                return 0;
            return (AutoScrollDirection == ScrollDirection.Up) ? -1 : 1;
        }

        /// <summary>
        /// Recomputes the direction from the live cursor position on every tick. When the cursor
        /// leaves the edge zones, the setter stops the timer and the step is 0. The tick runs on
        /// the UI thread, so it can move TopRowIndex directly.
        /// </summary>
        private void OnAutoScrollTick(object sender, EventArgs e)
        {
            GridView view = targetView;
            AutoScrollDirection = GetScrollDirection(GetViewInfo(view), view.GridControl.PointToClient(Cursor.Position));
            targetView.TopRowIndex += GetScrollStep(AutoScrollDirection);
            autoScrollTimer.Interval = AutoScrollInterval;
        }

        #endregion

        #region Data sources

        /// <summary>
        /// True only after Validate's task has completed and both grids have a data source bound.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return loadTask != null
                    && loadTask.IsCompleted
                    && sourceView.GridControl.DataSource != null
                    && targetView.GridControl.DataSource != null;
            }
        }

        /// <summary>
        /// Builds the data sources on a thread-pool thread. The fields are read only after
        /// SaveAsync waits on this task.
        /// </summary>
        internal void Validate()
        {
            loadTask = Task.Run(() => CreateDataSources());
        }

        /// <summary>
        /// Blocks until the sources exist, binds them, clears selection and target sorting, and
        /// disposes previously bound sources that are being replaced. Validate must run first,
        /// because this method waits on loadTask. The returned task has already completed.
        /// </summary>
        public Task SaveAsync()
        {
            loadTask.Wait();

            var previousSource = sourceView.GridControl.DataSource as EntityInstantFeedbackSource;
            var previousTarget = targetView.GridControl.DataSource as EntityInstantFeedbackSource;

            sourceView.GridControl.DataSource = sourceDataSource;
            sourceView.ClearSelection();

            targetView.GridControl.DataSource = targetDataSource;
            targetView.ClearSorting();
            targetView.ClearSelection();

            if (previousSource != null && previousSource != sourceDataSource)
                previousSource.Dispose();
            if (previousTarget != null && previousTarget != targetDataSource)
                previousTarget.Dispose();

            UpdateChecksum();
            return loadTask;
        }

        private void CreateDataSources()
        {
            // With AreSourceRowsThreadSafe false, rows reach the grid as thread-safe proxies.
            // GetSelectedItems and MoveDraggedRows unwrap them.
            sourceDataSource = new EntityInstantFeedbackSource
            {
                KeyExpression = "Id",
                DesignTimeElementType = typeof(TModelOut),
                AreSourceRowsThreadSafe = false
            };
            sourceDataSource.GetQueryable += OnSourceGetQueryable;
            sourceDataSource.DismissQueryable += OnDismissQueryable;

            targetDataSource = new EntityInstantFeedbackSource
            {
                KeyExpression = "Id",
                DesignTimeElementType = typeof(TModelOut),
                AreSourceRowsThreadSafe = false
            };
            targetDataSource.GetQueryable += OnTargetGetQueryable;
            targetDataSource.DismissQueryable += OnDismissQueryable;
        }

        /// <summary>
        /// A new service is created for each queryable request and stored in Tag instead of a using
        /// block. The source enumerates the query later, and OnDismissQueryable disposes the
        /// service when the source releases it.
        /// </summary>
        private void OnSourceGetQueryable(object sender, GetQueryableEventArgs e)
        {
            IBasicOperationService<TModelIn> service = CreateService();
            e.QueryableSource = GetSourceQuery(service);
            e.Tag = service;
        }

        private void OnDismissQueryable(object sender, GetQueryableEventArgs e)
        {
            ((IBasicOperationService<TModelIn>)e.Tag)?.Dispose();
        }

        /// <summary>
        /// Applies filterConditions, then sourceConditions, then excludes linked ids, and projects
        /// to the DTO with AutoMapper. No ordering is applied here.
        /// </summary>
        private IQueryable<TModelOut> GetSourceQuery(IBasicOperationService<TModelIn> service)
        {
            IQueryable<TModelIn> query = RepositoryHelpers.Where(RepositoryHelpers.Where(service.GetAll(), filterConditions), sourceConditions);

            return query
                .Where(e => !relatedIds.Contains(e.Id))
                .ProjectTo<TModelOut>(LISMapper.Instance.ConfigurationProvider);
        }

        private void OnTargetGetQueryable(object sender, GetQueryableEventArgs e)
        {
            IBasicOperationService<TModelIn> service = CreateService();
            e.QueryableSource = GetTargetQuery(service);
            e.Tag = service;
        }

        /// <summary>
        /// Applies filterConditions, then targetConditions, then keeps only linked ids, ordered by
        /// targetSortOrder.
        /// </summary>
        private IQueryable<TModelOut> GetTargetQuery(IBasicOperationService<TModelIn> service)
        {
            IQueryable<TModelIn> filtered = RepositoryHelpers.Where(RepositoryHelpers.Where(service.GetAll(), filterConditions), targetConditions);
            IQueryable<TModelIn> query = filtered.Where(e => relatedIds.Contains(e.Id));

            // targetSortOrder stays at ColumnSortOrder.None until ThenOrderBy sets it. With None
            // and no sortExpression, the query is left unordered, while Ascending and Descending
            // fall back to Id.
            switch (targetSortOrder)
            {
                case ColumnSortOrder.None:
                    query = sortExpression == null ? query : query.OrderBy(sortExpression);
                    break;
                case ColumnSortOrder.Ascending:
                    query = sortExpression == null ? query.OrderBy(e => e.Id) : query.OrderBy(sortExpression);
                    break;
                case ColumnSortOrder.Descending:
                    query = sortExpression == null ? query.OrderByDescending(e => e.Id) : query.OrderByDescending(sortExpression);
                    break;
            }

            return query.ProjectTo<TModelOut>(LISMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Every call creates a new service, and the caller owns it and disposes it.
        /// </summary>
        private IBasicOperationService<TModelIn> CreateService()
        {
            return GlobalConfiguration.Current.Services.Get<IProviderService>().CreateBasicOperationService<TModelIn>();
        }

        #endregion

        #region Update filter

        /// <summary>
        /// The order matters: Validate starts building new sources, SaveAsync waits for them and
        /// binds them, and the refresh then queries with the current conditions and links.
        /// </summary>
        public void Commit()
        {
            Validate();
            SaveAsync();
            // Both sources are refreshed with the current set of linked ids.
            RefreshBothSources();
        }

        /// <summary>
        /// Standard refreshes the source grid, and any other mode refreshes the target grid.
        /// Refresh makes the source run its queryable again, which reads the current relatedIds.
        /// </summary>
        public void MoveItem(ViewMode mode)
        {
            if (mode == ViewMode.Standard)
            {
                sourceDataSource.Refresh();
                return;
            }
            targetDataSource.Refresh();
        }

        public void RefreshBothSources()
        {
            MoveItem(ViewMode.Standard);
            MoveItem(ViewMode.Compact);
        }

        /// <summary>
        /// Unlinks the target rows that match the active filter, refreshes, and resets sorting and
        /// selection in both grids.
        /// </summary>
        public void Undo()
        {
            ZoomIn();
            RefreshBothSources();
            ResetSortingAndSelection();
        }

        /// <summary>
        /// Drops the source and target conditions, but keeps filterConditions and the linked ids.
        /// The refresh runs the queries with the remaining conditions.
        /// </summary>
        public void Redo()
        {
            sourceConditions.Clear();
            targetConditions.Clear();
            RefreshBothSources();
        }

        /// <summary>
        /// Does nothing until the data sources are built and bound.
        /// </summary>
        public void Rebuild()
        {
            if (IsReadOnly)
            {
                Undo();
            }
        }

        /// <summary>
        /// Replaces any earlier filter with the one the factory returns, then rebuilds and rebinds
        /// both data sources through Commit.
        /// </summary>
        public void ApplyFilter()
        {
            var res = filterFactory?.Invoke();
            filterConditions.Clear();
            filterConditions.Add(res);

            Commit();
        }

        /// <summary>
        /// Rebuilds the sources only when a filter was actually removed.
        /// </summary>
        public void ResetFilter()
        {
            var res = filterConditions.Any();
            filterConditions.Clear();
            if (res)
                Commit();
        }

        #endregion
    }
}
