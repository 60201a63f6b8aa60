/*
 * Event argument classes that carry a grid selection, either as a count of selected rows or as one
 * selected value of any type, both fixed at construction.
 */
using System;

namespace App.Billing
{
    internal class SelectedRowsEventArgs : EventArgs
    {
        public int SelectedRows { get; private set; }

        public SelectedRowsEventArgs(int selectionCount)
        {
            SelectedRows = selectionCount;
        }
    }

    internal class SelectedValueEventArgs : EventArgs
    {
        public object SelectedValue { get; private set; }

        public SelectedValueEventArgs(object val)
        {
            SelectedValue = val;
        }
    }
}
