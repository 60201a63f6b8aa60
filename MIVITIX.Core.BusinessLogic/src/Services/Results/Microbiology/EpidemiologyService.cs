/*
 * Wraps an epidemiology DAO built from the connection string and configuration, passing entity
 * queries and per-id comment reads and writes straight through to it. The query GetAllEntities
 * returns is deferred and so depends on the DAO that Dispose releases.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Microbiology.Epidemiology;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology
{
    public class EpidemiologyService : IDisposable
    {
        private readonly IDAOEpidemiology _dao;

        public EpidemiologyService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOEpidemiology(connectionString, configuration);
        }

        public void Dispose()
        {
            // The null-conditional call makes Dispose do nothing when the DAO is null.
            _dao?.Dispose();
        }

        public IQueryable<Epidemiology> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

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
