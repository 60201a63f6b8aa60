/*
 * Plugs the multiple-order lock helpers into TimedSyncWorker's overridable steps: SplitItems picks
 * stale ids, SyncItems sets locks, SetIds clears them, and IntervalMs is 120000 ms (two minutes).
 */
using System.Collections.Generic;

namespace App.Billing
{
    internal class TimedIntListPrimary : TimedSyncWorker
    {
        /// <summary>
        /// Both arguments pass straight to the base class; this class keeps no state of its own.
        /// </summary>
        public TimedIntListPrimary(ISelectionTracker replayCore, bool enableGridDataSource = true) : base(replayCore, enableGridDataSource)
        {
        }

        protected override int IntervalMs => 120000;

        protected override IList<int> SplitItems(IEnumerable<int> ids)
        {
            return LockHelpers.SelectStaleMultipleOrdersIds(ids);
        }

        /// <summary>
        /// Clears the locks for the given ids rather than storing them.
        /// </summary>
        public override void SetIds(ICollection<int> ids)
        {
            LockHelpers.ClearMultipleOrdersLocks(ids);
        }

        protected override void SyncItems(ICollection<int> ids)
        {
            LockHelpers.SetMultipleOrdersLocks(ids);
        }
    }
}
