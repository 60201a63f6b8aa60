/*
 * Event data for a row-selection change that has not yet been applied. The row index and requested
 * selected state are fixed at construction, and Cancel lets a handler veto the change.
 */
using System;

namespace App.Billing {
    internal class RowSelectingEventArgs : System.EventArgs
    {
        private int rowIndex;
        private bool selected;
        private bool cancel;
        internal RowSelectingEventArgs(int rowIndex, bool selected) {
            RowIndex = rowIndex;
            Selected = selected;
        }
        public int RowIndex {
            get {
                return rowIndex;
            }
            private set {
                rowIndex = value;
            }
        }
        public bool Selected {
            get {
                return selected;
            }
            private set {
                selected = value;
            }
        }
        /// <summary>
        /// Starts false. Setting it true makes SelectingGridView skip applying this selection
        /// change.
        /// </summary>
        public bool Cancel {
            get {
                return cancel;
            }
            set {
                cancel = value;
            }
        }
    }
}
