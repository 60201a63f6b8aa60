/*
 * Handles the invoice form's actions for editing or removing the selected rows. The three
 * selection editors share one pattern: show a locked splash with a message, collect the selected
 * invoice row ids, let OrderSelectionHelper edit them, and reapply charges for those ids through
 * ApplyChargeIdsAsync only if the edit succeeded. EditSelectedCharge instead dispatches on the
 * first selected charge's type and, after an edit, reapplies charges for every visible invoice.
 * RemoveSelectedCharges strips the selected charges from their invoices in memory, refilters both
 * grids, reorders the remaining charges and refreshes.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        private async void EditSelectedOrganisms()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Locked);

            // ToArray takes a snapshot of the selected ids, so the later apply uses the same ids
            // the editor was given.
            int[] selectedIds = invoiceActions.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditOrganismSelection(this, selectedIds))
            {
                return;
            }

            // The splash is shown again without a message for the apply phase and is closed only
            // after ApplyChargeIdsAsync completes.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await ApplyChargeIdsAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }

        private async void EditSelectedProcedures()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Locked);

            int[] selectedIds = invoiceActions.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditProcedureSelection(this, selectedIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await ApplyChargeIdsAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }

        private async void EditSelectedOrderTests()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Locked);

            int[] selectedIds = invoiceActions.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditOrderTestSelection(this, selectedIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await ApplyChargeIdsAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }

        private async void EditSelectedCharge()
        {
            // First throws when no charge row is selected, and only the first selected charge is
            // edited even if several are selected.
            ChargeClientPatientDTO selectedCharge = chargeActions.GetRows().First();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

            bool edited = false;
            // Each charge type goes to its own editor keyed by ChargeId, and edited takes that
            // editor's result.
            switch (selectedCharge.ChargeType)
            {
                case BillingCharge.OrderEntry:
                    edited = OrderSelectionHelper.EditOrderEntryById(this, selectedCharge.ChargeId);
                    break;
                case BillingCharge.AdditionalFee:
                    edited = OrderSelectionHelper.EditAdditionalFeeById(this, selectedCharge.ChargeId);
                    break;
                case BillingCharge.Procedure:
                    edited = OrderSelectionHelper.EditProcedureById(this, selectedCharge.ChargeId);
                    break;
                case BillingCharge.Record:
                    edited = OrderSelectionHelper.EditRecordById(this, selectedCharge.ChargeId);
                    break;
                case BillingCharge.Organism:
                    edited = OrderSelectionHelper.EditOrganismById(this, selectedCharge.ChargeId);
                    break;
                case BillingCharge.Sensitivity:
                    edited = OrderSelectionHelper.EditSensitivityById(this, selectedCharge.ChargeId);
                    break;
                case BillingCharge.Identifier:
                    edited = OrderSelectionHelper.EditIdentifierById(this, selectedCharge.ChargeId);
                    break;
                // For any other type the splash is closed here and edited stays false, so the
                // method returns below without applying anything.
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }

            if (!edited)
            {
                return;
            }

            // Charges are reapplied for all visible invoice rows, not only the selected ones,
            // using each row's serial as the id.
            await ApplyChargeIdsAsync(invoiceActions.GetVisibleRows().Select(DelegateCache.Instance.GetInvoiceSerial).ToArray());
        }

        private async void RemoveSelectedCharges()
        {
            // The scope object holds the selected charges so that its predicate methods can test
            // grid rows against them.
            ChargeIdScope scope = new ChargeIdScope();
            scope.charges = chargeActions.GetRows();
            chargeActions.FilterRows(scope.ContainsChargeId);
            ApplyChargesFilter();

            IEnumerable<InvoiceClientPatientDTO> invoices = invoiceActions.GetRows();
            foreach (ChargeClientPatientDTO charge in scope.charges)
            {
                InvoiceChargeScope chargeScope = new InvoiceChargeScope();
                chargeScope.invoice = charge;

                // First throws if no invoice matches a charge. The invoice's charges are copied,
                // the matches are removed, and the new list replaces the old one on the invoice.
                InvoiceClientPatientDTO invoice = invoices.First(chargeScope.HasChargeForInvoice);
                List<ChargeClientPatientDTO> remainingCharges = invoice.Charges.ToList();
                remainingCharges.RemoveAll(chargeScope.MatchesInvoiceChargeOther);
                invoice.Charges = remainingCharges;
            }

            // This query is deferred, so Where and Select run each time scope.chargeIds is
            // enumerated. Each run sees the charge lists already trimmed in the loop above.
            scope.chargeIds = invoices.Where(DelegateCache.Instance.AllChargesSettled).Select(DelegateCache.Instance.GetInvoiceTag);
            invoiceActions.FilterRows(scope.IsInChargeIds);

            await ReorderChargesAsync(scope.chargeIds);

            // The selection is cleared and both grids are refreshed only after the reorder has
            // completed.
            chargeGrid.UnSelectAllRow();
            RefreshGrids();
        }
    }
}
