/*
 * Sends flagged insurance payment rows to an invoice dialog. The method picks rows with previous
 * or edited patient responsibility and asks for confirmation when positive payments or adjustments
 * exist. It opens an invoice form for the order ids of those rows. It then filters the grid,
 * releases invoice locks and clears the charge grid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        private async void UploadPayment()
        {
            var pairFilter = new OrderIdPairFilter();
            var insurancePayments = InvoiceList.GetRows().ToList();

            var paymentID = new List<PaymentInsuranceDTO>();
            paymentID = insurancePayments.Where(DelegateCache.Instance.HasPreviousPatientResponsibility).ToList();

            var otherlist = insurancePayments.Where(DelegateCache.Instance.HasPatientResponsibilityEdit).ToList();

            // With no flagged rows of either kind the method returns before any prompt, splash or
            // dialog.
            if (paymentID.Any() == false && otherlist.Any() == false)
                return;

            if (insurancePayments.Any(DelegateCache.Instance.HasPositivePaymentOrAdjustment))
            {
                if (MessageDialogs.ShowMessage(Resources.PaymentNotPosted, ReviewStage.Draft, MessageBoxButtons.YesNo, "", this) ==
                    DialogResult.No)
                    return;
            }

            // Edited rows take precedence: once their charges and summary are built, they replace
            // the previous-responsibility rows as the set whose order ids are sent on.
            if (otherlist.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, Resources.PleaseWait, null, false, false, ParentFormState.Locked);
                await LoadChargesAsync(otherlist.Select(x => x.Id));
                await BuildChargeSummaryAsync(otherlist);
                paymentID = otherlist;
                SplashHelper.CloseSplash(true);
            }

            // The filter keeps these order ids so that the grid filtering and lock release below
            // match against the same list.
            pairFilter.pairOrderIds = paymentID.Select(DelegateCache.Instance.GetOrderIdFromInsurance).ToList();

            SplashHelper.ShowSplashForm(this, true, true, Resources.PleaseWait, Resources.UploadingPayments, false, false, ParentFormState.Locked);
            using (var dialog = await InvoiceForm.CreateForChargesAsync(pairFilter.pairOrderIds, false))
            {
                // The splash is closed before the modal dialog is shown, so it does not cover the
                // dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
            }

            InvoiceList.FilterRows(pairFilter.MatchesFirstOrder);
            // Keys come from all grid rows, not only the sent ones, so every row passing the
            // second-order match has its invoice lock released.
            var paymentIdToUpdate = insurancePayments.Where(pairFilter.MatchesSecondOrder).Select(DelegateCache.Instance.GetInsuranceKeyFromDto)
                .ToList();
            await ReleaseInvoiceLocksAsync(paymentIdToUpdate);

            ChargeGrid.Clear();
        }
    }
}
