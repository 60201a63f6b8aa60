/*
 * Handles the client edit form's command buttons, gathers the action panel's billing comments into
 * the client DTO, and fills in the amounts on the action buttons. Each command handler needs a
 * selected client id. It shows a splash that locks this form while its modal dialog is built,
 * closes the splash, then shows the dialog tracked against this form and disposes it afterwards.
 * Quantity loading starts one thread-pool task per count, and each task opens its own
 * ClientService through CountForClient. A continuation per task reveals the matching button and
 * sets its amount on the UI thread when the count is above zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        #region Command Button Handling

        /// <summary>
        /// Does nothing when no client is selected. Otherwise the splash is shown first so it
        /// covers the dialog's construction, is closed inside the using block just before
        /// ShowDialogTracked runs the modal dialog, and the dialog is disposed when that call
        /// returns.
        /// </summary>
        private void CancellationRulesButtonClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (CancellationRuleForm dlg = new CancellationRuleForm(SelectedId.Value))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dlg, this);
            }
        }

        /// <summary>
        /// Follows the same guard, splash, construct, close and show sequence as the cancellation
        /// rules button, for the selected client's epidemiology report dialog.
        /// </summary>
        private void EpidemiologyReportButtonClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (EpidemiologyReportForm dlg = new EpidemiologyReportForm(SelectedId.Value))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dlg, this);
            }
        }

        private void PickUpDaysButtonClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Besides the id, the dialog receives the client name as typed in nameEdit with
            // surrounding whitespace trimmed, so "  North Clinic " arrives as "North Clinic".
            using (PickUpDayEditForm dlg = new PickUpDayEditForm(new int?(SelectedId.Value), nameEdit.Text.Trim()))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dlg, this);
            }
        }

        private void UnitsButtonClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (UnitEditForm dlg = new UnitEditForm(SelectedId.Value))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dlg, this);
            }
        }

        /// <summary>
        /// Only the selected-id guard lives here; the splash and dialog handling sits in
        /// ShowCallRuleEditor, which takes the id explicitly.
        /// </summary>
        private void CallRulesButtonClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            ShowCallRuleEditor(SelectedId.Value);
        }

        private void ReportRulesButtonClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            ShowReportRuleEditor(SelectedId.Value);
        }

        /// <summary>
        /// Shows the report rule editor for the given id with the same splash sequence as the
        /// button handlers; no check is made here, so callers must pass a valid client id.
        /// </summary>
        private void ShowReportRuleEditor(int clientId)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (ReportRuleEditor dlg = new ReportRuleEditor(clientId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dlg, this);
            }
        }

        private void ShowCallRuleEditor(int clientId)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (CallRuleEditor dlg = new CallRuleEditor(clientId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dlg, this);
            }
        }
        #endregion

        /// <summary>
        /// Applies the same flag to every listed action button and to the action panel's adorner.
        /// </summary>
        private void SetActionButtonsVisible(bool visible)
        {
            destinationsButton.ShowUIManager(visible);
            firstQuantityButton.ShowUIManager(visible);
            quantityButtonOne.ShowUIManager(visible);
            fourthQuantityButton.ShowUIManager(visible);
            contactsButton.ShowUIManager(visible);
            integrationsButton.ShowUIManager(visible);
            confidentialButton.ShowUIManager(visible);
            eighthQuantityButton.ShowUIManager(visible);
            actionPanel.SetAdornerVisible(visible);
        }

        /// <summary>
        /// Replaces client.InternalComments with a fresh list holding one DTO per
        /// ClientBillingComment in the action panel, in the panel's order; earlier entries are not
        /// kept, and an empty panel yields an empty list rather than null.
        /// </summary>
        private void CollectInternalComments(ClientDTO client)
        {
            BillingCommentAdder adder = new BillingCommentAdder();
            adder.Comments = new List<ClientInternalCommentDTO>();

            if (client.InternalComments == null)
            {
                client.InternalComments = new List<ClientInternalCommentDTO>();
            }

            // ToList takes a snapshot of the panel's comments before ForEach hands each one to the
            // adder.
            actionPanel.GetComments<ClientBillingComment>().ToList().ForEach(adder.AddBillingComment);
            client.InternalComments = adder.Comments;
        }

        /// <summary>
        /// Collects the panel's billing comments as internal comment DTOs of the client.
        /// </summary>
        private sealed class BillingCommentAdder
        {
            /// <summary>
            /// Must be assigned before AddBillingComment is called, otherwise Add throws a
            /// NullReferenceException; CollectInternalComments sets it to a new list first.
            /// </summary>
            public List<ClientInternalCommentDTO> Comments;

            internal void AddBillingComment(ClientBillingComment comment)
            {
                Comments.Add(new ClientInternalCommentDTO(comment));
            }
        }

        /// <summary>
        /// isClientBlocked is true only while Checked is being assigned, so code reacting to that
        /// change can tell it was set programmatically rather than by the user.
        /// </summary>
        private void SetActiveChecked(bool isActive)
        {
            isClientBlocked = true;
            activeCheckBox.Checked = isActive;
            isClientBlocked = false;
        }

        #region Quantity Loading
        /// <summary>
        /// Starts every load at once without waiting; each continuation runs when its own task
        /// ends, so the buttons fill in whatever order the counts arrive. The pairings are as
        /// written: the frequent test count goes to ApplyFirstQuantity, LoadThirdQuantityAsync to
        /// ApplySecondQuantity and LoadFirstQuantityAsync to ApplyThirdQuantity.
        /// </summary>
        private void LoadQuantities(int clientId)
        {
            LoadPhysicianCountAsync(clientId).ContinueWith(new Action<Task<int>>(ApplyPhysicianCount));
            LoadIntegrationCountAsync(clientId).ContinueWith(new Action<Task<int>>(ApplyIntegrationCount));
            LoadContactCountAsync(clientId).ContinueWith(new Action<Task<int>>(ApplyContactCount));
            LoadSalesRepresentativeCountAsync(clientId).ContinueWith(new Action<Task<int>>(ApplySalesRepresentativeCount));
            LoadDestinationCountAsync(clientId).ContinueWith(new Action<Task<int>>(ApplyDestinationCount));
            LoadFrequentTestCountAsync(clientId).ContinueWith(new Action<Task<int>>(ApplyFirstQuantity));
            LoadThirdQuantityAsync(clientId).ContinueWith(new Action<Task<int>>(ApplySecondQuantity));
            LoadFirstQuantityAsync(clientId).ContinueWith(new Action<Task<int>>(ApplyThirdQuantity));
        }

        private Task<int> LoadPhysicianCountAsync(int clientId)
        {
            // The reader object carries the client id so that its parameterless count method can
            // serve as the Func<int> run on the thread pool.
            return Task.Run(new Func<int>(new PhysicianCountReader { ClientId = clientId }.CountPhysicians));
        }

        /// <summary>
        /// Runs as a continuation whether or not the load succeeded; task.Result rethrows a failed
        /// load's exception wrapped in an AggregateException. A count of 0 or less leaves the
        /// buttons untouched, while a count of 3 shows quantityButtonOne and sets
        /// firstQuantityButton's amount to 3.
        /// </summary>
        private void ApplyPhysicianCount(Task<int> task)
        {
            int count = task.Result;
            if (count <= 0)
            {
                return;
            }

            // Showing the button is marshalled to the UI thread, and so is the amount assignment
            // that follows.
            InvokeOnUiThread3(new Action(ShowQuantityButtonOne));
            // The lambda captures the local count, so the value read from the task is what reaches
            // the UI thread.
            InvokeOnUiThread3(new Action(() => firstQuantityButton.SelectedAmount = count));
        }

        private Task<int> LoadIntegrationCountAsync(int clientId)
        {
            // Uses the same per-client reader pattern as the physician count, here counting
            // integrations.
            return Task.Run(new Func<int>(new IntegrationCountReader { ClientId = clientId }.CountIntegrations));
        }

        /// <summary>
        /// Follows the same rule as ApplyPhysicianCount: nothing happens at zero or below,
        /// otherwise the integrations button is revealed and given the count.
        /// </summary>
        private void ApplyIntegrationCount(Task<int> task)
        {
            int count = task.Result;
            if (count <= 0)
            {
                return;
            }

            InvokeOnUiThread3(new Action(ShowQuantityButtonTwo));
            InvokeOnUiThread3(new Action(() => integrationsButton.SelectedAmount = count));
        }

        private Task<int> LoadContactCountAsync(int clientId)
        {
            return Task.Run(new Func<int>(new ContactCountReader { ClientId = clientId }.CountContacts));
        }

        /// <summary>
        /// A positive contact count reveals a button through ShowQuantityButtonThree and writes the
        /// count to contactsButton.
        /// </summary>
        private void ApplyContactCount(Task<int> task)
        {
            int count = task.Result;
            if (count <= 0)
            {
                return;
            }

            InvokeOnUiThread3(new Action(ShowQuantityButtonThree));
            InvokeOnUiThread3(new Action(() => contactsButton.SelectedAmount = count));
        }

        private Task<int> LoadSalesRepresentativeCountAsync(int clientId)
        {
            return Task.Run(new Func<int>(new SalesRepresentativeCountReader { ClientId = clientId }.CountSalesRepresentatives));
        }

        /// <summary>
        /// A positive sales representative count reveals a button through ShowQuantityButtonFour
        /// and sets fourthQuantityButton's amount.
        /// </summary>
        private void ApplySalesRepresentativeCount(Task<int> task)
        {
            int count = task.Result;
            if (count <= 0)
            {
                return;
            }

            InvokeOnUiThread3(new Action(ShowQuantityButtonFour));
            InvokeOnUiThread3(new Action(() => fourthQuantityButton.SelectedAmount = count));
        }

        private Task<int> LoadDestinationCountAsync(int clientId)
        {
            return Task.Run(new Func<int>(new DestinationCountReader { ClientId = clientId }.CountDestinations));
        }

        /// <summary>
        /// The destination count goes through the same guard, so a count of 1 is enough to reveal a
        /// button and set destinationsButton's amount to 1.
        /// </summary>
        private void ApplyDestinationCount(Task<int> task)
        {
            int count = task.Result;
            if (count <= 0)
            {
                return;
            }

            InvokeOnUiThread3(new Action(ShowQuantityButtonFive));
            InvokeOnUiThread3(new Action(() => destinationsButton.SelectedAmount = count));
        }

        /// <summary>
        /// Counts frequent tests for the client on the thread pool; LoadQuantities hands the result
        /// to ApplyFirstQuantity.
        /// </summary>
        private Task<int> LoadFrequentTestCountAsync(int clientId)
        {
            return Task.Run(new Func<int>(new FrequentTestCountReader { ClientId = clientId }.CountFrequentTests));
        }
        #endregion

        // The quantity buttons' counts for one client, each read on a worker thread through its
        // own ClientService (the form's service is not shared across threads).
        private static int CountForClient(Func<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.ClientService, int> count)
        {
            // The service is created for this one call and disposed as soon as the delegate
            // returns, even if it throws; the delegate runs on whichever worker thread called this
            // method.
            using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.ClientService>())
            {
                return count(service);
            }
        }

        /// <summary>
        /// Each reader below holds only a client id and forwards one ClientService count method
        /// through CountForClient; the field must be set before the count method runs.
        /// </summary>
        private sealed class PhysicianCountReader
        {
            public int ClientId;
            internal int CountPhysicians() => CountForClient(s => s.GetPhysicianCount(ClientId));
        }

        private sealed class IntegrationCountReader
        {
            public int ClientId;
            internal int CountIntegrations() => CountForClient(s => s.GetIntegrationCount(ClientId));
        }

        private sealed class ContactCountReader
        {
            public int ClientId;
            internal int CountContacts() => CountForClient(s => s.GetContactCount(ClientId));
        }

        private sealed class SalesRepresentativeCountReader
        {
            public int ClientId;
            internal int CountSalesRepresentatives() => CountForClient(s => s.GetSalesRepresentativeCount(ClientId));
        }

        private sealed class DestinationCountReader
        {
            public int ClientId;
            internal int CountDestinations() => CountForClient(s => s.GetDestinationCount(ClientId));
        }

        private sealed class FrequentTestCountReader
        {
            public int ClientId;
            /// <summary>
            /// Calls the service method under its name as it stands, GetFecuentTestCount.
            /// </summary>
            internal int CountFrequentTests() => CountForClient(s => s.GetFecuentTestCount(ClientId));
        }

        private sealed class ConfidentialTestCountReader
        {
            public int ClientId;
            internal int CountConfidentialTests() => CountForClient(s => s.GetConfidentialTestCount(ClientId));
        }
    }
}
