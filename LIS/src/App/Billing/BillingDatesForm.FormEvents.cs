/*
 * Handles user events for the billing-dates grid form. Choosing a client loads its per diem rate,
 * and changing or clearing a client can first ask to clear the grid. Mouse hover paints a
 * light-blue highlight, and clicks or left-button drags toggle selection of day cells or whole
 * rows. Selected day cells drive each row's day count, the footer totals and the PatientDays list
 * rebuilt from the selection. Hover and click handlers share fields for the hovered column and
 * row, the previously hovered ones, and where a drag began, while background work runs through
 * small closure objects on Task.Run.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraSplashScreen;

    using LIS.Properties;

    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Orders;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.Shared.Enums;

    internal partial class BillingDatesForm : ScannerForm
    {
        /// <summary>
        /// Calculate footer.
        /// </summary>
        private void UpdateTotals()
        {
            var patients               = datesGrid.DataSource as List<PatientBillingUpdateByDateDTO>;
            // Adds up TotalDays across every grid row, so an empty list gives 0; the result is
            // cast to int for display.
            int footerTotalBillingDays = (int)patients.Sum(p => p.TotalDays);
            totalEdit.Text  = footerTotalBillingDays.ToString();
            // The amount is the rate times the total days, for example 150 × 20 gives "3000"; a
            // rate of zero or less shows a resource string instead of an amount.
            amountEdit.Text = this.billingOrderDate.PerdiemRate > 0 ? (this.billingOrderDate.PerdiemRate * footerTotalBillingDays).ToString() : ResourceStrings.GetString2(82410);
        }

        private void RefreshSelectionSummary(int rowIndex)
        {
            // The row's day count is the number of its currently selected cells, so it must be
            // recomputed after every toggle.
            int countDays = datesGridView.GetSelectedCells(rowIndex).Count();
            this.datesGridView.SetRowCellValue(rowIndex, this.monthLengthColumn, countDays.ToString());
            // The select flag is true only when exactly 31 cells are selected, for example 31
            // gives true and 30 gives false, whatever the month's length.
            bool totalBillingDaysFull = countDays == 31;
            this.datesGridView.SetRowCellValue(rowIndex, this.selectColumn, totalBillingDaysFull);
            // Totals are recomputed from the data source after the row's cells are updated, so the
            // footer reflects the new count.
            this.UpdateTotals();
        }

        private Task SaveBillsAsync(List<PatientBillDTO> bills)
        {
            var billCreation = new BillCreationClosure { Bills = bills };
            // The closure holds the bills so the save runs on a thread pool thread; that work must
            // not touch form controls.
            return Task.Run(() => billCreation.SaveBills());
        }

        private Task<IList<int>> CalculateBillingDaysAsync(
            BillingOrderDateDTO billingOrderDate,
            BillingType billingType,
            BillingUpdateMode updateMode,
            int? billTypeId,
            int? payerId)
        {
            var billingDays = new BillingDaysClosure
            {
                BillingOrderDate = billingOrderDate,
                BillingType = billingType,
                UpdateMode = updateMode,
                BillTypeId = billTypeId,
                PayerId = payerId
            };

            // All inputs are copied into the closure before Task.Run, so the background
            // calculation reads the closure's fields rather than form state.
            return Task.Run(() => billingDays.UpdateOrderBilling());
        }

        private Task<List<PatientBillingUpdateByDateDTO>> LoadPatientBillingUpdatesAsync(List<int> patientIds)
        {
            var billingUpdates = new BillingUpdatesClosure { PatientIds = patientIds };
            return Task.Run(() => billingUpdates.LoadPatients());
        }

        private void OnBillTypeChanged(object sender, EventArgs e)
        {
            // Auto-fill is offered only for the long-term care bill type and is disabled for every
            // other choice.
            this.autoFillCheck.Enabled = this.billToControl.BillTypeSelected == BillingType.LongTermCare;
        }

        private void OnClientChanging(object sender, ChangingEventArgs e)
        {
            var clientId = (int?)e.NewValue;
            // The presenter and reset button stay enabled only while a client is chosen.
            this.presenter.Enabled   = clientId.HasValue;
            this.resetButton.Enabled = clientId.HasValue;
            if (clientId.HasValue)
            {
                ClientDTO client = this.clientLookUp.GetSelectedEnTityById<ClientDTO>(clientId.Value);
                this.billingOrderDate.ClientId      = client.Id;
                // The selected total restarts at zero for a new client, and the per diem rate
                // comes from that client so later totals use it.
                this.billingOrderDate.SelectedTotal = 0;
                this.billingOrderDate.PerdiemRate   = client.PerDiemRate;
                this.perDiemRateEdit.Text           = client.PerDiemRate.ToString(ResourceStrings.GetString2(266481));
                return;
            }

            // When the client is cleared, both the form fields and the grid rows are reset.
            this.ResetForm();
            this.ClearGridData();
        }

        private void OnClientChangeConfirming(object sender, ChangingEventArgs e)
        {
            var oldClientId = (int?)e.OldValue;
            var newClientId = (int?)e.NewValue;
            // The prompt appears only when an existing client is replaced by a different one or
            // removed, for example 5→7 or 5→null; null→5 and 5→5 pass without asking.
            if (oldClientId.HasValue && (newClientId.HasValue && oldClientId.Value != newClientId.Value) || oldClientId.HasValue && !newClientId.HasValue)
            {
                if (this.ConfirmClearRows())
                {
                    this.ClearGridData();
                }
                else
                {
                    // Cancelling the change keeps the old client selected and leaves the grid rows
                    // in place.
                    e.Cancel = true;
                }
            }
        }

        private void HandleNoOp(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A event that is triggered on the click of Clear.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void OnClearFormClicked(object sender, EventArgs e)
        {
            // The form is cleared only when the user confirms; answering No leaves everything
            // unchanged.
            if (MessageDialogs.ShowMessage(Resources.ClearFormAlert, ReviewStage.Draft, MessageBoxButtons.YesNo, "", this) == DialogResult.No)
            {
                return;
            }

            this.ResetForm2();
        }

        private void OnReloadClicked(object sender, EventArgs e)
        {
            this.RefreshBillingOrder();
        }

        private void OnRowCellCustomDraw(
            object sender,
            RowCellCustomDrawEventArgs e)
        {
            // Nothing is painted until the mouse has hovered a cell, because the hover handler
            // sets these fields.
            if (this.clientCodeColumn == null || this.focusedRowHandle == -1)
            {
                return;
            }

            GridView view = sender as GridView;

            if (e.Column == this.clientCodeColumn)
            {
                if (e.RowHandle == this.focusedRowHandle)
                {
                    // The hovered cell gets a light-blue fill and its text is redrawn on top, then
                    // a border; Handled stops the grid's default painting from overwriting it.
                    e.Cache.FillRectangle(Color.LightBlue, e.Bounds);
                    e.Appearance.DrawString(e.Cache, e.DisplayText, e.Bounds);
                    CellBorderPainter.DrawBorder(e, null);
                    e.Handled = true;
                }
            }

            // Name and birth date cells of the hovered row are also filled, so the row's identity
            // stays highlighted wherever the mouse is.
            if (e.Column == this.fullNameColumn || e.Column == this.birthDateColumn)
            {
                if (e.RowHandle == this.focusedRowHandle)
                {
                    e.Cache.FillRectangle(Color.LightBlue, e.Bounds);
                    e.Appearance.DrawString(e.Cache, e.DisplayText, e.Bounds);
                    e.Handled = true;
                }
            }
        }

        private void OnColumnHeaderCustomDraw(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (this.clientCodeColumn == null || this.focusedRowHandle == -1)
            {
                return;
            }

            if (e.Column == this.clientCodeColumn)
            {
                var rectangle = e.Bounds;
                e.Cache.FillRectangle(Color.LightBlue, rectangle);
                // The hovered column's header is filled light blue and its caption redrawn inside
                // the caption area.
                e.Appearance.DrawString(e.Cache, e.Info.Caption, e.Info.CaptionRect);
                e.Handled = true;
            }
        }

        private void OnGridMouseMoveHighlight(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;

            // Only hovering over a data cell updates the highlight; headers, empty space and other
            // areas are ignored.
            GridHitInfo hit = view.CalcHitInfo(e.Location);
            if (hit.HitTest == GridHitTest.RowCell)
            {
                this.clientCodeColumn = hit.Column;
                this.focusedRowHandle = hit.RowHandle;
                // Both the new and the previously hovered headers and cells are invalidated, so
                // the old highlight is erased and the new one drawn.
                view.InvalidateColumnHeader(this.clientCodeColumn);
                view.InvalidateColumnHeader(this.clientNameColumn);
                view.InvalidateRowCell(hit.RowHandle, hit.Column);
                view.InvalidateRowCell(this.selectedRowIndex, this.clientNameColumn);
                view.InvalidateRowCell(hit.RowHandle, this.fullNameColumn);
                view.InvalidateRowCell(this.selectedRowIndex, this.fullNameColumn);
                view.InvalidateRowCell(hit.RowHandle, this.birthDateColumn);
                view.InvalidateRowCell(this.selectedRowIndex, this.birthDateColumn);
                // The current column and row are then stored as the previous ones for the next
                // mouse move.
                this.clientNameColumn = this.clientCodeColumn;
                this.selectedRowIndex = this.focusedRowHandle;

                // With the left button held, entering a new column continues a drag selection;
                // staying in the same column toggles nothing, so each cell is toggled once.
                if (e.Button == MouseButtons.Left && this.editingRowIndex != this.clientCodeColumn.AbsoluteIndex)
                {
                    // Only day columns, from absolute index 3 up to but not including the select
                    // column, take part in a drag.
                    if (this.clientCodeColumn.AbsoluteIndex >= 3 && this.clientCodeColumn.AbsoluteIndex < SelectColumnIndex)
                    {
                        this.lastRowIndex = hit.RowHandle;
                        this.editingRowIndex = this.clientCodeColumn.AbsoluteIndex;
                        this.ToggleCellSelection(this.pendingRowIndex, this.clientCodeColumn);
                    }
                }
            }
        }

        private void ResetForm2()
        {
            this.ResetForm();
            this.ClearGridData();
            this.clientLookUp.Value = null;
            this.resetButton.Enabled = false;
        }

        /// <summary>
        /// A event triggered on the click of Select Rows.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnSelectRowsClicked(object sender, EventArgs e)
        {
            int rowHandle = this.datesGridView.FocusedRowHandle;
            if (!this.datesGridView.IsValidRowHandle(rowHandle))
            {
                return;
            }

            int patientId = (int)this.datesGridView.GetRowCellValue(rowHandle, ResourceStrings.GetString2(82514));
            // The splash covers construction of the transfer form and is closed before the modal
            // dialog opens.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(325365), false, false, ParentFormState.Locked);
            PatientTransferForm transferForm = new PatientTransferForm(patientId, null);

            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(transferForm, this);
            // Rows for patients merged in the dialog are removed from this grid.
            if (transferForm.MergedPatientIds.Any())
            {
                this.DeleteRowsByValue(transferForm.MergedPatientIds);
            }
        }

        private void DeleteRowsByValue(List<int> patientIds)
        {
            foreach (int id in patientIds)
            {
                // Each id is located again before deleting, because deleting a row can shift the
                // handles of the rows after it; ids not found give an invalid handle and are
                // skipped.
                int rowHandle = this.datesGridView.LocateByValue(ResourceStrings.GetString2(82514), id);
                if (this.datesGridView.IsValidRowHandle(rowHandle))
                {
                    this.datesGridView.DeleteRow(rowHandle);
                }
            }
        }

        /// <summary>
        /// Selects billing days or focuses the row under the mouse.
        /// </summary>
        /// <param name="sender">The Sender Object.</param>
        /// <param name="e">The Event Arguments.</param>
        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            var hitpoint = this.datesGridView.CalcHitInfo(e.Location);
            // A click inside a row but outside any cell only focuses that row, and the event is
            // marked handled so the grid does not change the selection.
            if (!hitpoint.InRowCell)
            {
                if (hitpoint.InRow)
                {
                    this.datesGridView.FocusedRowHandle = hitpoint.RowHandle;
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }

                return;
            }

            // Group rows are ignored.
            if (hitpoint.InGroupRow)
            {
                return;
            }

            var rowHandle = hitpoint.RowHandle;
            var columnName = hitpoint.Column;
            // A click on the select column toggles the whole row's selection.
            if (columnName.AbsoluteIndex == SelectColumnIndex)
            {
                this.ToggleRowSelection(rowHandle);
            }

            if (columnName.FieldName == ResourceStrings.GetString2(325408))
            {
                this.datesGridView.FocusedRowHandle = hitpoint.RowHandle;
            }
            else if (columnName.AbsoluteIndex >= 3 && columnName.AbsoluteIndex < SelectColumnIndex)
            {
                this.pendingRowIndex = hitpoint.RowHandle;
                this.lastRowIndex = this.pendingRowIndex;
                this.editingRowIndex = columnName.AbsoluteIndex;
                this.ToggleCellSelection(rowHandle, columnName);
            }

            // Marking the event handled keeps the grid's own click selection from undoing the
            // toggles made here.
            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
        }

        private void OnDeleteRowClicked(object sender, EventArgs e)
        {
            int rowHandle = this.datesGridView.FocusedRowHandle;
            if (!this.datesGridView.IsValidRowHandle(rowHandle))
            {
                return;
            }

            // Only the focused row is removed, and an invalid focus does nothing.
            this.datesGridView.DeleteRow(rowHandle);
        }

        private void RebuildPatientDays()
        {
            if (this.billingOrderDate.PatientDays == null)
            {
                this.billingOrderDate.PatientDays = new List<PatientDayConfigDTO>();
            }

            // The list is emptied and rebuilt from the current grid selection, so days that are no
            // longer selected are dropped.
            this.billingOrderDate.PatientDays.Clear();
            foreach (int selectedRow in this.datesGridView.GetSelectedRows())
            {
                int patientId = (int)this.datesGridView.GetRowCellValue(selectedRow, ResourceStrings.GetString2(82514));
                // Only selected cells in month columns count, each turned into a day number from
                // its column caption by ParseColumnCaption.
                List<int> dayNumbers = this.datesGridView.GetSelectedCells(selectedRow)
                                           .Where(this.IsMonthColumn).Select(DelegateCache.Instance.ParseColumnCaption).ToList();
                PatientDayConfigDTO patientDays = new PatientDayConfigDTO
                {
                    Days = dayNumbers,
                    PatientId = patientId
                };

                // One entry is added per selected row, keyed by the row's patient id.
                this.billingOrderDate.PatientDays.Add(patientDays);
            }
        }
    }
}
