/*
 * Drives the invoice and charge grids of the charge editor: it filters incoming invoice selections
 * before loading, highlights empty doctor and tech cells, and swaps the predicates used to filter
 * both grids. Filter dropdown handlers store a predicate in the shared chargeFilter or
 * invoiceFilter field, then reset the matching view through InvokeOnUiThread3. A change in invoice
 * row selection either loads charges or clears the charge grid and total. It then hands the
 * selection count and completion state to UpdateButtonStates, which sets column visibility and the
 * close button.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraGrid.Views.Grid;

using LIS.Express.Core.ExpressGridEditEntity;

using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor
    {
        /// <summary>
        /// An empty input returns before select-all is touched. Otherwise select-all is turned off
        /// even when no invoice survives the filters, in which case nothing is loaded. For example,
        /// three invoices with only one passing IsOrderPendingOrInProgress send a one-key list to
        /// BeginLoad.
        /// </summary>
        private void SyncInvoiceSelection(List<InvoiceClientPatientDTO> selectedInvoices)
        {
            if (!selectedInvoices.Any())
            {
                return;
            }
            this.invoiceGrid.EnableSelectAll(false);

            var candidateInvoiceIds = FilterInvoices(selectedInvoices)
                .Where(DelegateCache.Instance.IsOrderPendingOrInProgress)
                .Select(DelegateCache.Instance.GetInvoiceKey)
                .ToList();

            if (!candidateInvoiceIds.Any())
            {
                return;
            }

            BeginLoad(candidateInvoiceIds);
        }

        /// <summary>
        /// An empty input comes back as the same list instance. Otherwise a new list holds only the
        /// invoices that pass AcceptAnyInvoice.
        /// </summary>
        private List<InvoiceClientPatientDTO> FilterInvoices(
            List<InvoiceClientPatientDTO> invoiceList)
        {
            if (!invoiceList.Any())
            {
                return invoiceList;
            }

            Func<InvoiceClientPatientDTO, bool> filter = DelegateCache.Instance.AcceptAnyInvoice;

            return invoiceList.Where(filter).ToList();
        }

        /// <summary>
        /// Cell-style handler for the charge grid. It paints a cell yellow when it is in the
        /// DoctorRefNo, PerformingDoc, AssignedDoc or RadTechName column, its row is an unselected
        /// data row, and its value is null or turns into an empty string. A whitespace-only value
        /// is not empty here, so it keeps its normal colour. Cells in other columns are left alone.
        /// </summary>
        private void HighlightMissingCells(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is GridView view))
            {
                return;
            }

            // Group rows and selected rows leave here so the grid's own selection colour is not
            // overwritten.
            if (!view.IsDataRow(e.RowHandle) || view.IsRowSelected(e.RowHandle))
            {
                return;
            }
            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.DoctorRefNo))
            {
                var isRowSelected = view.IsRowSelected(e.RowHandle);

                var rowData = view.GetRowCellValue(e.RowHandle, nameof(ChargeClientPatientDTO.DoctorRefNo));
                if (!isRowSelected)
                {
                    if (rowData == null || string.IsNullOrEmpty(rowData.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.PerformingDoc))
            {
                var isRowSelected = view.IsRowSelected(e.RowHandle);

                var rowData = view.GetRowCellValue(e.RowHandle, nameof(ChargeClientPatientDTO.PerformingDoc));
                if (!isRowSelected)
                {
                    if (rowData == null || string.IsNullOrEmpty(rowData.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.AssignedDoc))
            {
                var isRowSelected = view.IsRowSelected(e.RowHandle);

                var rowData = view.GetRowCellValue(e.RowHandle, nameof(ChargeClientPatientDTO.AssignedDoc));
                if (!isRowSelected)
                {
                    if (rowData == null || string.IsNullOrEmpty(rowData.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.RadTechName))
            {
                var isRowSelected = view.IsRowSelected(e.RowHandle);

                var rowData = view.GetRowCellValue(e.RowHandle, nameof(ChargeClientPatientDTO.RadTechName));
                if (!isRowSelected)
                {
                    if (rowData == null || string.IsNullOrEmpty(rowData.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }
        }

        /// <summary>
        /// The chosen predicate replaces the current charge filter before the view is reset. A
        /// later call to RefreshChargeView, for example after a reload, keeps using the last
        /// choice.
        /// </summary>
        private void ApplyChargeFilter(object sender, SelectedValueEventArgs e)
        {
            Func<ChargeClientPatientDTO, bool> filterClause;
            switch ((ChargesFilters)e.SelectedValue)
            {
                case ChargesFilters.WithPrice:
                    filterClause = DelegateCache.Instance.IsPricedActiveCharge;
                    break;

                case ChargesFilters.All:
                    filterClause = DelegateCache.Instance.AcceptAnyCharge;
                    break;

                // Any value other than WithPrice or All falls through to the zero-priced filter.
                default:
                    filterClause = DelegateCache.Instance.IsZeroPricedActiveCharge;
                    break;
            }

            this.chargeFilter = filterClause;
            RefreshChargeView();
        }

        private void RefreshChargeView()
        {
            InvokeOnUiThread3(ResetChargeFilter);
        }

        /// <summary>
        /// A MissingTypes value other than ALL, BILLING_ADDRESS or ZERO_AMOUNT keeps the previous
        /// invoiceFilter, but the view reset and summary update still run.
        /// </summary>
        private void ApplyMissingTypeFilter(object sender, SelectedValueEventArgs e)
        {
            switch ((MissingTypes)e.SelectedValue)
            {
                case MissingTypes.ALL:
                    this.invoiceFilter = DelegateCache.Instance.AcceptAnyInvoiceRecord;
                    break;

                case MissingTypes.BILLING_ADDRESS:
                    this.invoiceFilter = DelegateCache.Instance.ValidateInvoiceBillingAddress;
                    break;

                case MissingTypes.ZERO_AMOUNT:
                    this.invoiceFilter = DelegateCache.Instance.HasNoZeroAmountCharge;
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
        /// When the invoice grid has rows, this only clears their selection. When it is empty, it
        /// passes no selection to UpdateButtonStates, which hides the Id and completion-dependent
        /// columns and disables the close button.
        /// </summary>
        private void ToggleInvoiceSelection()
        {
            if (this.invoices.GetRowCount() > 0)
            {
                this.invoiceGrid.UnSelectAllRow();
                return;
            }

            UpdateButtonStates(false, false, true);
        }

        /// <summary>
        /// With no charge rows, the selection handler is called directly with a null list and a
        /// zero count. Dependent state then updates as though the selection had been cleared.
        /// </summary>
        private void ToggleChargeSelection()
        {
            if (this.charges.GetRowCount() > 0)
            {
                this.chargeGrid.UnSelectAllRow();
                return;
            }

            HandleRowSelected(this.charges.GetGridView(), new RowselectedEventArgs(null, 0, null));
        }

        /// <summary>
        /// Each item in e.ListDto must be an InvoiceClientPatientDTO for the cast to succeed. All
        /// returns true for an empty list, so a cleared selection counts as all completed.
        /// </summary>
        private void OnRowSelectionChanged(
            object sender,
            RowselectedEventArgs e)
        {
            var isEverySelectedCompleted = e.ListDto.Cast<InvoiceClientPatientDTO>()
                .All(DelegateCache.Instance.IsOrderCompleted);
            var selectedRowCount = e.RowCount;
            // Only exactly one selected row enables the single-row state. For example, a count of
            // 2 gives false here and true for anySelected.
            var enableButtonAccept = selectedRowCount == 1;
            var enableSelectAllLinks = selectedRowCount > 0;
            if (enableSelectAllLinks)
            {
                LoadCharges(false);
            }
            else
            {
                // With nothing selected, the total reads as zero and the charge grid is emptied
                // before the charge selection is reset.
                this.totalLabel.Text =
                    FormatTotal(0m);
                this.chargeGrid.Clear();
                ToggleChargeSelection();
            }

            UpdateButtonStates(enableButtonAccept, enableSelectAllLinks, isEverySelectedCompleted);

            UpdateSummary(sender);
        }

        /// <summary>
        /// Close is enabled only when at least one invoice is selected and every one of them is
        /// completed. For example, two completed invoices give enableClose true, but the last
        /// column stays hidden because singleSelected is false. With one selected invoice that is
        /// still pending, only the Id column shows.
        /// </summary>
        private void UpdateButtonStates(bool singleSelected, bool anySelected, bool allCompleted)
        {
            var enableClose = anySelected && allCompleted;
            this.invoices.SetColumnsVisibility(anySelected, new[] { nameof(ChargeClientPatientDTO.Id) });
            this.invoices.SetColumnsVisibility(enableClose, new[]
            {
                ResourceStrings.GetString2(210336), ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(337860), ResourceStrings.GetString2(215375),
                ResourceStrings.GetString2(337919), ResourceStrings.GetString2(337974),
                ResourceStrings.GetString2(338025), ResourceStrings.GetString2(338072),
                ResourceStrings.GetString2(338386), ResourceStrings.GetString2(338437),
                ResourceStrings.GetString2(338474), ResourceStrings.GetString2(338115),
                ResourceStrings.GetString2(338160), ResourceStrings.GetString2(338223),
                ResourceStrings.GetString2(338278), ResourceStrings.GetString2(338329),
                ResourceStrings.GetString2(338513), ResourceStrings.GetString2(338634)
            });
            this.invoices.SetColumnsVisibility(singleSelected && allCompleted, new[] { ResourceStrings.GetString2(215330) });
            this.closeButton.Enabled = enableClose;
        }

    }
}
