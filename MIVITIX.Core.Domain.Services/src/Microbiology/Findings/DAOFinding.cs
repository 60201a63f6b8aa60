/*
 * Serves data access for Finding records: querying all of them, reading or writing one finding's
 * Comments by id, and a reusable projection onto FindingDTO rows. Comment writes commit
 * immediately through the shared unit of work.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Microbiology.Findings
{
    public class DAOFinding : DAO<Finding>, IDAOFinding
    {
        #region Constructors and Destructors

        public DAOFinding(EfUnitOfWork context) : base(context)
        {

        }

        public DAOFinding(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {

        }
        #endregion Constructors and Destructors

        #region RetrieveMethods

        public IQueryable<Finding> GetAllEntities()
        {
            return base.GetAll(false);
        }

        public string GetComments(int id)
        {
            MultiNamedEntity entity = this.GetById(id);
            // Finding converts implicitly to MultiNamedEntity, so Comments is read through that
            // type and nothing is saved.
            return entity.Comments;
        }

        public void SetComments(int id, string comment)
        {
            Finding Finding = this.GetById(id);
            Finding.Comments = comment;
            // Update marks the loaded entity as changed, and BulkCommit persists it straight away,
            // so callers need no separate save.
            _context.Update(Finding);
            _context.BulkCommit(true);
        }

        public static Func<IQueryable<Finding>, IQueryable<FindingDTO>> Projection()
        {
            // Returned as a function over IQueryable, so callers can chain it onto any finding
            // query. StatusFormatted follows Active: true gives "ACTIVE" and false gives
            // "INACTIVE".
            return (IQueryable<Finding> t) => t.Select(l => new FindingDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                ShortName = l.ShortName,
                Active = l.Active,
                StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE"
            });
        }
        #endregion
    }

}
