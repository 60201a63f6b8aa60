/*
 * Binds a list of LISDTO-derived rows to a DevExpress grid and lets callers read and edit it
 * through IItemCollection. The same list is both the grid's DataSource and the collection that the
 * add, reset and save methods change, so each change ends with a call to RefreshDataSource.
 * Loading runs on a pool thread and then binds the result on the caller's synchronization context,
 * so LoadAsync and RefreshAsync must be called from the UI thread. Rollback or a finished load
 * must come before any method that reads feedbackSource, because that field is null until then.
 * Column, style and drag-and-drop setup is done by handlers attached to the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;

using MIVITIX.Core.DataTransferObjects;
using DevExpress.Utils.Behaviors;

namespace App.Billing
{
    /// <summary>
    /// The LISDTO constraint supplies the Id and Active members used for duplicate checks, matching
    /// by key and the deactivated-item check.
    /// </summary>
    internal class GridBinder2<GridType> : IItemCollection, IDisposable where GridType : LISDTO
    {
        /// <summary>
        /// The list that is bound as the grid's DataSource. Each load replaces it with a new list
        /// instead of clearing it, so any reference taken earlier still points to the old rows.
        /// </summary>
        private List<GridType> feedbackSource;

        /// <summary>
        /// The last sequence passed to LoadAsync, narrowed by FilterBy. RefreshAsync enumerates it
        /// again.
        /// </summary>
        private IEnumerable<GridType> query;

        private BehaviorManager behaviorManager;
        private GridControl gridControl;
        private GridView gridView;

        /// <summary>
        /// Set by SetAutoFillColumn and read only in Rollback, so it has no effect unless it is set
        /// before Rollback runs.
        /// </summary>
        private string groupByField;
        private const string DefaultPrimaryKeyPropertyName = "Database Id";
        private GridColumnSortInfoCollection defaultSortInfo;

        private List<int> _collectionForDragDrop = new List<int>();



        /// <summary>
        /// Gets the DragDropBehavior that the behavior manager holds for this view and subscribes
        /// this instance's handlers to it. Drops are then handled by reordering the source grid's
        /// list.
        /// </summary>
        public GridBinder2(GridControl receivedGridControl, GridView inputGridView, BehaviorManager iNeedTheBmInThisClass)
        {
            gridControl = receivedGridControl;
            gridView = inputGridView;
            behaviorManager = iNeedTheBmInThisClass;

            var drag = behaviorManager.GetBehavior<DevExpress.Utils.DragDrop.DragDropBehavior>(gridView);
            drag.DragDrop += PerformDragDrop;
            drag.DragOver += OnDragOver;
        }

        /// <summary>
        /// Reads the backing list rather than the view, so it also includes rows hidden by the find
        /// panel or a filter. The query is lazy and sees whatever list is bound when it is
        /// enumerated.
        /// </summary>
        public IEnumerable<int> VisibleIds => feedbackSource.Select(c => c.Id);

        public IEnumerable<object> Items => feedbackSource;

        /// <summary>
        /// Turns the selected row handles into row objects, in the order that GetSelectedRows
        /// returns them.
        /// </summary>
        public IEnumerable<object> SelectedRows => gridView.GetSelectedRows().Select(rowHandle => gridView.GetRow(rowHandle));

        /// <summary>
        /// Resets the grid to a new empty bound list and restricts the find panel to filterable
        /// columns. With columns Code and Name filterable, FindFilterColumns becomes "Code;Name".
        /// </summary>
        public void Rollback()
        {
            // AutoFillColumn is set only when a column with that Name exists.
            if (gridView.Columns.Select(c => c.Name).Contains(groupByField))
            {
                gridView.AutoFillColumn = gridView.Columns[groupByField];
            }
            feedbackSource = new List<GridType>();
            gridControl.DataSource = feedbackSource;
            // Это т.н. WaitAnimation,
            // полупрозрачная заливка грида с маленьким окном с круговой анимацией
            gridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;
            gridView.OptionsFind.FindFilterColumns = string.Join(";",
                gridView.Columns.Where(c => c.OptionsFilter.AllowFilter).Select(c => c.FieldName));

            gridView.InvalidValueException += View_InvalidValueException;
        }

        #region Drag'n'Drop (for grids)
        /// <summary>
        /// An action of None means OnDragOver refused the drop, so the list is left unchanged.
        /// </summary>
        private void PerformDragDrop(object sender, DevExpress.Utils.DragDrop.DragDropEventArgs e)
        {
            if (e.Action == DevExpress.Utils.DragDrop.DragDropActions.None)
                return;
            DragDrop(e);
        }
        /// <summary>
        /// When the target view has rows, the DevExpress helper picks the insert position,
        /// indicator and cursor. When it is empty, the indicator covers the whole data area under
        /// the column headers and the group panel.
        /// </summary>
        private void OnDragOver(object sender, DevExpress.Utils.DragDrop.DragOverEventArgs e)
        {
            var gridView = e.Target as GridView;
            if (gridView.RowCount > 0)
            {
                var args = DragOverGridEventArgs.GetDragOverGridEventArgs(e);
                e.InsertType = args.InsertType;
                e.InsertIndicatorLocation = args.InsertIndicatorLocation;
                e.Action = args.Action;
                Cursor.Current = args.Cursor;
                args.Handled = true;
            }
            else
            {
                var viewInfo = gridView.GetViewInfo() as GridViewInfo;
                Cursor.Current = Cursors.Cross;
                e.InsertType = DevExpress.Utils.DragDrop.InsertType.AsChild;
                // With a bounds height of 300, a column panel of 25 and a group panel of 40, the
                // indicator is 235 high and its top is at Bounds.Y + 65.
                e.InsertIndicatorSize = new Size(viewInfo.Bounds.Width,
                    viewInfo.Bounds.Height - viewInfo.ViewRects.ColumnPanelActual.Height
                    - viewInfo.ViewRects.GroupPanel.Height);
                e.InsertIndicatorLocation = (e.Target as GridView).GridControl.PointToScreen(
                    new Point(viewInfo.Bounds.X,
                        viewInfo.Bounds.Y + viewInfo.ViewRects.ColumnPanelActual.Height + viewInfo.ViewRects.GroupPanel.Height));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Moves the dragged rows inside the source grid's List&lt;GridType&gt;. The drag data
        /// holds source row handles, which are turned into data-source indices, and the drop point
        /// comes from a hit test at the current cursor position.
        /// </summary>
        private void DragDrop(DevExpress.Utils.DragDrop.DragDropEventArgs e)
        {
            var targetGridView = e.Target as GridView;
            var sourceGridView = e.Source as GridView;
            List<GridType> baklistData = sourceGridView.GridControl.DataSource as List<GridType>;

            //Get control for dest grid.
            var pt = targetGridView.GridControl.PointToClient(Cursor.Position);
            GridHitInfo info = targetGridView.CalcHitInfo(pt);
            var selectedIndices = e.GetData<int[]>();
            int dstRowHandle = info.RowHandle;
            // The data-source index of the row under the cursor, which is the anchor for the
            // insert.
            int dstIndex = targetGridView.GetDataSourceRowIndex(dstRowHandle);

            List<GridType> draggingData = new List<GridType>();

            foreach (int selectedIndex in selectedIndices)
            {
                int srcIndex = sourceGridView.GetDataSourceRowIndex(selectedIndex);
                GridType dragData = baklistData[srcIndex];
                draggingData.Add(dragData);
            }

            int insertIndex = -1;
            switch (e.InsertType)
            {
                case DevExpress.Utils.DragDrop.InsertType.After:
                    // With the list [a,b,c,d,e], dragging d and e (3, 4) to after a (0) gives 0 <
                    // 3, so insertIndex is 1. The rows go to 1 and then 2, giving [a,d,e,b,c].
                    // When dragging downward, every row is inserted at dstIndex, because each
                    // removal shifts the anchor left: b and c dropped after d become [a,d,b,c,e].
                    insertIndex = dstIndex < selectedIndices[0] ? dstIndex + 1 : dstIndex;
                    for (int i = 0; i < draggingData.Count; i++)
                    {
                        GridType dragData = draggingData[i];
                        baklistData.Remove(dragData);
                        baklistData.Insert(dstIndex < selectedIndices[0] ? insertIndex + i : insertIndex, dragData);
                        // The grid rereads the list after each move.
                        gridView.RefreshData();
                    }
                    break;
                case DevExpress.Utils.DragDrop.InsertType.Before:
                    // When dragging down past the last selected row, one is subtracted to allow
                    // for the removal above the anchor. Dragging a (0) before d (3) gives
                    // insertIndex 2, and the list becomes [b,c,a,d,e].
                    insertIndex = dstIndex > selectedIndices[selectedIndices.Length - 1] ? dstIndex - 1 : dstIndex;
                    // Rows are inserted from last to first: the last at the insert index, each
                    // earlier one right before the one after it, so they keep their relative order.
                    for (int i = draggingData.Count - 1; i >= 0; i--)
                    {
                        GridType dragData = draggingData[i];
                        baklistData.Remove(dragData);
                        baklistData.Insert(i == draggingData.Count - 1 ? insertIndex : baklistData.IndexOf(draggingData[i + 1]), dragData);
                        gridView.RefreshData();
                    }
                    break;
            }
            // For any other insert type the list is left as it is and insertIndex stays -1.
            // Otherwise focus and selection move to the row at the insert index.
            gridView.ClearSelection();
            int newRowHandle = targetGridView.GetRowHandle(insertIndex);
            targetGridView.FocusedRowHandle = newRowHandle;
            targetGridView.SelectRow(targetGridView.FocusedRowHandle);

            e.Handled = true;
        }

        /// <summary>
        /// Ignores objects of other types and rows whose Id is already in the list. A deactivated
        /// row is not added: a message is shown instead, owned by the grid's parent form.
        /// </summary>
        public void AddItem(object item)
        {
            if (item is GridType)
            {
                if (!feedbackSource.Select(c => c.Id).Contains(((GridType)item).Id))
                {
                    if (!((GridType)item).Active)
                    {
                        MessageDialogs.ShowMessage(LIS.Properties.Resources.Default_AddingDeactivatedItem_Text,
                               ReviewStage.Rejected,
                               MessageBoxButtons.OK,
                               "", ControlExtensions.FindParentForm(gridControl));
                        return;
                    }
                    feedbackSource.Add(((GridType)item));
                    Refresh();
                }
            }
        }

        public void RemoveItems(IEnumerable<object> items)
        {
            foreach (var item in items.Cast<GridType>().ToList())
            {
                feedbackSource.Add(item);
            }

            Refresh();
        }

        /// <summary>
        /// Walks the visible row handles from 0 to RowCount - 1, so the results follow the current
        /// sort and filter. It is lazy and runs only when the result is enumerated. A row that is
        /// not a TRow makes the cast throw.
        /// </summary>
        public IEnumerable<object> Project<TRow>(Func<TRow, object> selector)
        {
            for (int i = 0; i < gridView.RowCount; i++)
            {
                yield return selector((TRow)gridView.GetRow(i));
            }
        }

        public void AddItems(IEnumerable<object> items)
        {
            foreach (var item in items)
            {
                if (item is GridType)
                {
                    feedbackSource.Remove((GridType)item);
                }
            }
            Refresh();
        }

        public void AddItems(IEnumerable<int> ids)
        {
            // The matches are copied with ToList first, because removing from feedbackSource while
            // a Where over it is still enumerating would throw.
            foreach (var gridType in feedbackSource.Where((collectionItem) => ids.Contains(collectionItem.Id)).ToList())
            {
                if (gridType != null)
                {
                    feedbackSource.Remove(gridType);
                }
            }
            Refresh();
        }

        /// <summary>
        /// List&lt;T&gt; raises no change notifications, so the grid has to be told to reread the
        /// list after each change made in place.
        /// </summary>
        private void Refresh()
        {
            gridControl.RefreshDataSource();
        }

        /// <summary>
        /// Clears in place, so the same list object stays bound to the grid.
        /// </summary>
        public void Reset()
        {
            feedbackSource.Clear();
            Refresh();
        }

        public void Clear4()
        {
            gridView.ClearSelection();
        }

        /// <summary>
        /// Swaps each saved row into the list at the position of the row with the same Id, which
        /// keeps the order. With Ids [7,9,12], saving an item with Id 9 removes index 1 and inserts
        /// the item at index 1. Items whose Id is not in the list are skipped. The work is done
        /// synchronously and an already completed task is returned.
        /// </summary>
        public Task SaveAsync(IEnumerable<object> items)
        {
            foreach (var item in items.Cast<GridType>().ToList())
            {
                int itemIndex = feedbackSource.FindIndex(c => c.Id == item.Id);
                if (itemIndex < 0)
                    continue;
                feedbackSource.RemoveAt(itemIndex);
                feedbackSource.Insert(itemIndex, item);
            }
            Refresh();
            return Task.FromResult(0);
        }

        public GridColumnSortInfoCollection DefaultSortInfo
        {
            get
            {
                return defaultSortInfo;
            }
            set
            {
                defaultSortInfo = value;
            }
        }
        #endregion

        /// <summary>
        /// Может использоваться как для первоначального заполнения грида/списка, так и для заполнения групповых
        /// списков при редактировании многих сущностей.
        /// </summary>
        /// <param name="queryableCollection">Заполняющая коллекция.</param>
        /// <param name="primaryKeyPropertyName">Название свойства типа int, 
        /// которое является уникальным в нашей таблице, из которой Вы хотите записать данные. По умолчанию - поле Id.</param>
        public GridBinder2<GridType> LoadAsync(IEnumerable<GridType> queryableCollection, string primaryKeyPropertyName = "Id")
        {
            query = queryableCollection;

            // The list is filled on a pool thread and the method returns at once, so the grid
            // shows the old list until the loaded list is bound on the UI thread.
            BindWhenLoaded(Task.Run(() => queryableCollection.ToList()));
            // Returns the binder so that setup calls can be chained.
            return this;
        }

        /// <summary>
        /// Выставляет кастомный дисплей текст из переданного выражения linqObjectDisplayText
        /// </summary>
        public GridBinder2<GridType> AddColumn<LinqPropertyType>(Expression<Func<GridType, LinqPropertyType>> linqObjectDisplayText,
            Action<GridColumnBuilder2<GridType, LinqPropertyType>> actionForView = null,
            Action<object, CustomRowCellEditEventArgs> gridViewCustomCellEdit = null,
            Func<LinqPropertyType, string> displayFormat = null,
            Func<GridType, string> fieldValueSelector = null)
        {
            // The builder makes the column from the property expression. actionForView can then
            // configure it before it replaces the view's column of the same Name.
            var view = new GridColumnBuilder2<GridType, LinqPropertyType>(linqObjectDisplayText, displayFormat, null, null, null, null, null, fieldValueSelector, true);

            if (actionForView != null)
            {
                actionForView(view);
            }

            if (gridViewCustomCellEdit != null)
            {
                // Each call adds a further handler to the view.
                gridView.CustomRowCellEdit += gridViewCustomCellEdit.Invoke;
            }

            if (displayFormat != null)
            {
                // The text is computed only for this builder's column. The list index is turned
                // into a row handle, and EnsureRowLoaded supplies the row, unwrapping it from the
                // async-mode proxy when needed. If FieldValueSelector is null, the display text is
                // set to null.
                gridView.CustomColumnDisplayText += (sender, args) =>
                {
                    if (args.Column == view.Column)
                    {
                        int rowHandle = gridView.GetRowHandle(args.ListSourceRowIndex);
                        gridView.EnsureRowLoaded(rowHandle, (row) =>
                        {
                            GridType grObject = row as GridType ?? (row as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)?.OriginalRow as GridType;

                            args.DisplayText = view.FieldValueSelector?.Invoke(grObject);
                        });
                    }
                };
            }

            // Removing the existing column by Name means that adding the same property twice still
            // leaves a single column.
            var oldColumn = gridView.Columns[view.Column.Name];
            gridView.Columns.Remove(oldColumn);
            gridView.Columns.Add(view.Column);
            return this;
        }

        public GridBinder2<GridType> SetColumnAutoWidth(bool columnAutoWidth)
        {
            gridView.OptionsView.ColumnAutoWidth = columnAutoWidth;
            return this;
        }

        public GridBinder2<GridType> SetAutoFillColumn(string columnName)
        {
            groupByField = columnName;
            return this;
        }

        #region asyncfilter

        /// <summary>
        /// Composes the filter onto the stored query, so it takes effect only on the next
        /// RefreshAsync.
        /// </summary>
        public GridBinder2<GridType> FilterBy(Expression<Func<GridType, bool>> func)
        {
            query = (query as IQueryable<GridType>).Where(func);
            return this;
        }

        /// <summary>
        /// Раскрашивает строки в соответствии с условиями действиями
        /// </summary>
        /// <param name="mark">Предикат. true - красить в красный. false - не красить</param>
        public GridBinder2<GridType> SetRowStyle(Func<GridType, bool> mark, Func<GridType, Color> color = null)
        {
            if (mark == null) return this;
            gridView.RowStyle += (sender, e) =>
            {
                // если курсор выходит за пределы видимости таблицы
                if (e.RowHandle < 0) return;

                // The handler expects the sender to be a CustomGridView.
                CustomGridView gridView = sender as CustomGridView;
                var row = (GridType)gridView.GetRow(e.RowHandle);

                if (row == null) return;

                if (mark(row))
                {
                    e.Appearance.BackColor = Color.FromArgb(150, color?.Invoke(row) ?? Color.Red);
                    e.Appearance.ForeColor = Color.White;
                    e.HighPriority = true;
                }
                // если текущая выделенная строка
                if (gridView.IsRowSelected(e.RowHandle))
                {
                    // на случай когда таблица имеет группы строк - смотрим, не имеет ли строка родителя, если имеет - он ли выбран
                    int parentRow = gridView.GetParentRowHandle(e.RowHandle);
                    // сравниваем был ли конкретно выбран родитель, если нет - красим текущую в синюю
                    e.Appearance.BackColor = !gridView.IsGroupRow(e.RowHandle) && gridView.IsGroupRow(parentRow) && gridView.IsRowSelected(parentRow)
                        ? Color.LightSkyBlue : Color.Blue;

                    e.Appearance.ForeColor = Color.White;
                    e.HighPriority = true;
                }
            };
            return this;
        }

        #endregion

        public void RefreshAsync()
        {
            // The query is run again in the background and its result replaces the list reference.
            // The new list is then bound to the grid on the UI thread.
            BindWhenLoaded(Task.Run(() => query.ToList()));
        }

        /// <summary>
        /// The continuation runs on the synchronization context of the caller, and
        /// FromCurrentSynchronizationContext throws when there is none. If the load failed,
        /// t.Result rethrows the error there, wrapped in an AggregateException.
        /// </summary>
        private void BindWhenLoaded(Task<List<GridType>> load)
        {
            load.ContinueWith(t =>
            {
                feedbackSource = t.Result;
                gridControl.DataSource = feedbackSource;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Shows the grid's validation error text and caption as a message owned by the parent
        /// form.
        /// </summary>
        private void View_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            MessageDialogs.ShowMessage(e.ErrorText, ReviewStage.Submitted, MessageBoxButtons.OK, e.WindowCaption, ControlExtensions.FindParentForm(gridControl));
        }

        #region IDisposable Support
        /// <summary>
        /// Empties the lists in place and drops the query. The grid stays bound to the now-empty
        /// list.
        /// </summary>
        public void Dispose()
        {
            feedbackSource?.Clear();
            _collectionForDragDrop?.Clear();
            query = null;
        }
        #endregion
    }
}
