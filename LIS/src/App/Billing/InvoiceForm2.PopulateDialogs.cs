/*
 * Opens selection dialogs for the cases, documents, client credits and additional fees of the
 * invoices on this form, then refreshes the form from the result. Each async handler reads the row
 * ids from the invoices grid, or uses the saved invoice id in update mode. After a dialog returns,
 * the refresh work runs between ShowSplashForm and CloseSplash. Because the handlers are async
 * void, callers cannot await them or catch their exceptions.
 */
#region using

using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Helpers;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        /// <summary>
        /// In update mode with an invoice id, only the saved invoice's cases are edited and nothing
        /// is reloaded. Otherwise the grid's ids drive case selection, and the new invoices are
        /// rebuilt from that same list.
        /// </summary>
        private async void fPopulateCases()
        {
            if (formStatus == InvoiceFormStatus.Update &&
                invoiceId.HasValue)

            {
                {
                    await CaseHelper.SelectTransactionCases(this, new[] {invoiceId.Value});
                }
            }

            else
            {
                // Materialized once, so the dialog and the reload both use the same ids.
                var myInvoicingOptionsIdentifiers = invoices.GetRowIds()
                    .ToList();

                await CaseHelper.SelectOrderCases(this, myInvoicingOptionsIdentifiers);


                // The splash is shown only after the dialog's task completes, so it covers the
                // reload alone.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                await LoadNewInvoicesAsync(myInvoicingOptionsIdentifiers, false);

                // Runs after the reload, so the editors start with no selected invoice row and an
                // empty charge entity.
                invoiceEditEntity.UnSelectAllRow();

                chargeEditEntity.Clear();

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Follows the same branching as case selection.
        /// </summary>
        private async void fPopulateDocuments()
        {
            if (formStatus == InvoiceFormStatus.Update &&
                invoiceId.HasValue)
            {
                {
                    await ExpressDocumentHelper.SelectTransactionDocuments(this, new int[] { invoiceId.Value });
                }
            }
            else
            {
                var myInvoicingOptionsIdentifiers = invoices.GetRowIds()
                    .ToList();

                // Called without await, unlike the case dialog, before the splash and reload
                // start.
                ExpressDocumentHelper.SelectOrdersDocuments(myInvoicingOptionsIdentifiers, this, null);

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                await LoadNewInvoicesAsync(myInvoicingOptionsIdentifiers, false);

                invoiceEditEntity.UnSelectAllRow();

                chargeEditEntity.Clear();

                SplashHelper.CloseSplash(true);
            }
        }

        private async void fPopulateClientCredits()
        {
            var myInvoicingPriceIdentifiers = invoices.GetRowIds()
                .ToList();

            // The HashSet drops repeated clients; for example, invoices for clients 5, 5 and 8
            // give {5, 8}.
            var myClientIdentifiers = new HashSet<int>(
                invoices.GetRows()
                    .Select(c => c.ClientId));

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Unlocked);

            // A false result ends the method here, without any reload.
            if (!OrderSelectionHelper.EditPatientSelection(this, myClientIdentifiers))
                return;

            // Update mode reloads the saved invoice. Otherwise, rules rerun over the invoice ids
            // captured before the dialog opened.
            if (formStatus == InvoiceFormStatus.Update)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                await LoadCurrentInvoiceAsync();

                SplashHelper.CloseSplash(true);
            }
            else
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                await RunRulesAsync(myInvoicingPriceIdentifiers, true);

                invoiceEditEntity.UnSelectAllRow();

                chargeEditEntity.Clear();

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Marks the charges as Billed; no splash is shown for this step.
        /// </summary>
        private async void fSetChargeStatus()
        {
            await SetChargeStatusAsync(BillingChargeStatus.Billed);
        }

        private async void fApplyAdditionalFees()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Unlocked);

            var myInvoicingPriceIdentifiers = invoices.GetRowIds()
                .ToArray();

            // A false result from the fee dialog ends the method before the rules run.
            if (!OrderSelectionHelper.EditAdditionalFees(this, myInvoicingPriceIdentifiers))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Rules rerun over the same ids that were passed to the fee dialog.
            await RunRulesAsync(myInvoicingPriceIdentifiers, true);

            SplashHelper.CloseSplash(true);
        }
    }
}
