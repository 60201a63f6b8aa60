/*
 * Loads a patient's account into the form and opens related billing views. Loading fills the
 * patient and transaction displays before enabling print and edit; the trail button shows
 * transactions linked to a row in a filtered dialog; the link button passes row ids to a
 * case-linking helper.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class AccountManagementPatientForm : ScannerForm
    {
        private async void AccountManagementPatientForm_Load(object sender, EventArgs e)
        {
            // A patientId of -1 means there is no patient to load, so print and edit stay
            // disabled.
            if (patientId == -1)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            var patient = await GetPatientAsync(patientId);

            DisplayPatient(patient);
            DisplayTransactions(patient);
            // Enabled only after both displays are filled.
            printButton.Enabled = true;
            editButton.Enabled = true;
            ConfigureGridColumns();

            SplashHelper.CloseSplash(true);
        }

        private async void billingTrailButton_Click(object sender, EventArgs e)
        {
            // Uses the first row GetRows returns; with no rows nothing happens.
            var selectedTransaction = transactionSource.GetRows().FirstOrDefault();
            if (selectedTransaction == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
            {
                // ToList runs inside Task.Run, so the whole trail query runs off the UI thread.
                var allowedIds = await Task.Run(() => service.GetBillingTrail(selectedTransaction.Id).ToList());

                if (!allowedIds.Any())
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }

                // The predicate limits the dialog to transactions whose Id is in the trail.
                using (var transactionsForm = new BillingTransactionsForm(true, x => allowedIds.Contains(x.Id), false, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    transactionsForm.SetDefaultMode();
                    // The splash closes before the modal dialog opens, so it does not cover the
                    // dialog.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(transactionsForm, this);
                }
            }
        }

        private async void linkCasesButton_Click(object sender, EventArgs e)
        {
            var selectedIds = transactionSource.GetRowIds();
            await CaseLinkHelpers.LinkTransactionCasesAsync(this, selectedIds);
        }
    }
}
