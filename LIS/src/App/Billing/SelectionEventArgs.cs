/*
 * Event data for a selection: Selected is an optional integer that stays null until it is set, and
 * Cancel lets a handler stop the selection.
 */
using System;

namespace App.Billing
{
    internal class SelectionEventArgs : EventArgs
    {
        private int? _selected;
        private bool _cancel;

        public SelectionEventArgs()
        {
        }

        public int? Selected
        {
            get => _selected;
            set => _selected = value;
        }

        public bool Cancel
        {
            get => _cancel;
            set => _cancel = value;
        }
    }
}
