/*
 * Loads the patient grid and the active remark and adjustment code lists, and handles toolbar
 * actions on the selected transactions. Changing the selected codes re-runs validation of the
 * selected transactions. Clicking a transaction opens a nested, filtered copy of this form that
 * shows the transactions the service returns for that transaction's order. Blocking asks for a
 * comment first, then blocks the patients and clients behind the selection through their own
 * services. Adjusting checks the whole selection before passing it to the batch billing flow and
 * signalling completion.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingTransactionsForm
    {
        private void LoadPatients()
        {
            // The loader starts with an empty id sequence, so no patients are preselected, and it
            // sorts the list with the cached patient sort delegate.
            var patientSelector = this.gridControl.BindLoader<PatientDTO, PatientModel2, PatientForm>(
                Enumerable.Empty<int>(),
                ResourceStrings.GetString2(18050),
                DelegateCache.Instance.SortPatientList);

            // The initial data is ordered by the cached code-and-name comparer before the grid
            // options below are set.
            patientSelector.InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.SortPatientsByCodeAndName);

            this.gridControl.ToggleCustomization();
            this.gridControl.CheckPanelVisible = false;
            this.gridControl.WarningVisible = false;
        }

        private void LoadRemarkCodes()
        {
            var remarkCodeFilter = new RemarkCodeFilter();

            // The service is kept in a field rather than a local.
            this.remarkCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RemarkCodeService>();

            // Only active codes go to the filter, and its ApplyFilter supplies the list bound
            // below.
            remarkCodeFilter.Codes = remarkCodeService.GetActives();

            this.leftFilterPanel
                .SetFormType(typeof(RemarkCodeForm))
                .BindList<RemarkCodeDTO>(remarkCodeFilter.ApplyFilter);

            this.leftFilterPanel.Delete();
        }

        private void LoadAdjustmentCodes()
        {
            var adjustmentCodeFilter = new AdjustmentCodeFilter();

            // This follows the same pattern as the remark codes, but with the adjustment code
            // service, form type and DTO.
            this.adjustmentCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AdjusmentCodeService>();

            adjustmentCodeFilter.Codes = adjustmentCodeService.GetActives();

            this.adjustmentCodeBus
                .SetFormType(typeof(AdjustmentCodeForm))
                .BindList<AdjusmentCodeDTO>(adjustmentCodeFilter.ApplyFilter);

            this.adjustmentCodeBus.Delete();
        }

        private void OnCodesChanged(object sender, SelectedRowsEventArgs e)
        {
            // Each change to the selected codes triggers validation of the selected transactions
            // again.
            this.ValidateSelectedTransactions();
        }

        private void OnTransactionClick(object sender, ItemClickEventArgs e)
        {
            var transaction = this.GetSelectedTransactions().FirstOrDefault();

            // Nothing opens when nothing is selected, when the order text is empty or is one of
            // the invoice or payment placeholder texts, or when there is no order id.
            if (transaction == null
                || string.IsNullOrEmpty(transaction.Order)
                || transaction.Order.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText)
                || transaction.Order.Equals(LIS.Properties.Resources.EmptyPaymentFieldText)
                || !transaction.OrderId.HasValue)
            {
                return;
            }

            using (var transactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
            {
                // The returned ids are matched against view.Id in the predicate passed to the
                // nested form, so that form shows only those rows.
                var orderIds = transactionService.GetTransactionsByOrder(transaction.OrderId.Value);

                using (var form = new BillingTransactionsForm(
                    true,
                    (vwTransactions view) => orderIds.Contains(view.Id),
                    false,
                    false,
                    FormKinds.Off,
                    false,
                    null))
                {
                    form.SetDefaultMode();

                    // The splash is closed before the modal dialog opens so that it does not stay
                    // over the dialog.
                    SplashHelper.CloseSplash(true);

                    WinFormsHelpers.ShowDialogTracked(form, this.ParentForm);
                }
            }
        }

        private void BlockSelectedRecords(object sender, ItemClickEventArgs e)
        {
            // The selection is materialised once, so it can be checked for emptiness before any
            // splash or dialog appears and then reused for both id lists.
            var selectedTransactions = this.GetSelectedTransactions().ToList();

            if (!selectedTransactions.Any())
            {
                return;
            }

            // The splash covers the time spent building the comment dialog and is closed just
            // before the dialog is shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);

            var comments = string.Empty;

            using (var transactionCommentForm = new CommentDialog
            {
                Text = ResourceStrings.GetString2(273680)
            })
            {
                transactionCommentForm.SetCommentType(ButtonComments.TypeComment.Comment);

                transactionCommentForm.SetFormattedText(ResourceStrings.GetString2(273707));

                SplashHelper.CloseSplash(true);
                
                // If the dialog is cancelled, the method returns and no patient or client is
                // blocked.
                if (WinFormsHelpers.ShowDialogTracked(transactionCommentForm, this) != DialogResult.OK)
                {
                    return;
                }

                comments = transactionCommentForm.GetFormattedText();
            }

            // Null and zero ids are skipped, and duplicates are kept; for example, patient ids
            // null, 0, 7, 7 give [7, 7].
            var patientIds = selectedTransactions.Where(excludeDto => excludeDto.PatientId.GetValueOrDefault() != 0).Select(dtoInfo => dtoInfo.PatientId.Value).ToList();
            
            var clientIds = selectedTransactions.Where(excludeDto => excludeDto.ClientId.GetValueOrDefault() != 0).Select(dtoInfo => dtoInfo.ClientId.Value).ToList();
            
            // Each service is created only when there is at least one id to block.
            if (patientIds.Any())
                using (var patientService = this.providerService.Create<PatientService>())
                {
                    // The patient and client calls get the same comment text, Billing origin,
                    // current time and current user.
                    patientService.BlockPatients(patientIds, new PatientInternalCommentDTO()
                    {
                        Origin = LocationType.Billing, Date = DateTime.Now, EmployeeId = UserAuthenticator.CurrentUserId, Text = comments
                    });
                }

            if (clientIds.Any())
            {
                using (var clientService = this.providerService.Create<ClientService>())
                {
                    clientService.BlockClients(clientIds, new ClientInternalCommentDTO()
                    {
                        Origin = LocationType.Billing, Date = DateTime.Now, EmployeeId = UserAuthenticator.CurrentUserId, Text = comments
                    });
                }
            }
        }

        private void OnEmptyClick(object sender, ItemClickEventArgs e)
        {
        }

        private void OnAdjustClick(object sender, ItemClickEventArgs e)
        {
            // The scope holds the list so that its IsDifferentBillTo check can compare each
            // transaction against the rest of the selection.
            var adjustScope = new AdjustClickScope
            {
                Transactions = this.GetSelectedTransactions().ToList()
            };

            // The method returns silently on an empty selection, on any transaction with a
            // non-zero type for a patient, or on mixed bill-to targets.
            if (!adjustScope.Transactions.Any()
                || adjustScope.Transactions.Any(DelegateCache.Instance.HasNonZeroTypeForPatient)
                || adjustScope.Transactions.Any(adjustScope.IsDifferentBillTo))
            {
                return;
            }

            // Unlike the checks above, this case shows a message before returning.
            if (adjustScope.Transactions.Any(DelegateCache.Instance.IsInvoiceStatusThreeSearch))
            {
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(273522), ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, null, Array.Empty<object>());

                return;
            }

            this.BatchBillingFlow(adjustScope.Transactions);

            // The completion callback may be null; after it runs, the form settings are reset.
            this.completed?.Invoke(this);

            this.ResetSettings();
        }
    }
}
