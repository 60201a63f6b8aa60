/*
 * Handles session-level behaviour of the main MDI window: exit confirmation, logout, screen
 * locking, notification wiring and the dock panel that shows notifications. SubscribeSessionEvents
 * and UnsubscribeSessionEvents are a pair: the first registers every notification check with
 * NotificationDispatcher and routes output to contentHost, and Logout calls the second to tear
 * that down. Lock and Unlock toggle visibility of other forms, the main bar and the dock through
 * SetDockVisibility, which Logout also uses. Logout runs only if every MDI child actually closes,
 * then releases the user, services, profile and license in sequence and stops the
 * SessionLockManager timers.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.ExpressBasicForm;
using MIVITIX.LIS.System.Core.Enums.Profiles;
using MIVITIX.LIS.System.Server.Services;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : ExpressForm
    {
        /// <summary>
        /// Skips the prompt entirely when ForceExit is set; otherwise it asks only if MDI children
        /// are open, and cancels the close when the user answers No.
        /// </summary>
        private void ConfirmExitOnClose(object sender, FormClosingEventArgs e) {
            if (ForceExit) {
                return;
            }
            if (this.MdiChildren.Any(i => i != null)) {
                var result = MessageDialogs.ShowMessage(
                    () => Properties.Resources.ExitApp,
                    ReviewStage.Rejected,
                    MessageBoxButtons.YesNo,
                    "", this);
                if (result == DialogResult.No) {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Clicking the logo counts as user activity, so the inactivity timer restarts.
        /// </summary>
        private void OnLogoMouseClick(object sender, MouseEventArgs e) {
            SessionLockManager.Instance.ResetActivityTimer();
        }

        private void OnHidePanelButtonClick(object sender, ButtonEventArgs e) {
            // Only the button whose caption is exactly "Close Dock" collapses the panel; other
            // buttons are ignored.
            if (((IBaseButton)e.Button).Properties.Caption == @"Close Dock") {
                dockPanel.Visibility = DockVisibility.AutoHide;
                dockPanel.HideSliding();
            }
        }

        private void OnHomeItemClick(object sender, ItemClickEventArgs e) {
            SessionLockManager.Instance.ResetActivityTimer();
        }

        public bool ForceExit { get => forceExit; set => forceExit = value; }

        /// <summary>
        /// Opens the change-password form only while a user is signed in; with no current user the
        /// click does nothing.
        /// </summary>
        private void OnOpenItemClick(object sender, ItemClickEventArgs e) {
            if (UserAuthenticator.Instance.CurrentUser == null) {
                return;
            }
            WinFormsHelpers.ShowModeless(new ChangePasswordForm(), this, false, false);
        }

        private void OnLogoutItemClick(object sender, ItemClickEventArgs e) {
            Logout();
        }

        public void Logout()
        {
            // Close MDI windows first.
            CloseAllChildForms();

            // A child may cancel its own close, for example on unsaved data; if any MDI child
            // survives, logout stops here and no session state is released.
            if (this.MdiChildren.Any()) return;

            mainBar.Visible = false;
            UnsubscribeSessionEvents();
            // Passing true hides the dock panel and undocks its container, the same layout used by
            // Lock.
            SetDockVisibility(true);
            UserAuthenticator.Instance.Logout();
            GlobalConfiguration.Current.Services.Clear();
            // The Windows service is stopped only for the Express profile, waiting up to 30
            // seconds.
            if (ProfileService.Instance.GetProfileType() == ProfileType.Express)
            {
                WindowsServiceHelper.Default.Stop(TimeSpan.FromSeconds(30));
            }

            ProfileService.Instance.ReleaseProfile();
            LicenseService.Instance.ReleaseLicense();

            // Clearing the name makes the Text getter fall back to the default title alone.
            LaboratoryName = null;
            Refresh();
            // Both lock-related timers stop, so an idle logged-out screen does not trigger a lock.
            SessionLockManager.Instance.StopLockCheckTimer();
            SessionLockManager.Instance.StopInactivityTimer();
            LogoutAsync();
        }

        private void CloseAllChildForms()
        {
            // Scanner forms close first, newest first by OpenedAt; ToList takes a snapshot because
            // closing forms changes Application.OpenForms during the loop.
            var formsToClose = Application.OpenForms.OfType<ScannerForm>().OrderByDescending(f => f.OpenedAt).ToList();

            foreach (var child in formsToClose)
            {
                child.Close();
            }

            // Scanner forms already closed are excluded so each remaining MDI child gets exactly
            // one Close call.
            var remainingForms = this.MdiChildren.Except(formsToClose);

            foreach (var child in remainingForms)
            {
                child.Close();
            }
        }

        private void SubscribeSessionEvents()
        {
            // The same handler serves both PanelAdded and NotificationSent, so either event
            // switches the hide-panel button to its highlighted style.
            contentHost.PanelAdded += new EventHandler(ApplyActiveHidePanelStyle);
            contentHost.NotificationSent += new EventHandler(ApplyActiveHidePanelStyle);
            contentHost.PanelRemoved += new EventHandler(ApplyInactiveHidePanelStyle);

            // Each check follows the same three steps: create it, attach the observer that reacts
            // to it, then register it with the dispatcher.
            var pendingCalls = new PendingCallNotification();
            pendingCalls.Subscribe(new PendingCallObserver());
            NotificationDispatcher.Register(pendingCalls);

            var failedResults = new FailedTransmissionNotification2();
            failedResults.Subscribe(new FailedResultNotifier());
            NotificationDispatcher.Register(failedResults);

            var failedRequisitions = new FailedTransmissionNotification();
            failedRequisitions.Subscribe(new FailedRequisitionNotifier());
            NotificationDispatcher.Register(failedRequisitions);

            var expiredQcLots = new ExpiredQcLotNotification();
            expiredQcLots.Subscribe(new ExpiredQCLotNotifier());
            NotificationDispatcher.Register(expiredQcLots);

            var pendingCollectionLetters = new PendingCollectionLetterNotification();
            pendingCollectionLetters.Subscribe(new PendingCollectionLetterObserver());
            NotificationDispatcher.Register(pendingCollectionLetters);

            var delinquentPatients = new DelinquentPatientNotification();
            delinquentPatients.Subscribe(new DelinquentPatientNotifier());
            NotificationDispatcher.Register(delinquentPatients);

            var delinquentClients = new DelinquentClientNotification();
            delinquentClients.Subscribe(new DelinquentClientObserver());
            NotificationDispatcher.Register(delinquentClients);

            var pendingBillingOrders = new OrderWithPendingBillingNotification();
            pendingBillingOrders.Subscribe(new OrderWithPendingBillingObserver());
            NotificationDispatcher.Register(pendingBillingOrders);

            var pendingOnlinePayments = new PendingOnlinePaymentCheck();
            pendingOnlinePayments.Subscribe(new PendingOnlinePaymentObserver());
            NotificationDispatcher.Register(pendingOnlinePayments);

            var missingInfoUpdates = new MissingInfoUpdatedNotification();
            missingInfoUpdates.Subscribe(new NotificationObserver());
            NotificationDispatcher.Register(missingInfoUpdates);

            var tatViolations = new TatViolationCheck();
            tatViolations.Subscribe(new TatViolationObserver());
            NotificationDispatcher.Register(tatViolations);

            // The gateway target is set before Initialize so notifications produced at start-up
            // already have a panel to appear in.
            NotificationGateway.Instance.SetTarget(contentHost);
            NotificationDispatcher.Initialize(this);
        }

        private void UnsubscribeSessionEvents()
        {
            // The dispatcher is cleared and stopped before the gateway is flushed, so no new
            // notifications arrive while pending ones are discarded.
            NotificationDispatcher.Clear();
            NotificationDispatcher.Stop();
            NotificationGateway.Instance.Flush();
            // Removing a freshly created delegate works because delegates compare equal when
            // target and method match.
            contentHost.PanelAdded -= new EventHandler(ApplyActiveHidePanelStyle);
            contentHost.NotificationSent -= new EventHandler(ApplyActiveHidePanelStyle);
            contentHost.PanelRemoved -= new EventHandler(ApplyInactiveHidePanelStyle);
        }

        /// <summary>
        /// Reverts the hide-panel button to grey regular text only when the last panel is gone;
        /// while any panel remains, the highlighted style stays.
        /// </summary>
        private void ApplyInactiveHidePanelStyle(object sender, EventArgs e)
        {
            if (contentHost.Count == 0)
            {
                barDockController.AppearancesDocking.HidePanelButton.ForeColor = Color.FromArgb(185, 185, 185);
                barDockController.AppearancesDocking.HidePanelButton.FontStyleDelta = FontStyle.Regular;
                barDockController.AppearancesDocking.HidePanelButtonActive.ForeColor = Color.FromArgb(185, 185, 185);
                barDockController.AppearancesDocking.HidePanelButtonActive.FontStyleDelta = FontStyle.Regular;
            }
        }

        private void ApplyActiveHidePanelStyle(object sender, EventArgs e)
        {
            barDockController.AppearancesDocking.HidePanelButton.ForeColor = Color.FromArgb(1, 148, 223);
            barDockController.AppearancesDocking.HidePanelButton.FontStyleDelta = FontStyle.Bold;
            barDockController.AppearancesDocking.HidePanelButtonActive.ForeColor = Color.FromArgb(1, 148, 223);
            barDockController.AppearancesDocking.HidePanelButtonActive.FontStyleDelta = FontStyle.Bold;
        }

        /// <summary>
        /// Locked hides the panel and sets its container Dock to None; unlocked docks the container
        /// right with the panel in auto-hide mode.
        /// </summary>
        private void SetDockVisibility(bool locked)
        {
            if (locked)
            {
                dockPanel.Visibility = DockVisibility.Hidden;
                autoHideContainer.Dock = DockStyle.None;
                return;
            }
            autoHideContainer.Dock = DockStyle.Right;
            dockPanel.Visibility = DockVisibility.AutoHide;
        }

        public string LaboratoryName { get => laboratoryName; set => laboratoryName = value; }

        /// <summary>
        /// The title combines LaboratoryName and the default text, for example "Lab A - " followed
        /// by the default; with a null name only the default appears.
        /// </summary>
        public override string Text
        {
            get
            {
                if (laboratoryName != null)
                {
                    return laboratoryName + @" - " + Properties.Resources.DefaultTitleBarText;
                }
                else
                {
                    return Properties.Resources.DefaultTitleBarText;
                }
            }
        }

        public void Lock()
        {
            // Owned and standalone windows other than the main form are hidden first, with MDI
            // children excluded from this list.
            var formsToHide = Application.OpenForms.OfType<Form>().Where(form => !(form is ExpressMainForm) && !form.IsMdiChild).ToList();

            foreach (var form in formsToHide)
            {
                form.Visible = false;
            }

            // MDI children are hidden in a second pass; Except keeps any form already handled by
            // the first list from being processed twice.
            foreach (var child in this.MdiChildren.Except(formsToHide))
            {
                child.Visible = false;
            }

            mainBar.Visible = false;
            SetDockVisibility(true);
        }

        public void Unlock()
        {
            // Unlike Lock, this list does not exclude MDI children, so the second loop reaches
            // only children absent from Application.OpenForms.
            var formsToShow = Application.OpenForms.OfType<Form>().Where(form => !(form is ExpressMainForm)).ToList();

            foreach (var form in formsToShow)
            {
                form.Visible = true;
            }

            foreach (var child in this.MdiChildren.Except(formsToShow))
            {
                child.Visible = true;
            }

            mainBar.Visible = true;
            SetDockVisibility(false);
        }

        public int LockedFormsCount
        {
            get
            {
                // Counts non-modal standalone forms plus MDI children; modal dialogs and the main
                // form are left out, so two MDI children and one modeless window give 3.
                return Application.OpenForms.OfType<Form>().Count(form => !(form is ExpressMainForm) && !form.Modal && !form.IsMdiChild) + MdiChildrenCount;
            }
        }

        public int MdiChildrenCount => this.MdiChildren.Length;

        private void OnMinimizeAllItemClick(object sender, ItemClickEventArgs e)
        {
            // Minimizes only forms accepted by IsOwnedTimedChild, taken as a snapshot first.
            foreach (var form in Application.OpenForms.OfType<Form>().Where(IsOwnedTimedChild).ToList())
            {
                form.WindowState = FormWindowState.Minimized;
            }
        }

        private void OnCloseAllItemClick(object sender, ItemClickEventArgs e)
        {
            // The snapshot is needed because Close removes forms from Application.OpenForms while
            // the loop runs; each form is also disposed right after closing.
            foreach (var form in Application.OpenForms.OfType<Form>().Where(IsOwnedTimedChildAlt).ToList())
            {
                form.Close();
                form.Dispose();
            }
        }

        private void OnResetItemClick(object sender, ItemClickEventArgs e)
        {
            // The reset item locks the session immediately instead of waiting for inactivity.
            SessionLockManager.Instance.Lock();
        }

        private void OnOpenReportItemClick(object sender, ItemClickEventArgs e)
        {
            // The splash stays up while the locked-invoices form is constructed and closes before
            // that form is shown modeless.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var form = new LockedInvoicesForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private void OnOpenOrdersItemClick(object sender, ItemClickEventArgs e)
        {
            // Same sequence as the invoices handler, building the locked-requisitions form behind
            // the splash.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var form = new LockedRequisitionsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
    }
}
