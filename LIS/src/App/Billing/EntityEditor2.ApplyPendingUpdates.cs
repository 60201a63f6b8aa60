using System;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable
        where TEntity : LISDTO
        where TModel : LISDTO, new()
        where TListItem : LISDTO
    {
        /// <summary>
        /// True while a reload of the list is pending (the load-pending flag that ClearLoadPending
        /// and the refresh item clear).
        /// </summary>
        private bool ShouldRefresh
        {
            get { return isSecondary; }
        }

        /// <summary>
        /// Runs the pending reload after a save: the list is reloaded and the pending flag cleared.
        /// </summary>
        private void ApplyPendingUpdates()
        {
            filter.ReloadGrid();
            ClearLoadPending();
        }
    }
}
