/*
 * Declares microbiology result access over M2MOrderTest: reads by order or by result ids, a
 * mismatch view for one result and for a patient's earlier orders, and a batch Save.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Mismatch;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Services.Results.Microbiology
{
    public interface IDAOResultMicrobiology : IDAO<M2MOrderTest>
    {
        IEnumerable<ResultMismatchMicrobiologyDTO> GetPreviousOrderResultByPatient(int orderId, int testId);
        IEnumerable<ResultMicrobiologyDTO> GetResultsByOrder(int orderId);
        IEnumerable<ResultMicrobiologyDTO> GetResultById(IEnumerable<int> resultIds);
        ResultMismatchMicrobiologyDTO GetResultMismatch(int resultId);
        /// <summary>
        /// Save takes the same DTO type that the read methods return, so results can be read,
        /// edited and passed back.
        /// </summary>
        void Save(IEnumerable<ResultMicrobiologyDTO> results);
    }
}
