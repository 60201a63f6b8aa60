/*
 * Reads procedures as entities or as small DTOs, finds the procedures linked to an order's tests,
 * and gets or sets a procedure's comments. The private Projection maps Procedure to ProcedureDTO,
 * so the active, all and by-id lookups return the same four fields. GridProjection adds ShortName
 * and an upper-case status label. The order lookups load the order through the unit of work's
 * Order repository, then walk each test's procedure links.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.Procedures
{
    public class DAOProcedure : DAO<Procedure>, IDAOProcedure
    {
        public DAOProcedure(string connectionString, SqlConfiguration configuration) : base(connectionString,
            configuration)
        {
        }

        public DAOProcedure(EfUnitOfWork context) : base(context)
        {
        }

        #region Methods

        public IQueryable<ProcedureDTO> GetActiveProcedures()
        {
            // GetActives comes from the base DAO; the result stays a query, so callers can filter
            // or page it before it runs.
            return Projection(GetActives());
        }

        public IQueryable<Procedure> GetAllProceduresEntities()
        {
            // The false argument goes to the base GetAll, whereas GetProcedureById passes true.
            return GetAll(false);
        }

        public IQueryable<ProcedureDTO> GetAllProcedures()
        {
            return Projection(GetAll(false));
        }

        private static IQueryable<ProcedureDTO> Projection(IQueryable<Procedure> query)
        {
            return query.Select(x => new ProcedureDTO
            {
                Id = x.Id,
                Active = x.Active,
                Code = x.Code,
                Name = x.Name
            });
        }

        public IEnumerable<ProcedureTestDTO> GetProcedureTestByOrderId(int orderId, List<int> testIds)
        {
            // Only tests whose TestId is in testIds are kept, e.g. testIds [4] keeps test 4's
            // links alone, and an empty list gives no rows. Each link yields one row with
            // procedure, test, ordering physician and price, so a procedure linked to two tests
            // appears twice.
            return _context.GetRepository<Order>()
                .GetById(orderId)
                .Tests.Where(x => testIds.Contains(x.TestId))
                .SelectMany(x => x.M2MProcedureM2MOrderTests).Select(
                    x => new ProcedureTestDTO
                    {
                        ProcedureId = x.ProcedureId,
                        TestId = x.M2MOrderTest.TestId,
                        OrderingPhysicianId = x.M2MOrderTest.PhysicianId,
                        Price = x.Procedure.Price
                    });
        }

        public IEnumerable<ProcedureDTO> GetProcedureByOrderId(int orderId)
        {
            // Returns only procedure ids, one per procedure-to-test link, so an id repeats when
            // the procedure is linked to several of the order's tests.
            return _context.GetRepository<Order>().GetById(orderId).Tests
                .SelectMany(x => x.M2MProcedureM2MOrderTests).Select(
                    x => new ProcedureDTO
                    {
                        Id = x.ProcedureId
                    });
        }

        public ProcedureDTO GetProcedureById(int procedureId)
        {
            // Filters before projecting and takes the first match, giving null when no procedure
            // has this id.
            return Projection(GetAll(true).Where(x => x.Id == procedureId)).FirstOrDefault();
        }

        public string GetComments(int id)
        {
            return GetById(id).Comments;
        }


        public void SetComments(int id, string comment)
        {
            var entity = GetById(id);
            entity.Comments = comment;
            // Saving goes through the base Update; this method makes no BulkCommit call of its
            // own.
            Update(entity);
        }

        #endregion

        #region Projections

        /// <summary>
        /// A static field rather than a method, so one delegate instance is shared by all callers;
        /// its status text is "ACTIVE" or "INACTIVE".
        /// </summary>
        public static System.Func<IQueryable<Procedure>, IQueryable<ProcedureDTO>> GridProjection =
            t => t.Select(l => new ProcedureDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                ShortName = l.ShortName,
                Active = l.Active,
                StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE"
            });

        #endregion
    }
}
