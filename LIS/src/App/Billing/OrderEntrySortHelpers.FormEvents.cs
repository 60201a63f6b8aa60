/*
 * Handles the standing-order form's UI events: it fixes the window's maximum size, confirms or
 * embeds the report grid, lets the frequency radio group be cleared, resets filters and sets which
 * grid items are available for the current selection. GetSelectedOrders reads the selected rows of
 * reportGrid's main view, and ValidateSelection uses their count. Dispose releases the owned
 * components and services.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderEntrySortHelpers : GridForm
    {
        #region Methods

        #region Overriden Methods

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs after base.OnShown, so the size the form first appears with becomes its upper
            // limit and the user cannot enlarge it.
            MaximumSize = Size;
        }

        #endregion Overridden Methods

        #region Private Methods

        private void OnConfirmClicked(object sender, EventArgs e)
        {
            reportGrid.ShowPanel();
            // Set before Close so the caller sees OK as the dialog's result.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnEmbedRequested(object sender, EventArgs e)
        {
            gridPanel.Controls.Add(reportGrid);
            reportGrid.ShowPanel();
        }

        private void OnFrequencyRadioMouseDown(object sender, MouseEventArgs e)
        {
            RadioGroup radioGroup = sender as RadioGroup;
            if (radioGroup is null)
                return;

            RadioGroupViewInfo viewinfo = radioGroup.GetViewInfo();
            if (viewinfo != null)
            {
                int selectedRowIndex = viewinfo.GetItemIndexByPoint(e.Location);
                // Clicking the item that is already selected clears the choice; for example,
                // clicking item 2 while item 2 is selected sets SelectedIndex to -1, and HitIndex
                // is reset to match.
                if (selectedRowIndex == viewinfo.SelectedIndex)
                {
                    radioGroup.SelectedIndex = -1;
                    viewinfo.HitIndex = -1;
                }
            }
        }

        private void RefreshFilterPanel()
        {
            reportGrid.RefreshCache();
        }

        private void ValidateSelection()
        {
            var standingOrdersList = GetSelectedOrders().ToList();

            // The five listed items are enabled when one or more orders are selected and disabled
            // when none are.
            reportGrid.ApplyItemAvailability((standingOrdersList.Count > 0), new string[]
            {
                ResourceStrings.GetString2(162518),
                ResourceStrings.GetString2(160034),
                ResourceStrings.GetString2(160009),
                ResourceStrings.GetString2(185590),
                ResourceStrings.GetString2(185635)
            });
            // Enabled only for exactly one selected order; with two selected, the group above
            // stays enabled but this item is disabled.
            reportGrid.ApplyItemAvailability(standingOrdersList.Count == 1, new string[]
            {
                ResourceStrings.GetString2(162639)
            });
        }

        private void ClearFilters(object sender, EventArgs e)
        {
            checkedFrequencyBox.SetEditValue(null);
            accountFilter.ReloadSelection();
            dateFilter.CommitSelection();
            deliveryFilter.ReloadSelection();
            customerFilter.ReloadSelection();
            procedureCodesList.ReloadSelection();
            frequencyRadioGroup.SelectedIndex = -1;
            filterPanel.ResetDates();
        }

        public IEnumerable<StandingOrderDTO> GetSelectedOrders()
        {
            var gridView = reportGrid.MainGridView;
            // Null rows are dropped before the cast, and ToList returns a snapshot of the
            // selection at call time.
            return gridView.GetSelectedRows()
                .Select(rowId => gridView.GetRow(rowId))
                .Where(partition => partition != null)
                .Cast<StandingOrderDTO>()
                .ToList();
        }

        #endregion Private Methods

        #endregion Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                standingOrderService?.Dispose();
                bindingHelper?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
