/*
 * Declares salesman data access: an entity query and an active-DTO query, id lists of linked
 * contacts and clients with methods to update those links, and one comment string per salesman.
 */
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Salesman
{
    public interface IDAOSalesman : IDAO<Data.Entities.LabManagement.Salesmen.Salesman>
    {
        IQueryable<Data.Entities.LabManagement.Salesmen.Salesman> GetAllSalesmenEntities();
        IQueryable<SalesmanDTO> GetActiveSalesman();
        IEnumerable<int> GetContacts(int id);
        IEnumerable<int> GetClients(int salesmanId);
        void UpdateContacts(int id, IEnumerable<int> contactIds);
        /// <summary>
        /// Client links are updated from ClientSalesmanDTO objects rather than bare ids, unlike
        /// UpdateContacts.
        /// </summary>
        void UpdateClientSalesmen(int salesmanId, IEnumerable<ClientSalesmanDTO> clientSalesmen);
        string GetComments(int id);
        void SetComments(int id, string comment);
    }
}
