/*
 * Click handlers for the invoice form's bar items. They edit order selections, edit a single
 * charge, or remove charges from insurance invoices. Each handler reads rows from the
 * invoiceInsurances or chargeInsuranceRules grids and calls an OrderSelectionHelper edit method.
 * On success, the procedure and order-test handlers save the selection, and the charge editor
 * reloads the form. The remover updates each invoice's Charges list, filters both grids and sends
 * the remaining invoices.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm
    {
        /// <summary>
        /// Shows a locked splash and lets the user edit the procedure selection for all invoice row
        /// ids. The handler continues only when EditProcedureSelection returns true. It then shows
        /// a splash without a description while SaveSelectionAsync runs, and closes the splash
        /// afterwards.
        /// </summary>
        private async void EditProceduresItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Locked);

            // The ids are captured once, so the edit dialog and the save use the same set.
            int[] invoiceIds = invoiceInsurances.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditProcedureSelection(this, invoiceIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await SaveSelectionAsync(invoiceIds);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Same flow as the procedure handler, but it edits the selection through
        /// EditOrderTestSelection.
        /// </summary>
        private async void EditOrderTestsItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Locked);

            int[] invoiceIds = invoiceInsurances.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditOrderTestSelection(this, invoiceIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await SaveSelectionAsync(invoiceIds);
            SplashHelper.CloseSplash(true);
        }

        private async void EditChargeItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // First() throws InvalidOperationException when chargeInsuranceRules returns no rows;
            // only the first row returned is edited.
            ChargeInsuranceDTO charge = chargeInsuranceRules.GetRows().First();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

            bool edited = false;
            // Each charge type goes to its own edit-by-id helper. An unmatched type closes the
            // splash and leaves edited false, so the handler returns below.
            switch (charge.ChargeType)
            {
                case BillingCharge.OrderEntry:
                    edited = OrderSelectionHelper.EditOrderEntryById(this, charge.ChargeId);
                    break;
                case BillingCharge.AdditionalFee:
                    edited = OrderSelectionHelper.EditAdditionalFeeById(this, charge.ChargeId);
                    break;
                case BillingCharge.Procedure:
                    edited = OrderSelectionHelper.EditProcedureById(this, charge.ChargeId);
                    break;
                case BillingCharge.Record:
                    edited = OrderSelectionHelper.EditRecordById(this, charge.ChargeId);
                    break;
                case BillingCharge.Organism:
                    edited = OrderSelectionHelper.EditOrganismById(this, charge.ChargeId);
                    break;
                case BillingCharge.Sensitivity:
                    edited = OrderSelectionHelper.EditSensitivityById(this, charge.ChargeId);
                    break;
                case BillingCharge.Identifier:
                    edited = OrderSelectionHelper.EditIdentifierById(this, charge.ChargeId);
                    break;
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }

            if (!edited)
            {
                return;
            }

            // After a successful edit the data is reloaded, and the visible invoice rows that
            // match IsJobUnresolved are processed again.
            await LoadAsync();
            ProcessSelectedInvoices(invoiceInsurances.GetVisibleRows().Where(DelegateCache.Instance.IsJobUnresolved).ToList());
        }

        private async void RemoveChargesItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Materialized once, so the filter and the loop below work on the same fixed list.
            List<ChargeInsuranceDTO> charges = chargeInsuranceRules.GetRows().ToList();
            chargeInsuranceRules.FilterRows(charge => charges.Contains(charge));

            InvoiceInsuranceDTO[] invoices = invoiceInsurances.GetRows().ToArray();
            foreach (ChargeInsuranceDTO charge in charges)
            {
                // First() throws if no invoice holds the charge. For example, with invoice A
                // holding c1, c2 and c3, removing c1 leaves A.Charges as c2 and c3.
                InvoiceInsuranceDTO invoice = invoices.First(i => i.Charges.Contains(charge));
                List<ChargeInsuranceDTO> remainingCharges = invoice.Charges.ToList();
                remainingCharges.RemoveAll(c => c == charge);
                invoice.Charges = remainingCharges;
            }

            // This LINQ query is deferred. It is evaluated again each time it is enumerated,
            // inside the FilterRows predicate and in SendInvoicesAsync, and each evaluation sees
            // the Charges lists as changed by the loop above.
            IEnumerable<int> invoiceIds = invoices.Where(DelegateCache.Instance.AllChargesNotPending).Select(DelegateCache.Instance.GetInvoiceRowId);
            invoiceInsurances.FilterRows(invoice => invoiceIds.Contains(DelegateCache.Instance.GetInvoiceRowId(invoice)));

            await SendInvoicesAsync(invoiceIds);

            // After sending, the invoice selection and the charge grid are cleared before the
            // follow-up action is scheduled.
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            ScheduleFormAction();
        }
    }
}
