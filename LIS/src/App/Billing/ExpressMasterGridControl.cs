/*
 * Extends the billing summary panel with grid helpers. They read rows, connect the layout combo
 * box to the grid's save and restore logic, and collect an integer cell value from each selected
 * data row. The file also declares the event delegate signatures the panel uses, and an event-args
 * type that carries a grid view controller.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using LIS.Express.Core.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingSummaryPanel : XtraUserControl
    {
        /// <summary>
        /// The type parameter only constrains callers; the row comes back untyped from the grid
        /// view, with no conversion or check against T.
        /// </summary>
        private object GetRowAs<T>(int rowHandle) where T : MIVITIX.Core.DataTransferObjects.LISDTO
        {
            return gridView.GetRow(rowHandle);
        }

        private async Task BuildLayoutAsync(FormEnum formType)
        {
            layoutPanel.Visible = true;

            // Handlers are attached on every call so the combo box can restore a saved layout and
            // request the current one; Build receives the grid's present layout as its starting
            // value.
            layoutComboBox.ApplyLayout += RestoreLayout;
            layoutComboBox.GetLayout += HandleLayoutRequested;
            await layoutComboBox.Build(formType, SaveGridLayout());
        }

        private async Task<IList<int>> GetSelectedRowValuesAsync()
        {
            var results = new List<object>(gridView.SelectedRowsCount);
            // Negative handles are DevExpress group rows, which hold no data cells, so they are
            // dropped.
            IEnumerable<int> rowHandles = gridView.GetSelectedRows().Where(rowHandle => rowHandle >= 0);
            // Values are awaited one row at a time, keeping results in selection order.
            foreach (int rowHandle in rowHandles)
            {
                int value = await gridView.GetRowCellValueAsync<int>(rowHandle, App.Billing.ResourceStrings.GetString2(82514));
                results.Add(value);
            }
            // The list holds boxed ints, so Cast unboxes each back to int.
            return results.Cast<int>().ToList();
        }

        /// <summary>
        /// Pairs a grid column with the fixed (pinned) style it should take.
        /// </summary>
        private class ColumnFixInfo
        {
            public readonly FixedStyle fixedStyle;
            public readonly GridColumn column;

            public ColumnFixInfo(GridColumn column,
                FixedStyle fixedStyle)
            {
                this.column = column;
                this.fixedStyle = fixedStyle;
            }
        }

        internal delegate bool CanCloseHandler(object sender, EventArgs e);
        internal delegate void CellActionHandler(object sender, CellEventArgs e);
        internal delegate void GridEventHandler(object sender, SelectedRowsEventArgs args);
        internal delegate bool ActionRequestedHandler(object sender, EventArgs e);
        internal delegate void DataRefreshHandler(object sender, EventArgs e);
        internal delegate void CancelHandler(object sender, CancelEventArgs args);
        internal delegate void LoadHandler(object sender, EventArgs args);
        internal delegate void ChangedHandler(object sender, EventArgs args);
        internal delegate void ActionRequestedHandler2(CellKeyEventArgs args);
        internal delegate void DataBoundHandler(object sender, DevExpress.XtraGrid.Views.Base.RowEventArgs e);
        internal delegate void DataEventHandler(object sender, SelectedValueEventArgs args);
    }

    internal class EngineEventArgs2 : EventArgs
    {
        private IGridViewController engine;
        public EngineEventArgs2(IGridViewController engine)
        {
            Engine = engine;
        }
        /// <summary>
        /// Both accessors are private, so code outside this class cannot read the controller.
        /// </summary>
        private IGridViewController Engine
        {
            get => engine;
            set => engine = value;
        }
    }
}
