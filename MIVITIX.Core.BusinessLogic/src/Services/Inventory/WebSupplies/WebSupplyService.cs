/*
 * Passes web-supply calls through to a data-access object built from the connection string and SQL
 * configuration. The calls cover entity queries, active supplies as DTOs, and reading or writing a
 * supply's comment. The instance owns the object and disposes it in Dispose, so queries should be
 * enumerated before then.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.WebSupplies;

namespace MIVITIX.Core.BusinessLogic.Services.Inventory.WebSupplies
{
    public class WebSupplyService : IDisposable
    {
        private readonly IDAOWebSupply _dao;

        public WebSupplyService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOWebSupply(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<Domain.Data.Entities.Inventory.WebSupply> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public IQueryable<WebSupplyDTO> GetActive()
        {
            return _dao.GetActiveWebSupplies();
        }

        /// <summary>
        /// Comments are read and written by supply id through the same owned data-access object.
        /// </summary>
        public string GetComments(int id)
        {
            return _dao.GetComments(id);
        }

        public void SetComments(int id, string comment)
        {
            _dao.SetComments(id, comment);
        }
    }
}
