/*
 * Declares a disposable service for result calls: finding calls to check by priority, client, unit
 * and date range, marking them called, and reading calls by id.
 */
using MIVITIX.Core.DataTransferObjects.Results;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results
{
    public interface ICallResultServices : IDisposable
    {
        IEnumerable<CallOrderResultDTO> GetCallToCheck(
            IEnumerable<string> priorities,
            IEnumerable<int> clientIds,
            IEnumerable<int> unitIds,
            DateTime? startDate,
            DateTime? endDate
        );

        /// <summary>
        /// Takes call ids, the same kind of ids GetCalls reads back.
        /// </summary>
        void MarkAsCalled(IEnumerable<int> ids);
        IEnumerable<CallOrderResultDTO> GetCalls(IEnumerable<int> callIds);
    }
}
