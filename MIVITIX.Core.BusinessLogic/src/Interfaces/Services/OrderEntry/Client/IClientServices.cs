/*
 * Holds a second set of client reads and writes outside IService; it extends IDisposable, so
 * callers should dispose it, for example with a using block. Base info comes back as a composable
 * query, confidential tests and additional info are fetched in batches by client id, and one
 * client's result-entry test ids can be read, counted and replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Client
{
    public interface IClientServices : IDisposable
    {
        IQueryable<ClientBaseInfoDTO> GetActiveClientsBaseInfo();
        IEnumerable<ClientConfidentialTestDTO> GetConfidentialTest(IEnumerable<int> clientIds);
        IList<int> GetResultEntryTests(int id);
        int GetResultEntryTestsCount(int id);

        IEnumerable<ClientAdditionalInfoDTO> GetAdditionalInfo(IReadOnlyCollection<int> clientIds);
        void UpdateResultEntryTests(int id, IEnumerable<int> dtoResultEntryTestsIds);
        ClientCommentDTO GetClientComments(int clientId);
    }
}
