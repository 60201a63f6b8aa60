/*
 * Lets the user edit sensitivities, organisms, procedures or order tests for the selected
 * invoices, or edit one charge, and then reloads the affected invoices. Each method locks the form
 * behind a splash screen, records the ids it needs, and opens an edit dialog through
 * OrderSelectionHelper. Only when that dialog returns true does it show a second splash, await
 * LoadInvoicesByChargesAsync and close the splash. The selection edits reload the invoices that
 * were selected when editing began, while the single-charge edit reloads the invoice rows that are
 * currently visible.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        private async void EditSensitivitiesOfSelection()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Locked);
            // The ids are copied into an array before the dialog opens, so the reload targets this
            // selection even if the grid changes during the edit.
            int[] selectedInvoiceIds = invoiceSource.GetRowIds().ToArray();
            // Sensitivities are edited by charge rather than by invoice. The charges of every
            // selected invoice are flattened, kept only where IsSpecificChargeType holds, and
            // mapped to their ids. For example, two invoices with three and two charges, of which
            // two pass the filter, give a list of two ids.
            List<int> chargeIds = invoiceSource.GetRows().SelectMany(GetChargesOfInvoice).Where(IsSpecificChargeType).Select(GetChargeId).ToList();
            if (OrderSelectionHelper.EditSensitivitySelection(this, chargeIds))
            {
                // The splash is shown again with no second message while the invoices reload.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await LoadInvoicesByChargesAsync(selectedInvoiceIds);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void EditOrganismsOfSelection()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Locked);
            int[] selectedInvoiceIds = invoiceSource.GetRowIds().ToArray();
            // Unlike the sensitivity edit, this passes the invoice ids straight to the dialog, and
            // the same array is reused for the reload.
            if (OrderSelectionHelper.EditOrganismSelection(this, selectedInvoiceIds))
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await LoadInvoicesByChargesAsync(selectedInvoiceIds);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void EditProceduresOfSelection()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Locked);
            int[] selectedInvoiceIds = invoiceSource.GetRowIds().ToArray();
            // The same pattern applies: invoice ids go to the dialog and are reused for the
            // reload.
            if (OrderSelectionHelper.EditProcedureSelection(this, selectedInvoiceIds))
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await LoadInvoicesByChargesAsync(selectedInvoiceIds);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void EditOrderTestsOfSelection()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Locked);
            int[] selectedInvoiceIds = invoiceSource.GetRowIds().ToArray();
            // The order test edit follows the same pattern, with the reload running only on a true
            // result.
            if (OrderSelectionHelper.EditOrderTestSelection(this, selectedInvoiceIds))
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await LoadInvoicesByChargesAsync(selectedInvoiceIds);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void EditSelectedCharge()
        {
            // Only the first charge row is edited. First throws InvalidOperationException when
            // chargeSource has no rows.
            ChargeClientPatientDTO first = chargeSource.GetRows().First();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            bool editConfirmed = false;
            // Charge types without a case leave editConfirmed false, so nothing is edited or reloaded.
            switch (first.ChargeType)
            {
                case BillingCharge.Mileage:
                    // Each case passes the same ChargeId to a different OrderSelectionHelper edit.
                    // Its result alone decides whether the reload below runs.
                    editConfirmed = OrderSelectionHelper.EditOrderEntryById(this, first.ChargeId);
                    break;
                case BillingCharge.ElectronicWaybill:
                    editConfirmed = OrderSelectionHelper.EditAdditionalFeeById(this, first.ChargeId);
                    break;
                case BillingCharge.RegularDeliveryCharge:
                    editConfirmed = OrderSelectionHelper.EditProcedureById(this, first.ChargeId);
                    break;
                case BillingCharge.RegularMileageCharge:
                    editConfirmed = OrderSelectionHelper.EditRecordById(this, first.ChargeId);
                    break;
                case BillingCharge.OutOfPocketCharge:
                    editConfirmed = OrderSelectionHelper.EditOrganismById(this, first.ChargeId);
                    break;
                case BillingCharge.OutsideTestCharge:
                    editConfirmed = OrderSelectionHelper.EditSensitivityById(this, first.ChargeId);
                    break;
                case BillingCharge.AdjustmentCharge:
                    editConfirmed = OrderSelectionHelper.EditIdentifierById(this, first.ChargeId);
                    break;
                default:
                    // No dialog follows here, so the splash opened above is closed directly.
                    SplashHelper.CloseSplash(true);
                    break;
            }
            if (editConfirmed)
            {
                // This reload uses the invoice rows visible now, keyed through
                // DelegateCache.Instance.GetInvoiceRecordKey, rather than an earlier snapshot of
                // the selection.
                int[] visibleInvoiceIds = invoiceSource.GetVisibleRows().Select(DelegateCache.Instance.GetInvoiceRecordKey).ToArray();
                await LoadInvoicesByChargesAsync(visibleInvoiceIds);
            }
        }
    }
}
