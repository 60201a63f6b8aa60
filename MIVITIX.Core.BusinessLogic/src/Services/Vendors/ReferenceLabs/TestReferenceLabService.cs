/*
 * Lists test reference-lab entities by forwarding to a DAOTestReferenceLab that is built from the
 * connection string and SQL configuration.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.TestReferenceLabs;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs
{
    /// <summary>
    /// Owns its DAO and disposes it with itself.
    /// </summary>
    public class TestReferenceLabService : global::System.IDisposable
    {
        private readonly IDAOTestReferenceLab _dao;

        public TestReferenceLabService(string connectionString, SqlConfiguration configuration)
            {
            _dao = new DAOTestReferenceLab(connectionString, configuration);
        }

        public void Dispose()
        {            
            _dao?.Dispose();
        }

        public IQueryable<Domain.Data.Entities.Vendors.ReferenceLabs.TestReferenceLab> GetAll()
        {
            // This returns the DAO's query unchanged. The null-conditional call yields null rather
            // than throwing if the DAO is missing.
            return _dao?.GetAllTestReferenceLabEntities();
        }
    }
}
