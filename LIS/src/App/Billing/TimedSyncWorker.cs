/*
 * Base class for workers that split integer ids into ones to sync now and ones to mark unsaved on
 * an ISelectionTracker. Subclasses supply the split, the sync and the interval. FilterIds syncs
 * the kept ids straight away when AutoSync is on. A timer then retries the tracker's unsaved ids
 * each interval until Dispose stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;


namespace App.Billing
{
    internal abstract class TimedSyncWorker : IPollingScheduler, IDisposable
    {
        /// <summary>
        /// Таймер за периодично синхронизиране
        /// </summary>
        protected Timer SyncTimer;
        protected ISelectionTracker Target;
        /// <summary>
        /// Дали да се прави автоматично синхронизиране
        /// </summary>
        protected readonly bool AutoSync;
        private bool timerEnabled;

        /// <summary>
        /// Интервал на таймера - милисекунди
        /// </summary>
        protected abstract int IntervalMs { get; }


        protected abstract IList<int> SplitItems(IEnumerable<int> items);

        public abstract void SetIds(ICollection<int> items);


        protected abstract void SyncItems(ICollection<int> items);

        protected TimedSyncWorker(ISelectionTracker target, bool autoSync = true)
        {
            // Only gates the timer callback; setting it false pauses syncing while the timer keeps
            // firing.
            TimerEnabled = true;
            Target = target;
            AutoSync = autoSync;
            if (autoSync)
            {
                // Runs from the base constructor, so IntervalMs must not depend on anything set in
                // a derived constructor body.
                StartTimer();
            }
        }

        public bool TimerEnabled
        {
            get => timerEnabled;
            set => timerEnabled = value;
        }

        public IEnumerable<int> FilterIds(IEnumerable<int> ids)
        {
            var kept = SplitItems(ids);
            // Except yields distinct values, so duplicate ids are reported once as unsaved. The
            // input is enumerated again here after SplitItems.
            var unsaved = ids.Except(kept).ToList();

            Target.MarkUnsaved(unsaved);

            if (AutoSync)
            {
                SyncItems(kept);
            }

            return kept;
        }

        private void StartTimer()
        {
            SyncTimer = new Timer(IntervalMs);
            SyncTimer.Elapsed += OnTimerElapsed;
            SyncTimer.Start();
        }

        /// <summary>
        /// Изпълнява се след интервала IntervalMs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Target becomes null in Dispose, so this also drops ticks that arrive after disposal.
            if (!TimerEnabled || !AutoSync || Target == null)
            {
                return;
            }

            var unsavedIds = Target.UnsavedIds;
            if (unsavedIds == null || unsavedIds.Count == 0)
            {
                return;
            }

            // Elapsed is raised on a thread-pool thread, so this can overlap a SyncItems call made
            // from FilterIds.
            SyncItems(unsavedIds);
        }

        public virtual void Dispose()
        {
            if (SyncTimer != null)
            {
                SyncTimer.Stop();
                SyncTimer.Dispose();
                SyncTimer = null;
            }
            Target = null;
        }
    }
}
