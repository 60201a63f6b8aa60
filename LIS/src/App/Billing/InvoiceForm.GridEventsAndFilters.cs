/*
 * Drives the invoice form's grids: it draws row indicators, highlights empty cells, recomputes a
 * row total when certain cells change, checks values entered on charge rows, and switches the
 * invoice and charge filters. The filter handlers store a predicate delegate in chargeFilter or
 * invoiceFilter, then reset the matching selection through InvokeOnUiThread3. ReloadCharges
 * rebuilds the charge list from the invoices currently selected and applies chargeFilter to it.
 * UpdateButtonStates sets column visibility and whether actionButton2 is enabled from formStatus
 * and its three flags.
 */
using System;
using System.Linq;
using LIS.Express.Forms.Billing.Enums;
using LIS.Properties;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        /// <summary>
        /// The work runs in the EnsureRowLoaded callback, so the row object can be read. Only
        /// unselected invoice rows get a custom indicator: a resource prefix followed by the row
        /// handle, so handle 4 shows the prefix and then "4".
        /// </summary>
        private void OnRowIndicatorCustomDraw(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            (sender as DevExpress.XtraGrid.Views.Grid.GridView).EnsureRowLoaded(e.RowHandle, arguments =>
            {
                // Handles of -1 and below are not ordinary data rows, so they keep the default
                // indicator text.
                if (!(e.Info is DevExpress.XtraGrid.Drawing.IndicatorObjectInfoArgs objectInfo) ||
                    e.RowHandle <= -1)
                {
                    return;
                }

                var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

                if (view.GetRow(e.RowHandle) is MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO &&
                   !view.IsRowSelected(e.RowHandle))
                {
                    objectInfo.DisplayText = ResourceStrings.GetString2(337670) + $"{e.RowHandle}";
                }
            });
        }

        private void OnCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // The resource text is split on '|' into a list of field names, and a change to any of
            // those columns triggers the total recalculation.
            var fieldNames = ResourceStrings.GetString2(283215).Split('|');

            var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            // Non-data rows have no cells to read or write, so they are ignored.
            if (!view.IsDataRow(e.RowHandle)) return;

            if (fieldNames.Contains(e.Column.FieldName))
            {
                // Both casts unbox the cell values directly, so a null or differently typed value
                // throws. With a price of 12.50 and a quantity of 3, the total written back is
                // 37.50.
                var price = (decimal)view.GetRowCellValue(e.RowHandle, view.Columns[ResourceStrings.GetString2(283215)]);
                var quantity = (int)view.GetRowCellValue(e.RowHandle, view.Columns[ResourceStrings.GetString2(337818)]);
                var total = price * quantity;

                view.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(170995), total);

                // The total label is refreshed only after the computed total has been stored in
                // the row.
                UpdateTotalLabel(sender);
            }
        }

        /// <summary>
        /// A new QueryOptions left unchanged means the value is accepted. Only charge rows are
        /// checked, and the check covers only the '|'-separated fields. A value of 0 or below
        /// fails, for example 0 fails and 0.01 passes. A failure disables the result and sets the
        /// positive-number message as its text. The value must be a boxed decimal for the cast to
        /// succeed.
        /// </summary>
        private QueryOptions ValidateCell(object sender, int rowHandle, string fieldName, object value)
        {
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            var result = new QueryOptions();

            if (!view.IsDataRow(rowHandle))
            {
                return result;
            }

            if (view.GetRow(rowHandle) is MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge)
            {
                var fieldNames = ResourceStrings.GetString2(283215).Split('|');

                // Charges whose parent has PatientResponsability set skip validation entirely,
                // whatever the value.
                if (charge.Parent.PatientResponsability) return result;

                var isValid = true;

                if (fieldNames.Contains(fieldName))
                {
                    isValid = (decimal)value > decimal.Zero;
                }

                if (!isValid)
                {
                    result.IsEnabled = false;
                    result.SearchText = Resources.ValidateNumberPositive;
                }

                return result;
            }

            return result;
        }

        /// <summary>
        /// Unselected invoice rows get a yellow background in four specific columns when the cell
        /// is null or its text is empty, which flags missing data. Selected rows and non-invoice
        /// rows keep their normal appearance because of the early returns.
        /// </summary>
        private void OnRowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            if (!view.IsDataRow(e.RowHandle) ||
                view.IsRowSelected(e.RowHandle))
                return;

            if (!(view.GetRow(e.RowHandle) is MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO))
                return;

            if (e.Column.FieldName == ResourceStrings.GetString2(160717))
            {
                var isSelected = view.IsRowSelected(e.RowHandle);

                var cellValue = view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(160717));

                if (!isSelected)
                {
                    if (cellValue == null || string.IsNullOrEmpty(cellValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == ResourceStrings.GetString2(285799))
            {
                var isSelected = view.IsRowSelected(e.RowHandle);

                var cellValue = view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(285799));

                if (!isSelected)
                {
                    if (cellValue == null || string.IsNullOrEmpty(cellValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == ResourceStrings.GetString2(285700))
            {
                var isSelected = view.IsRowSelected(e.RowHandle);

                var cellValue = view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(285700));

                if (!isSelected)
                {
                    if (cellValue == null || string.IsNullOrEmpty(cellValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == ResourceStrings.GetString2(337845))
            {
                var isSelected = view.IsRowSelected(e.RowHandle);

                var cellValue = view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(337845));

                if (!isSelected)
                {
                    if (cellValue == null || string.IsNullOrEmpty(cellValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }
        }

        /// <summary>
        /// Refresh only recalculates the summary label and does not reload grid data.
        /// </summary>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            UpdateSummaryLabel(sender);
        }

        /// <summary>
        /// All maps to accepting every charge and WithPrice maps to billable charges. Any other
        /// filter value falls through to free charges.
        /// </summary>
        private void OnChargesFilterChanged(object sender, SelectedValueEventArgs e)
        {
            var selectedFilter = (LIS.Express.Forms.Billing.Enums.ChargesFilters)e.SelectedValue;

            if (selectedFilter == LIS.Express.Forms.Billing.Enums.ChargesFilters.All)
            {
                chargeFilter = DelegateCache.Instance.AcceptAllCharges;
            }
            else if (selectedFilter == LIS.Express.Forms.Billing.Enums.ChargesFilters.WithPrice)
            {
                chargeFilter = DelegateCache.Instance.IsBillableCharge;
            }
            else
            {
                chargeFilter = DelegateCache.Instance.IsFreeCharge;
            }

            ApplyChargeFilter();
        }

        /// <summary>
        /// ResetChargeSelection is marshalled through InvokeOnUiThread3, so the selection reset
        /// runs on the UI thread.
        /// </summary>
        private void ApplyChargeFilter()
        {
            InvokeOnUiThread3(ResetChargeSelection);
        }

        /// <summary>
        /// Both accepts every invoice, Date keeps invoices with a zero-amount charge, and Delivery
        /// keeps invoices with no zero-amount charge. Any other value leaves invoiceFilter as it
        /// was, but the filter is still reapplied.
        /// </summary>
        private void OnMissingTypeChanged(object sender, SelectedValueEventArgs e)
        {
            switch ((MIVITIX.Core.DataTransferObjects.Billing.Enums.MissingTypes)e.SelectedValue)
            {
                case MIVITIX.Core.DataTransferObjects.Billing.Enums.MissingTypes.Both:
                    invoiceFilter = DelegateCache.Instance.AcceptAllInvoices;
                    break;

                case MIVITIX.Core.DataTransferObjects.Billing.Enums.MissingTypes.Date:
                    invoiceFilter = HasZeroAmountCharge;
                    break;

                case MIVITIX.Core.DataTransferObjects.Billing.Enums.MissingTypes.Delivery:
                    invoiceFilter = HasNoZeroAmountCharges;
                    break;
            }


            ApplyInvoiceFilter();

            // The charge grid is emptied after the invoice filter changes, and the summary label
            // is recalculated last.
            chargeGrid2.Clear();

            UpdateSummaryLabel(sender);
        }

        private void ApplyInvoiceFilter()
        {
            InvokeOnUiThread3(ResetInvoiceSelection);
        }

        /// <summary>
        /// Editing charges needs both showChargeColumns and isEditable. For example, with Update
        /// status and all flags true, the Add-only column groups stay hidden, the editable group is
        /// shown, and the button is enabled because of Update. With Add status, showChargeColumns
        /// true and isEditable false, only the first group is shown and the button is disabled.
        /// </summary>
        private void UpdateButtonStates(bool showInvoiceColumn, bool showChargeColumns, bool isEditable)
        {
            bool canEditCharges = showChargeColumns && isEditable;

            invoiceSource.SetColumnsVisibility(formStatus == InvoiceFormStatus.Add && showChargeColumns, new[] { ResourceStrings.GetString2(210373) });
            
            invoiceSource.SetColumnsVisibility(canEditCharges, new[] { ResourceStrings.GetString2(210336), ResourceStrings.GetString2(210307), ResourceStrings.GetString2(337860), ResourceStrings.GetString2(215375), ResourceStrings.GetString2(337919), ResourceStrings.GetString2(337974), ResourceStrings.GetString2(338025), ResourceStrings.GetString2(338072), ResourceStrings.GetString2(338115), ResourceStrings.GetString2(338160), ResourceStrings.GetString2(338223), ResourceStrings.GetString2(338278), ResourceStrings.GetString2(338329) });
            
            invoiceSource.SetColumnsVisibility(formStatus == InvoiceFormStatus.Add && canEditCharges, new[] { ResourceStrings.GetString2(338386), ResourceStrings.GetString2(338437), ResourceStrings.GetString2(338474), ResourceStrings.GetString2(338513), ResourceStrings.GetString2(338560), ResourceStrings.GetString2(338599), ResourceStrings.GetString2(338634), ResourceStrings.GetString2(338691), ResourceStrings.GetString2(338634) });

            invoiceSource.SetColumnsVisibility(showInvoiceColumn && isEditable, new[] { ResourceStrings.GetString2(215330) });
            
            actionButton2.Enabled = (formStatus == InvoiceFormStatus.Add && canEditCharges) ||
                                    formStatus == InvoiceFormStatus.Update;
        }

        private void ReloadCharges()
        {
            // Charges come only from selected invoices and are flattened into one list. Two
            // selected invoices holding 3 and 2 charges give 5 rows before chargeFilter narrows
            // them.
            var invoices = invoiceSource.GetRows();

            var charges = invoices.Where(invoice => invoice.IsSelected)
                .SelectMany(invoice => invoice.Charges).ToList();

            chargeSource.BindRows(charges);

            chargeSource.AddFilters(chargeFilter);

            // Charges are editable whenever at least one invoice is selected, even if the filter
            // leaves no charge rows.
            chargeSource.IsEditing =
                invoices.Any(invoice => invoice.IsSelected);

            if (formStatus == InvoiceFormStatus.Add)
            {
                // The status property path comes from an expression, so it follows the DTO
                // property rather than a hand-typed name.
                var statusField = ExpressionHelper.GetExpressionPath<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>(charge => charge.Status);

                // The sort expression joins resource fragments around the status path and the
                // upper-cased enum name "ACTIVE", which sorts charges by whether their status is
                // active. This happens only in Add mode.
                var sortExpression = ResourceStrings.GetString2(263271) + statusField + ResourceStrings.GetString2(338740)
                       + MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Active.ToString().ToUpper() + ResourceStrings.GetString2(329880);

                chargeSource.SortBy(statusField, sortExpression);
            }

            // The layout is saved and every row is unselected after rebinding, so no earlier
            // selection carries over to the new rows.
            chargeGrid2.SaveLayout(false);

            chargeGrid2.UnSelectAllRow();
        }
    }
}
