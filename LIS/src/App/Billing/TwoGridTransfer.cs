/*
 * Moves DTO rows between two DevExpress grids, a source list and a target list, and keeps the
 * target ordered. Both grids must be bound to BindingList<TDTOEntity>, and every move reads those
 * lists from DataSource and changes them directly. Buttons, double-clicks and drag-and-drop on the
 * target view all go through the same lists, and most paths that add to the target check rowLimit
 * first. The query members rebuild either list from an Id-keyed cache of every item either list
 * has held, applying stored filters and a sort key. boundIds keeps the target ids from the last
 * AddRange or SetOrder, and HasChanges compares against it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressFormRelation.Engines;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    /// <summary>
    /// Works with two grids that must share the item type TDTOEntity. TForm is created with
    /// Activator in QueueAction, so it needs a public parameterless constructor.
    /// </summary>
    internal class TwoGridTransfer<TDTOEntity, TForm> : IRelationEngine, IDisposable, IDtoQuery2<TDTOEntity> where TDTOEntity : LISDTO where TForm : Form
    {
        readonly GridControl sourceGrid;

        readonly GridView sourceView;

        readonly GridControl targetGrid;

        readonly GridView targetView;

        readonly BehaviorManager behaviorManager;

        readonly Form ownerForm;

        Action<ValidationLevel> sourceSelectionChanged;

        Action<ValidationLevel> targetSelectionChanged;

        ColumnSortOrder targetSortOrder;

        ColumnSortOrder sourceSortOrder;

        /// <summary>
        /// Upper bound on target rows, or -1 for no limit. DeleteRelation sets it, and the add
        /// paths compare against it before moving anything.
        /// </summary>
        private int rowLimit = -1;

        public TwoGridTransfer(GridControl sourceGrid, GridControl targetGrid, BehaviorManager behaviorManager, Form ownerForm)
        {
            this.sourceGrid = sourceGrid;
            this.targetGrid = targetGrid;
            // Both MainViews are cast to GridView, and every handler and move below uses these
            // views.
            this.sourceView = sourceGrid.MainView as GridView;
            this.targetView = targetGrid.MainView as GridView;
            this.behaviorManager = behaviorManager;
            this.ownerForm = ownerForm;
            sourceView.SelectionChanged += SourceView_SelectionChanged;
            targetView.SelectionChanged += TargetView_SelectionChanged;
            targetView.DoubleClick += TargetView_DoubleClick;
            sourceView.DoubleClick += SourceView_DoubleClick;
            // Only the target view's DragDropBehavior gets handlers, so drops are handled only
            // when they land on the target grid, whether they come from the source grid or from
            // the target grid itself.
            InitializeGridsDragAndDrop();
        }

        private void TargetView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Maps the selection count to a level: exactly one row gives Warning, more than one
            // gives Error, and zero gives None. The source handler below uses the same mapping.
            ValidationLevel selectedRowEventArgs = targetView.SelectedRowsCount switch
            {
                1 => ValidationLevel.Warning,
                > 1 => ValidationLevel.Error,
                _ => ValidationLevel.None,
            };
            targetSelectionChanged?.Invoke(selectedRowEventArgs);
        }

        private void SourceView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ValidationLevel selectedRowEventArgs = sourceView.SelectedRowsCount switch
            {
                1 => ValidationLevel.Warning,
                > 1 => ValidationLevel.Error,
                _ => ValidationLevel.None,
            };
            sourceSelectionChanged?.Invoke(selectedRowEventArgs);
        }

        /// <summary>
        /// Replaces, rather than adds to, the callback that receives the target view's selection
        /// level.
        /// </summary>
        public void SubscribeLevel(Action<ValidationLevel> rightSelectedChange)
        {
            targetSelectionChanged = rightSelectedChange;
        }

        /// <summary>
        /// Despite the name, this sets the callback that receives the source view's selection
        /// level. Passing null turns it off.
        /// </summary>
        public void UnsubscribeLevel(Action<ValidationLevel> leftSelectedChange)
        {
            sourceSelectionChanged = leftSelectedChange;
        }

        /// <summary>
        /// Moves every source item to the end of the target, but only if the combined count fits
        /// the limit. For example, with a limit of 5, 3 source rows and 2 target rows, 5 &lt;= 5,
        /// so all three move. With 3 target rows, the message is shown and nothing moves.
        /// </summary>
        public void Start()
        {
            targetGrid.BeginUpdate();
            BindingList<TDTOEntity> targetSource = targetGrid.DataSource as BindingList<TDTOEntity>;
            BindingList<TDTOEntity> sourceSource = sourceGrid.DataSource as BindingList<TDTOEntity>;
            if (rowLimit == -1 || sourceSource.Count() + targetSource.Count <= rowLimit)
            {
                foreach (TDTOEntity itemToMove in sourceSource)
                {
                    targetSource.Add(itemToMove);
                }
                sourceSource.Clear();
                // Each branch ends the update that was begun above, so the grid is never left
                // locked.
                targetGrid.EndUpdate();
            }
            else
            {
                ShowMultipleAasBloodGridSelectedError();
                targetGrid.EndUpdate();
            }
        }

        public event EventHandler<MoveRelationEventArgs> RelationMoved;

        public event EventHandler<MovingRelationEventArgs> RelationMoveStarting;

        public event EventHandler<MoveRelationEventArgs> RelationMoveCompleted;

        public event EventHandler<IEnumerable<int>> SelectionChanged;

        public void Reindex()
        {
        }

        public void Stop()
        {
            targetGrid.BeginUpdate();
            BindingList<TDTOEntity> targetSource = targetGrid.DataSource as BindingList<TDTOEntity>;
            BindingList<TDTOEntity> sourceSource = sourceGrid.DataSource as BindingList<TDTOEntity>;
            // These are view row handles, so each is turned into a data-source index before the
            // list is read, because the view may be sorted or filtered.
            int[] selectedLeftRows = sourceView.GetSelectedRows();
            if (rowLimit == -1 || selectedLeftRows.Count() + targetSource.Count <= rowLimit)
            {
                foreach (int rightIdentifier in selectedLeftRows)
                {
                    int i = sourceView.GetDataSourceRowIndex(rightIdentifier);
                    TDTOEntity itemToMove = sourceSource[i];
                    targetSource.Add(itemToMove);
                }
                // Removes the same selected rows from the source through the view once they have
                // been copied to the target.
                sourceView.DeleteSelectedRows();
                targetGrid.EndUpdate();
            }
            else
            {
                ShowMultipleAasBloodGridSelectedError();
                targetGrid.EndUpdate();
            }
        }

        public void AddItemToTarget(LISDTO item)
        {
            targetGrid.BeginUpdate();
            BindingList<TDTOEntity> targetSource = targetGrid.DataSource as BindingList<TDTOEntity>;
            BindingList<TDTOEntity> sourceSource = sourceGrid.DataSource as BindingList<TDTOEntity>;

            // Uses strict less-than because exactly one item is added.
            if (rowLimit == -1 || targetSource.Count() < rowLimit)
            {
                targetSource.Add((TDTOEntity)item);
                // Matches the source entry by Id, not by reference, so a different instance with
                // the same Id is still removed. Only the first match goes.
                List<TDTOEntity> query = sourceSource.Where((TDTOEntity e) => item.Id == e.Id).Select(e => e).ToList();
                if (query.Count > 0)
                {
                    sourceSource.Remove(query[0]);
                }
                targetGrid.EndUpdate();
            }
            else
            {
                ShowMultipleAasBloodGridSelectedError();
                targetGrid.EndUpdate();
            }
        }

        /// <summary>
        /// Moves the selected target rows back to the end of the source. No limit applies in this
        /// direction.
        /// </summary>
        public void Undo()
        {
            targetGrid.BeginUpdate();
            BindingList<TDTOEntity> targetSource = targetGrid.DataSource as BindingList<TDTOEntity>;
            BindingList<TDTOEntity> sourceSource = sourceGrid.DataSource as BindingList<TDTOEntity>;
            int[] selectedItemsInTarget = targetView.GetSelectedRows();
            foreach (int rightIdentifier in selectedItemsInTarget)
            {
                int i = targetView.GetDataSourceRowIndex(rightIdentifier);
                TDTOEntity itemToMove = targetSource[i];
                sourceSource.Add(itemToMove);
            }
            targetView.DeleteSelectedRows();
            targetGrid.EndUpdate();
        }

        /// <summary>
        /// Each item is cast to TDTOEntity, added to the source and removed from the target.
        /// Removal uses the list's equality, not Id.
        /// </summary>
        public void MoveItemsToSource(IEnumerable<LISDTO> lISDTOs)
        {
            targetGrid.BeginUpdate();
            BindingList<TDTOEntity> targetSource = targetGrid.DataSource as BindingList<TDTOEntity>;
            BindingList<TDTOEntity> sourceSource = sourceGrid.DataSource as BindingList<TDTOEntity>;
            foreach (LISDTO lISDTO in lISDTOs)
            {
                sourceSource.Add((TDTOEntity)lISDTO);
                targetSource.Remove((TDTOEntity)lISDTO);
            }
            targetGrid.EndUpdate();
        }

        /// <summary>
        /// Empties the target into the source. Several query methods call this first to start from
        /// an empty target.
        /// </summary>
        public void Redo()
        {
            targetGrid.BeginUpdate();
            BindingList<TDTOEntity> targetSource = targetGrid.DataSource as BindingList<TDTOEntity>;
            BindingList<TDTOEntity> sourceSource = sourceGrid.DataSource as BindingList<TDTOEntity>;
            foreach (TDTOEntity item in targetSource)
            {
                sourceSource.Add(item);
            }
            targetSource.Clear();
            targetGrid.EndUpdate();
        }

        public void Rebuild()
        {
            // Single() throws unless exactly one target row is selected, so callers must ensure
            // that.
            int rowHandle = (from item in targetView.GetSelectedRows()
                             select item).Single();
            // The top row cannot move up.
            if (rowHandle == 0)
            {
                return;
            }
            BindingList<TDTOEntity> targetGridItemSource = targetView.GridControl.DataSource as BindingList<TDTOEntity>;
            // Moves the row up one place in the list and selects the row one handle above. For
            // example, handle 3 at data index 3 moves to index 2, and row 2 is selected.
            int rowIndex = targetView.GetDataSourceRowIndex(rowHandle);
            TDTOEntity currentRow = targetGridItemSource[rowIndex];
            targetGridItemSource.Remove(currentRow);
            targetGridItemSource.Insert(rowIndex - 1, currentRow);
            targetView.SelectRow(rowHandle - 1);
        }

        public void Connect()
        {
            // Mirror of Rebuild that moves the single selected row down one place.
            int rowHandle = (from item in targetView.GetSelectedRows()
                             select item).Single();
            BindingList<TDTOEntity> targetGridItemSource = targetView.GridControl.DataSource as BindingList<TDTOEntity>;
            // The last row cannot move down.
            if (rowHandle == targetGridItemSource.Count() - 1)
            {
                return;
            }
            int rowIndex = targetView.GetDataSourceRowIndex(rowHandle);
            TDTOEntity currentRow = targetGridItemSource[rowIndex];
            targetGridItemSource.Remove(currentRow);
            targetGridItemSource.Insert(rowIndex + 1, currentRow);
            targetView.SelectRow(rowHandle + 1);
        }

        private void InitializeGridsDragAndDrop()
        {
            DragDropBehavior dragDropBehavior = behaviorManager.GetBehavior<DragDropBehavior>(targetView);
            dragDropBehavior.DragDrop += SourceGrid_DragDrop;
            dragDropBehavior.DragOver += SourceGrid_DragOver;
        }

        private void SourceGrid_DragOver(object sender, DragOverEventArgs e)
        {
            GridView target = e.Target as GridView;
            // When the grid has rows, the grid's own drag-over result (insert position, indicator,
            // action and cursor) is copied onto the event.
            if (target.RowCount > 0)
            {
                DragOverGridEventArgs dga = DragOverGridEventArgs.GetDragOverGridEventArgs(e);
                e.InsertType = dga.InsertType;
                e.InsertIndicatorLocation = dga.InsertIndicatorLocation;
                e.Action = dga.Action;
                Cursor.Current = dga.Cursor;
                dga.Handled = true;
                return;
            }
            // When the grid is empty, the drop is marked AsChild, and the indicator covers the
            // data area below the column and group panels. For example, bounds of 400x300 with a
            // 25-pixel column panel and no group panel give a 400x275 indicator starting 25 pixels
            // down.
            GridViewInfo gridViewInfo = target.GetViewInfo() as GridViewInfo;
            Cursor.Current = Cursors.Cross;
            e.InsertType = InsertType.AsChild;
            e.InsertIndicatorSize = new Size(gridViewInfo.Bounds.Width, gridViewInfo.Bounds.Height - gridViewInfo.ViewRects.ColumnPanelActual.Height - gridViewInfo.ViewRects.GroupPanel.Height);
            e.InsertIndicatorLocation = target.GridControl.PointToScreen(new Point(gridViewInfo.Bounds.X, gridViewInfo.Bounds.Y + gridViewInfo.ViewRects.ColumnPanelActual.Height + gridViewInfo.ViewRects.GroupPanel.Height));
            e.Handled = true;
        }

        private void SourceGrid_DragDrop(object sender, DragDropEventArgs e)
        {
            GridView target = e.Target as GridView;
            GridView source = e.Source as GridView;
            // Only this exact flag combination is ignored. Any other action is treated as a move.
            if (e.Action == (DragDropActions.Copy | DragDropActions.Link))
            {
                return;
            }
            // A drop from the other grid transfers the rows. A drop from the same view reorders
            // them.
            if (target != source)
            {
                MoveBetweenTwoGrids(e);
            }
            else
            {
                MoveSelectedRowsInOneGrid(e);
            }
        }

        private void MoveSelectedRowsInOneGrid(DragDropEventArgs e)
        {
            GridView target = e.Target as GridView;
            GridView gridView = e.Source as GridView;
            BindingList<TDTOEntity> targetGridItemSource = gridView.GridControl.DataSource as BindingList<TDTOEntity>;
            Point targetPoint = target.GridControl.PointToClient(Cursor.Position);
            GridHitInfo gridHitInfo = target.CalcHitInfo(targetPoint);
            // The drag data holds row handles of the dragged view. All items are collected before
            // any move, because moving them shifts the indexes.
            var sourceRows = e.GetData<int[]>();
            int targetRowHandle = gridHitInfo.RowHandle;
            int targetRowIndex = target.GetDataSourceRowIndex(targetRowHandle);
            List<TDTOEntity> itemstoMove = [];
            int sourceIndex;
            int rowHandle;
            foreach (int sourceRowHandle in sourceRows)
            {
                sourceIndex = gridView.GetDataSourceRowIndex(sourceRowHandle);
                TDTOEntity currentRow = targetGridItemSource[sourceIndex];
                itemstoMove.Add(currentRow);
            }
            int targetNewIndex;
            switch (e.InsertType)
            {
                case InsertType.After:
                    {
                        // The items go in from the first to the last, each right after the one
                        // placed before it, starting at the drop row. Removing an item at or
                        // above that row shifts it up by one. Example: rows 5 and 6 dropped after
                        // row 2 end at 3 and 4, but after row 8 at 7 and 8.
                        targetNewIndex = targetRowIndex;
                        int i = 0;
                        while (i < itemstoMove.Count)
                        {
                            TDTOEntity itemToMove = itemstoMove[i];
                            if (targetGridItemSource.IndexOf(itemToMove) <= targetNewIndex) targetNewIndex--;
                            targetGridItemSource.Remove(itemToMove);
                            targetGridItemSource.Insert(++targetNewIndex, itemToMove);
                            i++;
                        }
                        break;
                    }
                case InsertType.Before:
                    {
                        // Mirror of the After case: the items go in from the last to the first,
                        // each in front of the one placed before it. Example: rows 2 and 3
                        // dropped before row 7 end at 5 and 6.
                        targetNewIndex = targetRowIndex;
                        for (int i = itemstoMove.Count - 1; i >= 0; i--)
                        {
                            TDTOEntity itemToMove = itemstoMove[i];
                            if (targetGridItemSource.IndexOf(itemToMove) < targetNewIndex) targetNewIndex--;
                            targetGridItemSource.Remove(itemToMove);
                            targetGridItemSource.Insert(targetNewIndex, itemToMove);
                        }
                        break;
                    }
                default:
                    targetNewIndex = -1;
                    break;
            }
            // After the After loop, targetNewIndex is the last moved item's index. After the
            // Before loop, it is the first moved item's index. That row gets focus and selection.
            rowHandle = target.GetRowHandle(targetNewIndex);
            target.FocusedRowHandle = rowHandle;
            target.SelectRow(target.FocusedRowHandle);
            e.Handled = true;
        }

        private void MoveBetweenTwoGrids(DragDropEventArgs e)
        {
            GridView target = e.Target as GridView;
            GridView source = e.Source as GridView;
            BindingList<TDTOEntity> sourceGridItemSource = source.GridControl.DataSource as BindingList<TDTOEntity>;
            BindingList<TDTOEntity> targetGridItemSource = target.GridControl.DataSource as BindingList<TDTOEntity>;
            Point targetPoint = target.GridControl.PointToClient(Cursor.Position);
            GridHitInfo gridHitInfo = target.CalcHitInfo(targetPoint);
            // Row handles of the source view. Each is resolved against the source's own list, not
            // the target's.
            var sourceRows = e.GetData<int[]>();
            int targetRowHandle = gridHitInfo.RowHandle;
            int targetRowIndex = target.GetDataSourceRowIndex(targetRowHandle);
            BindingList<TDTOEntity> itemsToMove = [];
            foreach (int sourceRowHandle in sourceRows)
            {
                int sourceRowIndex = source.GetDataSourceRowIndex(sourceRowHandle);
                TDTOEntity currentRow = sourceGridItemSource[sourceRowIndex];
                itemsToMove.Add(currentRow);
            }
            // The limit is checked before the source rows are deleted, so a rejected drop leaves
            // both grids unchanged.
            if (rowLimit != -1 && itemsToMove.Count + targetGridItemSource.Count > rowLimit)
            {
                ShowMultipleAasBloodGridSelectedError();
                return;
            }
            int rowHandle;
            source.DeleteSelectedRows();
            int targetNewIndex;
            switch (e.InsertType)
            {
                // Inserting from the last item to the first at one fixed index keeps the source
                // order. For example, A and B dropped before index 3 become A at 3 and B at 4.
                case InsertType.Before:
                    targetNewIndex = targetRowIndex;
                    for (int j = itemsToMove.Count - 1; j >= 0; j--)
                    {
                        TDTOEntity itemToMove = itemsToMove[j];
                        targetGridItemSource.Insert(targetNewIndex, itemToMove);
                    }
                    break;
                case InsertType.After:
                    {
                        // Going forwards with the index stepping up by one keeps the dropped
                        // block in source order.
                        targetNewIndex = targetRowIndex + 1;
                        int j = 0;
                        while (j < itemsToMove.Count)
                        {
                            TDTOEntity item = itemsToMove[j];
                            targetGridItemSource.Insert(targetNewIndex + j, item);
                            j++;
                        }
                        break;
                    }
                // AsChild only comes from the empty-grid branch of DragOver, so the items start at
                // index 0.
                case InsertType.AsChild:
                    {
                        targetNewIndex = 0;
                        int j = 0;
                        while (j < itemsToMove.Count)
                        {
                            TDTOEntity item = itemsToMove[j];
                            targetGridItemSource.Insert(targetNewIndex + j, item);
                            j++;
                        }
                        break;
                    }
                default:
                    targetNewIndex = -1;
                    break;
            }

            // Focuses and selects the row at targetNewIndex. For Before and After, that is the
            // first dropped item.
            rowHandle = target.GetRowHandle(targetNewIndex);
            target.FocusedRowHandle = rowHandle;
            target.SelectRow(target.FocusedRowHandle);
            e.Handled = true;
        }

        public IDtoQuery2<TDTOEntity> BindSource(List<TDTOEntity> lISDTOLists)
        {
            // BindingList wraps the given list, so moves through the grid also change the caller's
            // list.
            sourceGrid.DataSource = new BindingList<TDTOEntity>(lISDTOLists);
            return this;
        }

        public IDtoQuery2<TDTOEntity> AddRange(List<TDTOEntity> lISDTOLists)
        {
            // Besides binding the target, this records its ids as the saved state that HasChanges
            // compares against.
            targetGrid.DataSource = new BindingList<TDTOEntity>(lISDTOLists);
            boundIds = GetIds();
            return this;
        }

        /// <summary>
        /// Lets the caller configure the source grid's columns, and stores the requested order.
        /// ThenSortBy does the same for the target grid.
        /// </summary>
        public IDtoQuery2<TDTOEntity> SortBy(Action<GridColumnConfigurator<TDTOEntity>> optionAction, ColumnSortOrder columnSortOrder = ColumnSortOrder.Descending)
        {
            GridColumnConfigurator<TDTOEntity> gridSortOptions = new(sourceGrid, sourceView);
            optionAction(gridSortOptions);
            sourceSortOrder = columnSortOrder;
            return this;
        }

        public IDtoQuery2<TDTOEntity> ThenSortBy(Action<GridColumnConfigurator<TDTOEntity>> optionAction, ColumnSortOrder columnSortOrder = ColumnSortOrder.Descending)
        {
            GridColumnConfigurator<TDTOEntity> gridSortOptions = new(targetGrid, targetView);
            optionAction(gridSortOptions);
            targetSortOrder = columnSortOrder;
            return this;
        }

        public void Disconnect()
        {
            // Hands the source view to GridReportPrinter and shows it over the owner form as a
            // DataTable. Flush does the same with the target view.
            GridReportPrinter<TDTOEntity> gridJsonFetch = new(sourceView);
            gridJsonFetch.ShowGrid(ownerForm, GridDataSourceType.DataTable, null);
        }

        public void Flush()
        {
            GridReportPrinter<TDTOEntity> gridJsonFetch = new(targetView);
            gridJsonFetch.ShowGrid(ownerForm, GridDataSourceType.DataTable, null);
        }

        /// <summary>
        /// Off selects all source rows. Any other state selects all target rows. ReverseAction
        /// clears the selection the same way.
        /// </summary>
        public void ApplyAction(ToggleState2 grid)
        {
            if (grid == ToggleState2.Off)
            {
                sourceView.SelectAll();
            }
            else
            {
                targetView.SelectAll();
            }
        }

        public void ReverseAction(ToggleState2 grid)
        {
            if (grid == ToggleState2.Off)
            {
                sourceView.ClearSelection();
            }
            else
            {
                targetView.ClearSelection();
            }
        }

        public void QueueAction(ToggleState2 grid)
        {
            Type t = typeof(TForm);
            // Off takes the id from the source grid's selection (ItemIdRight), and On takes it
            // from the target grid's selection (ItemIdLeft).
            int gridItemIndex = ((grid == ToggleState2.Off) ? ItemIdRight : ItemIdLeft);
            // The branch depends on the name of TForm's base type. It decides whether the form is
            // cast to EntityEditForm, which gets a filter, or to GridForm, which gets a row
            // selected.
            if (t.BaseType.Name == ResourceStrings.GetString2(362094))
            {
                using EntityEditForm entityEditForm = (EntityEditForm)Activator.CreateInstance(t);
                entityEditForm.DialogHost.ApplyFilter(new[] { gridItemIndex });
                DialogResult result = WinFormsHelpers.ShowDialogTracked(entityEditForm, ownerForm);
                // After the dialog closes, a locked splash is shown and then closed at once.
                SplashHelper.ShowSplashForm(ownerForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(362115), false, false, ParentFormState.Locked);
                SplashHelper.CloseSplash(true);
            }
            else
            {
                using GridForm gridForm = (GridForm)Activator.CreateInstance(t);
                gridForm.Content.SetSelectedRow(gridItemIndex);
                DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(gridForm, ownerForm);
                SplashHelper.ShowSplashForm(ownerForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(362115), false, false, ParentFormState.Locked);
                SplashHelper.CloseSplash(true);
            }

        }
        private int ItemIdLeft
        {
            get
            {
                // FirstOrDefault gives handle 0 when nothing is selected. IsRowLoaded then decides
                // whether a value is read or 0 is returned.
                int quiryId = targetView.GetSelectedRows().FirstOrDefault();
                if (targetView.IsRowLoaded(quiryId))
                {
                    // Reads the column named by the resource string and casts the value to int.
                    return (int)targetView.GetRowCellValue(quiryId, ResourceStrings.GetString2(82514));
                }
                return 0;
            }
        }
        private int ItemIdRight
        {
            get
            {
                int quiryId = sourceView.GetSelectedRows().FirstOrDefault();
                if (sourceView.IsRowLoaded(quiryId))
                {
                    return (int)sourceView.GetRowCellValue(quiryId, ResourceStrings.GetString2(82514));
                }
                return 0;
            }
        }
        private void SourceView_DoubleClick(object sender, EventArgs e)
        {
            DXMouseEventArgs mouse = e as DXMouseEventArgs;
            GridHitInfo info = (sender as GridView).CalcHitInfo(mouse.Location);
            // Only double-clicks on a row or a row cell move anything. Clicks on headers or empty
            // space are ignored.
            if (!info.InRow && !info.InRowCell)
            {
                return;
            }
            BindingList<TDTOEntity> targetGridItemSource = targetGrid.DataSource as BindingList<TDTOEntity>;
            BindingList<TDTOEntity> sourceGridItemSource = sourceGrid.DataSource as BindingList<TDTOEntity>;

            // Strict less-than because one row is added. When the target is full, the message is
            // shown instead.
            if (rowLimit == -1 || targetGridItemSource.Count < rowLimit)
            {
                int rowIndex = sourceView.GetDataSourceRowIndex(info.RowHandle);
                TDTOEntity itemToMove = sourceGridItemSource[rowIndex];
                targetGridItemSource.Add(itemToMove);
                sourceView.DeleteRow(info.RowHandle);
            }
            else
            {
                ShowMultipleAasBloodGridSelectedError();
            }
        }

        private void ShowMultipleAasBloodGridSelectedError()
        {
            // The message puts rowLimit between two resource strings and is parented to the form
            // that holds the target grid.
            DialogResult result = MessageDialogs.ShowMessage(ResourceStrings.GetString2(362025) + rowLimit + ResourceStrings.GetString2(362036), ReviewStage.Approved, MessageBoxButtons.OK, "", ControlExtensions.FindParentForm(targetGrid));
        }

        /// <summary>
        /// Moves the double-clicked target row back to the source. No limit applies.
        /// </summary>
        private void TargetView_DoubleClick(object sender, EventArgs e)
        {
            DXMouseEventArgs mouse = e as DXMouseEventArgs;
            GridHitInfo info = (sender as GridView).CalcHitInfo(mouse.Location);
            if (!info.InRow && !info.InRowCell)
            {
                return;
            }
            BindingList<TDTOEntity> sourceGridItemSource = sourceGrid.DataSource as BindingList<TDTOEntity>;
            BindingList<TDTOEntity> targetGridItemSource = targetGrid.DataSource as BindingList<TDTOEntity>;
            int rowIndex = targetView.GetDataSourceRowIndex(info.RowHandle);
            TDTOEntity itemToMove = targetGridItemSource[rowIndex];
            sourceGridItemSource.Add(itemToMove);
            targetView.DeleteRow(info.RowHandle);
        }

        public int[] GetIds()
        {
            // Target ids in list order, not view order. Because HasChanges compares this sequence,
            // reordering rows counts as a change.
            return (targetGrid.DataSource as BindingList<TDTOEntity>).Select(x => x.Id).ToArray();
        }

        public IEnumerable<LISDTO> GetAll()
        {
            // Returns the bound list itself, not a snapshot.
            return targetGrid.DataSource as BindingList<TDTOEntity>;
        }

        /// <summary>
        /// Despite its name, this only sets rowLimit. Passing -1 removes the limit.
        /// </summary>
        public void DeleteRelation(int rowLimit)
        {
            this.rowLimit = rowLimit;
        }

        /// <summary>
        /// Most query members below read both lists, so they need both grids bound.
        /// </summary>
        public bool IsLoaded => sourceGrid.DataSource != null && targetGrid.DataSource != null;

        public event EventHandler<MovingRelationEventArgs> RelationMoving;

        public Task RunAsync()
        {
            // Returns a task that completes after a one-millisecond delay and does no other work.
            return Task.Delay(1);
        }

        // The IRelationEngine/IDtoQuery2 members that RelationForm holds over its repository's cache; here
        // over the two bound lists, with every item either list has held as the cache.
        private List<TDTOEntity> items;

        /// <summary>
        /// Set by Where and applied when ProcessAction rebuilds the source. targetFilter is set by
        /// FilterOut and applied to the target. A null filter lets everything through.
        /// </summary>
        private Func<TDTOEntity, bool> sourceFilter;

        private Func<TDTOEntity, bool> targetFilter;

        /// <summary>
        /// Compiled on every target rebuild. When it is null, the target keeps the cache order.
        /// </summary>
        private Expression<Func<TDTOEntity, int>> sortKey;

        /// <summary>
        /// Ids of the target as last saved by AddRange or SetOrder.
        /// </summary>
        private int[] boundIds = new int[0];

        /// <summary>
        /// Name of the DTO property that FindRelations compares against. ResolveName can replace
        /// it.
        /// </summary>
        private string searchProperty = ResourceStrings.GetString2(160893);

        /// <summary>
        /// Read from DataSource on every access, so lists rebound by ProcessAction are seen at
        /// once.
        /// </summary>
        private BindingList<TDTOEntity> SourceList => sourceGrid.DataSource as BindingList<TDTOEntity>;

        private BindingList<TDTOEntity> TargetList => targetGrid.DataSource as BindingList<TDTOEntity>;

        /// <summary>
        /// Adds any Id not yet cached from both lists, source first. The first instance seen for an
        /// Id is kept, and entries leave only through Attach.
        /// </summary>
        private List<TDTOEntity> Items()
        {
            items ??= new List<TDTOEntity>();
            foreach (TDTOEntity item in SourceList.Concat(TargetList))
            {
                if (!items.Any(e => e.Id == item.Id))
                {
                    items.Add(item);
                }
            }
            return items;
        }

        public IDtoQuery2<TDTOEntity> SortByKey(Expression<Func<TDTOEntity, int>> keySelector)
        {
            sortKey = keySelector;
            return this;
        }

        public IDtoQuery2<TDTOEntity> Where(Expression<Func<TDTOEntity, bool>> predicate)
        {
            sourceFilter = predicate.Compile();
            return this;
        }

        public IDtoQuery2<TDTOEntity> FilterOut(Expression<Func<TDTOEntity, bool>> predicate)
        {
            targetFilter = predicate.Compile();
            return this;
        }

        /// <summary>
        /// Rebuilds one list from the cache: Off the source (items not in the target, through Where), On the
        /// target (its items through FilterOut, ordered by SortByKey when set).
        /// </summary>
        public void ProcessAction(ToggleState2 state)
        {
            if (!IsLoaded) return;
            int[] ids = GetIds();
            if (state == ToggleState2.Off)
            {
                // The source becomes the cached items whose ids are not in the current target,
                // passed through sourceFilter.
                sourceGrid.DataSource = new BindingList<TDTOEntity>(Items().Where(r => !ids.Contains(r.Id)).Where(sourceFilter ?? (r => true)).ToList());
                return;
            }
            // The target keeps only cached items whose ids are already in it, so it follows cache
            // order unless sortKey is set. For example, target ids [7,3] with cache order [3,5,7]
            // rebuild as [3,7], and HasChanges then reports a change against a saved [7,3].
            IEnumerable<TDTOEntity> target = Items().Where(r => ids.Contains(r.Id)).Where(targetFilter ?? (r => true));
            targetGrid.DataSource = new BindingList<TDTOEntity>((sortKey == null ? target : target.OrderBy(sortKey.Compile())).ToList());
        }

        public void Prepare()
        {
            // Filters are cleared first. The source is rebuilt before the target, so both use the
            // same target ids.
            sourceFilter = targetFilter = null;
            ProcessAction(ToggleState2.Off);
            ProcessAction(ToggleState2.On);
        }

        public void Purge()
        {
            // Once Redo has emptied the target, the two rebuilds leave every cached item that
            // passes sourceFilter in the source and an empty target. Sorting and selection are
            // then cleared in both views.
            Redo();
            ProcessAction(ToggleState2.Off);
            ProcessAction(ToggleState2.On);
            sourceView.ClearSorting();
            sourceView.ClearSelection();
            targetView.ClearSorting();
            targetView.ClearSelection();
        }

        public void Refresh()
        {
            if (IsLoaded)
            {
                Purge();
            }
        }

        /// <summary>
        /// Returns everything to the source and moves the current target ids back.
        /// </summary>
        public void Normalize()
        {
            // The ids are captured before Redo empties the target. SetRelated then moves them back
            // in source-list order, which may differ from the earlier target order, and it applies
            // its limit check.
            int[] ids = GetIds();
            Redo();
            SetRelated(ids);
        }

        /// <summary>
        /// Drops the ids from the cache and from both lists.
        /// </summary>
        public void Attach(IEnumerable<int> ids)
        {
            // Items() is called first so that the cache holds both lists before the ids are
            // removed.
            Items().RemoveAll(r => ids.Contains(r.Id));
            foreach (BindingList<TDTOEntity> list in new[] { SourceList, TargetList })
            {
                // ToList takes a snapshot, because removing from a BindingList while enumerating
                // it would throw.
                foreach (TDTOEntity item in list.Where(r => ids.Contains(r.Id)).ToList())
                {
                    list.Remove(item);
                }
            }
        }

        public void SetRelated(IEnumerable<int> ids)
        {
            // The limit is checked once against the current target count before the loop. After
            // that, every matching source item is moved, in source-list order.
            if (rowLimit != -1 && TargetList.Count >= rowLimit)
            {
                ShowMultipleAasBloodGridSelectedError();
                return;
            }
            foreach (TDTOEntity item in SourceList.Where(r => ids.Contains(r.Id)).ToList())
            {
                TargetList.Add(item);
                SourceList.Remove(item);
            }
        }

        /// <summary>
        /// Makes the target hold exactly the ids (an empty list returns everything to the source); the result
        /// counts as saved.
        /// </summary>
        public void SetOrder(IEnumerable<int> ids)
        {
            Redo();
            SetRelated(ids);
            sourceView.ClearSelection();
            targetView.ClearSelection();
            // Saving the resulting ids makes HasChanges false until the target changes again.
            boundIds = GetIds();
        }

        public bool HasChanges()
        {
            // Order matters: the same ids in a different order count as a change.
            return !GetIds().SequenceEqual(boundIds);
        }

        public bool IsComplete()
        {
            // Returns true when there is nothing unsaved or when the user answers Yes to the
            // confirmation.
            return !HasChanges() || MessageDialogs.ShowMessage(() => Resources.UnsavedChangedCloseConfirmation,
                ReviewStage.Approved, MessageBoxButtons.YesNo, "", ownerForm) == DialogResult.Yes;
        }

        /// <summary>
        /// Clears sort order and auto-filter values of the source grid (Off) or the target grid.
        /// </summary>
        public void RemoveAction(ToggleState2 state)
        {
            GridView view = state == ToggleState2.Off ? sourceView : targetView;
            foreach (GridColumn column in view.Columns)
            {
                column.SortOrder = ColumnSortOrder.None;
                // An empty value with the default condition clears the column's auto-filter.
                view.SetAutoFilterValue(column, "", AutoFilterCondition.Default);
            }
        }

        public void SkipAction(ToggleState2 state)
        {
            GridView view = state == ToggleState2.Off ? sourceView : targetView;
            // Off targets the source view and any other state the target view. After clearing, the
            // view sorts by the column named Id, descending, so it needs such a column.
            view.ClearSorting();
            view.Columns[@"Id"].SortOrder = ColumnSortOrder.Descending;
        }

        /// <summary>
        /// GetItems covers both lists, GetPending the source and GetActive and GetAll the target.
        /// Each filters by type with OfType and returns a new list.
        /// </summary>
        public IEnumerable<TEntity> GetItems<TEntity>() where TEntity : LISDTO => SourceList.Concat(TargetList).OfType<TEntity>().ToList();

        public IEnumerable<TEntity> GetPending<TEntity>() where TEntity : LISDTO => SourceList.OfType<TEntity>().ToList();

        public IEnumerable<TEntity> GetActive<TEntity>() where TEntity : LISDTO => TargetList.OfType<TEntity>().ToList();

        public IEnumerable<TEntity> GetAll<TEntity>() where TEntity : LISDTO => TargetList.OfType<TEntity>().ToList();

        /// <summary>
        /// The target rows the view shows (after its filter), in view order.
        /// </summary>
        public IEnumerable<LISDTO> GetRelations()
        {
            // Row handles 0 to DataRowCount-1 are the data rows the view shows, so the rows come
            // out in view order and respect its filter.
            return Enumerable.Range(0, targetView.DataRowCount).Select(h => (LISDTO)targetView.GetRow(h)).ToList();
        }

        /// <summary>
        /// The source items with the ids, in the order of the ids.
        /// </summary>
        public IEnumerable<LISDTO> FindByIds(IEnumerable<int> ids)
        {
            // Calling Redo here moves the whole target back to the source as a side effect. For
            // example, ids [9,4] return the items with Id 9 and then 4. Ids not found are skipped.
            Redo();
            List<int> order = ids.ToList();
            return SourceList.Where(r => order.Contains(r.Id)).OrderBy(r => order.IndexOf(r.Id)).Cast<LISDTO>().ToList();
        }

        /// <summary>
        /// The source items whose search property equals the term (as text); null when none does.
        /// </summary>
        public IList<LISDTO> FindRelations(string term)
        {
            // The property is looked up by name on each call. When no property has that name, the
            // result is null.
            var property = typeof(TDTOEntity).GetProperty(searchProperty);
            List<LISDTO> found = property == null ? new List<LISDTO>()
                : SourceList.Where(r => Convert.ToString(property.GetValue(r)) == term).Cast<LISDTO>().ToList();
            return found.Any() ? found : null;
        }

        public void ResolveName(string name)
        {
            // A null or empty name keeps the current search property.
            if (string.IsNullOrEmpty(name))
                return;

            searchProperty = name;
        }

        public void Dispose()
        {
            // Clears only the two selection callbacks.
            sourceSelectionChanged = null;
            targetSelectionChanged = null;
        }
    }
}
