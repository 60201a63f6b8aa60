using DevExpress.Utils.Behaviors;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Extensions;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Implementation of DevExpress.XtraGrid.Views.Grid.GridView class that raises an event when an asynchronous operation begins.
    /// </summary>
    internal class CustomGridView2 : DevExpress.XtraGrid.Views.Grid.GridView
    {
        /// <summary>
        /// Initializes a new instance of the CustomGridView2 class with default settings.
        /// </summary>
        public CustomGridView2() : this(null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the CustomGridView2 class.
        /// </summary>
        /// <param name="grid">A System.Windows.Forms.Control that represents the control the grid view belongs to.</param>
        public CustomGridView2(GridControl grid) : base(grid)
        { }
        /// <summary>
        /// Gets a name of the master-detail view, it relates to.
        /// </summary>
        protected override string ViewName => "CtGridView";


        /// <summary>
        /// Represents the method that will handle the AsyncBegin event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An System.EventArgs that contains the event data.</param>
        internal delegate void AsyncBeginHandler(object sender, EventArgs e);
        public event AsyncBeginHandler AsyncBegin;
        /// <summary>
        /// Raises the AsyncBegin event and then runs the base implementation.
        /// </summary>
        protected override void OnAsyncOperationBegin()
        {
            // The event is raised before the base implementation runs, so subscribers are notified
            // before the grid starts the asynchronous operation.
            if (AsyncBegin != null)
                AsyncBegin(this, new EventArgs());

            base.OnAsyncOperationBegin();
        }
    }


    /// <summary>
    /// Holds the callback that receives the reordered rows and a flag that records whether the
    /// order has changed.
    /// </summary>
    internal abstract class ChangeTrackerBase<TSource, CheckData> : IDisposable
    {
        private readonly Action<IList<CheckData>> _update;
        private bool _hasChanged;

        public ChangeTrackerBase(Action<IList<CheckData>> update) => _update = update;
        public void Dispose()
        {
        }
        public Action<IList<CheckData>> Update => _update;
        public bool HasChanged { get => _hasChanged; set => _hasChanged = value; }
    }

    internal class GridRowDragTracker<TSource, CheckData> : ChangeTrackerBase<TSource, CheckData> where TSource : LISDTO where CheckData : LISDTO
    {
        private GridView _gridView;
        private BehaviorManager _behaviorManager;

        public GridRowDragTracker(Action<IList<CheckData>> update) : base(update)
        {
        }
        /// <summary>
        /// Attach must be called before any drag takes place, because the handlers use the view and
        /// behavior manager stored here.
        /// </summary>
        public void Attach(GridView gridView, BehaviorManager dataEntityFactory)
        {
            _gridView = gridView;
            _behaviorManager = dataEntityFactory;
            AddDragDropSupport();
        }
        private void AddDragDropSupport()
        {
            _behaviorManager.SetBehaviors(_gridView, DragDropBehavior.Create(typeof(DevExpress.XtraGrid.Extensions.ColumnViewDragDropSource)));
            _behaviorManager.GetBehavior<DevExpress.Utils.DragDrop.DragDropBehavior>(_gridView).DragDrop += grid_DragDrop;
            _behaviorManager.GetBehavior<DevExpress.Utils.DragDrop.DragDropBehavior>(_gridView).DragOver += grid_DragOver;
        }
        void grid_DragDrop(object sender, DragDropEventArgs e)
        {
            GridView gridViewTarget = e.Target as GridView;
            GridView gridViewSource = e.Source as GridView;

            if (e.Action == DragDropActions.None)
                return;
            if (gridViewTarget != gridViewSource)
                return;

            // Only single-row moves are supported; leaving the event unhandled lets the behavior
            // fall back to its default handling for multi-row drags.
            if (gridViewTarget.SelectedRowsCount > 1)
            {
                e.Handled = false;
                return;
            }

            // Reordering edits the bound list in place, so it only works when the data source is a
            // List of the tracked type; any other source leaves the drop untouched.
            if (!(_gridView.DataSource is List<CheckData> list))
                return;
            // The change flag is set before the move, so it is also set when the insert type is
            // neither Before nor After and no row moves.
            HasChanged = true;


            // The drop position is read from the current cursor and converted to grid client
            // coordinates to find the row under it.
            Point dropPoint = gridViewTarget.GridControl.PointToClient(Cursor.Position);
            GridHitInfo hitInfo = gridViewTarget.CalcHitInfo(dropPoint);

            // The drag data holds row handles from the source view, which are converted to data
            // source indices before rows are looked up.
            var droppedIndicesInSourceGridHandles = e.GetData<int[]>();

            var dropTargetRowHandle = hitInfo.RowHandle;
            var dropTargetRowIndex = gridViewTarget.GetDataSourceRowIndex(dropTargetRowHandle);

            var selectedTarget = new List<CheckData>();

            foreach (var r in droppedIndicesInSourceGridHandles)
            {
                var index = gridViewSource.GetDataSourceRowIndex(r);
                var row1 = list[index];
                selectedTarget.Add(row1);
            }

            int newTargetRowIndex;
            var insType = e.InsertType;
            switch (insType)
            {
                case DevExpress.Utils.DragDrop.InsertType.After:
                    {
                        // Dropping after a row that lies below the moved row shifts the target
                        // up by one once the moved row is removed, so the target index itself is
                        // the slot after it. Example: moving row 2 after row 5 removes it, row 5
                        // becomes index 4, and inserting at 5 places it right after that row.
                        // Dropping after a row above the moved row inserts one past the target.
                        newTargetRowIndex = dropTargetRowIndex >= gridViewSource.GetDataSourceRowIndex(droppedIndicesInSourceGridHandles[droppedIndicesInSourceGridHandles.Length - 1]) ? dropTargetRowIndex : dropTargetRowIndex + 1;
                        // Rows are reinserted in reverse at a fixed index so that they keep their
                        // original relative order after the target.
                        for (int i = selectedTarget.Count - 1; i >= 0; i--)
                        {
                            var row = selectedTarget[i];
                            var removed = list.Remove(row);
                            list.Insert(newTargetRowIndex, row);
                        }

                    }
                    break;
                case DevExpress.Utils.DragDrop.InsertType.Before:
                    {
                        // Dropping before a row that lies below the moved row shifts the target
                        // up by one once the moved row is removed, so the index is reduced by one.
                        // Example: moving row 2 before row 5 gives an insert index of 4.
                        newTargetRowIndex = dropTargetRowIndex > gridViewSource.GetDataSourceRowIndex(droppedIndicesInSourceGridHandles[0]) ? dropTargetRowIndex - 1 : dropTargetRowIndex;
                        foreach (var row in selectedTarget)
                        {
                            list.Remove(row);
                            list.Insert(newTargetRowIndex, row);
                        }
                    }
                    break;
                default:
                    // With no valid insert position the focus step below receives -1 as a data
                    // source index.
                    newTargetRowIndex = -1;
                    break;
            }

            gridViewTarget.ClearSelection();

            // Focus and selection move to the row at its new position so that it stays highlighted
            // after the reorder.
            var dropRowHandle = gridViewTarget.GetRowHandle(newTargetRowIndex);
            gridViewTarget.FocusedRowHandle = dropRowHandle;

            gridViewTarget.SelectRow(gridViewTarget.FocusedRowHandle);
            e.Handled = true;
        }


        void grid_DragOver(object sender, DragOverEventArgs e)
        {
            GridView gridView = e.Target as GridView;
            DragOverGridEventArgs args = DragOverGridEventArgs.GetDragOverGridEventArgs(e);

            if (gridView.SelectedRowsCount > 1)
            {
                args.Handled = false;
                return;
            }

            // Dragging over the grid already marks the order as changed, even if the drop is later
            // cancelled.
            HasChanged = true;

            // The grid-specific drag-over result is copied back to the general event so the insert
            // indicator and cursor match the row under the pointer.
            e.InsertType = args.InsertType;
            e.InsertIndicatorLocation = args.InsertIndicatorLocation;
            e.Action = args.Action;
            Cursor.Current = args.Cursor;
            args.Handled = true;
        }

    }
}
