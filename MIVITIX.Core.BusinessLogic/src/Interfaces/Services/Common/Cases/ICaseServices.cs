/*
 * Declares a disposable service that builds case report DTOs from case ids and links transactions
 * to cases.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Common.Cases;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Cases
{
    public interface ICaseServices : IDisposable
    {
        IList<CasesReportDTO> GetReportCases(IEnumerable<int> casesIds);

        /// <summary>
        /// openCases defaults to false when the caller omits it.
        /// </summary>
        void UpdateTransactionCases(int transationId, IEnumerable<int> cases, bool openCases = false);

        void AddTransactionCases(IList<int> caseIds, IList<int> transationIds);
    }
}
