/*
 * Disposable session contract with Open, items, an owner and a settable selection, async save and
 * remove by ids, row building from ids, reload, status setting, Detach and Close.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Enums;

namespace App.Billing
{
    internal interface IRecordSession : IDisposable
    {
        void Open();

        bool IsReady { get; }

        object Owner { get; }

        IEnumerable<object> Items { get; }

        object Selected { get; set; }

        Task SaveAsync();

        void Detach();

        Task RemoveAsync(IEnumerable<int> ids);

        IEnumerable<object> BuildRows(IEnumerable<int> ids);

        void Reload();

        void SetStatus(EntityStatus status);

        void Close();
    }
}
