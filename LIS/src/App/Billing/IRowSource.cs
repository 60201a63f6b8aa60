/*
 * Disposable row source contract covering Initialize, row ids, handles and rows, readiness, record
 * count and change state, async save and remove, row building, reload, status, Commit, id
 * filtering and loading LISDTO objects. Most of its signatures match IRecordSession, and FilterIds
 * matches IPollingScheduler.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal interface IRowSource : IDisposable
    {
        void Initialize();

        IEnumerable<int> RowIds { get; }

        bool IsReady { get; }

        int RecordCount { get; }

        bool HasChanges { get; }

        IEnumerable<int> RowHandles { get; }

        IEnumerable<object> Rows { get; }

        Task SaveAsync();

        void Detach();

        Task RemoveAsync(IEnumerable<int> ids);

        IEnumerable<object> BuildRows(IEnumerable<int> ids);

        void Reload();

        void SetStatus(EntityStatus status);

        void Commit();

        IEnumerable<int> FilterIds(IEnumerable<int> ids);

        void LoadDtos(IEnumerable<LISDTO> dtos);
    }
}
