/*
 * Turns billing data pushed by observable providers into on-screen notifications, and opens a
 * matching work screen when the user acts on one. A generic base keeps the handle that a provider
 * returns on subscription. Each concrete observer builds a notification control on every OnNext,
 * publishes it through the shared NotificationGateway under a fixed name, and removes it by that
 * name on OnCompleted or after the user's action. The message shows the number of pending IDs and
 * the current time, and it is rebuilt whenever the control raises NotificationRaised.
 */
using System;
using System.Linq.Expressions;
using DevExpress.XtraSplashScreen;
using LIS.Forms.Main;
using LIS.Services.Setting;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Base for observers that can subscribe themselves to a provider and later end that
    /// subscription with the handle they stored.
    /// </summary>
    internal abstract class ObserverBase<T> : IObserver<T> where T : IdentifierDataBase
    {
        #region Private Fields

        /// <summary>
        /// Set only by Subscribe, so Unsubscribe must not be called before Subscribe has run.
        /// </summary>
        private IDisposable _unsubscriber;
        private IdentifierDataBase _notificationInfo;
        private bool _mustUnsubscribe = true;

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Method required for Observer Design pattern
        /// </summary>
        public abstract void OnNext(T value);

        /// <summary>
        /// Method required for Observer Design pattern
        /// </summary>
        // Errors from a provider are ignored unless an observer says otherwise; most observers
        // do not override this.
        public virtual void OnError(Exception error) { }

        /// <summary>
        /// Method required for Observer Design pattern
        /// </summary>
        public abstract void OnCompleted();

        /// <summary>
        /// Implementation of subscribe method for observable class
        /// </summary>
        public virtual void Subscribe(IObservable<T> provider)
        {
            // The provider receives this observer, and the returned disposable is what ends the
            // subscription.
            _unsubscriber = provider.Subscribe(this);
        }

        public virtual void Unsubscribe()
        {
            // Disposing the handle from the provider is the only way this base detaches; a second
            // call disposes the same handle again.
            _unsubscriber.Dispose();
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Reports orders whose billing is still open; acknowledging the notification opens the billing
    /// order screen, filtered by the configured number of days.
    /// </summary>
    internal class OrderWithPendingBillingObserver : ObserverBase<PendingBillingOrderData>
    {
        #region Private Fields

        /// <summary>
        /// Both publishing and removal use this name, so the two must match for OnCompleted and the
        /// acknowledge handler to clear the notification.
        /// </summary>
        private const string NOTIFICATIONNAME = "OrderWithPendingBillingControl";

        #endregion Private Fields

        #region Public Methods

        public override void OnNext(PendingBillingOrderData info)
        {
            // The count shown is the number of pending order IDs, with the time the data arrived.
            var notification = new DelinquentClientNotificationControl
            {
                Name = NOTIFICATIONNAME,
                Title = NotificationStrings.NotificationOrderWithPendingBillingTitle,
                NotificationInfo = info,
                Message = string.Format(NotificationStrings.NotificationOrderWithPendingBillingTextFormat, info.OrderWithPendingBillingIds.Count, DateTime.Now),
                ActionText = NotificationStrings.NotificationOrderWithPendingBillingButtonText
            };
            // Handlers are attached to each new control that OnNext creates.
            notification.Acknowledged += OnNotificationAcknowledged;
            notification.NotificationRaised += OnNotificationRaised;

            NotificationGateway.Instance.Publish(notification);
        }

        public override void OnError(Exception error)
        {
        }

        public override void OnCompleted()
        {
            NotificationGateway.Instance.Remove(NOTIFICATIONNAME);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Re-formats the message when the control raises the event, so the count and time match
        /// the data the event carries; sender or data of any other type is ignored.
        /// </summary>
        private void OnNotificationRaised(object sender, IdentifierDataBase data)
        {
            var notification = sender as DelinquentClientNotificationControl;
            var info = data as PendingBillingOrderData;
            if (notification == null || info == null)
                return;

            notification.Message = string.Format(NotificationStrings.NotificationOrderWithPendingBillingTextFormat,
                                                 info.OrderWithPendingBillingIds.Count,
                                                 DateTime.Now);
        }

        private void OnNotificationAcknowledged(object sender, EventArgs e)
        {
            // Only opens the screen if the gateway still holds pending-billing data under this
            // name; otherwise the click does nothing.
            var subject = NotificationGateway.Instance.GetSubject(NOTIFICATIONNAME);
            if (subject == null || !(subject is PendingBillingOrderData))
                return;

            SplashHelper.ShowSplashForm(ExpressMainForm.Instance, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Falls back to a default setting object when none has been stored, so the days value
            // is still read.
            var setting = SettingsStore.LoadSetting<NotificationSetting>() ?? new NotificationSetting();

            // The splash stays up while the form is being built and closes just before the modal
            // dialog is shown.
            using (var form = new BillingOrderActions(OrderStatus.All,
                                                      BillingStatus.All,
                                                      BillingType.All,
                                                      null,
                                                      GetOrderPendingForBillingFilter(setting.OrderPendingForBillingDays),
                                                      PermissionFlags2.FullAccess,
                                                      false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, ExpressMainForm.Instance);
                // Runs once the dialog has closed and before the form is disposed, so the
                // notification stays visible while the user works in the form.
                NotificationGateway.Instance.Remove(NOTIFICATIONNAME);
            }
        }

        /// <summary>
        /// Builds an expression rather than a delegate, so the search form receives the predicate
        /// as data.
        /// </summary>
        private Expression<Func<BillingOrderSearchDTO, bool>> GetOrderPendingForBillingFilter(int days)
        {
            // DateTime.Today is midnight, so with days = 30 the cutoff is midnight 30 days back;
            // an order dated exactly then is excluded because the comparison is strict.
            var cutoffDate = DateTime.Today - TimeSpan.FromDays(days);

            // Pending, partially billed and rejected orders all count as still needing billing.
            return order => (order.OrderBillingStatus == BillingStatus.Pending
                             || order.OrderBillingStatus == BillingStatus.PartiallyBilled
                             || order.OrderBillingStatus == BillingStatus.Rejected)
                            && order.OrderDate < cutoffDate;
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Reports pending calls; acknowledging opens the order result grid in its inactive-call mode.
    /// </summary>
    internal class PendingCallObserver : ObserverBase<PendingCallData>
    {
        #region Private Fields

        private const string NOTIFICATIONNAME = "pendingCallControl";

        #endregion Private Fields

        #region Public Methods

        public override void OnNext(PendingCallData info)
        {
            var notification = new DelinquentClientNotificationControl
            {
                Name = NOTIFICATIONNAME,
                Title = NotificationStrings.NotificationPendingCallTitle,
                NotificationInfo = info,
                Message = string.Format(NotificationStrings.NotificationPendingCallTextFormat, info.PendingCallIds.Count, DateTime.Now),
                ActionText = NotificationStrings.NotificationPendingCallButtonText
            };
            notification.Acknowledged += OnNotificationAcknowledged;
            notification.NotificationRaised += OnNotificationRaised;

            NotificationGateway.Instance.Publish(notification);
        }

        public override void OnError(Exception error)
        {
        }

        public override void OnCompleted()
        {
            NotificationGateway.Instance.Remove(NOTIFICATIONNAME);
        }

        #endregion Public Methods

        #region Private Methods

        private void OnNotificationRaised(object sender, IdentifierDataBase data)
        {
            var notification = sender as DelinquentClientNotificationControl;
            var info = data as PendingCallData;
            if (notification == null || info == null)
                return;

            notification.Message = string.Format(NotificationStrings.NotificationPendingCallTextFormat,
                                                 info.PendingCallIds.Count,
                                                 DateTime.Now);
        }

        /// <summary>
        /// Unlike the order observer, there is no gateway subject check here, so every
        /// acknowledgement opens the grid.
        /// </summary>
        private void OnNotificationAcknowledged(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(ExpressMainForm.Instance, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var grid = new OrderResultGrid(OrderResultGrid.CallOrderMode.Inactive))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(grid, ExpressMainForm.Instance);
            }

            // Removal happens after the grid has been closed and disposed.
            NotificationGateway.Instance.Remove(NOTIFICATIONNAME);
        }

        #endregion Private Methods
    }
}
