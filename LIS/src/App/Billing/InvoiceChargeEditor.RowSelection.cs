using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using LIS.Express.Core.ExpressGridEditEntity;

namespace App.Billing {
    internal partial class InvoiceChargeEditor : ScannerForm {
        /// <summary>
        /// Runs on every change to the charge selection: it refreshes the total and shows or hides
        /// command columns. Each visibility rule requires that no invoice row has the InvoiceId of
        /// a selected charge's parent.
        /// </summary>
        private void HandleRowSelected(object aSender, RowselectedEventArgs aEvent) {
            Boolean lSingleRow = aEvent.RowCount == 1;
            IEnumerable<ChargeClientPatientDTO> lRows = aEvent.ListDto as IEnumerable<ChargeClientPatientDTO>;
            // If ListDto is not a sequence of ChargeClientPatientDTO, the list is empty and both
            // All checks below are true.
            List<ChargeClientPatientDTO> lCharges = lRows != null ? lRows.ToList() : new List<ChargeClientPatientDTO>();
            // Distinct parent invoice ids; three charges from invoices 5, 5 and 7 give [5, 7].
            List<Int32> lInvoiceCharges = lCharges.Select<ChargeClientPatientDTO, Int32>(x => x.Parent.InvoiceId).Distinct().ToList();

            Boolean lHasRetestedCharges = (invoices.GetRows().Any<InvoiceClientPatientDTO>(x => lInvoiceCharges.Contains(x.InvoiceId)));
            UpdateTotal(aSender);
            // Status is compared with the upper-cased enum name, so every selected charge must
            // match it exactly.
            Boolean lIsOnHold           = lCharges.All(x => x.InvoiceStatus == BillingChargeStatus.onHold.ToString().ToUpper());
            Boolean lIsPosted           = lCharges.All(x => x.InvoiceStatus == BillingChargeStatus.Posted.ToString().ToUpper());

            // The first two rules also need every selected charge to be Posted or onHold
            // respectively; the next two need one or a single selected row.
            charges.SetColumnsVisibility((aEvent.RowCount >= 1 && lHasRetestedCharges == false) & lIsPosted,
                new string[] { ResourceStrings.GetString2(338847) });
            charges.SetColumnsVisibility((aEvent.RowCount >= 1 && lHasRetestedCharges == false) & lIsOnHold,
                new string[] { ResourceStrings.GetString2(340273) });
            charges.SetColumnsVisibility((aEvent.RowCount >= 1 && lHasRetestedCharges == false),
                new string[] { ResourceStrings.GetString2(338896) });
            charges.SetColumnsVisibility(lSingleRow && lHasRetestedCharges == false,
                new string[] { ResourceStrings.GetString2(162639) });

            // With several rows lRecord is null. If the cast fails on a single row,
            // lRecord?.ChargeType is null, so the first rule below shows its column and the second
            // hides its own.
            ChargeClientPatientDTO lRecord = lSingleRow ? aEvent.ListDto.FirstOrDefault() as ChargeClientPatientDTO : null;
            charges.SetColumnsVisibility(lSingleRow && lRecord?.ChargeType != BillingCharge.TEST && lHasRetestedCharges == false,
                new string[] { ResourceStrings.GetString2(323361) });
            charges.SetColumnsVisibility(lSingleRow && lRecord?.ChargeType == BillingCharge.TEST && lHasRetestedCharges == false,
                new string[] { ResourceStrings.GetString2(338933) });
        }

        /// <summary>
        /// Takes the rows that charges.GetRows returns, narrows the charge grid to those ids and
        /// refreshes that view. It then detaches each of those charges from its parent invoice,
        /// saves the invoice layout and clears the charge grid selection.
        /// </summary>
        private void RemoveUnmatchedCharges(object aSender, ItemClickEventArgs aEvent) {
            List<ChargeClientPatientDTO> lList = charges.GetRows().ToList();
            charges.FilterRows(charge => lList.Any(x => x.ChargeId == charge.ChargeId));
            RefreshChargeView();

            IEnumerable<InvoiceClientPatientDTO> lInvoices = invoices.GetRows();
            lList.ForEach(charge => {
                // First throws if the invoices grid holds no row whose InvoiceId matches the
                // charge's parent, so every charge handled here needs its invoice among the
                // invoice rows.
                InvoiceClientPatientDTO lInvoice = lInvoices.First(invoice => invoice.InvoiceId == charge.Parent.InvoiceId);
                List<ChargeClientPatientDTO> lCharges = new List<ChargeClientPatientDTO>();
                lCharges = lInvoice.Charges.ToList();
                // RemoveAll drops every entry with this ChargeId, so duplicates go as well, and
                // the rebuilt list is then assigned back to the invoice's Charges.
                int i = lCharges.RemoveAll(aCharge => aCharge.ChargeId == charge.ChargeId);
                lInvoice.Charges = lCharges;
            });
            invoices.SaveLayout();
            chargeGrid.UnSelectAllRow();
        }

        /// <summary>
        /// Opens an editor for the first row that charges.GetRows returns; First throws if there
        /// are none.
        /// </summary>
        private void OpenChargeDetail(object aSender, ItemClickEventArgs aEvent) {
            ChargeClientPatientDTO lCharge = charges.GetRows().First();
            // The splash locks the form before any editor opens; in this method only the default
            // branch closes it.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

            Boolean lShow = false;
            // Each ChargeType calls its own OrderSelectionHelper method with the charge id, and
            // that call's result decides whether the invoice selection is cleared afterwards.
            switch (lCharge.ChargeType) {
                case BillingCharge.ADDITIONAL:     lShow = OrderSelectionHelper.EditOrderEntryById(this, lCharge.ChargeId);      break;
                case BillingCharge.ADJUSTMENT:     lShow = OrderSelectionHelper.EditAdditionalFeeById(this, lCharge.ChargeId);   break;
                case BillingCharge.DEDUCTED:       lShow = OrderSelectionHelper.EditProcedureById(this, lCharge.ChargeId);       break;
                case BillingCharge.DISCOUNT:       lShow = OrderSelectionHelper.EditRecordById(this, lCharge.ChargeId);          break;
                case BillingCharge.PAYMENT_CASH:   lShow = OrderSelectionHelper.EditOrganismById(this, lCharge.ChargeId);        break;
                case BillingCharge.PAYMENT_CHEQUE: lShow = OrderSelectionHelper.EditSensitivityById(this, lCharge.ChargeId);     break;
                case BillingCharge.TEST:           lShow = OrderSelectionHelper.EditIdentifierById(this, lCharge.ChargeId);      break;
                default:                           SplashHelper.CloseSplash(true);                                               break;
            }

            if (lShow) {
                invoices.ClearSelection6();
            }
        }

        /// <summary>
        /// Captures the current invoice ids before filtering, so the grid is narrowed to exactly
        /// those rows; the view is refreshed before ReloadData runs.
        /// </summary>
        private void ResetInvoiceSelection(object aSender, ItemClickEventArgs aEvent) {
            var lInvoiceIds = invoices.GetRowIds();
            invoices.FilterRows(invoice => lInvoiceIds.Contains(invoice.InvoiceId));
            RefreshInvoiceView();
            ReloadData();
        }
    }
}
