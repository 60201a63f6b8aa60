/*
 * Handlers for bar menu items on the insurance billing form. One marks the selected charges as
 * paid. Each of the others shows a wait form with the parent form locked, then opens an editor
 * dialog for the selected invoice insurance rows. If the dialog returns true, the handler shows
 * the wait form again without the second caption, reloads charges for those rows through
 * SelectChargesAsync, and then closes the wait form.
 */
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
        async void PaySelectedChargesItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Hands the whole action to UpdateChargeStatusAsync with the Paid status; this handler
            // adds no confirmation or reload of its own.
            await UpdateChargeStatusAsync(BillingChargeStatus.Paid);
        }

        async void AdditionalFeesItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Locked);
            // The row ids are read once and reused for the reload below, so the reload covers the
            // same rows the dialog edited.
            var selectedIds = invoiceInsurances.GetRowIds().ToArray();
            // A false result ends the handler before any reload happens.
            if (!OrderSelectionHelper.EditAdditionalFees(this, selectedIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await SelectChargesAsync(selectedIds, false);
            SplashHelper.CloseSplash(true);
        }

        async void SensitivitySelectionItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Locked);
            // Unlike the other handlers, this one passes charge ids rather than row ids. Each
            // row's invoice charges are flattened, filtered to special charge types and projected
            // to ids. For example, two rows with three and two charges, one special in each, give
            // a list of two ids.
            var chargeIds = invoiceInsurances.GetRows()
                .SelectMany(DelegateCache.Instance.GetInvoiceCharges2)
                .Where(DelegateCache.Instance.IsSpecialChargeType)
                .Select(DelegateCache.Instance.GetChargeId)
                .ToList();
            if (!OrderSelectionHelper.EditSensitivitySelection(this, chargeIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Row ids are read here because the dialog was given charge ids, not row ids.
            await SelectChargesAsync(invoiceInsurances.GetRowIds().ToArray(), false);
            SplashHelper.CloseSplash(true);
        }

        async void OrganismSelectionItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Locked);
            var selectedIds = invoiceInsurances.GetRowIds().ToArray();
            // Same pattern as the additional fees handler: the captured ids go to the dialog and
            // are reused for the reload.
            if (!OrderSelectionHelper.EditOrganismSelection(this, selectedIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await SelectChargesAsync(selectedIds, false);
            SplashHelper.CloseSplash(true);
        }

        async void ProcedureSelectionItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Locked);
            var selectedIds = invoiceInsurances.GetRowIds().ToArray();
            // Reads the selected ids and opens the procedure editor the same way.
            if (!OrderSelectionHelper.EditProcedureSelection(this, selectedIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await SelectChargesAsync(selectedIds, false);
            SplashHelper.CloseSplash(true);
        }

        async void OrderTestSelectionItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Locked);
            var selectedIds = invoiceInsurances.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditOrderTestSelection(this, selectedIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Reloads the rows passed to the order test dialog, then closes the wait form.
            await SelectChargesAsync(selectedIds, false);
            SplashHelper.CloseSplash(true);
        }
    }
}
