/*
 * Exposes TestReferenceLab entities as a query through the shared DAO base. The DAO can be built
 * on an existing EfUnitOfWork or from a connection string and SQL configuration.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.TestReferenceLabs
{
    public class DAOTestReferenceLab : DAO<TestReferenceLab>, IDAOTestReferenceLab
    {
        public DAOTestReferenceLab(EfUnitOfWork context) : base(context)
        {
        }


        public DAOTestReferenceLab(string connectionString, SqlConfiguration configuration) : base(connectionString,
            configuration)
        {
        }
        /// <summary>
        /// Returns an IQueryable, so callers can add further operators before it runs.
        /// </summary>
        public IQueryable<TestReferenceLab> GetAllTestReferenceLabEntities()
        {
            return GetAll(false);
        }
    }
}
