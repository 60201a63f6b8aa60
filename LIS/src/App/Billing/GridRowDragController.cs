/*
 * Lets the user reorder rows of a DevExpress grid by dragging them, and moves the underlying
 * DataTable rows to match. Initialize stores the view and behavior manager and attaches a
 * drag-drop behavior, whose DragOver and DragDrop events drive the rest. During a drag, DragOver
 * places the insert marker and checks whether the cursor is near the top or bottom edge of the row
 * area. A change in that direction starts or stops a WinForms timer that scrolls the view one row
 * per tick. On a drop within the same view, the timer is stopped, the base HasChanged flag is
 * raised, and MoveRows removes the dragged DataRows and re-inserts them before or after the target
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraGrid.Extensions;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LIS.Express.Core.ExpressFormRelation.Enum;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    /// <summary>
    /// Класс отвечает за контроль изменения перетаскивания (drag and drop) строк в гриде. 
    /// </summary>
    internal abstract class UpdateNotifierBase<TEntity, TDto> : IDisposable
    {
        /// <summary>
        /// The list-update callback passed to the constructor; it is kept here and exposed through
        /// Update.
        /// </summary>
        private readonly Action<IList<TDto>> update;
        /// <summary>
        /// Set by the derived controller after a drop inside the same grid; nothing in this class
        /// resets it.
        /// </summary>
        private bool hasChanged;

        public UpdateNotifierBase(Action<IList<TDto>> update)
        {
            this.update = update;
        }

        ///<summary>
        ///Освобождение или сброс неуправляемых ресурсов.
        ///</summary>
        ///<filterpriority>2</filterpriority>
        public void Dispose()
        {
        }


        public Action<IList<TDto>> Update
        {
            get { return this.update; }
        }

        /// <summary>
        /// Изменен порядок строк в гриде. 
        /// </summary> 
        public bool HasChanged
        {
            get { return this.hasChanged; }
            set { this.hasChanged = value; }
        }
    }

    /// <summary>
    /// Класс отвечает за контроль изменения перетаскивания (drag and drop) строк в гриде. 
    /// </summary>
    internal class GridRowDragController<TEntity, TDto> : UpdateNotifierBase<TEntity, TDto>
        where TEntity : LISEntity
        where TDto : LISDTO
    {
        /// <summary>
        /// Both the view and the behavior manager are assigned in Initialize, so no drag event can
        /// arrive before they are set.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView view;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager;
        /// <summary>
        /// Created in AttachBehaviors; it runs only while CurrentScrollDirection is Up or Down.
        /// </summary>
        private Timer timer;
        private ScrollDirection scrollDirection;
        /// <summary>
        /// Delay in milliseconds before the first scroll step once the cursor reaches an edge.
        /// </summary>
        private const int DefaultTimerInterval = 500;
        /// <summary>
        /// Delay in milliseconds between later scroll steps while the cursor stays at the edge.
        /// </summary>
        private const int ScrollTimerInterval = 50;

        /// <summary>
        /// Инициализирует новый экземпляр класса GridRowDragController.
        /// </summary>
        /// <param name="update">
        /// Действие обновления списка. 
        /// </param>
        public GridRowDragController(Action<IList<TDto>> update) : base(update)
        {}

        /// <summary>
        /// Связывает вид грида с менеджером поведения. 
        /// </summary>
        /// <param name="view">
        /// Вид грида.
        /// </param>
        /// <param name="behaviorManager">
        /// Менеджер поведения. 
        /// </param>
        public void Initialize(DevExpress.XtraGrid.Views.Grid.GridView view, DevExpress.Utils.Behaviors.BehaviorManager behaviorManager)
        {
            // Initialize must run before Detach, because Detach uses the timer that
            // AttachBehaviors creates.
            this.view = view;
            this.behaviorManager = behaviorManager;
            this.AttachBehaviors();
        }

        /// <summary>
        /// Подключает к перетаскиванию строки и привязывает к событиям перетаскивания. 
        /// </summary>
        private void AttachBehaviors()
        {
            this.behaviorManager.SetBehaviors(this.view, DevExpress.Utils.DragDrop.DragDropBehavior.Create(typeof(ColumnViewDragDropSource), true, true, true));
            this.behaviorManager.GetBehavior<DevExpress.Utils.DragDrop.DragDropBehavior>(this.view).DragDrop += OnDragDrop;
            this.behaviorManager.GetBehavior<DevExpress.Utils.DragDrop.DragDropBehavior>(this.view).DragOver += OnDragOver;
            // The timer is only created here and not started; the CurrentScrollDirection setter
            // starts it.
            this.timer = new Timer();
            this.timer.Tick += OnTimerTick;
        }

        /// <summary>
        /// Вызывает действия «прокрутки» перемещаемых строк в гриде. 
        /// </summary>
        /// <param name="sender">
        /// Инициатор обработки события. 
        /// </param>
        /// <param name="e">
        /// Аргументы события. 
        /// </param>
        private void OnTimerTick(object sender, System.EventArgs e)
        {
            var view = this.view;
            // Recomputes the direction from the live cursor position, because DragOver stops
            // firing while the mouse is held still. If the direction changed, the setter restarts
            // or stops the timer.
            this.CurrentScrollDirection = this.GetScrollDirection(this.GetViewInfo(view), view.GridControl.PointToClient(Cursor.Position));
            this.view.TopRowIndex += this.GetScrollStep(this.CurrentScrollDirection);
            // Example: with the cursor held near the top edge, the first step comes after 500 ms
            // and later steps come every 50 ms, each lowering TopRowIndex by one, which is about
            // 20 rows per second.
            this.timer.Interval = ScrollTimerInterval;
        }

        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo GetViewInfo(DevExpress.XtraGrid.Views.Grid.GridView v)
        {
            return v.GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo;
        }

        /// <summary>
        /// The location is in grid-control client coordinates. Example: with Rows.Top = 30 and
        /// Rows.Bottom = 400, Y = 35 gives Up, Y = 395 gives Down, and Y = 200 gives None.
        /// </summary>
        private ScrollDirection GetScrollDirection(DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo viewInfo, System.Drawing.Point location)
        {
            var direction = ScrollDirection.None;
            if (location.Y <= viewInfo.ViewRects.Rows.Top + 10)
            {
                direction = ScrollDirection.Up;
            }
            // This check runs second, so Down wins when the row area is under 20 pixels high and
            // both bands overlap.
            if (location.Y >= viewInfo.ViewRects.Rows.Bottom - 10)
            {
                direction = ScrollDirection.Down;
            }
            return direction;
        }
        
        private int GetScrollStep(ScrollDirection direction)
        {
            if (direction == ScrollDirection.None)
            {
                return 0;
            }
            // The sign is taken from CurrentScrollDirection rather than the parameter; the only
            // caller passes that same value. A step of -1 shows earlier rows.
            return this.CurrentScrollDirection == ScrollDirection.Up ? -1 : 1;
        }

        /// <summary>
        /// Определяет направление прокрутки строк в гриде при перетаскивании для отображения следующих. 
        /// </summary>
        private ScrollDirection CurrentScrollDirection
        {
            get 
            { 
                return this.scrollDirection; 
            }   
            set
            {
                // DragOver fires on every mouse move. Without this early return, each event would
                // restart the timer with the 500 ms delay, and scrolling would never begin.
                if (this.CurrentScrollDirection == value)
                {
                    return;
                }
                this.scrollDirection = value;
                // Stopping before any restart means a switch from Up to Down waits the full
                // initial delay again.
                this.timer.Stop();
                if(this.CurrentScrollDirection != ScrollDirection.None)
                {
                     this.timer.Interval = DefaultTimerInterval;
                     this.timer.Start();
                }
            }
        }

        /// <summary>
        /// Обрабатывает событие Drag and drop элемента. 
        /// </summary>
        /// <param name="sender">
        /// Инициатор события. 
        /// </param>
        /// <param name="e">
        /// Аргументы события перетаскивания.
        /// </param>
        private void OnDragDrop(object sender, DevExpress.Utils.DragDrop.DragDropEventArgs e)
        {
            var view = e.Target as DevExpress.XtraGrid.Views.Grid.GridView;
            var sourceView = e.Source as DevExpress.XtraGrid.Views.Grid.GridView;

            // This reset runs before the early returns, so the scroll timer stops on every drop,
            // including a cancelled one.
            this.CurrentScrollDirection = ScrollDirection.None;

            if (e.Action == DevExpress.Utils.DragDrop.DragDropActions.Cancel)
            {
                return;
            }

            // Drops coming from another grid are ignored; only reordering inside one view is
            // handled.
            if (view != sourceView)
            {
                return;
            }

            this.HasChanged = true;
            this.MoveRows(e);
        }

        /// <summary>
        /// Обрабатывает перемещение элемента над гридом и показывает место вставки. 
        /// </summary>
        /// <param name="sender">
        /// Инициатор события
        /// </param>
        /// <param name="e">
        /// Состояние передачи данных при перетаскивании. 
        /// </param>
        private void OnDragOver(object sender, DevExpress.Utils.DragDrop.DragOverEventArgs e)
        {
            var view = e.Target as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo viewInfo;

            if (view.RowCount > 0)
            {
                // Assumes the drag data is an array of dragged row handles, as the behavior
                // supplies for this view; only the first handle is compared with the hovered row.
                var dragRowHandle = (e.Data as int[])[0];
                var targetRowHandle = view.CalcHitInfo(view.GridControl.PointToClient(new System.Drawing.Point(e.Location.X, e.Location.Y)));

                // Over another row, the edge check decides whether to scroll. Outside any row, the
                // current direction is left as it is.
                if (targetRowHandle.InRow && targetRowHandle.RowHandle != dragRowHandle)
                {
                    this.CurrentScrollDirection = this.GetScrollDirection(GetViewInfo(view), view.GridControl.PointToClient(new System.Drawing.Point(e.Location.X, e.Location.Y)));
                }
                else if (targetRowHandle.InRow)
                {
                    if (targetRowHandle.RowHandle == dragRowHandle)
                    {
                        // Hovering over the dragged row itself stops any edge scrolling.
                        this.CurrentScrollDirection = ScrollDirection.None;
                    }
                }

                // The grid's own calculation of the insert position and cursor is copied onto the
                // generic event args, so the drop later sees the same InsertType.
                var args = DevExpress.XtraGrid.Views.Grid.DragOverGridEventArgs.GetDragOverGridEventArgs(e);

                e.InsertType = args.InsertType;
                e.InsertIndicatorLocation = args.InsertIndicatorLocation;
                e.Action = args.Action;
                Cursor.Current = args.Cursor;
                args.Handled = true;
            }
            else
            {
                // For an empty grid, the whole row area below the column header and group panel is
                // marked as the drop zone.
                viewInfo = (e.Target as DevExpress.XtraGrid.Views.Grid.GridView).GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo;
                Cursor.Current = Cursors.Cross;
                // AsChildNode falls into the default branch of MoveRows, so a drop on an empty
                // grid moves no rows, although HasChanged is still set.
                e.InsertType = DevExpress.Utils.DragDrop.InsertType.AsChildNode;
                e.InsertIndicatorSize = new System.Drawing.Size(viewInfo.Bounds.Width, viewInfo.Bounds.Height - viewInfo.ViewRects.ColumnPanelActual.Height - viewInfo.ViewRects.GroupPanel.Height);
                e.InsertIndicatorLocation = (e.Target as DevExpress.XtraGrid.Views.Grid.GridView).GridControl.PointToScreen(new System.Drawing.Point(viewInfo.Bounds.X, viewInfo.Bounds.Y + viewInfo.ViewRects.ColumnPanelActual.Height + viewInfo.ViewRects.GroupPanel.Height));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Перемещает перетаскиваемые строки в источнике данных грида на новую позицию. 
        /// </summary>
        /// <param name="e">
        /// Состояние передачи данных при перетаскивании. 
        /// </param>
        private void MoveRows(DevExpress.Utils.DragDrop.DragDropEventArgs e)
        {
            var view = e.Target as DevExpress.XtraGrid.Views.Grid.GridView;
            var sourceView = e.Source as DevExpress.XtraGrid.Views.Grid.GridView;
            // Requires the source grid to be bound directly to a DataTable; the rows are reordered
            // there, not in the view.
            var dt = sourceView.GridControl.DataSource as System.Data.DataTable;
            // The target is taken from the cursor position at the moment of the drop, not from the
            // event location.
            var p = view.GridControl.PointToClient(System.Windows.Forms.Cursor.Position);
            var h = view.CalcHitInfo(p);
            var indexes = e.GetData<int[]>();
            var rowHandle = h.RowHandle;
            var targetSourceRowIndex = view.GetDataSourceRowIndex(rowHandle);
            var list = new System.Collections.Generic.List<DataRow>();
            int targetIndex;

            // Collects the DataRow objects before any removal, because each Remove shifts the
            // indexes of the rows after it.
            foreach (var index in indexes)
            {
                int rowIndex = sourceView.GetDataSourceRowIndex(index);
                var row = dt.Rows[rowIndex];

                list.Add(row);
            }

            switch (e.InsertType)
            {
                case DevExpress.Utils.DragDrop.InsertType.After:
                    // Example with rows 0 to 4: dragging row 3 after row 1 gives targetIndex 2,
                    // giving the order 0,1,3,2,4. Dragging row 1 after row 3 keeps targetIndex 3,
                    // and after the removal the order is 0,2,3,1,4.
                    targetIndex = (targetSourceRowIndex < indexes[0]) ? (targetSourceRowIndex + 1) : targetSourceRowIndex;

                    foreach (var row in list)
                    {
                        var newRow = dt.NewRow();

                        // The moved record is a new DataRow holding a copy of the values; the
                        // original row is removed from the table.
                        newRow.ItemArray = row.ItemArray;

                        dt.Rows.Remove(row);
                        dt.Rows.InsertAt(newRow, targetIndex);
                        if (targetSourceRowIndex < indexes[0])
                        {
                            // When moving upward, each inserted row takes the next slot, so a
                            // multi-row selection keeps its order. For rows 3 and 4 dropped after
                            // row 1, the result is 0,1,3,4,2.
                            targetIndex++;
                        }
                    }

                    break;
                case DevExpress.Utils.DragDrop.InsertType.Before:
                    // Example: dragging row 1 before row 3 lowers targetIndex to 2, because
                    // removing row 1 shifts row 3 up. The result is 0,2,1,3,4.
                    targetIndex = (targetSourceRowIndex > indexes[indexes.Length - 1]) ? targetSourceRowIndex - 1 : targetSourceRowIndex;

                    // Rows are inserted from last to first, so each earlier row pushes the later
                    // ones down and the dragged rows keep their relative order. When the target lies
                    // below, the index is lowered after each insert because removing an earlier row
                    // shifts the inserted ones up.
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        var row = list[i];
                        var newRow = dt.NewRow();

                        newRow.ItemArray = row.ItemArray;

                        dt.Rows.Remove(row);
                        dt.Rows.InsertAt(newRow, targetIndex);
                        if (targetSourceRowIndex > indexes[indexes.Length - 1])
                        {
                            targetIndex--;
                        }
                    }

                    break;
                default:
                    targetIndex = -1;
                    break;
            }

            // The focused handle is the one computed under the cursor before the table changed.
            view.FocusedRowHandle = rowHandle;
            view.SelectRow(rowHandle);
            // Marking the event handled keeps the behavior from applying its own drop handling on
            // top of this manual move.
            e.Handled = true;
        }

        /// <summary>
        /// Отписывает таймер прокрутки от обработчика. 
        /// </summary>
        public void Detach()
        {
            // Only the Tick handler is removed here; the drag event subscriptions and the timer
            // object are left as they are.
            this.timer.Tick -= OnTimerTick;
        }
    }
}
