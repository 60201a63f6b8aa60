/*
 * Declares attorney data access on top of IDAO: entity and DTO queries, a projection for order
 * requisitions, reading and replacing contact ids, and comment access by attorney id.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys;

namespace MIVITIX.Core.Domain.Services.Attorneys
{
    public interface IDAOAttorney : IDAO<Attorney>
    {
        IQueryable<Attorney> GetAllAttorneysEntities();
        IQueryable<AttorneyDTO> GetActiveAttorneys();
        IQueryable<AttorneyOrderRequisitionDTO> GetAllAttorneysForOrderRequisition();
        IEnumerable<int> GetContacts(int id);
        void UpdateContacts(int id, IEnumerable<int> contactIds);
        string GetComments(int id);
        void SetComments(int id, string comment);
    }
}
