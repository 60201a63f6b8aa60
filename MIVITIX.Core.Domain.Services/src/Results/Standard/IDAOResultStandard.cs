/*
 * Declares standard result access over M2MOrderTest: reads by order or by result ids, and a batch
 * Save that takes the same DTO type.
 */
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Services.Results.Standard
{
    public interface IDAOResultStandard : IDAO<M2MOrderTest>
    {
        /// <summary>
        /// The previous result comes back as a pair of a string and a DateTime, read through Item1
        /// and Item2.
        /// </summary>
        Tuple<string, DateTime> GetPreviousOrderResultByPatient(int orderId, int testId);
        IEnumerable<ResultStandardDTO> GetResultsByOrder(int orderId);
        IEnumerable<ResultStandardDTO> GetResultById(IEnumerable<int> resultIds);
        void Save(IEnumerable<ResultStandardDTO> results);
    }
}
