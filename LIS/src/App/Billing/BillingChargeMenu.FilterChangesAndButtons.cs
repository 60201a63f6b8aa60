/*
 * Handles the filter combos and the invoice selection on the billing charge screen. Choosing a
 * charge filter or a missing type stores a predicate in the chargeFilter or invoiceFilter field,
 * then reapplies it through InvokeOnUiThread3. LoadCharges also attaches the charge predicate each
 * time it rebinds the charge grid. When the invoice selection changes, charges are either reloaded
 * from the invoice rows or the charge grid is cleared, and SetButtonStates then sets column
 * visibility and the apply button. UpdateOrderStatuses saves new billing and job statuses through
 * OrderService and copies them onto the in-memory invoices.
 */
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using Enums = MIVITIX.Core.DataTransferObjects.Billing.Enums;

namespace App.Billing
{
    internal partial class BillingChargeMenu : ScannerForm
    {
        /// <summary>
        /// Saves both statuses for every given invoice ID, then sets the same values on each DTO,
        /// so rows already bound show the change without a reload.
        /// </summary>
        private void UpdateOrderStatuses(IList<InvoiceClientPatientDTO> invoices)
        {

            // The service is created for each call and disposed when the block ends.
            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                var invoiceIds = invoices.Select(i => i.InvoiceId).ToList();

                invoiceService.UpdateBillingSystemStatus(BillingSystemStatus.New, invoiceIds);
                invoiceService.UpdateOrderJobStatus(invoiceIds, OrderRequisitionStatus.Complete);
                foreach (var invoiceDto in invoices)
                {
                    invoiceDto.OrderJobStatus = OrderRequisitionStatus.Complete;
                    invoiceDto.BillingMode = BillingSystemStatus.New;
                }
            }
        }

        private void ChargesFilterChanged(object sender, SelectedValueEventArgs e)
        {
            // The combo is filled with the ChargesFilters of the charges grid (BindChargeGrid).
            var missingType = (LIS.Express.Forms.Billing.Enums.ChargesFilters)e.SelectedValue;

            // Any value other than WithPrice or WithoutPrice falls through to IncludeAllCharges.
            // The chosen predicate stays in chargeFilter, and LoadCharges reattaches it whenever
            // charges are rebound.
            if (missingType == LIS.Express.Forms.Billing.Enums.ChargesFilters.WithPrice)
            {
                // Pending charges with a non-zero price.
                chargeFilter = DelegateCache.Instance.IsBillableCharge;
            }
            else if (missingType == LIS.Express.Forms.Billing.Enums.ChargesFilters.WithoutPrice)
            {
                chargeFilter = DelegateCache.Instance.IsZeroPriceCharge;
            }
            else
            {
                chargeFilter = DelegateCache.Instance.IncludeAllCharges;
            }

            RefreshChargeFilter();
        }

        private void RefreshChargeFilter()
        {
            InvokeOnUiThread3(ApplyChargeFilter);
        }

        private void ClearInvoiceSelection()
        {
            // When the charge grid holds rows, unselecting them is enough. Otherwise an empty
            // selection (null list, zero rows) is passed straight to OnRowSelectionChanged.
            if (chargeSource.GetRowCount() > 0)
            {
                chargeGrid.UnSelectAllRow();
                return;
            }

            OnRowSelectionChanged(chargeSource.GetGridView(), new RowselectedEventArgs(null, 0, null));
        }

        private void MissingTypeChanged(object sender, SelectedValueEventArgs e)
        {
            var missingType = (Enums.MissingTypes)e.SelectedValue;

            // The cases overlap differently. Not_Sent keeps a Posted invoice because its mode is
            // not HL7Sent, while Not_Posted keeps an HL7Sent one. A value that matches no case
            // leaves the previous invoiceFilter in place.
            switch (missingType)
            {
                case Enums.MissingTypes.Not_Created:
                    invoiceFilter = i => string.IsNullOrEmpty(i.InvoiceAccountNumber);
                    break;
                case Enums.MissingTypes.Not_Sent:
                    invoiceFilter = i => BillingSystemStatus.HL7Sent != i.BillingMode;
                    break;
                case Enums.MissingTypes.Not_Posted:
                    invoiceFilter = i => BillingSystemStatus.Posted != i.BillingMode;
                    break;
            }
            RefreshMissingFilter();
            // Charges from the earlier selection are dropped after the invoice filter is
            // reapplied.
            chargeGrid.Clear();
            UpdateSummaryLabel(sender);
        }

