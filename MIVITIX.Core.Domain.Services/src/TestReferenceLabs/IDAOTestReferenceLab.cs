/*
 * Declares access to test reference lab records, exposed as a composable IQueryable of entities.
 */
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.TestReferenceLabs
{
    public interface IDAOTestReferenceLab : IDAO<TestReferenceLab>
    {
        IQueryable<TestReferenceLab> GetAllTestReferenceLabEntities();
    }
}
