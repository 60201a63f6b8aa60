/*
 * Queries TestSelected rows through the generic DAO base and maps them to TestSelectedDTO objects,
 * applying the shared projection to each filtered query.
 */
namespace MIVITIX.Core.Domain.Services.Orders.TestsSelected
{
    using System;
    using System.Linq;
    using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
    using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;

    public class DAOTestSelected : DAO<TestSelected>, IDAOTestSelected, IDAO<TestSelected>, IDisposable
    {
        public DAOTestSelected(string connectionString, SqlConfiguration configuration)
          : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Filters by the linked AdditionalCopy's Id, then projects. The result stays an unexecuted
        /// query until enumerated.
        /// </summary>
        public IQueryable<TestSelectedDTO> GetByAdditionalCopyId(int additionalCopyId)
        {
            return DAOTestSelected.Projection().Invoke(this.GetAll(false).Where(x => x.AdditionalCopy.Id == additionalCopyId));
        }

        /// <summary>
        /// Static, so any TestSelected query can reuse the same mapping; it copies five scalar
        /// fields.
        /// </summary>
        public static Func<IQueryable<TestSelected>, IQueryable<TestSelectedDTO>> Projection()
        {
            return t => t.Select(l => new TestSelectedDTO()
           {
               Id = l.Id,
               Active = l.Active,
               IsSelected = l.IsSelected,
               Level = l.Level,
               TestId = l.TestId
           });
        }
    }
}
