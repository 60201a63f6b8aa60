/*
 * Handles bar-item clicks in the billing screen, each of which first materialises the current
 * transactions from GetTransactions into a list and returns silently when DelegateCache predicates
 * reject that selection. The surviving path either refreshes the transactions, collects one
 * comment and blocks the linked patients and clients through their services, or opens a client or
 * patient form seeded from the selection. Handlers that open a dialog show a splash while it is
 * built and close the splash just before the dialog appears. OnOkClick and OnCancelClick set
 * DialogResult and close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

using LIS.Express.Controls.ButtonComments;

using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        private void BlockTransactions(object sender, ItemClickEventArgs e)
        {
            // The list is enumerated by several Any calls, so it is materialised once here.
            var transactions = GetTransactions().ToList();

            // An empty selection, any HasNonZeroType transaction, or any transaction whose bill-to
            // differs from the others in the same list aborts without a message.
            if (!transactions.Any()
                || transactions.Any(DelegateCache.Instance.HasNonZeroType)
                || transactions.Any(new BillToFilter { Transactions = transactions }.HasDifferentBillTo))
            {
                return;
            }

            // Only this guard tells the user why nothing happened.
            if (transactions.Any(DelegateCache.Instance.IsStatusThreeInvoice))
            {
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(273522), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            // Validation is reset only after the refresh has run.
            RefreshTransaction(transactions);
            ResetValidation();
        }

        private void ApplyCommentToBlocks(object sender, ItemClickEventArgs e)
        {
            var transactions = GetTransactions().ToList();

            if (!transactions.Any())
            {
                return;
            }

            // The splash covers building the comment dialog and is closed inside the using block
            // before the dialog is shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);

            string comment = string.Empty;
            List<int> clientIds, patientIds;

            using (var commentDialog = new CommentDialog { Text = ResourceStrings.GetString2(273680) })
            {
                commentDialog.SetCommentType(TypeComment.Comment);
                commentDialog.SetFormattedText(ResourceStrings.GetString2(273707));
                SplashHelper.CloseSplash(true);

                // Anything other than OK leaves every patient and client untouched.
                if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK)
                {
                    return;
                }

                comment = commentDialog.GetFormattedText();
            }

            // Transactions are filtered before projection so that GetClientId and GetPatientId run
            // only where an id exists; no Distinct is applied, so repeated ids pass through.
            clientIds = transactions.Where(DelegateCache.Instance.HasClientId).Select(DelegateCache.Instance.GetClientId).ToList();
            patientIds = transactions.Where(DelegateCache.Instance.HasPatientId).Select(DelegateCache.Instance.GetPatientId).ToList();

            // Patients are blocked before clients, so an exception here skips the client call;
            // each DTO reads DateTime.Now separately, so the two timestamps can differ slightly.
            if (patientIds.Any())
            {
                using (var patientService = providerService.Create<PatientService>())
                {
                    patientService.BlockPatients(patientIds, new PatientInternalCommentDTO
                    {
                        Origin = LocationType.Billing,
                        Date = DateTime.Now,
                        EmployeeId = UserAuthenticator.CurrentUserId,
                        Text = comment
                    });
                }
            }

            if (clientIds.Any())
            {
                using (var clientService = providerService.Create<ClientService>())
                {
                    clientService.BlockClients(clientIds, new ClientInternalCommentDTO
                    {
                        Origin = LocationType.Billing,
                        Date = DateTime.Now,
                        EmployeeId = UserAuthenticator.CurrentUserId,
                        Text = comment
                    });
                }
            }
        }

        private void AddTransactionComment(object sender, ItemClickEventArgs e)
        {
            var transactions = GetTransactions().ToList();

            // An empty selection passes this check and opens the form with no ids preselected.
            if (transactions.Any(DelegateCache.Instance.IsNotBillToOne))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273722), false, false, ParentFormState.Unlocked);

            // Only transactions with a client assigned contribute ids to the preselection.
            var clientIds = transactions.Where(DelegateCache.Instance.HasClientAssigned).Select(DelegateCache.Instance.GetClientIdValue).ToList();

            using (var clientEditForm = new ClientEditForm())
            {
                clientEditForm.Content.SetSelectedIds(clientIds);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(clientEditForm, this);
            }
        }

        private void BlockPatientsByFilter(object sender, ItemClickEventArgs e)
        {
            var transactions = GetTransactions().ToList();

            // This is the reverse of the AddTransactionComment guard: any bill-to-one transaction
            // aborts.
            if (transactions.Any(DelegateCache.Instance.IsBillToOne))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273757), false, false, ParentFormState.Unlocked);

            // patientIds is a deferred query, so the PatientForm predicate re-runs it over
            // transactions on each Contains call.
            var patientIds = transactions.Select(DelegateCache.Instance.GetPatientIdValue);

            using (var patientForm = new PatientForm((Patient patient) => patientIds.Contains(patient.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that the caller of ShowDialog reads OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that the caller sees Cancel rather than the
            // default result.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
