/*
 * Passes salesman calls through to a data-access object built from the connection string and SQL
 * configuration. The calls cover entity and active-DTO queries, contact and client links, and
 * comments. The class does not declare IDisposable, so a using block cannot release it. Dispose
 * has to be called directly, and only after the last query has been enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Salesman;

namespace MIVITIX.Core.BusinessLogic.Services.LabManagement
{
    public class SalesmanService
    {
        /// <summary>
        /// Created in the constructor and shared by all methods until Dispose.
        /// </summary>
        private readonly IDAOSalesman _dao;

        public SalesmanService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOSalesman(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<Domain.Data.Entities.LabManagement.Salesmen.Salesman> GetAllEntities()
        {
            // Returns null instead of throwing if the data-access object is absent.
            return _dao?.GetAllSalesmenEntities();
        }
        public IQueryable<SalesmanDTO> GetActive()
        {
            return _dao?.GetActiveSalesman();
        }

        public IEnumerable<int> GetContacts(int id)
        {
            return _dao.GetContacts(id);
        }
        /// <summary>
        /// Returns the ids of the clients linked to this salesman.
        /// </summary>
        public IEnumerable<int> GetClients(int salesmanId)
        {
            return _dao.GetClients(salesmanId);
        }

        public string GetComments(int id)
        {
            return _dao.GetComments(id);
        }

        public void SetComments(int id, string comment)
        {
            _dao.SetComments(id, comment);
        }

        public void UpdateContacts(int id, IEnumerable<int> contactIds)
        {
            _dao.UpdateContacts(id, contactIds);
        }
        /// <summary>
        /// Passes the salesman's client-link DTOs to the data-access object in one call.
        /// </summary>
        public void UpdateClientSalesmen(int salesmanId, IEnumerable<ClientSalesmanDTO> clientSalesmen)
        {
            _dao.UpdateClientSalesmen(salesmanId, clientSalesmen);
        }
    }
}
