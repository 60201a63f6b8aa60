/*
 * Disposable editor contract for an entity. It can be shown and cleared, and it reports selected
 * ids and whether there are unsaved changes. It also validates, saves asynchronously, takes an
 * EntityStatus and supports cancelling.
 */
using MIVITIX.Core.BusinessLogic.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
    internal interface IEntityEditor : IDisposable
    {
        void Show();
        IEnumerable<int> SelectedIds { get; }
        bool HasChanges { get; }
        /// <summary>
        /// The data source is typed only as object, so callers must cast it to use it.
        /// </summary>
        object DataSource { get; }
        object Tag { get; set; }
        Task SaveAsync();
        void Refresh();
        void Clear3();
        bool IsValid();
        void SetStatus(EntityStatus status);
        void ClearDataSource();
        void Cancel();
    }
}
