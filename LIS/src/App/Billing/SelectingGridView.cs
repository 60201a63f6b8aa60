/*
 * A DataGridView that lets subscribers veto individual row selection changes. Each time the grid
 * sets a row's selected state, it raises RowSelecting and applies the change only if Cancel is
 * still false afterwards. With no subscribers it behaves exactly like the base grid. The handler
 * list is updated with a compare-and-swap retry loop.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace App.Billing {
    internal class SelectingGridView : System.Windows.Forms.DataGridView {
        private SelectionHandler rowSelecting;
        [System.ComponentModel.Browsable(true)]
        public event SelectionHandler RowSelecting {
            add {
                SelectionHandler current = rowSelecting;
                SelectionHandler previous;
                do {
                    previous = current;
                    // Retries until the combined delegate is published over the exact value it was
                    // built from, so concurrent subscriptions aren't lost.
                    current = System.Threading.Interlocked.CompareExchange<SelectionHandler>(ref rowSelecting, (SelectionHandler)System.Delegate.Combine(previous, value), previous);
                } while (current != (object)previous);
            }
            remove {
                SelectionHandler current = rowSelecting;
                SelectionHandler previous;
                do {
                    previous = current;
                    // Same loop as add, using Delegate.Remove.
                    current = System.Threading.Interlocked.CompareExchange<SelectionHandler>(ref rowSelecting, (SelectionHandler)System.Delegate.Remove(previous, value), previous);
                } while (current != (object)previous);
            }
        }
        protected override void SetSelectedRowCore(int rowIndex, bool selected) {
            // Without subscribers, no event args are created and the base grid applies the change
            // directly.
            if (rowSelecting == null) {
                base.SetSelectedRowCore(rowIndex, selected);
            } else {
                var args = new RowSelectingEventArgs(rowIndex, selected);
                // Every subscribed handler runs in order on the same args object, so the last
                // handler to write Cancel decides the outcome.
                rowSelecting.Invoke(this, args);
                if (!args.Cancel) {
                    base.SetSelectedRowCore(rowIndex, selected);
                }
            }
        }
    }
}
