/*
 * Declares toxicology result access with the same member shapes as the standard result contract,
 * typed with ResultToxicologyDTO.
 */
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Services.Results.Toxicology
{
    public interface IDAOResultToxicology : IDAO<M2MOrderTest>
    {
        /// <summary>
        /// Returns a Tuple&lt;string, DateTime&gt;. Tuple is a reference type, so the tuple itself
        /// can be null.
        /// </summary>
        Tuple<string, DateTime> GetPreviousOrderResultByPatient(int orderId, int testId);
        IEnumerable<ResultToxicologyDTO> GetResultsByOrder(int orderId);
        IEnumerable<ResultToxicologyDTO> GetResultById(IEnumerable<int> resultIds);
        void Save(IEnumerable<ResultToxicologyDTO> results);
    }
}
