/*
 * Handlers for the batch form's edit and remove buttons, working on the shared invoiceList,
 * chargeList and chargeGrid. Each edit handler shows a splash, gathers ids from the invoice rows
 * and opens a selection dialog through OrderSelectionHelper. When the dialog confirms, it shows a
 * splash again and awaits ProcessInvoicesAsync before closing the splash. The remove handler
 * strips charges from their parent invoices, keeps only invoices that still have charges, and
 * hands their ids to ApplyIdsAsync.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Interfaces.ABSciex;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
namespace App.Billing
{
    internal partial class InvoiceBatchForm :
    ScannerForm
    {
        async void EditSensitivitiesButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Unlocked);
            // Flattens the charges of every invoice row and keeps only the ids of charges whose
            // ChargeTypeId is 32, so this dialog gets charge ids rather than invoice ids.
            List<int> chargeIds =
                (
                    from charge in invoiceList.GetRows().
                        SelectMany
                        (invoice => invoice.Charges).
                        Where(item => item.ChargeTypeId == 32)
                    select charge.ChargeId
                ).ToList();
            // A false result ends the handler before any reprocessing.
            if (!OrderSelectionHelper.EditSensitivitySelection(this, chargeIds))
            {
                return;
            }
            // The second splash has no description text and different flags from the first, and it
            // covers the reprocessing step.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // Awaited so CloseSplash runs only after reprocessing completes.
            await this.ProcessInvoicesAsync(false, false);
            SplashHelper.CloseSplash(true);
        }

        async void EditOrganismsButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Unlocked);
            // Unlike the sensitivities handler, this passes every invoice row id without filtering
            // charges.
            int[] invoiceIds = invoiceList.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditOrganismSelection(this, invoiceIds))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await this.ProcessInvoicesAsync(false, false);
            SplashHelper.CloseSplash(true);
        }

        async void EditProceduresButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Unlocked);
            // Same flow as the organisms handler, with the procedure selection dialog.
            int[] invoiceIds = invoiceList.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditProcedureSelection(this, invoiceIds))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await this.ProcessInvoicesAsync(false, false);
            SplashHelper.CloseSplash(true);
        }

        async void EditOrderTestsButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Unlocked);
            // Same flow as the organisms handler, with the order test selection dialog.
            int[] invoiceIds = invoiceList.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditOrderTestSelection(this, invoiceIds))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await this.ProcessInvoicesAsync(false, false);
            SplashHelper.CloseSplash(true);
        }

        async void RemoveChargesButton_Click(object sender, EventArgs e)
        {
            var charges = chargeList.GetRows();
            chargeList.FilterRows(charge => charges.Contains(charge));
            this.ApplyChargeFilter();
            var invoices = invoiceList.GetRows();
            // Each charge is removed from its parent invoice, which is matched by InvoiceId; First
            // throws if no invoice row has that id.
            foreach (MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO removedCharge in charges)
            {
                MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice = invoices.First(
                    item => item.InvoiceId == removedCharge.Parent.InvoiceId);
                var remainingCharges =
                    new System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>();
                // ToList gives a separate list, and RemoveAll edits that list, which then replaces
                // invoice.Charges.
                remainingCharges =
                    invoice.Charges.
                        ToList();
                // Matching is by ChargeId, so an invoice holding charges 5, 7 and 9 keeps 5 and 9
                // when charge 7 is removed.
                remainingCharges.RemoveAll(
                    item => item.ChargeId == removedCharge.ChargeId);
                invoice.Charges = remainingCharges;
            }
            // Invoices left with no charges are dropped, so an invoice whose only charge was
            // removed is not in ids.
            var ids =
                invoices.Where(
                    invoice => invoice.Charges.Any()).Select(
                    invoice => invoice.InvoiceId)
                    .ToArray();
            // The invoice list is narrowed to the surviving ids before they are applied.
            invoiceList.FilterRows(
                invoice => ids.Contains(invoice.InvoiceId));
            await this.ApplyIdsAsync(ids);
            // The grid selection is cleared once the ids have been applied.
            chargeGrid.UnSelectAllRow();
        }
    }
}
