/*
 * Handles the billing form's edit-menu clicks. Each handler gathers ids from the invoice rows in
 * invoiceSource, or from their selected charges, and opens an OrderSelectionHelper editor while a
 * splash form covers the window. It then refreshes the affected rows. The fee, sensitivity,
 * organism, procedure and order-test editors return a bool, and their rows are refreshed only when
 * it is true. The patient editor is always followed by a reload. Before each refresh the splash is
 * shown again with a null second text and false flags, and it is closed once the awaited refresh
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing;

internal partial class BillingChargeMenu : ScannerForm
{
    async void OnEditPatientsClick(object sender, EventArgs e)
    {
        // Row ids are taken before the editor opens, so the reload afterwards covers the invoices
        // present when the menu was clicked.
        var selectedIds = invoiceSource.GetRowIds().ToList();
        // The HashSet holds each patient id once, so two invoices for one patient pass a single id
        // to the editor.
        var patientIds = new System.Collections.Generic.HashSet<int>(invoiceSource.GetRows().Select(invoice => invoice.PatientID));
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Unlocked);
        OrderSelectionHelper.EditPatientSelection(this, patientIds);
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
        await ReloadInvoicesAsync(selectedIds);
        // After the reload, row selection is cleared and the charge grid is emptied, so charges
        // from the earlier selection are not left on screen.
        invoiceGrid.UnSelectAllRow();
        chargeGrid.Clear();
        SplashHelper.CloseSplash(true);
    }

    async void OnChangeChargeStatusClick(object sender, EventArgs e)
    {
        // Unlike the other handlers, this one shows no splash and passes the Pending status
        // straight to ChangeChargeStatusAsync.
        await ChangeChargeStatusAsync(BillingChargeStatus.Pending);
    }

    private async void OnEditAdditionalFeesClick(object sender, EventArgs e)
    {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Unlocked);
        var selectedIds = invoiceSource.GetRowIds().ToArray();

        if (OrderSelectionHelper.EditAdditionalFees(this, selectedIds))
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ReloadInvoicesAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }
    }

    private async void OnEditSensitivitiesClick(object sender, EventArgs e)
    {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Unlocked);

        // Sensitivities are edited per charge: the ids come from charges flagged IsSelected across
        // every invoice row. An empty list is still passed to the editor.
        var chargeIds = invoiceSource.GetRows()
                                        .SelectMany(invoice => invoice.Charges)
                                        .Where(charge => charge.IsSelected)
                                        .Select(charge => charge.Id)
                                        .ToList();

        if (OrderSelectionHelper.EditSensitivitySelection(this, chargeIds))
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The refresh goes through UpdateChargeOrderAsync with false instead of
            // ReloadInvoicesAsync, and the row ids are read after the editor has closed.
            await UpdateChargeOrderAsync(invoiceSource.GetRowIds().ToArray(), false);
            SplashHelper.CloseSplash(true);
        }
    }

    private async void OnEditOrganismsClick(object sender, EventArgs e)
    {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Unlocked);

        // The same array is passed to the editor and then to the reload, so both work on one set
        // of invoices.
        var selectedIds = invoiceSource.GetRowIds().ToArray();

        if (OrderSelectionHelper.EditOrganismSelection(this, selectedIds))
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ReloadInvoicesAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }
    }

    private async void OnEditProceduresClick(object sender, EventArgs e)
    {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Unlocked);

        var selectedIds = invoiceSource.GetRowIds().ToArray();

        if (OrderSelectionHelper.EditProcedureSelection(this, selectedIds))
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ReloadInvoicesAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }
    }

    private async void OnEditOrderTestsClick(object sender, EventArgs e)
    {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Unlocked);

        // The order-test handler follows the organism and procedure pattern: edit the captured
        // rows, then reload only those rows if the editor returns true.
        var selectedIds = invoiceSource.GetRowIds().ToArray();

        if (OrderSelectionHelper.EditOrderTestSelection(this, selectedIds))
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ReloadInvoicesAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }
    }
}
