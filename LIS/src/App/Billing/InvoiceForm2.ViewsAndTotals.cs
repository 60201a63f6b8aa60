/*
 * Drives the invoice and charge grids of the billing form. Filter choices store a predicate from
 * DelegateCache in the shared chargeFilter or invoiceFilter field, then ask for a refresh through
 * InvokeOnUiThread3. When the invoice selection changes, charges from loaded invoices are
 * flattened into the charge grid. The visible columns and the reload button are then set from the
 * row count, completion state and formStatus, and the status label shows the grid's Amount
 * summary. Empty grids lead to cleared selection state rather than stale rows, and a cell style
 * handler marks unpriced zero-amount charged lines.
 */
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using LIS.Express.Forms.Billing.Enums;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        /// <summary>
        /// Maps the chosen value to a charge predicate, and any value other than All or WithPrice
        /// selects the zero-price filter. The predicate is stored before the refresh so that
        /// ApplyChargeFilter sees it.
        /// </summary>
        private void OnChargesFilterChanged(object sender, SelectedValueEventArgs e)
        {
            var filter = (ChargesFilters)e.SelectedValue;
            if (filter == ChargesFilters.All)
            {
                chargeFilter = DelegateCache.Instance.IsChargeIncluded;
            }
            else if (filter == ChargesFilters.WithPrice)
            {
                chargeFilter = DelegateCache.Instance.HasChargeWithPrice;
            }
            else
            {
                chargeFilter = DelegateCache.Instance.HasChargeWithZeroPrice;
            }
            RefreshChargesView();
        }
        private void RefreshChargesView()
        {
            InvokeOnUiThread3(ApplyChargeFilter);
        }

        /// <summary>
        /// When rows are present this only clears the selection. Only on an empty grid does it
        /// raise OnChargeRowSelected with a null list and a count of zero, so the charge selection
        /// logic takes its nothing-selected path.
        /// </summary>
        private void HandleChargeSelection()
        {
            if (charges.GetRowCount() > 0)
            {
                chargeEditEntity.UnSelectAllRow();
                return;
            }

            OnChargeRowSelected(charges.GetGridView(),
                new RowselectedEventArgs(null, 0, null));
        }

        /// <summary>
        /// The switch has no default, so an unrecognised value keeps the previous invoiceFilter but
        /// still refreshes the view and the summary. sender must be a GridView because
        /// UpdateSummary casts it.
        /// </summary>
        private void OnMissingTypeChanged(object sender, SelectedValueEventArgs e)
        {
            switch ((MissingTypes)e.SelectedValue)
            {
                case MissingTypes.All:
                    invoiceFilter = DelegateCache.Instance.IsInvoiceIncluded;
                    break;
                case MissingTypes.ShowMissed:
                    invoiceFilter = DelegateCache.Instance.HasZeroAmountPendingCharge;
                    break;
                case MissingTypes.HideMissed:
                    invoiceFilter = DelegateCache.Instance.HasNoZeroAmountPendingCharge;
                    break;
            }

            RefreshInvoiceView();
            UpdateSummary(sender);
        }

        private void RefreshInvoiceView()
        {
            InvokeOnUiThread3(ResetInvoiceFilter);
        }

        /// <summary>
        /// On an empty grid, UpdateButtonStates(false, false, true) hides every column group and
        /// leaves reload enabled only in Update status.
        /// </summary>
        private void HandleInvoiceSelection()
        {
            if (invoices.GetRowCount() > 0)
            {
                invoiceEditEntity.UnSelectAllRow();
                return;
            }

            UpdateButtonStates(false, false, true);
        }

        private void RequestInvoiceRefresh()
        {
            InvokeOnUiThread3(FilterInvoices);
        }

        private void OnInvoiceSelectionChanged(object sender, RowselectedEventArgs e)
        {
            var listDto = e.ListDto.Cast<InvoiceClientPatientDTO>();
            // All on an empty sequence yields true, so with no rows the completion flag stays
            // true.
            var all = listDto.All(DelegateCache.Instance.IsOrderCompleted);
            var rowCount = e.RowCount;
            // Exactly one row counts as a single row. For example, three completed rows give
            // (false, true, true): the first column group is shown, the Add groups are shown only
            // in Add status, and the single-row column is hidden.
            var NewDataRow = rowCount == 1;
            var HasAnyRow = rowCount > 0;
            if (HasAnyRow)
            {
                LoadSelectedCharges();
            }
            else
            {
                // With no selection, the total label is reset to zero and the charge grid is
                // emptied before its selection state is rebuilt.
                messageLabel.Text = FormatTotal(0);
                chargeEditEntity.Clear();
                HandleChargeSelection();
            }

            UpdateButtonStates(NewDataRow, HasAnyRow, all);
            UpdateSummary(sender);
        }

        /// <summary>
        /// The non-short-circuit &amp; evaluates every operand, but on plain bools it gives the
        /// same result as &amp;&amp;. all is true only when rows exist and the third flag holds,
        /// and it governs the main column group, the Add-only group and the reload button.
        /// </summary>
        private void UpdateButtonStates(bool fromDataEditControl, bool clientEntryvalue, bool statusAndhaveRow)
        {
            var all = clientEntryvalue & statusAndhaveRow;
            invoices.SetColumnsVisibility(all,
                new[] {
                    ResourceStrings.GetString2(210336),
                    ResourceStrings.GetString2(210307),
                    ResourceStrings.GetString2(337860),
                    ResourceStrings.GetString2(215375),
                    ResourceStrings.GetString2(337919),
                    ResourceStrings.GetString2(337974),
                    ResourceStrings.GetString2(338025),
                    ResourceStrings.GetString2(338072),
                    ResourceStrings.GetString2(338115),
                    ResourceStrings.GetString2(338160),
                    ResourceStrings.GetString2(338223),
                    ResourceStrings.GetString2(347704),
                    ResourceStrings.GetString2(338329),
                    ResourceStrings.GetString2(258180)
                });

            invoices.SetColumnsVisibility(formStatus == InvoiceFormStatus.Add & clientEntryvalue,
                new[] { ResourceStrings.GetString2(210373) });

            invoices.SetColumnsVisibility(formStatus == InvoiceFormStatus.Add & all,
                new[] {
                    ResourceStrings.GetString2(338386),
                    ResourceStrings.GetString2(338437),
                    ResourceStrings.GetString2(338474),
                    ResourceStrings.GetString2(338513),
                    ResourceStrings.GetString2(338560),
                    ResourceStrings.GetString2(338599),
                    ResourceStrings.GetString2(338691),
                    ResourceStrings.GetString2(338634)
                });

            invoices.SetColumnsVisibility(fromDataEditControl & statusAndhaveRow,
                new[] { ResourceStrings.GetString2(215330) });

            // Reload is enabled in Update status regardless of selection, and in Add status only
            // when all holds.
            reloadButton.Enabled = (formStatus == InvoiceFormStatus.Add & all) || formStatus == InvoiceFormStatus.Update;
        }

        private void LoadSelectedCharges()
        {
            // The rows are materialised once because they are enumerated twice, once for the
            // charge list and once for IsEditing.
            var InvoicesDataSource = invoices.GetRows().ToList();
            var loadedInvoices = InvoicesDataSource.Where(DelegateCache.Instance.HasLoadedCharges);
            var selectInvoice = loadedInvoices.SelectMany(DelegateCache.Instance.GetCharges).ToList();
            charges.BindRows(selectInvoice);
            charges.AddFilters(new[] { chargeFilter });
            // The grid is flagged as editing while any invoice still has charges not loaded. The
            // charge editor itself is kept read-only and starts with nothing selected.
            charges.IsEditing = InvoicesDataSource.Any(DelegateCache.Instance.IsChargesNotLoaded);
            chargeEditEntity.Editable = false;
            chargeEditEntity.UnSelectAllRow();
        }

        private void UpdateTotal(object sender)
        {
            var invoiceList = invoices.GetRows();
            // Charges of invoices that have them are flattened, cancelled ones are dropped and the
            // amounts are summed. No rows gives 0, which is shown as a zero total.
            var sum = invoiceList.Where(DelegateCache.Instance.HasCharges).SelectMany(DelegateCache.Instance.GetChargeList)
                .Where(DelegateCache.Instance.IsNotCancelledCharge).Sum(DelegateCache.Instance.GetChargeAmount);
            messageLabel.Text = FormatTotal(sum);
        }

        private string FormatTotal(decimal chargeTotal)
        {
            // n0 rounds to whole units and uses the current culture's group separator, so 1234567
            // becomes 1,234,567 in a culture that uses commas.
            return $"مقدار : {chargeTotal.ToString("n0")}";
        }
        private string FormatSummary(decimal chargeTotal)
        {
            return $"مقدار : {chargeTotal.ToString("n0")}";
        }
        private void UpdateSummary(object sender)
        {
            var CastSender = (GridView)sender;

            // The value comes from the Amount column's summary item. The unboxing cast needs it to
            // be a boxed decimal, so a null or any other numeric type would throw.
            var sum = CastSender.Columns["Amount"].SummaryItem.SummaryValue;
            statusLabel.Text = FormatSummary((decimal)sum);
        }
        private void OnChargeRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var view = (GridView)sender;

            // Group rows and other non-data rows, as well as selected rows, are left alone so that
            // the grid's own selection colours are not overridden.
            if (!view.IsDataRow(e.RowHandle) || view.IsRowSelected(e.RowHandle))
                return;

            // Rows of any other type are skipped.
            if (!(view.GetRow(e.RowHandle) is ChargeClientPatientDTO row))
                return;
            // Only the amount cell is coloured: a charged line with zero amount and no price rule
            // turns yellow.
            if (e.Column.FieldName == ResourceStrings.GetString2(170995))
            {
                if (row.ChargeStatus == BillingChargeStatus.Charged)
                {
                    if (row.Amount == 0)
                    {
                        if ((!row.PriceRuleId.HasValue))
                        {
                            e.Appearance.BackColor = Color.Yellow;
                        }
                    }
                }
            }
        }
    }
}
