/*
 * Hands a summary-field cell's string value to ProcessRequestAsync when the cell is clicked,
 * unless Grid.ActiveFilter is SortOrder2.Ascending, or when Space is pressed on the focused cell.
 */
using System.Windows.Forms;
using DevExpress.XtraPivotGrid;

namespace App.Billing
{
    internal partial class OrderSlotAssigner : GridForm
    {
        private async void OnPivotGridCellClick(object sender, PivotCellEventArgs e)
        {
            if (e.DataField != summaryField || Grid.ActiveFilter == SortOrder2.Ascending)
            {
                return;
            }
            await ProcessRequestAsync((string)e.Value);
        }

        private async void OnPivotGridKeyDown(object sender, KeyEventArgs e)
        {
            // Unlike the click handler, this path does not check Grid.ActiveFilter.
            if (e.KeyCode != Keys.Space || pivotGrid.Cells.GetFocusedCellInfo().DataField != summaryField)
            {
                return;
            }
            await ProcessRequestAsync((string)pivotGrid.Cells.GetFocusedCellInfo().Value);
        }
    }
}
