/*
 * Partial class members that let a case edit form reconcile which cases belong to billing
 * transactions and send case notification emails. The reconcile method snapshots the case ids
 * matching a hold predicate and shows a billing dialog. If the dialog is confirmed, it applies the
 * difference as adds and removes on worker threads. A splash screen covers each slow phase. The
 * notification method resolves a recipient email before fetching the case and mailing it.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
    using MIVITIX.Core.Domain.Data.Views.Billing;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Logging.NLog;
    using LIS.Properties;

    internal partial class CaseEditForm : GridForm
    {
        #region Friend Methods

        private async Task<int> DisplayAllBillingTransactionsAsync(bool releaseMode, Expression<Func<vwTransactions, bool>> holdFilter, Expression<Func<vwTransactions, bool>> releaseFilter)
        {
            var request = new HoldRequest();
            request.IsFiltered = releaseMode;
            request.Owner = this;

            // Without a selected record nothing is shown and -1 is returned, the same value used
            // for a cancelled dialog.
            if (!SelectedId.HasValue) return -1;

            SplashHelper.ShowSplashForm(this, true, true, Resources.BusyGetData, null, false, false, ParentFormState.Unlocked);
            using (var controller = new BillingController(holdFilter, releaseFilter, request.IsFiltered))
            {
                controller.Text = request.IsFiltered ? Resources.HeldTransactions : Resources.AwaitingBillingTransactions;

                var holdContext = new HoldContext();
                holdContext.ParentState = request;
                holdContext.TransactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>();
                using (holdContext.TransactionService)
                {
                    // In release mode only entities with HoldCriteria equal to 1 match; otherwise
                    // only those equal to 0 match.
                    holdContext.Predicate = entity => holdContext.ParentState.IsFiltered ? (int)entity.HoldCriteria == 1 : entity.HoldCriteria == 0;

                    // This list is the snapshot taken before the user edits anything, and it is
                    // the baseline for the diff below.
                    var currentIds = await Task.Run(new Func<List<int>>(holdContext.GetTransactionCaseIds));
                    await controller.ValidateIdsAsync(currentIds);

                    SplashHelper.CloseSplash(true);
                    SetButtonsVisibility(false);

                    WinFormsHelpers.ShowDialogTracked(controller, this);
                    // On cancel the splash is already closed, so only the buttons need restoring
                    // before returning -1.
                    if (controller.DialogResult != System.Windows.Forms.DialogResult.OK)
                    {
                        SetButtonsVisibility(true);
                        return -1;
                    }

                    var caseClosure = new CaseClosure();
                    caseClosure.ParentState = holdContext;

                    SplashHelper.ShowSplashForm(this, true, true, Resources.BusyGetData, LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Unlocked);

                    // The ids the controller holds after the dialog are diffed against the
                    // snapshot. For example, snapshot {1,2,3} and dialog result {2,3,4} give adds
                    // {4} and removes {1}, and the method returns 3.
                    var previousIds = controller.GetTransactionIds().ToList();
                    caseClosure.CaseIdsToAdd = previousIds.Except(currentIds).ToList();
                    caseClosure.CaseIdsToRemove = currentIds.Except(previousIds).ToList();

                    // Adds finish before removes begin, because each call is awaited in turn.
                    await Task.Run(new Action(caseClosure.AddCasesToTransaction));
                    await Task.Run(new Action(caseClosure.RemoveCasesFromTransaction));

                    SplashHelper.CloseSplash(true);
                    SetButtonsVisibility(true);
                    return previousIds.Count;
                }
            }
        }
        #endregion Friend Methods

        #region Private Methods

        /// <summary>Sends a case notification asynchronous.</summary>
        /// <param name="empId">The emp identifier.</param>
        /// <param name="caseNotificationType">Type of the case notification.</param>
        /// <returns>No Value.</returns>
        private async Task SendCaseNotificationAsync(int empId, MIVITIX.Core.BusinessLogic.Enums.CaseNotificationType caseNotificationType)
        {
            using (var view = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.LabManagement.EmployeeService>())
            {
                // The recipient is the employee selected in assigneeLookup, not the empId
                // argument.
                var email = view.GetAllEntities().Where(o => o.Id == assigneeLookup.SelectedId.Value).Select(o => o.Email).FirstOrDefault();
                // With no email on record, the method only logs the failure and skips fetching and
                // sending.
                if (string.IsNullOrEmpty(email))
                {
                    LISLogger.WriteInfoLog(LIS.Properties.Resources.CaseSendMailFailed);
                    return;
                }

                var fetcher = new CaseFetcher { Owner = this, CaseId = empId, NotificationType = caseNotificationType };
                // The case is loaded on a worker thread so the form stays responsive.
                var ocView = await Task.Run(() => fetcher.FetchCase());

                await new CaseMailSender { Recipient = email, Case = ocView, Fetcher = fetcher }.SendNotificationAsync();
            }
        }
        #endregion Private Methods
    }
}
