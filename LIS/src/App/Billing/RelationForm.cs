/*
 * Keeps two DevExpress grids bound to DataTables: a source grid of elements that are not yet
 * related and a target grid of related ones. Rows move between them through buttons, double-clicks
 * and drag-and-drop, and every move is capped by an optional row limit. Reindex starts LoadData in
 * the background, which builds both tables from the repository. RunAsync must follow it: it waits
 * for that load, binds the tables and stores a checksum of the target grid, which IsComplete
 * compares against later. Moves raise RelationMoving or RelationMoveStarting first, whose handlers
 * may cancel or replace ToMove, and then RelationMoved or RelationMoveCompleted. Throughout,
 * ToggleState2.Off selects the source side and any other value selects the target side.
 */
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressFormRelation.Engines;
using LIS.Express.Core.ExpressFormRelation.Enum;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cursor = System.Windows.Forms.Cursor;

namespace App.Billing
{
    /// <summary>
    /// T is the element type of both tables. TForm is created by reflection in QueueAction when no
    /// SelectionChanged handler is attached.
    /// </summary>
    internal class RelationForm<T, TForm> : IRelationEngine, IDisposable, IDtoQuery2<T>
        where T : LISDTO
        where TForm : Form
    {
        /// <summary>
        /// Raised with the owner form as sender before source rows go to the target; handlers may
        /// set Cancel or change ToMove, and only ToMove is moved.
        /// </summary>
        public event EventHandler<MovingRelationEventArgs> RelationMoving;
        public event EventHandler<MoveRelationEventArgs> RelationMoved;
        /// <summary>
        /// Raised before target rows go back to the source, with the same cancel and replace
        /// contract as RelationMoving.
        /// </summary>
        public event EventHandler<MovingRelationEventArgs> RelationMoveStarting;
        public event EventHandler<MoveRelationEventArgs> RelationMoveCompleted;
        /// <summary>
        /// When this has a handler, QueueAction passes the selected ids to it instead of opening
        /// TForm.
        /// </summary>
        public event EventHandler<IEnumerable<int>> SelectionChanged;

        private readonly GridControl sourceGrid;
        private readonly GridControl targetGrid;
        private readonly GridView targetView;
        private readonly GridView sourceView;
        private readonly BehaviorManager behaviorManager;
        private readonly IDtoRepository<T> _getRelationEntitiesContext;
        private Form ownerForm;
        private Expression<Func<T, int>> _conditionSort;
        private bool _isActiveConditionSortAsc;
        private bool _isDisableAutoMove;
        private List<T> _primaryElements;
        private Expression<Func<T, bool>> _conditionExpression2;
        private Expression<Func<T, bool>> _conditionExpression;
        /// <summary>
        /// Set by Reindex. RunAsync waits on it, so Reindex has to run first, and IsLoaded reads
        /// its completion.
        /// </summary>
        private Task _loadTask;
        /// <summary>
        /// Built by LoadData or ProcessAction and bound to the source grid; the source grid keeps
        /// using this table while rows move.
        /// </summary>
        private DataTable _dtParent;
        /// <summary>
        /// Built by LoadData or ProcessAction and bound to the target grid.
        /// </summary>
        private DataTable _dtChild;
        /// <summary>
        /// Baseline hash of the target grid. RunAsync and SetOrder refresh it, and IsComplete
        /// compares against it.
        /// </summary>
        private string _checksum;
        private ColumnSortOrder sourceSortOrder;
        private ColumnSortOrder targetSortOrder;
        /// <summary>
        /// Callbacks set by SubscribeLevel (target) and UnsubscribeLevel (source); each holds one
        /// action and a new call replaces the previous one.
        /// </summary>
        private Action<ValidationLevel> targetSelectionChanged;
        private Action<ValidationLevel> sourceSelectionChanged;
        private Action<bool> _actionIsDirty;
        /// <summary>
        /// Auto-scroll timer for the target grid during drags. It is started and stopped only
        /// through the Direction setter.
        /// </summary>
        private Timer _timer;
        private ScrollDirection _Direction;

        /// <summary>
        /// Milliseconds before the first scroll step after the cursor enters an edge band.
        /// </summary>
        private const int MaxScrollSpeed = 500;
        /// <summary>
        /// Milliseconds between the scroll steps that follow the first one.
        /// </summary>
        private const int MinScrollSpeed = 50;

        /// <summary>
        /// Maximum number of rows the target may hold after a move; -1 means no limit. It is set
        /// through DeleteRelation.
        /// </summary>
        private int rowLimit = -1;
        /// <summary>
        /// Name of the column FindRelations compares against; ResolveName can replace it.
        /// </summary>
        private string _propertyNameForSearchText = ResourceStrings.GetString2(160893);

        public RelationForm(IDtoRepository<T> getRelationEntitiesContext,
            GridControl gridControlParent, GridControl gridControlChild,
            BehaviorManager behaviorManager, Form owningForm,
            Action<bool> actionIsDirty = null, bool isFilterEventNeeded = false)
        {
            sourceGrid = gridControlParent;
            targetGrid = gridControlChild;
            targetView = gridControlChild.MainView as GridView;
            sourceView = sourceGrid.MainView as GridView;
            this.behaviorManager = behaviorManager;
            ownerForm = owningForm;
            // The target view's selection feeds ParentSelectionChanged and the source view's feeds
            // ChildSelectionChanged, so each callback reflects the grid whose count its handler
            // reads.
            targetView.SelectionChanged += (o, e) => ParentSelectionChanged(o, e);
            sourceView.SelectionChanged += (o, e) => ChildSelectionChanged(o, e);
            // Double-clicking a source row sends the selection to the target, and double-clicking
            // a target row sends it back.
            sourceView.DoubleClick += OnDoubleClickToChild;
            targetView.DoubleClick += OnDoubleClickToParent;

            if (isFilterEventNeeded)
            {
                // The filter rewrite in OnColumnFilterChanged is hooked up only when the caller
                // asks for it.
                sourceView.ColumnFilterChanged += OnColumnFilterChanged;
                targetView.ColumnFilterChanged += OnColumnFilterChanged;
            }

            sourceView.PopupMenuShowing += gridView1_PopupMenuShowing;
            targetView.PopupMenuShowing += gridView1_PopupMenuShowing;

            _getRelationEntitiesContext = getRelationEntitiesContext;
            _actionIsDirty = actionIsDirty;
            // Drag-and-drop handlers hang off the target view's behavior, so only drops onto the
            // target grid reach OnDragDrop.
            InitializeDragAndDrop();

            targetView.ClearSorting();

            // Created stopped. Nothing scrolls until Direction changes away from None.
            _timer = new Timer();

            _timer.Tick += OnTimerEvent;
            _dtParent = new DataTable();
            _dtChild = new DataTable();
        }

        public bool AllowMove
        {
            // Backed by _isDisableAutoMove; IRelationEngine.HasChanges reports this same flag.
            get => _isDisableAutoMove;
            set => _isDisableAutoMove = value;
        }

        public List<T> AllItems
        {
            get => _primaryElements;
            set => _primaryElements = value;
        }

        private GridViewInfo GridViewInfo(GridView view) => view.GetViewInfo() as GridViewInfo;

        private ScrollDirection Direction
        {
            get => _Direction;
            set
            {
                // Returning on an unchanged value keeps the timer from restarting while the cursor
                // stays in the same edge band, so the 500 ms delay applies only once.
                if (Direction == value) return;

                _Direction = value;

                _timer.Stop();
                if (Direction != ScrollDirection.None)
                {
                    // The first tick waits MaxScrollSpeed, and OnTimerEvent then drops the
                    // interval to MinScrollSpeed. For example, holding the cursor at the top edge
                    // scrolls one row after 500 ms and then one row every 50 ms.
                    _timer.Interval = MaxScrollSpeed;
                    _timer.Start();
                }
            }
        }

        /// <summary>
        /// Cursor within 10 pixels of the top of the rows area gives Up, and within 10 pixels of
        /// the bottom gives Down. When the area is short enough for both tests to pass, Down wins
        /// because it is checked second.
        /// </summary>
        private ScrollDirection MouseDirection(GridViewInfo viewInfo, Point mousePosition)
        {
            var direction = ScrollDirection.None;
            if (mousePosition.Y <= viewInfo.ViewRects.Rows.Top + 10)
                direction = ScrollDirection.Up;
            if (mousePosition.Y >= viewInfo.ViewRects.Rows.Bottom - 10)
                direction = ScrollDirection.Down;
            return direction;
        }

        private int ScrollAmount(ScrollDirection direction)
        {
            if (direction == ScrollDirection.None)
                return 0;

            // The sign comes from the Direction property. OnTimerEvent has just set that property
            // to the same value it passes in, so each tick moves the top row by exactly one.
            return Direction == ScrollDirection.Up ? -1 : +1;
        }

        /// <summary>
        /// Runs on each timer tick and works only on the target view. It re-reads the cursor, so
        /// leaving the edge bands sets Direction to None, which stops the timer through the setter,
        /// and this last tick scrolls by 0.
        /// </summary>
        private void OnTimerEvent(object sender, EventArgs e)
        {
            var view = targetView;
            var viewInfo = GridViewInfo(view);
            var mousePos = view.GridControl.PointToClient(Cursor.Position);
            Direction = MouseDirection(viewInfo, mousePos);
            targetView.TopRowIndex += ScrollAmount(Direction);
            _timer.Interval = MinScrollSpeed;
        }

        private void OnColumnFilterChanged(object sender, EventArgs e)
        {
            var view = sender as ColumnView;
            // Runs only when the active filter text contains the configured column text. The
            // filter string is split on spaces and the search value is read from a fixed offset
            // after a marker token.
            if (view.ActiveFilterString.Contains(ResourceStrings.GetString2(160893)))
            {
                var view2 = sender as GridView;
                var strinList = view2.ActiveFilterString.ToString().Split(' ').ToList();
                bool isEqual = true;
                // A "Like(" token means the value is the next token. Otherwise another marker is
                // looked up and the value sits two tokens after it.
                int indexOf = strinList.IndexOf(@"Like(");
                if (indexOf == -1)
                {
                    isEqual = false;
                    indexOf = strinList.IndexOf(ResourceStrings.GetString2(361933));
                }

                string filterValue = string.Empty;

                if (isEqual)
                {
                    filterValue = strinList.ElementAt(indexOf + 1);
                }
                else
                {
                    filterValue = strinList.ElementAt(indexOf + 2);
                }

                // Removes quotes, closing parentheses and two further markers, leaving only the
                // bare text that was typed.
                string processedFilterValue = filterValue.ToString()
                    .Replace(@"'", string.Empty)
                    .Replace(@")", string.Empty)
                    .Replace(ResourceStrings.GetString2(329880), string.Empty)
                    .Replace(ResourceStrings.GetString2(8515), string.Empty);

                var tests = new List<string>();
                string prefix = ResourceStrings.GetString2(361946);
                string suffix = ResourceStrings.GetString2(329880);
                string separator = ResourceStrings.GetString2(171791);
                char wildcard = '%';

                // The first pattern matches the whole value anywhere in the text.
                tests.Add(prefix + wildcard + processedFilterValue + wildcard + suffix);

                var charValue = processedFilterValue.ToCharArray();

                // Adds one pattern pair for each split point of the value. For "abc" this gives
                // "a%" with "%bc%", then "ab%" with "%c%". A one-character value adds no pairs.
                for (int i = 0; i < charValue.Length - 1; i++)
                {
                    var charValue2 = prefix + GetValueFirst(charValue, i) + wildcard + suffix + separator
                                     + prefix + wildcard + GetValueLast(charValue, i) + wildcard + suffix;

                    tests.Add(charValue2);
                }

                var testss = tests.ElementAt(0);
                // Joins every pattern after the first onto the first with an Or Like clause on the
                // name column.
                for (int i = 1; i < tests.Count; i++)
                {
                    testss += "Or Like ([name],'" + tests.ElementAt(i) + ResourceStrings.GetString2(8515);
                }

                // Puts the combined criteria on the filtered column with a display caption,
                // replacing that column's plain filter.
                view2.ActiveFilter.Add(view2.Columns[ResourceStrings.GetString2(160893)],
                    new ColumnFilterInfo(testss, ResourceStrings.GetString2(361984)));
            }
        }

        /// <summary>
        /// Returns characters 0 through position inclusive; for "abc" and position 1 it returns
        /// "ab".
        /// </summary>
        string GetValueFirst(char[] charValue, int position)
        {
            var newString = String.Empty;
            for (int i = 0; i <= position; i++)
            {
                newString += charValue[i].ToString();
            }

            return newString;

        }

        /// <summary>
        /// Returns the characters after position; for "abc" and position 1 it returns "c". Together
        /// with GetValueFirst it splits the value at one point.
        /// </summary>
        string GetValueLast(char[] charValue, int position)
        {
            var newString = String.Empty;
            for (int i = position + 1; i < charValue.Length; i++)
            {
                newString += charValue[i].ToString();
            }

            return newString;

        }

        /// <summary>
        /// Shared by both views. It hides the best-fit and sort commands in the column header menu,
        /// so ordering comes only from the sort methods of this class.
        /// </summary>
        private void gridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Column)
            {
                var menu = e.Menu as GridViewColumnMenu;

                var item = menu.Items.OfType<DevExpress.Utils.Menu.DXMenuItem>();

                foreach (var subItem in item)
                {
                    if (subItem.Tag.Equals(GridStringId.MenuColumnBestFit) ||
                        subItem.Tag.Equals(GridStringId.MenuColumnBestFitAllColumns) ||
                        subItem.Tag.Equals(GridStringId.MenuColumnSortDescending) ||
                        subItem.Tag.Equals(GridStringId.MenuColumnSortAscending))
                    {
                        subItem.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the source grid selection count to 0 → None, 1 → Warning, more → Error (the
        /// levels RelationDialog reads as no row, one row and several rows selected). The result
        /// is passed to the callback stored by UnsubscribeLevel.
        /// </summary>
        private void ChildSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ValidationLevel state = sourceView.SelectedRowsCount == 1 ?
                ValidationLevel.Warning :
                sourceView.SelectedRowsCount > 1 ?
                    ValidationLevel.Error :
                    ValidationLevel.None;

            // Invoked on every selection change, including ones that leave the level unchanged.
            sourceSelectionChanged?.Invoke(state);
        }


        /// <summary>
        /// Same mapping as ChildSelectionChanged, but from the target view's selected count, and it
        /// feeds the callback stored by SubscribeLevel.
        /// </summary>
        private void ParentSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ValidationLevel state = targetView.SelectedRowsCount == 1 ?
                      ValidationLevel.Warning :
                      targetView.SelectedRowsCount > 1 ?
                          ValidationLevel.Error :
                          ValidationLevel.None;


            targetSelectionChanged?.Invoke(state);
        }

        /// <summary>
        /// Action, раотающий с грид при событии Выделения
        /// </summary>
        /// <param name="actionParent"></param>
        public void SubscribeLevel(Action<ValidationLevel> actionParent)
        {
            // Replaces any earlier target callback; only one is kept.
            targetSelectionChanged = actionParent;
        }

        /// <summary>
        /// Action, раотающий с грид при событии Выделения
        /// </summary>
        /// <param name="actionChild"></param>
        public void UnsubscribeLevel(Action<ValidationLevel> actionChild)
        {
            // Replaces any earlier source callback; only one is kept.
            sourceSelectionChanged = actionChild;
        }

        /// <summary>
        /// Shows the limit between two resource texts, parented to the form that contains the
        /// target grid.
        /// </summary>
        private void InformationAboutMax()
        {
            MessageDialogs.ShowMessage(
                ResourceStrings.GetString2(362025) + rowLimit.ToString() + ResourceStrings.GetString2(362036),
                ReviewStage.Approved, MessageBoxButtons.OK, "", ControlExtensions.FindParentForm(targetGrid));
        }

        /// <summary>
        /// Moves every source row that passes the source view's active filter into the target, not
        /// only the selected rows. Nothing happens unless both grids are bound to DataTables.
        /// </summary>
        public void Start()
        {
            var dt = sourceGrid.DataSource as DataTable;

            if (dt != null)
            {
                var dtSmall = targetGrid.DataSource as DataTable;
                if (dtSmall != null)
                {
                    var conditionExpression = sourceView.ActiveFilterCriteria;
                    // The grid criteria become a DataTable.Select expression, so exactly the rows
                    // visible in the filtered grid are picked.
                    var filterCriterry = CriteriaToWhereClauseHelper.GetDataSetWhere(conditionExpression);

                    var rowsToMove = dt.Select(filterCriterry);

                    if (!rowsToMove.Any()) return;
                    // Because && binds tighter than ||, this reads as "a limit is set and
                    // everything fits, or there is no limit". For example, with a limit of 10, 7
                    // target rows and 4 matches, 11 exceeds 10, so only the limit message appears.
                    if (rowLimit != -1 && (rowsToMove.Count() + dtSmall.Select().Count()) <= rowLimit || rowLimit == -1)
                    {
                        using var dt2 = rowsToMove.CopyToDataTable();
                        dtSmall.Merge(dt2);

                        // With a filter, the source is rebuilt from the rows that fail it, because
                        // Clear followed by Merge is how matched rows leave the table. Without a
                        // filter, every row moved, so the source is simply cleared.
                        if (!ReferenceEquals(conditionExpression, null))
                        {
                            var filterCriterryNew = CriteriaToWhereClauseHelper.GetDataSetWhere(sourceView.ActiveFilterCriteria.Not());
                            var rowsToLast = dt.Select(filterCriterryNew);
                            if (rowsToLast.Any())
                            {
                                var newDt = rowsToLast.CopyToDataTable();
                                dt.Clear();
                                dt.Merge(newDt);
                                newDt.Dispose();
                            }
                            else
                            {
                                dt.Clear();
                            }
                        }
                        else
                        {
                            dt.Clear();
                        }
                    }
                    else
                    {
                        InformationAboutMax();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected source rows to the target. It returns early when nothing is selected
        /// or when either grid is not bound to a DataTable.
        /// </summary>
        public void Stop()
        {
            int[] selectedIndexes = sourceView.GetSelectedRows();
            if (!selectedIndexes.Any()) return;


            if (sourceGrid.DataSource is not DataTable dt)
            {
                return;
            }

            if (targetGrid.DataSource is not DataTable dtSmall)
            {
                return;
            }


            var rowsToMove = selectedIndexes.Select(sourceView.GetDataRow).ToArray();
            List<LISDTO> listMoved = new List<LISDTO>();
            var eventArg =
                new MovingRelationEventArgs(
                    DataRowConverter.ConvertRows<T>(rowsToMove).Cast<LISDTO>().ToList());
            // The handler may cancel or edit ToMove. From here on only ToMove is used, so rows a
            // handler drops stay in the source.
            RelationMoving?.Invoke(ownerForm, eventArg);

            if (eventArg.Cancel)
                return;


            // The limit counts the rows in ToMove, not the original selection.
            if (rowLimit != -1 && (eventArg.ToMove.Count() + dtSmall.Select().Count()) <= rowLimit ||
                rowLimit == -1)
            {
                dtSmall.Merge(eventArg.ToMove.ConvertToDataTable());
                foreach (var id in eventArg.ToMove)
                {
                    // Source rows are found by Id rather than by handle, because ToMove holds DTOs
                    // and not grid rows.
                    string searchString = $@"Id={id.Id}";
                    var dtRemove = dt.Select(searchString).FirstOrDefault();
                    if (dtRemove != null) dt.Rows.Remove(dtRemove);
                }


                listMoved = eventArg.ToMove.ToList();

                // Commits the removals so the source table carries no pending deletions.
                if (dt != null)
                    dt.AcceptChanges();
            }
            else
            {
                InformationAboutMax();
            }

            // Raised even when the limit blocked the move, with an empty list in that case.
            RelationMoved?.Invoke(this, new MoveRelationEventArgs(listMoved));
        }

        void IRelationEngine.Reindex()
        {
            Reindex();
        }

        /// <summary>
        /// Moves the rows with the given ids from source to target, skipping any id not found in
        /// the source. The limit is checked once, against the target's count before any row moves,
        /// and not against the number of ids.
        /// </summary>
        public void SetRelated(IEnumerable<int> ids)
        {
            var dtTarget = targetGrid.DataSource as DataTable;
            var dtSource = sourceGrid.DataSource as DataTable;

            if (rowLimit != -1 && dtTarget.Select().Count() < rowLimit || rowLimit == -1)
            {
                foreach (var id in ids)
                {
                    string searchString = $@"Id={id}";
                    var row = dtSource.Select(searchString).FirstOrDefault();
                    if (row != null)
                    {
                        dtTarget.ImportRow(row);
                        dtSource.Rows.Remove(row);
                    }
                }
            }
            else
            {
                InformationAboutMax();
            }
        }

        /// <summary>
        /// Removes the rows with the given ids from the source only; ids without a row are ignored.
        /// </summary>
        public void RemoveRowsFromPrimary(IEnumerable<int> ids)
        {
            var dtSource = sourceGrid.DataSource as DataTable;
            foreach (var id in ids)
            {
                string searchString = $@"Id={id}";
                var row = dtSource.Select(searchString).FirstOrDefault();
                if (row != null) dtSource.Rows.Remove(row);
            }
        }

        bool IRelationEngine.HasChanges()
        {
            return AllowMove;
        }

        /// <summary>
        /// Moves the selected target rows back to the source after RelationMoveStarting, with no
        /// limit check.
        /// </summary>
        public void Undo()
        {
            int[] selectedIndexes = targetView.GetSelectedRows();
            if (!selectedIndexes.Any()) return;

            var eventArg = new MovingRelationEventArgs(
                DataRowConverter.ConvertRows<T>(selectedIndexes.Select(targetView.GetDataRow).ToList())
                    .Cast<LISDTO>().ToList());

            RelationMoveStarting?.Invoke(ownerForm, eventArg);

            if (eventArg.Cancel)
                return;

            var dtSource = sourceGrid.DataSource as DataTable;
            // The rows kept in the target are computed from the selection, while the rows added to
            // the source come from ToMove.
            var rowsToLeave = ((targetGrid.DataSource as DataTable)?.Select() ?? Array.Empty<DataRow>())
                .Except(selectedIndexes.Select(targetView.GetDataRow))
                .ToArray();

            using (var dtLeft = rowsToLeave.Any() ? rowsToLeave.CopyToDataTable() : new DataTable())
            {
                var dtTarget = targetGrid.DataSource as DataTable;
                if (dtTarget != null)
                {
                    // The target is rebuilt from copies of the kept rows instead of having the
                    // selected rows deleted from it.
                    dtTarget.Clear();
                    dtTarget.Merge(dtLeft);
                    dtSource?.Merge(eventArg.ToMove.ConvertToDataTable());
                }

                var listMoved = eventArg.ToMove.ToList();
                // Raised even when the target has no DataTable bound.
                RelationMoveCompleted?.Invoke(this, new MoveRelationEventArgs(listMoved));
            }
        }

        /// <summary>
        /// Moves every target row that passes the target view's filter back to the source; with no
        /// filter the whole target is emptied. It mirrors Start without the row limit.
        /// </summary>
        public void Redo()
        {
            var dtSource = sourceGrid.DataSource as DataTable;
            var dtTarget = targetGrid.DataSource as DataTable;

            if (dtSource != null && dtTarget != null)
            {
                var conditionExpression = targetView.ActiveFilterCriteria;
                var filterCriterry = CriteriaToWhereClauseHelper.GetDataSetWhere(conditionExpression);

                var rowsToMove = dtTarget.Select(filterCriterry);

                if (!rowsToMove.Any()) return;

                using (var dt2 = rowsToMove.CopyToDataTable())
                {
                    dtSource.Merge(dt2);
                }

                if (conditionExpression != null)
                {
                    var filterCriterryNew = CriteriaToWhereClauseHelper.GetDataSetWhere(targetView.ActiveFilterCriteria.Not());
                    var rowsToLast = dtTarget.Select(filterCriterryNew);
                    if (rowsToLast.Length != 0)
                    {
                        var newDt = rowsToLast.CopyToDataTable();
                        dtTarget.Clear();
                        dtTarget.Merge(newDt);
                        newDt.Dispose();
                        // Each branch returns as soon as the target holds only the rows that
                        // failed the filter, or nothing.
                        return;
                    }

                    dtTarget.Clear();
                    return;
                }

                dtTarget.Clear();
            }
        }

        /// <summary>
        /// Moves the single selected target row up one position in the table. Single throws when
        /// several rows are selected, and nothing happens when the row is already first.
        /// </summary>
        public void Rebuild()
        {
            if (targetView.GetSelectedRows().Length == 0) return;

            int rowHandle = targetView.GetSelectedRows().Single();
            if (rowHandle == 0) return;

            var table = targetView.GridControl.DataSource as DataTable;
            int rowIndex = targetView.GetDataSourceRowIndex(rowHandle);
            if (rowIndex == 0) return;

            // A fresh row carries the values because the original is removed before reinsertion.
            // For example, index 3 is reinserted at 2 and handle 2 is then selected.
            var row = table.Rows[rowIndex];
            var newRow = table.NewRow();
            newRow.ItemArray = row.ItemArray;
            table.Rows.Remove(row);
            table.Rows.InsertAt(newRow, rowIndex - 1);
            targetView.SelectRow(rowHandle - 1);
        }

        /// <summary>
        /// Moves the single selected target row down one position; nothing happens when its handle
        /// is the last one.
        /// </summary>
        public void Connect()
        {
            if (targetView.GetSelectedRows().Length == 0) return;

            int rowHandle = targetView.GetSelectedRows().Single();
            var table = targetView.GridControl.DataSource as DataTable;
            if (rowHandle == table.Rows.Count - 1) return;

            int rowIndex = targetView.GetDataSourceRowIndex(rowHandle);
            var row = table.Rows[rowIndex];
            var newRow = table.NewRow();
            newRow.ItemArray = row.ItemArray;
            table.Rows.Remove(row);
            table.Rows.InsertAt(newRow, rowIndex + 1);
            targetView.SelectRow(rowHandle + 1);
        }

        private void InitializeDragAndDrop()
        {
            var behavior = behaviorManager.GetBehavior<DragDropBehavior>(targetView);
            behavior.DragDrop += OnDragDrop;
            behavior.DragOver += OnDragOver;
        }

        /// <summary>
        /// Decides how a drop onto the target grid would be shown while the drag is in progress.
        /// </summary>
        private void OnDragOver(object sender, DragOverEventArgs e)
        {
            var view = e.Target as GridView;

            if (view.RowCount > 0)
            {
                // The first dragged handle tells the dragged row apart from the others, so
                // hovering over it stops auto-scroll.
                int sourceRowHandle = (e.Data as int[])[0];
                var mousePos = view.GridControl.PointToClient(e.Location);
                var hitInfo = view.CalcHitInfo(mousePos);

                if (hitInfo.InRow && hitInfo.RowHandle != sourceRowHandle)
                {
                    Direction = MouseDirection(GridViewInfo(view), mousePos);
                }
                else if (hitInfo.InRow && hitInfo.RowHandle == sourceRowHandle)
                {
                    Direction = ScrollDirection.None;
                }

                // With rows present, the insert position, indicator, action and cursor are taken
                // from the grid's standard drag-over calculation.
                var args = DragOverGridEventArgs.GetDragOverGridEventArgs(e);
                e.InsertType = args.InsertType;
                e.InsertIndicatorLocation = args.InsertIndicatorLocation;
                e.Action = args.Action;
                Cursor.Current = args.Cursor;
                args.Handled = true;
                return;
            }

            // An empty target shows one indicator over the whole rows area, below the column
            // header and group panel. With bounds 300 high, a header of 20 and no group panel, the
            // indicator is 280 high and starts 20 pixels down. AsChild makes MoveRowsBetweenGrids
            // insert at index 0.
            var viewInfo = GridViewInfo(view);
            Cursor.Current = Cursors.Cross;
            e.InsertType = InsertType.AsChild;
            e.InsertIndicatorSize = new Size(viewInfo.Bounds.Width,
                viewInfo.Bounds.Height - viewInfo.ViewRects.ColumnPanelActual.Height - viewInfo.ViewRects.GroupPanel.Height);
            e.InsertIndicatorLocation = view.GridControl.PointToScreen(new Point(viewInfo.Bounds.X,
                viewInfo.Bounds.Y + viewInfo.ViewRects.ColumnPanelActual.Height + viewInfo.ViewRects.GroupPanel.Height));
            e.Handled = true;
        }

        private void OnDragDrop(object sender, DragDropEventArgs e)
        {
            var targetGridView = e.Target as GridView;
            var sourceGridView = e.Source as GridView;

            // A drop the drag-over step rejected does nothing.
            if (e.Action == DragDropActions.None) return;

            // A drop coming from the other grid is a relation move; a drop from the target itself
            // only reorders the target.
            if (targetGridView != sourceGridView)
            {
                MoveRowsBetweenGrids(e);
                return;
            }

            ReorderRows(e);
        }

        private void ReorderRows(DragDropEventArgs e)
        {
            var targetGridView = e.Target as GridView;
            var sourceGridView = e.Source as GridView;
            var sourceTable = sourceGridView.GridControl.DataSource as DataTable;
            var hitPoint = targetGridView.GridControl.PointToClient(Cursor.Position);
            var hitInfo = targetGridView.CalcHitInfo(hitPoint);
            // Handles of every dragged row, in drag order.
            int[] sourceHandles = e.GetData<int[]>();
            int targetRowHandle = hitInfo.RowHandle;
            int targetRowIndex = targetGridView.GetDataSourceRowIndex(targetRowHandle);

            // Rows are collected before any change so that the handle-to-index mapping still
            // holds.
            var draggedRows = new List<DataRow>();
            foreach (int sourceHandle in sourceHandles)
            {
                int oldRowIndex = sourceGridView.GetDataSourceRowIndex(sourceHandle);
                draggedRows.Add(sourceTable.Rows[oldRowIndex]);
            }

            int newRowIndex;
            switch (e.InsertType)
            {
                case InsertType.Before:
                    // The rows go in from the last to the first, each in front of the one placed
                    // before it. Removing a row that lies above the insert point shifts that point
                    // up by one. Example: dragging index 1 before index 4 inserts at 3.
                    newRowIndex = targetRowIndex;
                    for (int i = draggedRows.Count - 1; i >= 0; i--)
                    {
                        var oldRow = draggedRows[i];
                        var newRow = sourceTable.NewRow();
                        newRow.ItemArray = oldRow.ItemArray;
                        if (sourceTable.Rows.IndexOf(oldRow) < newRowIndex) newRowIndex--;
                        sourceTable.Rows.Remove(oldRow);
                        sourceTable.Rows.InsertAt(newRow, newRowIndex);
                    }
                    break;
                case InsertType.After:
                    // The rows go in from the first to the last, each right after the one placed
                    // before it, starting at the target. Removing a row at or above that row
                    // shifts it up by one. Example: dragging index 5 after index 2 inserts at 3.
                    newRowIndex = targetRowIndex;
                    for (int i = 0; i < draggedRows.Count; i++)
                    {
                        var oldRow = draggedRows[i];
                        var newRow = sourceTable.NewRow();
                        newRow.ItemArray = oldRow.ItemArray;
                        if (sourceTable.Rows.IndexOf(oldRow) <= newRowIndex) newRowIndex--;
                        sourceTable.Rows.Remove(oldRow);
                        sourceTable.Rows.InsertAt(newRow, ++newRowIndex);
                    }
                    break;
            }

            // Stops any auto-scroll left over from the drag and selects the row under the drop
            // point.
            Direction = ScrollDirection.None;
            targetGridView.FocusedRowHandle = targetRowHandle;
            targetGridView.SelectRow(targetRowHandle);
            e.Handled = true;
        }

        /// <summary>
        /// Moves dragged source rows into the target at the drop position, after RelationMoving,
        /// and within the row limit.
        /// </summary>
        private void MoveRowsBetweenGrids(DragDropEventArgs e)
        {
            var targetGridView = e.Target as GridView;
            var sourceGridView = e.Source as GridView;
            var sourceTable = sourceGridView.GridControl.DataSource as DataTable;
            var targetTable = targetGridView.GridControl.DataSource as DataTable;
            var hitPoint = targetGridView.GridControl.PointToClient(Cursor.Position);
            var hitInfo = targetGridView.CalcHitInfo(hitPoint);
            int[] sourceHandles = e.GetData<int[]>();
            int targetRowHandle = hitInfo.RowHandle;
            int targetRowIndex = targetGridView.GetDataSourceRowIndex(targetRowHandle);

            var draggedRows = new List<DataRow>();
            foreach (int sourceHandle in sourceHandles)
            {
                draggedRows.Add(sourceGridView.GetDataRow(sourceHandle));
            }

            var eventArg = new MovingRelationEventArgs(DataRowConverter.ConvertRows<T>(draggedRows).Cast<LISDTO>().ToList());
            RelationMoving?.Invoke(ownerForm, eventArg);

            if (eventArg.Cancel)
                return;

            // The rows are rebuilt from ToMove, so a handler that edits the list changes what is
            // inserted and counted.
            draggedRows.Clear();
            foreach (DataRow row in eventArg.ToMove.Cast<T>().ToList().ConvertToDataTable().Rows)
            {
                draggedRows.Add(row);
            }

            List<T> entities = DataRowConverter.ConvertRows<T>(draggedRows);

            if (rowLimit != -1 && draggedRows.Count + targetTable.Select().Count() <= rowLimit || rowLimit == -1)
            {
                switch (e.InsertType)
                {
                    case InsertType.Before:
                        // Inserting from last to first at the same index keeps drag order.
                        // Dropping A and B before index 2 puts B at 2 and then A at 2, giving A,
                        // B.
                        for (int i = draggedRows.Count - 1; i >= 0; i--)
                        {
                            MoveRow(sourceTable, targetTable, draggedRows, targetRowIndex, i);
                        }
                        break;
                    case InsertType.After:
                        // Same as Before, but the rows go in one place after the target row.
                        for (int i = draggedRows.Count - 1; i >= 0; i--)
                        {
                            MoveRow(sourceTable, targetTable, draggedRows, targetRowIndex + 1, i);
                        }
                        break;
                    case InsertType.AsChild:
                        // Each row goes in at index 0 in drag order, so dragging A then B leaves B
                        // above A at the top.
                        for (int i = 0; i < draggedRows.Count; i++)
                        {
                            MoveRow(sourceTable, targetTable, draggedRows, 0, i);
                        }
                        break;
                }

                // Marked handled even when the limit blocks the move, so the grid performs no
                // default drop.
                e.Handled = true;
                RelationMoved?.Invoke(this, new MoveRelationEventArgs(entities.Cast<LISDTO>().ToArray()));
                return;
            }

            e.Handled = true;
            InformationAboutMax();
        }

        /// <summary>
        /// Inserts a copy of the row's values into the target at insertIndex, then removes the
        /// source row with the same Id. The given row belongs to a separate table, so it has to be
        /// matched by Id.
        /// </summary>
        private static void MoveRow(DataTable fromTable, DataTable toTable, List<DataRow> rows, int insertIndex, int rowIndex)
        {
            var row = rows[rowIndex];
            var newRow = toTable.NewRow();
            newRow.ItemArray = row.ItemArray;
            toTable.Rows.InsertAt(newRow, insertIndex);

            string searchString = @"Id=" + row[@"Id"]?.ToString();
            var dtRemove = fromTable.Select(searchString).FirstOrDefault();
            if (dtRemove != null) fromTable.Rows.Remove(dtRemove);
        }

        /// <summary>
        /// Replaces the target's data with items and clears sorting and selection on both grids; it
        /// returns this for chaining.
        /// </summary>
        public IDtoQuery2<T> AddRange(List<T> items)
        {
            targetGrid.DataSource = items.ConvertToDataTable();
            ClearSortingAndSelection();
            return this;
        }

        private void ClearSortingAndSelection()
        {
            sourceView.ClearSorting();
            sourceView.ClearSelection();
            targetView.ClearSorting();
            targetView.ClearSelection();
        }

        /// <summary>
        /// Мапинг полей соответсвий
        /// </summary>
        /// <param name="handlerSetRelation"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public IDtoQuery2<T> SortBy(Action<GridColumnConfigurator<T>> handlerSetRelation, ColumnSortOrder sortOrder = ColumnSortOrder.Descending)
        {
            // Lets the caller set up the source grid's columns and then makes sure an Id column
            // exists.
            GridColumnConfigurator<T> gridViewRelationInfo = new GridColumnConfigurator<T>(sourceGrid, sourceView);
            handlerSetRelation(gridViewRelationInfo);
            gridViewRelationInfo.EnsureIdColumn();
            sourceSortOrder = sortOrder;
            return this;
        }

        public IDtoQuery2<T> ThenSortBy(Action<GridColumnConfigurator<T>> handlerSetRelation, ColumnSortOrder sortOrder = ColumnSortOrder.Descending)
        {
            // Configures the target grid. The stored order decides how LoadData sorts the target
            // rows.
            GridColumnConfigurator<T> gridViewRelationInfo = new GridColumnConfigurator<T>(targetGrid, targetView);
            handlerSetRelation(gridViewRelationInfo);
            gridViewRelationInfo.EnsureIdColumn();
            targetSortOrder = sortOrder;
            return this;
        }

        public void Disconnect()
        {
            // Shows the source view through GridReportPrinter, parented to the owner form.
            var printer = new GridReportPrinter<T>(sourceView);
            printer.ShowGrid(ownerForm, GridDataSourceType.DataTable, null);
        }

        public void Flush()
        {
            // Shows the target view through GridReportPrinter, parented to the owner form.
            var printer = new GridReportPrinter<T>(targetView);
            printer.ShowGrid(ownerForm, GridDataSourceType.DataTable, null);
        }

        /// <summary>
        /// Off selects every source row; any other state selects every target row.
        /// </summary>
        public void ApplyAction(ToggleState2 state)
        {
            if (state == ToggleState2.Off)
            {
                sourceView.SelectAll();
                return;
            }

            targetView.SelectAll();
        }

        /// <summary>
        /// Off clears the source selection; any other state clears the target selection.
        /// </summary>
        public void ReverseAction(ToggleState2 state)
        {
            if (state == ToggleState2.Off)
            {
                sourceView.ClearSelection();
                return;
            }

            targetView.ClearSelection();
        }

        /// <summary>
        /// Takes the selected ids of one side. If SelectionChanged has a handler, it receives the
        /// ids and nothing else happens.
        /// </summary>
        public void QueueAction(ToggleState2 state)
        {
            var formType = typeof(TForm);
            IEnumerable<int> all = state == ToggleState2.Off ? PrimarySelectedIds : SecondarySelectedIds;

            var handler = SelectionChanged;
            if (handler != null)
            {
                handler.Invoke(this, all);
                return;
            }

            SplashHelper.ShowSplashForm(ownerForm, true, true,
                ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591),
                false, false, ParentFormState.Unlocked);

            // Only TForm's direct base type is compared. A GridForm receives the ids as its
            // selection, and an EntityEditForm receives them as a filter.
            if (formType.BaseType == typeof(GridForm))
            {
                using (var gridForm = (GridForm)Activator.CreateInstance(formType))
                {
                    if (all.Any())
                    {
                        gridForm.Content.SetSelectedIds(all.ToList());
                    }

                    // The splash is closed before the modal dialog opens, which would otherwise
                    // block until the dialog closes.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(gridForm, ownerForm);
                }
            }
            else if (formType.BaseType == typeof(EntityEditForm))
            {
                using (var editForm = (EntityEditForm)Activator.CreateInstance(formType))
                {
                    if (all.Any())
                    {
                        editForm.DialogHost.ApplyFilter(all.ToList());
                    }

                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(editForm, ownerForm);
                }
            }
        }

        /// <summary>
        /// Ids of the selected target rows. NotLoadedObject placeholders for rows whose data is not
        /// loaded yet are skipped.
        /// </summary>
        public IEnumerable<int> SecondarySelectedIds
        {
            get
            {
                var ids = new List<int>();
                foreach (var rowHandle in targetView.GetSelectedRows().ToList())
                {
                    var value = targetView.GetRowCellValue(rowHandle, @"Id");
                    if (!(value is NotLoadedObject))
                        ids.Add((int)value);
                }

                return ids;
            }
        }

        /// <summary>
        /// Ids of the selected source rows, skipping NotLoadedObject placeholders in the same way.
        /// </summary>
        public IEnumerable<int> PrimarySelectedIds
        {
            get
            {
                var ids = new List<int>();
                foreach (var rowHandle in sourceView.GetSelectedRows().ToList())
                {
                    var value = sourceView.GetRowCellValue(rowHandle, @"Id");
                    if (!(value is NotLoadedObject))
                        ids.Add((int)value);
                }

                return ids;
            }
        }

        /// <summary>
        /// A double-click on a source row moves all selected source rows, not just the clicked one,
        /// with the same event, limit and Id-based removal as Stop.
        /// </summary>
        private void OnDoubleClickToChild(object sender, EventArgs e)
        {
            var ee = e as DevExpress.Utils.DXMouseEventArgs;
            var view = sender as GridView;
            var hi = view.CalcHitInfo(ee.Location);
            List<LISDTO> listMoved = new List<LISDTO>();

            if (hi.InRow || hi.InRowCell)
            {
                var dt = targetGrid.DataSource as DataTable;

                var rowsToMove =
                    sourceView.GetSelectedRows().Select(sourceView.GetDataRow).ToList();

                var eventArg = new MovingRelationEventArgs(DataRowConverter.ConvertRows<T>(rowsToMove).Cast<LISDTO>().ToList());

                RelationMoving?.Invoke(ownerForm, eventArg);

                if (eventArg.Cancel)
                    return;

                if (rowLimit != -1 && (eventArg.ToMove.Count() + dt.Select().Count()) <= rowLimit || rowLimit == -1)
                {
                    dt.Merge(eventArg.ToMove.ConvertToDataTable());

                    var dtSmall = sourceGrid.DataSource as DataTable;

                    foreach (var id in eventArg.ToMove)
                    {
                        string searchString = $@"Id={id.Id}";
                        var dtRemove = dtSmall.Select(searchString).FirstOrDefault();
                        if (dtRemove != null) dtSmall.Rows.Remove(dtRemove);
                    }

                    listMoved = eventArg.ToMove.ToList();
                    dtSmall?.AcceptChanges();
                }
                else
                {
                    InformationAboutMax();
                }
            }

            // Raised even when the click missed a row or the limit blocked the move, with an empty
            // list in those cases.
            RelationMoved?.Invoke(this, new MoveRelationEventArgs(listMoved));
        }

        /// <summary>
        /// A double-click on a target row moves all selected target rows back to the source. This
        /// direction raises RelationMoveStarting and RelationMoveCompleted and has no limit check.
        /// </summary>
        private void OnDoubleClickToParent(object sender, EventArgs e)
        {
            var ee = e as DevExpress.Utils.DXMouseEventArgs;
            var view = sender as GridView;
            var hi = view.CalcHitInfo(ee.Location);
            List<LISDTO> listMoved = new List<LISDTO>();

            if (hi.InRow || hi.InRowCell)
            {
                var dt = sourceGrid.DataSource as DataTable;

                var rowsToMove =
                    targetView.GetSelectedRows().Select(targetView.GetDataRow).ToList();

                var eventArg = new MovingRelationEventArgs(DataRowConverter.ConvertRows<T>(rowsToMove).Cast<LISDTO>().ToList());

                RelationMoveStarting?.Invoke(ownerForm, eventArg);

                if (eventArg.Cancel)
                    return;

                var dtSmall = targetGrid.DataSource as DataTable;

                dt.Merge(eventArg.ToMove.ConvertToDataTable());

                foreach (var id in eventArg.ToMove)
                {
                    string searchString = $@"Id={id.Id}";
                    var dtRemove = dtSmall.Select(searchString).FirstOrDefault();
                    if (dtRemove != null) dtSmall.Rows.Remove(dtRemove);
                }

                dtSmall?.AcceptChanges();
                listMoved = eventArg.ToMove.ToList();
                // Completed is raised only when a row was hit and the move went ahead.
                RelationMoveCompleted?.Invoke(this, new MoveRelationEventArgs(listMoved));
            }
        }

        /// <summary>
        /// Ids of every target row, ignoring the view's filter.
        /// </summary>
        public int[] GetIds()
        {
            return ((targetGrid.DataSource as DataTable).Select().Select(r => r.Field<int>(@"Id"))).ToArray();
        }

        /// <summary>
        /// Every target row as a DTO; empty when no table is bound.
        /// </summary>
        public IEnumerable<LISDTO> GetAll()
        {
            var data = targetGrid.DataSource as DataTable;
            if (data != null)
                return DataRowConverter.ConvertRows<T>(data.Select());
            return Enumerable.Empty<LISDTO>();
        }

        /// <summary>
        /// Only the target rows that pass the view's active filter.
        /// </summary>
        public IEnumerable<LISDTO> GetRelations()
        {
            var filter = CriteriaToWhereClauseHelper.GetDataSetWhere(targetView.ActiveFilterCriteria);
            return DataRowConverter.ConvertRows<T>((targetGrid.DataSource as DataTable).Select(filter));
        }

        /// <summary>
        /// Получить все элементы
        /// </summary>
        public IEnumerable<LISDTO> GetAllPrimaryItems()
        {
            // Read from the repository on each call, not from the cached _primaryElements.
            return _getRelationEntitiesContext.GetPrimaryAllElements();
        }

        /// <summary>
        /// Проверка, что данные в таках загружены
        /// </summary>
        public bool IsLoaded => _loadTask?.IsCompleted == true && sourceGrid.DataSource != null && targetGrid.DataSource != null;

        /// <summary>
        /// Runs LoadData on the thread pool. LoadData touches only the repository and fields, never
        /// the grids.
        /// </summary>
        internal void Reindex()
        {
            _loadTask = Task.Run(() => LoadData());
        }

        /// <summary>
        /// Blocks the calling thread until the load finishes, then binds both tables and records
        /// the checksum baseline. The returned task is already complete, and an exception from
        /// LoadData surfaces through Wait.
        /// </summary>
        public Task RunAsync()
        {
            _loadTask.Wait();
            sourceGrid.DataSource = _dtParent;
            sourceView.ClearSelection();
            targetGrid.DataSource = _dtChild;
            targetView.ClearSorting();
            targetView.ClearSelection();
            CheckSumChild();
            return _loadTask;
        }

        private void LoadData()
        {
            // Ids that are currently related. They decide which elements land on which side.
            var foreignIdsUsed = _getRelationEntitiesContext.GetForeignIds();

            _primaryElements = _getRelationEntitiesContext.GetPrimaryAllElements().ToList();
            // The source gets every element whose Id is not related, narrowed by the Where
            // expression when one is set.
            var unusedPrimaryElements = _conditionExpression2 != null
                ? _primaryElements
                    .Where(r => !foreignIdsUsed.Contains(r.Id))
                    .Where(_conditionExpression2.Compile())
                    .ToList()
                : _primaryElements
                    .Where(r => !foreignIdsUsed.Contains(r.Id)).ToList();
            _dtParent = unusedPrimaryElements.ConvertToDataTable();

            // The target maps each related id to its element in id order and drops ids with no
            // element. SingleOrDefault throws if two elements share an Id. The FilterOut
            // expression is applied when set.
            var dtForeign = _conditionExpression != null
                ? foreignIdsUsed.Select(r => _primaryElements.SingleOrDefault(x => x.Id == r))
                    .Where(r => r != null)
                    .Where(_conditionExpression.Compile())
                : foreignIdsUsed.Select(r => _primaryElements.SingleOrDefault(x => x.Id == r))
                    .Where(r => r != null);

            var exteptionResult = new List<T>();

            // The target order comes from ThenSortBy's order, with SortByKey's key or Id. For
            // related ids [5, 2, 9] in Descending order with no key, the result is 9, 5, 2. None
            // keeps id order unless a key is set.
            switch (targetSortOrder)
            {
                case ColumnSortOrder.None:
                    exteptionResult = _conditionSort != null
                        ? dtForeign.OrderBy(_conditionSort.Compile()).ToList()
                        : dtForeign.ToList();
                    break;
                case ColumnSortOrder.Ascending:
                    exteptionResult = _conditionSort != null
                        ? dtForeign.OrderBy(_conditionSort.Compile()).ToList()
                        : dtForeign.OrderBy(r => r.Id).ToList();
                    break;
                case ColumnSortOrder.Descending:
                    exteptionResult = _conditionSort != null
                        ? dtForeign.OrderByDescending(_conditionSort.Compile()).ToList()
                        : dtForeign.OrderByDescending(r => r.Id).ToList();
                    break;
            }

            _dtChild = exteptionResult.ConvertToDataTable();
        }

        /// <summary>
        /// Keeps the current target ids, reloads synchronously from the repository, then moves
        /// those ids back out of the new source so that assignments not yet saved survive the
        /// reload. SetRelated's limit check applies.
        /// </summary>
        public void Normalize()
        {
            var arrayIds = GetIds();
            Reindex();
            RunAsync();
            SetRelated(arrayIds);
        }

        /// <summary>
        /// Rebuilds one side from the cached elements using the target's current ids; it returns
        /// when nothing has been loaded. The rebuilt target follows the cache's order, not its
        /// previous row order.
        /// </summary>
        public void ProcessAction(ToggleState2 state)
        {
            if (_primaryElements == null) return;
            int[] ids = GetIds();

            if (state == ToggleState2.Off)
            {
                var sourceItems = _conditionExpression2 != null
                    ? _primaryElements
                        .Where(r => !ids.Contains(r.Id))
                        .Where(_conditionExpression2.Compile())
                        .ToList()
                    : _primaryElements
                        .Where(r => !ids.Contains(r.Id)).ToList();
                _dtParent = sourceItems.ConvertToDataTable();
                sourceGrid.DataSource = _dtParent;
                return;
            }

            var targetItems = _conditionExpression != null
                ? _primaryElements
                    .Where(r => ids.Contains(r.Id))
                    .Where(_conditionExpression.Compile())
                    .ToList()
                : _primaryElements
                    .Where(r => ids.Contains(r.Id)).ToList();
            _dtChild = targetItems.ConvertToDataTable();
            targetGrid.DataSource = _dtChild;
        }

        /// <summary>
        /// Redo first moves the filtered target rows to the source; with no target filter that
        /// empties the target. Both sides are then rebuilt from the cache.
        /// </summary>
        public void Purge()
        {
            Redo();
            ProcessAction(ToggleState2.Off);
            ProcessAction(ToggleState2.On);
            ClearSortingAndSelection();
        }

        /// <summary>
        /// Drops the ids from the cache and rebuilds both grids, so those elements leave both
        /// sides.
        /// </summary>
        public void Attach(IEnumerable<int> ids)
        {
            _primaryElements?.RemoveAll(r => ids.Contains(r.Id));
            ProcessAction(ToggleState2.Off);
            ProcessAction(ToggleState2.On);
        }

        public void SetFilter(Expression<Func<T, bool>> conditionExpression)
        {
            // One expression is used for both the source and the target before both are rebuilt.
            _conditionExpression2 = _conditionExpression = conditionExpression;
            ProcessAction(ToggleState2.Off);
            ProcessAction(ToggleState2.On);
        }

        /// <summary>
        /// Clears both expressions and rebuilds both sides from the cache.
        /// </summary>
        public void Prepare()
        {
            _conditionExpression2 = _conditionExpression = null;
            ProcessAction(ToggleState2.Off);
            ProcessAction(ToggleState2.On);
        }

        public void Refresh()
        {
            // Skipped until the load task has finished and both grids are bound.
            if (IsLoaded)
            {
                Purge();
            }
        }

        /// <summary>
        /// Сброс фильтров
        /// </summary>
        /// <param name="state"> Какой поток чистим</param>
        public void RemoveAction(ToggleState2 state)
        {
            if (state == ToggleState2.Off)
            {
                // Drops the sort and clears the auto-filter row value of every source column.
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

        public void SkipAction(ToggleState2 state)
        {
            if (state == ToggleState2.Off)
            {
                sourceView.ClearSorting();
                // Leaves the source sorted only by Id, highest first.
                sourceView.Columns[@"Id"].SortOrder = ColumnSortOrder.Descending;
                return;
            }

            targetView.ClearSorting();
            targetView.Columns[@"Id"].SortOrder = ColumnSortOrder.Descending;
        }

        /// <summary>
        /// Merges copies of both tables into a new table and converts every row, so elements from
        /// both sides are returned.
        /// </summary>
        public IEnumerable<ENTITY> GetItems<ENTITY>() where ENTITY : LISDTO
        {
            var firstDt = sourceGrid.DataSource as DataTable;
            var secondDt = targetGrid.DataSource as DataTable;
            DataTable resultDt = new DataTable();
            resultDt.Merge(firstDt);
            resultDt.Merge(secondDt);
            return DataRowConverter.ConvertRows<ENTITY>(resultDt.Select());
        }

        /// <summary>
        /// Source rows converted to ENTITY.
        /// </summary>
        public IEnumerable<ENTITY> GetPending<ENTITY>() where ENTITY : LISDTO
        {
            return DataRowConverter.ConvertRows<ENTITY>((sourceGrid.DataSource as DataTable).Select());
        }

        /// <summary>
        /// Target rows converted to ENTITY; GetAll&lt;ENTITY&gt; returns the same set.
        /// </summary>
        public IEnumerable<ENTITY> GetActive<ENTITY>() where ENTITY : LISDTO
        {
            return DataRowConverter.ConvertRows<ENTITY>((targetGrid.DataSource as DataTable).Select());
        }

        public IEnumerable<ENTITY> GetAll<ENTITY>() where ENTITY : LISDTO
        {
            return DataRowConverter.ConvertRows<ENTITY>((targetGrid.DataSource as DataTable).Select());
        }

        /// <summary>
        /// The target's DataRows as objects, with no conversion.
        /// </summary>
        public IEnumerable<object> GetSecondaryObjects()
        {
            return (targetGrid.DataSource as DataTable).AsEnumerable();
        }

        /// <summary>
        /// Makes the target hold exactly the listed ids, moving rows in both directions. For
        /// example, a target of {1, 2}, a source of {3, 4} and ids [2, 3] give a target of {2, 3}
        /// and a source of {4, 1}.
        /// </summary>
        public void SetOrder(IEnumerable<int> idsFromSearch)
        {
            // With no ids, Redo moves the filtered target rows back and the checksum is taken
            // again.
            if (idsFromSearch.Count() == 0)
            {
                Redo();
                CheckSumChild();
                return;
            }

            var dtSourceAll = sourceGrid.DataSource as DataTable;
            var dtTargetAll = targetGrid.DataSource as DataTable;

            var neeedToShowElements = dtSourceAll.Select().Where(x => idsFromSearch.Contains(x.Field<int>(@"Id"))).ToList();
            if (neeedToShowElements.Any())
            {
                // Rows are copied into the other table before removal, because removal detaches
                // them from their own table.
                using (var dtShow = neeedToShowElements.CopyToDataTable())
                {
                    dtTargetAll.Merge(dtShow);
                }

                foreach (var element in neeedToShowElements)
                {
                    dtSourceAll.Rows.Remove(element);
                }
            }

            var neeedToHideElements = dtTargetAll.Select().Where(x => !idsFromSearch.Contains(x.Field<int>(@"Id"))).ToList();
            if (neeedToHideElements.Any())
            {
                using (var dtHide = neeedToHideElements.CopyToDataTable())
                {
                    dtSourceAll.Merge(dtHide);
                }

                foreach (var element in neeedToHideElements)
                {
                    dtTargetAll.Rows.Remove(element);
                }
            }

            sourceView.ClearSelection();
            targetView.ClearSelection();

            // The new checksum makes this arrangement the baseline, so IsComplete does not report
            // it as unsaved.
            CheckSumChild();
        }

        /// <summary>
        /// Создать контрольную сумму
        /// </summary>
        private void CheckSumChild()
        {
            // Hashes a dump of the target grid's control tree; IsComplete compares against this
            // hash.
            _checksum = Checksum.GetCheckSum(WinFormsHelpers.DumpControlTree(targetGrid));
        }

        /// <summary>
        /// Проверить, были ли изменения
        /// </summary>
        /// <returns></returns>
        public bool IsComplete()
        {
            // An unchanged hash returns true without asking. Otherwise the user confirms leaving
            // unsaved changes, and only Yes returns true.
            var currentCheckSum = Checksum.GetCheckSum(WinFormsHelpers.DumpControlTree(targetGrid));
            if (currentCheckSum == _checksum) return true;

            return MessageDialogs.ShowMessage(() => Resources.UnsavedChangedCloseConfirmation,
                ReviewStage.Approved, MessageBoxButtons.YesNo, "", ownerForm) == DialogResult.Yes;
        }

        /// <summary>
        /// Redo runs first, moving the filtered target rows back. Source rows with the given ids
        /// are then returned in the order of idsFromSearch, so ids [7, 3] yield 7 before 3. No rows
        /// move.
        /// </summary>
        public IEnumerable<LISDTO> FindByIds(IEnumerable<int> idsFromSearch)
        {
            Redo();
            var primary = sourceGrid.DataSource as DataTable;
            if (primary != null)
                return DataRowConverter.ConvertRows<T>(primary.Select()
                    .Where(x => idsFromSearch.Contains(x.Field<int>(@"Id"))))
                    .OrderBy(r => idsFromSearch.ToList().IndexOf(r.Id));
            return Enumerable.Empty<LISDTO>();
        }

        public IList<LISDTO> FindRelations(string term)
        {
            // Binds the loaded tables first, waiting for the load if it is still running.
            if (!IsLoaded)
            {
                RunAsync();
            }

            var primary = sourceGrid.DataSource as DataTable;
            // The default predicate matches nothing. Column types other than string and int, or a
            // term that does not parse as int, therefore end with null.
            Func<DataRow, bool> filter = r => false;

            if (primary.Columns[_propertyNameForSearchText].DataType == typeof(string))
            {
                // Exact, case-sensitive equality with the term.
                filter = r => r.Field<string>(_propertyNameForSearchText) == term;
            }
            else
            {
                if (primary.Columns[_propertyNameForSearchText].DataType == typeof(int))
                {
                    if (int.TryParse(term, out var value))
                        filter = r => r.Field<int>(_propertyNameForSearchText) == value;
                }
            }

            IEnumerable<DataRow> rowsToMove = primary.Select().Where(filter);

            if (rowsToMove.Any())
            {
                // The rows are converted and copied before they are removed from the source.
                List<T> entities = DataRowConverter.ConvertRows<T>(rowsToMove);

                using (DataTable dt2 = rowsToMove.CopyToDataTable())
                {
                    (targetGrid.DataSource as DataTable).Merge(dt2);
                }

                foreach (var row in rowsToMove)
                {
                    primary.Rows.Remove(row);
                }

                return entities.Cast<LISDTO>().ToList();
            }

            // Null, not an empty list, signals no match.
            return null;
        }

        /// <summary>
        /// Установить свойство, которое будет сравниваться при поиске
        /// </summary>
        /// <param name="propertyNameForSearchText"></param>
        public void ResolveName(string propertyNameForSearchText)
        {
            // Null or empty input keeps the current search column.
            if (string.IsNullOrEmpty(propertyNameForSearchText))
                return;

            _propertyNameForSearchText = propertyNameForSearchText;
        }

        public IDtoQuery2<T> SortByKey(Expression<Func<T, int>> conditionSort)
        {
            // Sets the key LoadData uses to order the target, and marks the data as needing a
            // reload.
            _conditionSort = conditionSort;
            NeedsReload = true;
            return this;
        }

        public IDtoQuery2<T> Where(Expression<Func<T, bool>> conditionExpression)
        {
            // Sets the source filter; it takes effect at the next LoadData or ProcessAction.
            _conditionExpression2 = conditionExpression;
            return this;
        }

        public IDtoQuery2<T> FilterOut(Expression<Func<T, bool>> conditionExpression)
        {
            // Sets the target filter; it takes effect at the next LoadData or ProcessAction.
            _conditionExpression = conditionExpression;
            return this;
        }

        public bool NeedsReload
        {
            get => _isActiveConditionSortAsc;
            // Every assignment reaches the dirty callback, even when the value does not change.
            set
            {
                _isActiveConditionSortAsc = value;
                _actionIsDirty?.Invoke(_isActiveConditionSortAsc);
            }
        }

        public void DeleteRelation(int count)
        {
            // Sets the target row limit checked by every move into the target; -1 removes the
            // limit.
            rowLimit = count;
        }

        public void Dispose()
        {
            ownerForm = null;
            _primaryElements?.Clear();
            _primaryElements = null;
            _dtParent?.Clear();
            _dtParent = null;
            _dtChild?.Clear();
            _dtChild = null;
            // Disposes the grids and views passed into the constructor, so the caller must not use
            // them afterwards.
            sourceGrid?.Dispose();
            targetGrid?.Dispose();
            targetView?.Dispose();
            sourceView?.Dispose();

            _conditionExpression2 = null;
            _conditionExpression = null;

            targetSelectionChanged = null;
            sourceSelectionChanged = null;

            _conditionSort = null;
            _actionIsDirty = null;
            // Unhooks the timer so a pending tick no longer reaches this instance.
            _timer.Tick -= OnTimerEvent;
        }
    }
}
