/*
 * Plugs the toxicology lock helpers into TimedSyncWorker's overridable steps: SplitItems picks
 * stale ids, SyncItems sets locks, SetIds clears them, and IntervalMs is 120000 ms (two minutes).
 */
using System.Collections.Generic;

namespace App.Billing
{
    internal class TimedIntListSecondary : TimedSyncWorker
    {
        /// <summary>
        /// Both arguments pass straight to the base class; this class keeps no state of its own.
        /// </summary>
        public TimedIntListSecondary(ISelectionTracker replayCore, bool enableGridDataSource = true) : base(replayCore, enableGridDataSource)
        {
        }

        protected override int IntervalMs => 120000;

        protected override IList<int> SplitItems(IEnumerable<int> ids)
        {
            return LockHelpers.SelectStaleToxicologyIds(ids);
        }

        /// <summary>
        /// Clears the toxicology locks for the given ids rather than storing them.
        /// </summary>
        public override void SetIds(ICollection<int> ids)
        {
            LockHelpers.ClearToxicologyLocks(ids);
        }

        protected override void SyncItems(ICollection<int> ids)
        {
            LockHelpers.SetToxicologyLocks(ids);
        }
    }
}
