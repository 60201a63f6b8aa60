/*
 * Drives the invoice form's two grids from user input. Cell-style handlers paint blank required
 * cells and unpriced charged lines yellow. Filter handlers swap the chargeFilter and invoiceFilter
 * predicates, then reset the matching grid. When invoice rows are selected, the charges of the
 * invoice grid's rows are flattened into the charge grid (filtered, and sorted by status in Manual
 * mode); when none are selected, the charge grid is cleared. Column visibility and the continue
 * button are then recomputed from formStatus and whether every selected row already has an
 * invoice, and the summary is refreshed.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        /// <summary>
        /// Paints the sender, client, patient-names and price-list key cells yellow when the value
        /// is null or renders as an empty string. Selected rows and rows that are not
        /// InvoiceClientPatientDTO are left untouched.
        /// </summary>
        private void HighlightEmptyRequiredCells(object sender, RowCellStyleEventArgs e)
        {
            var view = sender as GridView;
            if (!view.IsDataRow(e.RowHandle) || view.IsRowSelected(e.RowHandle))
                return;

            if (!(view.GetRow(e.RowHandle) is InvoiceClientPatientDTO))
                return;

            // Each block runs only for its own column. For example, a row whose SenderNameKey is
            // null gets a yellow sender cell, while its filled client cell keeps the normal style.
            if (e.Column.FieldName == nameof(InvoiceClientPatientDTO.SenderNameKey))
            {
                var isSelected = view.IsRowSelected(e.RowHandle);
                var value = view.GetRowCellValue(e.RowHandle, nameof(InvoiceClientPatientDTO.SenderNameKey));
                if (!isSelected)
                {
                    if (value == null || string.IsNullOrEmpty(value.ToString()))
                    {
                        e.Appearance.BackColor = Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == nameof(InvoiceClientPatientDTO.ClientNameKey))
            {
                var isSelected = view.IsRowSelected(e.RowHandle);
                var value = view.GetRowCellValue(e.RowHandle, nameof(InvoiceClientPatientDTO.ClientNameKey));
                if (!isSelected)
                {
                    if (value == null || string.IsNullOrEmpty(value.ToString()))
                    {
                        e.Appearance.BackColor = Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == nameof(InvoiceClientPatientDTO.PatientNamesKey))
            {
                var isSelected = view.IsRowSelected(e.RowHandle);
                var value = view.GetRowCellValue(e.RowHandle, nameof(InvoiceClientPatientDTO.PatientNamesKey));
                if (!isSelected)
                {
                    if (value == null || string.IsNullOrEmpty(value.ToString()))
                    {
                        e.Appearance.BackColor = Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == nameof(InvoiceClientPatientDTO.ClientPriceListKey))
            {
                var isSelected = view.IsRowSelected(e.RowHandle);
                var value = view.GetRowCellValue(e.RowHandle, nameof(InvoiceClientPatientDTO.ClientPriceListKey));
                if (!isSelected)
                {
                    if (value == null || string.IsNullOrEmpty(value.ToString()))
                    {
                        e.Appearance.BackColor = Color.Yellow;
                    }
                }
            }
        }

        private void OnGridSelectionChanged(object sender, EventArgs e)
        {
            UpdateSummary(sender);
        }

        /// <summary>
        /// Any value other than All or WithPrice falls to the last branch, which keeps charged
        /// lines with a zero amount. For example, a charged 0.00 line passes only that branch and
        /// All, a charged 12.50 line passes WithPrice and All, and a non-charged line passes only
        /// All. The new predicate takes effect when ResetChargeGrid runs.
        /// </summary>
        private void OnChargesFilterChanged(object sender, SelectedValueEventArgs e)
        {
            var tmpStatus = (ChargesFilters)e.SelectedValue;
            if (tmpStatus == ChargesFilters.All)
            {
                chargeFilter = a => true;
            }
            else if (tmpStatus == ChargesFilters.WithPrice)
            {
                chargeFilter = a => a.ChargeStatus == BillingChargeStatus.Charged && a.Amount != decimal.Zero;
            }
            else
            {
                chargeFilter = a => a.ChargeStatus == BillingChargeStatus.Charged && a.Amount == decimal.Zero;
            }
            ApplyChargeFilters();
        }

        /// <summary>
        /// The reset goes through InvokeOnUiThread3 rather than being called directly, and
        /// chargeFilter must already be set before this runs.
        /// </summary>
        private void ApplyChargeFilters()
        {
            InvokeOnUiThread3(ResetChargeGrid);
        }

        /// <summary>
        /// With rows present, this clears the selection in chargeEditGrid. With no rows, it calls
        /// OnRowSelected directly with an empty selection (null list, zero count), so the
        /// row-selection handling still runs.
        /// </summary>
        private void ToggleChargeSelection()
        {
            if (chargeGrid.GetRowCount() > 0)
            {
                chargeEditGrid.UnSelectAllRow();
                return;
            }

            OnRowSelected(chargeGrid.GetGridView(), new RowselectedEventArgs(null, 0, null));
        }

        /// <summary>
        /// A value outside All, Complete and Incomplete leaves invoiceFilter as it was, yet the
        /// grid is still reset and the summary updated. Complete keeps every row whose MissingType
        /// is not Rejected, and Incomplete keeps only Rejected rows.
        /// </summary>
        private void OnMissingTypeChanged(object sender, SelectedValueEventArgs e)
        {
            var tmpStatus = (MissingTypes)e.SelectedValue;

            if (tmpStatus == MissingTypes.All)
            {
                invoiceFilter = ci => true;
            }
            else if (tmpStatus == MissingTypes.Complete)
            {
                invoiceFilter = ci => ci.MissingType != MissingTypes.Rejected;
            }
            else if (tmpStatus == MissingTypes.Incomplete)
            {
                invoiceFilter = ci => ci.MissingType == MissingTypes.Rejected;
            }

            ApplyMissingTypeFilter();
            UpdateSummary(sender);
        }

        private void ApplyMissingTypeFilter()
        {
            InvokeOnUiThread3(ResetInvoiceGrid);
        }

        /// <summary>
        /// If the invoice grid has rows, the selection on chargeEditEntity is cleared. Otherwise
        /// buttons are set as for no selection (single and selected false, allWithInvoice true),
        /// which hides every conditional column and leaves continue enabled only in Update mode.
        /// </summary>
        private void ToggleInvoiceSelection()
        {
            if (invoiceGrid.GetRowCount() > 0)
            {
                chargeEditEntity.UnSelectAllRow();
                return;
            }

            UpdateButtonStates(false, false, true);
        }

        private void OnInvoiceRowsSelected(object sender, RowselectedEventArgs e)
        {
            // All returns true on an empty list, so an emptied selection yields allWithInvoice
            // true with hasRows false.
            var allWithInvoice = e.ListDto.Cast<InvoiceClientPatientDTO>().All(m => m.Invoice != null);
            var count = e.RowCount;
            var unique = (count == 1);
            var hasRows = count > 0;
            // Charges are reloaded only when something is selected. Otherwise the total shows
            // zero, the charge grid is emptied and ToggleChargeSelection handles the now-empty
            // grid.
            if (hasRows)
            {
                LoadChargesForSelectedInvoices();
            }
            else
            {
                totalLabel.Text = FormatAmountText(decimal.Zero);
                chargeEditGrid.Clear();
                ToggleChargeSelection();
            }
            UpdateButtonStates(unique, hasRows, allWithInvoice);
            UpdateSummary(sender);
        }

        /// <summary>
        /// Example: with formStatus Add, selected true and allWithInvoice false, the Add column
        /// shows, both resource-named column groups stay hidden and continue is disabled. In Update
        /// mode, continue is enabled whatever the selection. The btnBillNewInvoice column needs
        /// exactly one selected row, and that row must have an invoice.
        /// </summary>
        private void UpdateButtonStates(bool single, bool selected, bool allWithInvoice)
        {
            var selectedAfterInvoiced = selected & allWithInvoice;
            invoiceGrid.SetColumnsVisibility(formStatus == InvoiceFormStatus.Add & selected, new[] { nameof(InvoiceFormStatus.Add) });
            invoiceGrid.SetColumnsVisibility(selectedAfterInvoiced, new[]
            {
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
                ResourceStrings.GetString2(338278),
                ResourceStrings.GetString2(338329),
                ResourceStrings.GetString2(258180)
            });
            invoiceGrid.SetColumnsVisibility(formStatus == InvoiceFormStatus.Add & selectedAfterInvoiced, new[]
            {
                ResourceStrings.GetString2(338386),
                ResourceStrings.GetString2(338437),
                ResourceStrings.GetString2(338474),
                ResourceStrings.GetString2(338513),
                ResourceStrings.GetString2(338560),
                ResourceStrings.GetString2(338599),
                ResourceStrings.GetString2(338634),
                ResourceStrings.GetString2(338691),
                ResourceStrings.GetString2(338634)
            });
            invoiceGrid.SetColumnsVisibility(single & allWithInvoice, new[] { "btnBillNewInvoice" });
            // & binds tighter than ||, so this reads as Update, or Add combined with
            // selectedAfterInvoiced.
            continueButton.Enabled = formStatus == InvoiceFormStatus.Update || formStatus == InvoiceFormStatus.Add & selectedAfterInvoiced;
        }

        /// <summary>
        /// Invoices whose Charges is null are skipped when collecting, and any such invoice puts
        /// the charge grid into editing mode. The current chargeFilter is added after binding so
        /// the chosen filter applies to the freshly bound rows.
        /// </summary>
        private void LoadChargesForSelectedInvoices()
        {
            var invoices = invoiceGrid.GetRows();
            var allCharges = invoices
                .Where(cp => cp.Charges != null)
                .SelectMany(cp => cp.Charges)
                .ToList();

            chargeGrid.BindRows(allCharges);
            chargeGrid.AddFilters(new[] { chargeFilter });
            chargeGrid.IsEditing = invoices.Any(cp => cp.Charges == null);

            // In Manual mode, rows are sorted by Status using an expression built from
            // resource-table pieces around the Status field path and the uppercased Charged name.
            if (formStatus == InvoiceFormStatus.Manual)
            {
                var statusField = ExpressionHelper.GetExpressionPath<ChargeClientPatientDTO, string>(c => c.Status);
                var sortExpression = string.Concat(
                    ResourceStrings.GetString2(263271),
                    statusField,
                    ResourceStrings.GetString2(338740),
                    BillingChargeStatus.Charged.ToString().ToUpper(),
                    ResourceStrings.GetString2(329880));
                chargeGrid.SortBy(statusField, sortExpression);
            }

            // After rebinding, the layout is saved and the selection cleared, so no earlier charge
            // selection carries over to the new rows.
            chargeEditGrid.SaveLayout(false);
            chargeEditGrid.UnSelectAllRow();
        }

        private void HighlightUnpricedCharges(object sender, RowCellStyleEventArgs e)
        {
            var view = (GridView)sender;
            if (!view.IsDataRow(e.RowHandle) || view.IsRowSelected(e.RowHandle))
                return;

            // A cell in the resource-named column is painted yellow only for an unselected charged
            // line with a zero amount and no PriceRuleId. A zero-amount line that has a price rule
            // keeps its normal style.
            var charge = view.GetRow(e.RowHandle) as ChargeClientPatientDTO;
            if (charge != null)
            {
                if (e.Column.FieldName == ResourceStrings.GetString2(170995) && charge.ChargeStatus == BillingChargeStatus.Charged)
                {
                    if (charge.Amount == decimal.Zero)
                    {
                        if (!charge.PriceRuleId.HasValue)
                        {
                            e.Appearance.BackColor = Color.Yellow;
                        }
                    }
                }
            }
        }

        private string FormatAmountText(decimal amount)
        {
            // The caption and the number format come from the resource table, as in InvoicePatientForm's amount
            // summary.
            return ResourceStrings.GetString2(338751) + amount.ToString(ResourceStrings.GetString2(338784));
        }

        private string FormatTotalText(decimal amount)
        {
            // The total's caption, with the same number format as FormatAmountText.
            return ResourceStrings.GetString2(338803) + amount.ToString(ResourceStrings.GetString2(338784));
        }
    }
}