        private void RefreshMissingFilter()
        {
            InvokeOnUiThread3(ApplyInvoiceFilter);
        }

        private void ClearChargeSelection()
        {
            // With invoice rows present, unselecting them is enough. With none, the buttons are
            // reset directly: every column group that SetButtonStates controls is hidden, and
            // apply is disabled.
            if (invoiceSource.GetRowCount() > 0)
            {
                invoiceGrid.UnSelectAllRow();
                return;
            }

            SetButtonStates(false, false, true);
        }

        private void InvoiceSelectionChanged(object sender, RowselectedEventArgs eventArgs)
        {
            var transationsSelected = eventArgs.ListDto.Cast<InvoiceClientPatientDTO>();
            // All returns true for an empty selection. That does no harm, because SetButtonStates
            // only uses this value together with a nonzero row count.
            var newbornDtos = transationsSelected.All(DelegateCache.Instance.IsOrderCompleted);
            var rowsCount = eventArgs.RowCount;

            var unsel = rowsCount == 1;
            var notSel = rowsCount > 0;

            // Example: three rows are selected and one order is not completed. Charges load, and
            // SetButtonStates(false, true, false) shows only the first column group and leaves
            // apply disabled.
            if (notSel)
            {
                LoadCharges(false);
            }
            else
            {
                // With no selection, the total is reset to zero and the charge grid is emptied
                // before the selection is cleared.
                chargeTotalLabel.Text = FormatTotalText(decimal.Zero);
                chargeGrid.Clear();
                ClearInvoiceSelection();
            }
            SetButtonStates(unsel, notSel, newbornDtos);
            UpdateSummaryLabel(sender);
        }

        private void SetButtonStates(bool single, bool multi, bool newborns)
        {
            // The bulk columns and the apply button only show when something is selected and every
            // selected invoice's order is completed. One other invoice in the selection hides them.
            var anySelected = multi && newborns;
            // This column depends only on having a selection, whatever the order status.
            invoiceSource.SetColumnsVisibility(multi, new string[]
                {
                    ResourceStrings.GetString2(210373)
                });

            invoiceSource.SetColumnsVisibility(anySelected, new string[]
                {
                    ResourceStrings.GetString2(210336),
                    ResourceStrings.GetString2(210307),
                    ResourceStrings.GetString2(337860),
                    ResourceStrings.GetString2(215375),
                    ResourceStrings.GetString2(337919),
                    ResourceStrings.GetString2(337974),
                    ResourceStrings.GetString2(338025),
                    ResourceStrings.GetString2(338072),
                    ResourceStrings.GetString2(338386),
                    ResourceStrings.GetString2(338437),
                    ResourceStrings.GetString2(338474),
                    ResourceStrings.GetString2(338115),
                    ResourceStrings.GetString2(338160),
                    ResourceStrings.GetString2(338223),
                    ResourceStrings.GetString2(338278),
                    ResourceStrings.GetString2(338329),
                    ResourceStrings.GetString2(338513),
                    ResourceStrings.GetString2(338634)
                });

            // Shown only when exactly one invoice is selected and its order is completed.
            invoiceSource.SetColumnsVisibility(single && newborns, new string[]
                {
                    ResourceStrings.GetString2(215330)
                });

            applyButton.Enabled = anySelected;
        }

        private void LoadCharges(bool forceReload = false)
        {
            var invoices = invoiceSource.GetRows();

            // Charges from every row returned by GetRows are flattened into one list. Invoices
            // whose Charges is null are skipped, so SelectMany never receives a null sequence.
            var patientChargesForSummarize = invoices.Where(i => i.Charges != null).SelectMany(tran => tran.Charges).ToList();

            chargeSource.BindRows(patientChargesForSummarize);
            // The filter chosen in ChargesFilterChanged is reattached after each rebind, because
            // BindRows has just replaced the rows.
            chargeSource.AddFilters(new Func<ChargeClientPatientDTO, bool>[] { chargeFilter });
            chargeGrid.SaveLayout(false);

            var statusField = ExpressionHelper.GetExpressionPath<ChargeClientPatientDTO, string>(c => c.Status);
            // The Posted status name in upper case, placed into the sort expression next to the
            // Status field path.
            var text = BillingChargeStatus.Posted.ToString().ToUpper();
            var sortExpression = ResourceStrings.GetString2(263271) + statusField + ResourceStrings.GetString2(338740) + text + ResourceStrings.GetString2(329880);
            chargeSource.SortBy(statusField, sortExpression);

            // Loading always ends with no charge row selected.
            chargeGrid.UnSelectAllRow();
        }
    }
}
