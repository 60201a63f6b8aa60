/*
 * Defines a disposable contract for asynchronously loading, selecting, assigning, exporting,
 * saving and flushing order records keyed by integer ids, with a busy flag, cancellation and the
 * current item list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
    internal interface IAsyncSelection : IDisposable
    {
        Task LoadAsync(ICollection<int> ids);
        void SelectIds(ICollection<int> ids);
        /// <summary>
        /// The append parameter defaults to false, so callers may omit it.
        /// </summary>
        void Assign(ICollection<OrderRecord2> records, bool append = false);
        bool IsBusy { get; }
        void Cancel();
        HashSet<int> GetSelectedIdSet();
        void Prepare();
        Task ExportAsync(string[] paths);
        void Release();
        Task LoadAllAsync();
        List<OrderRecord2> Items { get; }
        void Finish();
        Task SaveAsync(ICollection<int> ids);
        Task FlushAsync();
    }
}
