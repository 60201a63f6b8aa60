using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement
{
    /// <summary>
    /// Responsible for the work with the designated service of the type Salesman.
    /// </summary>
    /// <seealso cref="T:IService{SalesmanDTO}" />
    public interface ISalesmanService : IService<SalesmanDTO>, IDisposable
    {
        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<Salesman> GetAllEntities();

        /// <summary>
        /// Gets the contacts for the specified Salesman identifier.
        /// </summary>
        /// <param name="id">The Salesman identifier.</param>
        IEnumerable<int> GetContacts(int id);

        /// <summary>
        /// Client identifiers linked to the salesman.
        /// </summary>
        IEnumerable<int> GetClients(int salesmanId);

        string GetComments(int id);

        /// <summary>
        /// Replaces the salesman's comment.
        /// </summary>
        void SetComments(int id, string comment);

        void UpdateContacts(int id, IEnumerable<int> contactIds);

        /// <summary>
        /// Replaces the salesman's client links. Each link is a DTO rather than a bare identifier.
        /// </summary>
        void UpdateClientSalesmen(int salesmanId, IEnumerable<ClientSalesmanDTO> clientSalesmen);
    }
}
