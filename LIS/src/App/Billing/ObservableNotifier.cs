/*
 * Base for notifiers that observers subscribe to. When Notify runs, the subclass's ConfirmAction
 * queries data and stores it. If that returns true, each observer gets OnNext with the object
 * Resolve returns; if it returns false, each observer gets OnCompleted. IsReady gates notifying on
 * the current user, the session lock and area access, and the Notifying flag is raised for as long
 * as a Notify run lasts.
 */
namespace App.Billing
{
    using MIVITIX.LIS.Logging.NLog;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    internal abstract class ObservableNotifier<TNotification> : INotificationService, IObservable<TNotification>
        where TNotification : IdentifierDataBase
    {
        #region Declarations

        /// <summary>
        /// Shared with each Unsubscriber handed out by Subscribe.
        /// </summary>
        private List<IObserver<TNotification>> _observers;
        private bool _notifying;
        private bool _enabled;
        private LIS.Services.Notifications.NotificationType _type;

        #endregion Declarations

        #region Constructor

        public ObservableNotifier()
            : base()
        {
            this._observers = new List<IObserver<TNotification>>();
        }

        #endregion Constructor

        #region Properties

        public bool Notifying
        {
            get
            {
                return this._notifying;
            }
            set
            {
                this._notifying = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                this._enabled = value;
            }
        }

        public virtual LIS.Services.Notifications.NotificationType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        public abstract Func<Task<bool>> ConfirmAction { get; }

        #endregion Properties

        #region Methods

        public abstract TData Resolve<TData>() where TData : IdentifierDataBase;

        public IDisposable Subscribe(IObserver<TNotification> observer)
        {
            // Adding the same observer twice is ignored, so it receives one call per Notify.
            if (!this._observers.Contains(observer))
            {
                this._observers.Add(observer);
            }

            return new Unsubscriber<TNotification>(this._observers, observer);
        }

        public virtual bool IsReady()
        {
            // With no signed-in user or a locked session, the notifier is never ready, whatever
            // access is registered.
            if (UserAuthenticator.Instance.CurrentUser == null
                || SessionLockManager.Instance.IsLocked)
            {
                return false;
            }

            return AreaRegistry.Instance.GetAccess(this) != 0;
        }

        public virtual async void Notify()
        {
            ObservableNotifier<TNotification> thisObj = this;

            // Stays true across the awaits below, and is reset only after the try/catch, so it
            // also clears after a failure.
            thisObj.Notifying = true;

            try
            {
                // ConfirmAction is called once per Notify, so the query runs once and every
                // observer gets the data that run stored.
                if (await thisObj.ConfirmAction())
                {
                    foreach (IObserver<TNotification> obs in thisObj._observers)
                    {
                        IObserver<TNotification> notificationObs = obs;
                        // Resolve returns the field filled by ConfirmAction, so each observer
                        // receives the same object.
                        TNotification notification = await Task.Run(() => thisObj.GetNotification());

                        notificationObs.OnNext(notification);
                    }
                }
                else
                {
                    foreach (IObserver<TNotification> obs in thisObj._observers)
                    {
                        obs.OnCompleted();
                    }
                }
            }
            catch (Exception e)
            {
                // Errors from the query or from an observer are logged and not rethrown, so
                // observers later in the list are skipped for this run.
                LISLogger.WriteErrorLog(e);
            }

            thisObj.Notifying = false;
        }

        private TNotification GetNotification()
        {
            return this.Resolve<TNotification>();
        }

        #endregion Methods
    }
}
