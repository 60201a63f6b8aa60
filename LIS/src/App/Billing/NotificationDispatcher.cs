/*
 * Runs a thread-pool timer that, on each tick, checks the registered notification services and
 * runs Notify on the main form's UI thread for every one that is idle, ready and enabled by the
 * current setting. Initialize must run first: it stores the form, loads the setting or falls back
 * to defaults, and starts the timer. ApplySetting reschedules that same timer, and Stop disposes
 * it.
 */
using LIS.Forms.Main;
using LIS.Services.Setting;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace App.Billing
{
    /// <summary>
    /// Removes one observer from a list it shares with its creator when disposed; a null observer
    /// leaves the list untouched, and a repeated Dispose is harmless because Remove then finds
    /// nothing.
    /// </summary>
    internal class Unsubscriber<TIdentifier> : System.IDisposable where TIdentifier : IdentifierDataBase
    {
        private System.Collections.Generic.List<System.IObserver<TIdentifier>> _observers;
        private System.IObserver<TIdentifier> _observer;
        public Unsubscriber(System.Collections.Generic.List<System.IObserver<TIdentifier>> observers, System.IObserver<TIdentifier> observer)
        {
            _observers = observers;
            _observer = observer;
        }

        public void Dispose()
        {
            if (_observer != null) _observers.Remove(_observer);
        }
    }

    internal static class NotificationDispatcher
    {
        private static readonly List<INotificationService> _observers = new List<INotificationService>(20);

        private static Timer _timer;

        private static ExpressMainForm _mainForm;

        private static NotificationSetting _setting = new NotificationSetting();

        public static void Initialize(ExpressMainForm mainForm)
        {
            _mainForm = mainForm;

            _setting = SettingsStore.LoadSetting<NotificationSetting>() ?? new NotificationSetting();

            StartTimer();
        }

        public static void Register<TObservable>(TObservable observable) where TObservable : INotificationService
        {
            // Keeps at most one service per type: a later instance of an already registered type
            // is silently ignored.
            if (_observers.Any(c => c is TObservable)) return;

            _observers.Add(observable);
        }

        public static void Stop()
        {
            DisposeTimer();
        }

        public static void Clear()
        {
            _observers.Clear();
        }

        public static void ApplySetting(NotificationSetting setting)
        {
            _setting = setting;
            // Fires at once, then every TimeInterval minutes (5 gives 300000 ms); _timer exists
            // only after Initialize.
            _timer.Change(0, _setting.TimeInterval * 60 * 1000);
        }

        private static void OnTimerElapsed(object state)
        {
            // Iterates a snapshot, so Register or Clear during a tick cannot break the loop;
            // Invoke blocks this timer thread until Notify returns.
            foreach (var observer in _observers.ToList().Where(c => !c.Notifying && c.IsReady() && _setting.NotificationType.HasFlag(c.Type)))
            {
                if (_mainForm.IsHandleCreated) _mainForm.Invoke(new System.Action(observer.Notify));
            }
        }

        private static void StartTimer()
        {
            _timer = new Timer(OnTimerElapsed, null, 0, _setting.TimeInterval * 60 * 1000);
        }
        
        private static void DisposeTimer()
        {
            // Does nothing if Initialize never ran.
            _timer?.Dispose();
        }
    }
}
