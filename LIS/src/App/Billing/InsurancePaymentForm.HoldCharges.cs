/*
 * Manages the charges of insurance payments on this form. It flattens the charges of invoice
 * transaction rows into the charges grid and flags charges as on hold. It also checks edited
 * payment and adjustment cells against the remaining balance and opens a billing codes dialog for
 * the parent IDs of the charge rows. A failed check shows a message and returns a QueryOptions
 * with IsEnabled false and the message as SearchText.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        /// <summary>
        /// Marks every charge of the given payments as on hold
        /// </summary>
        /// <param name="paymentInsuranceDtos"></param>
        private void SetChargesOnHold(IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO> paymentInsuranceDtos)
        {
            foreach (var paymentInsurance in paymentInsuranceDtos)
            {
                foreach (var charge in paymentInsurance.Charges)
                    charge.OnHold = true;
            }
        }
        private void ApplyFilteredCharges()
        {
            // Payment rows with null Charges are skipped so SelectMany never meets a null list;
            // the remaining charges are flattened into one list bound to the charges grid.
            var paymentInsurances = invoiceTransactions.GetRows().Where(x => x.Charges != null);
            var chargeList = paymentInsurances.SelectMany(x => x.Charges).ToList();
            charges.BindRows(chargeList);
            chargeGrid.SaveLayout(false);
        }
        private QueryOptions ValidateGridCell(object sender, int rowHandle, string columnName, object value)
        {
            QueryOptions result = new QueryOptions();
            string message = string.Empty;
            var charge = (MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO)((GridView)sender).GetRow(rowHandle);
            if (columnName == ResourceStrings.GetString2(335483))
            {
                // The payment limit is the real balance less any adjustment already entered; e.g.
                // RealBalance 100 and Adjustment 30 allow up to 70, so 80 is rejected.
                var existingBalance = charge.RealBalance - charge.Adjustment;
                // A null cell counts as zero; a non-null value must be a boxed decimal for this
                // cast.
                var updatedValue = (decimal)(value ?? decimal.Zero);
                if (updatedValue > existingBalance)
                    message = LIS.Properties.Resources.PaymentGreaterBalance;
                // This check runs after the balance test, so a negative value ends with the
                // positive-number message.
                if (updatedValue < decimal.Zero)
                    message = LIS.Properties.Resources.ValidateNumberPositive;
            }
            else if (columnName == ResourceStrings.GetString2(169894))
            {
                // This mirrors the payment branch: an adjustment is limited to the real balance
                // less the payment.
                var existingBalance = charge.RealBalance - charge.Payment;
                var updatedValue = (decimal)(value ?? decimal.Zero);
                if (updatedValue > existingBalance)
                    message = LIS.Properties.Resources.AdjusmentGreaterBalance;
                if (updatedValue < decimal.Zero)
                    message = LIS.Properties.Resources.ValidateNumberPositive;
            }
            // A valid cell gets a default QueryOptions back without a message.
            if (string.IsNullOrEmpty(message))
                return result;
            var dialogResult = MessageDialogs.ShowMessage(message, ReviewStage.Approved, MessageBoxButtons.OK, "", this);
            result.IsEnabled = false;
            result.SearchText = message;
            return result;
        }
        private void OnHoldChargesClick(object sender, ItemClickEventArgs e)
        {
            var selectedCharges = charges.GetRows();
            // Select is deferred, so parent IDs are read only when enumerated; several charges
            // under one parent give repeated IDs.
            var chargeIds = selectedCharges.Select(charge => charge.Parent.Id);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var form = new BillingCodesForm(chargeIds))
            {
                // The splash covers only the form's construction and closes before the modal
                // dialog opens.
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base class then
            // releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
