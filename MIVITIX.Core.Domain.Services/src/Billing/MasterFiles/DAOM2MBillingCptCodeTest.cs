using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    /// <summary>
    /// Data Access Class for M2M-billing-cpts-codes_test.  
    /// </summary>
    public class DAOM2MBillingCptCodeTest : DAO<M2MBillingCptCodeTest>, IDAOM2MBillingCptCodeTest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DAOM2MBillingCptCodeTest"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="configuration">The configuration.</param>
        public DAOM2MBillingCptCodeTest(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Get all m2m entities.
        /// </summary>
        /// <returns></returns>
        public IQueryable<M2MBillingCptCodeTest> GetAllM2MBillingCptCodeTestEntities()
        {
            return GetAll(false);
        }

        /// <summary>
        /// Get all billing cpt codes test (dto).
        /// </summary>
        /// <returns></returns>
        public IQueryable<M2MBillingCptCodeTestDTO> GetAllM2MBillingCptCodeTests()
        {
            return Projection()(GetAll(false));
        }

        /// <summary>
        /// Get all billing cpt codes by test id.
        /// </summary>
        /// <param name="testId"></param>
        /// <returns></returns>
        public IQueryable<M2MBillingCptCodeTestDTO> GetAllM2MBillingCptCodeTestsByTestId(int testId)
        {
            return Projection()(GetAll(false).Where(x => x.TestId == testId));
        }

        /// <summary>
        /// Get individual m2m entity by id (dto).
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public M2MBillingCptCodeTestDTO GetByIdM2MBillingCptCodeTest(int id)
        {
            // The DTO is built from whatever GetById returns, with no null check before the
            // constructor call.
            return new M2MBillingCptCodeTestDTO(GetById(id));
        }

        /// <summary>
        /// Insert m2m objects.
        /// </summary>
        /// <param name="relations"></param>
        public void InsertM2MBillingCptCodeTest(List<M2MBillingCptCodeTestDTO> relations)
        {
            foreach (var relation in relations)
            {
                var insert = new M2MBillingCptCodeTest()
                {
                    TestId = relation.TestId,
                    BillingCptCodeId = relation.BillingCptCodeId,
                    Quantity = relation.Quantity,
                    Active = relation.Active
                };

                // Each DTO becomes a new row with its own TestId; no check is made against links
                // already stored.
                Insert(insert);
            }
        }

        /// <summary>
        /// Update and/or Insert m2m object.
        /// </summary>
        /// <param name="relations"></param>
        /// <param name="testId"></param>
        public void UpdateM2MBillingCptCodeTest(List<M2MBillingCptCodeTestDTO> relations, int testId)
        {
            // Only links already stored for this test are compared; incoming rows are matched to
            // them by BillingCptCodeId alone, so a test has at most one link per code here.
            var existingRelations = _context.GetRepository<M2MBillingCptCodeTest>().GetAll(false).Where(x => x.TestId == testId).ToList();
            var existingRelationIds = existingRelations.Select(x => x.BillingCptCodeId).ToList();
            // Incoming rows repeating a code are each inserted, giving duplicate links for the
            // test.
            var relationsToInsert = relations.Where(x => !existingRelationIds.Contains(x.BillingCptCodeId)).ToList();
            var relationsToUpdate = relations.Where(x => existingRelationIds.Contains(x.BillingCptCodeId)).ToList();

            // Stored codes absent from the new set are deleted, so passing an empty list removes
            // every link of the test.
            foreach (var cptCodeId in existingRelationIds.Except(relations.Select(x => x.BillingCptCodeId)).ToList())
            {
                // SingleOrDefault throws if the test holds two stored links with the same code.
                var relationToDelete = existingRelations.SingleOrDefault(x => x.BillingCptCodeId == cptCodeId);

                if (relationToDelete != null)
                {
                    _context.Delete(relationToDelete);
                }
            }

            foreach (var m2m in relationsToInsert)
            {
                // TestId comes from the parameter, not the DTO, so every inserted link belongs to
                // this test whatever the DTO carries.
                var insert = new M2MBillingCptCodeTest()
                {
                    TestId = testId,
                    BillingCptCodeId = m2m.BillingCptCodeId,
                    Quantity = m2m.Quantity,
                    Active = m2m.Active
                };

                _context.Insert(insert);
            }

            foreach (var m2m in relationsToUpdate)
            {
                // Quantity and Active are copied on update to the existing link.
                var toUpdate = existingRelations.SingleOrDefault(x => x.BillingCptCodeId == m2m.BillingCptCodeId);

                if (toUpdate != null)
                {
                    toUpdate.Quantity = m2m.Quantity;
                    toUpdate.Active = m2m.Active;

                    _context.Update(toUpdate);
                }
            }
            
            // Deletes, inserts and updates are all queued on the context and saved here in a
            // single commit.
            _context.Commit(true);
        }

        /// <summary>
        /// Get the distinct test ids linked to the cpt codes of the given m2m objects.
        /// </summary>
        /// <param name="m2m"></param>
        /// <returns></returns>
        public List<int> GetTestIdsByCptCodes(List<M2MBillingCptCodeTestDTO> m2m)
        {
            var testIds = new List<int>();
            var listCptCodes = m2m.Select(x => x.BillingCptCodeId).ToList();
            // The codes are sent as an in-memory list, which Entity Framework turns into an IN
            // filter in SQL; an empty list yields no test ids.
            var getTestIds = GetAll(false).Where(x => listCptCodes.Contains(x.BillingCptCodeId)).Select(x => x.TestId).ToList();

            // Duplicates are dropped while first-seen order is kept, e.g. test ids 4, 7, 4 give 4,
            // 7.
            foreach (var id in getTestIds)
            {
                if (!testIds.Contains(id))
                {
                    testIds.Add(id);
                }
            }

            return testIds;
        }

        /// <summary>
        /// Get active M2M entities by testId.
        /// </summary>
        /// <param name="testId"></param>
        public IEnumerable<M2MBillingCptCodeTestDTO> GetByTestIds(int testId)
        {
            // Unlike GetAllM2MBillingCptCodeTestsByTestId, only active links are returned.
            return Projection()(GetActives().Where(x => testId == x.TestId));
        }

        /// <summary>
        /// Get active M2M entities by a list of testIds.
        /// </summary>
        /// <param name="testIds"></param>
        public IEnumerable<M2MBillingCptCodeTestDTO> GetM2MByTestIds(IEnumerable<int> testIds)
        {
            // testIds is translated into an IN filter, so it is enumerated when the query runs,
            // not when this method is called.
            return ProjectionM2M()(GetActives().Where(x => testIds.Contains(x.TestId)));
        }

        /// <summary>
        /// Project M2MBillingCptCodeTest model to DTO.
        /// </summary>
        public static System.Func<IQueryable<M2MBillingCptCodeTest>, IQueryable<M2MBillingCptCodeTestDTO>> Projection()
        {
            // The CptCode navigation is read inside the expression, so Entity Framework joins the
            // code table in SQL rather than loading the entities.
            return t => t.Select(l => new M2MBillingCptCodeTestDTO
            {
                Id = l.Id,
                Code = l.CptCode.Code,
                Name = l.CptCode.Name,
                Price = l.CptCode.Price,
                TestId = l.TestId,
                BillingCptCodeId = l.BillingCptCodeId,
                Quantity = l.Quantity,
                Active = l.Active
            });
        }

        /// <summary>
        /// Project model to DTO (small).
        /// </summary>
        public static System.Func<IQueryable<M2MBillingCptCodeTest>, IQueryable<M2MBillingCptCodeTestDTO>> ProjectionM2M()
        {
            // Code, Price and Active are left at their defaults in this reduced projection;
            // callers must not read them.
            return t => t.Select(l => new M2MBillingCptCodeTestDTO
            {
                Id = l.Id,
                Name = l.CptCode.Name,
                TestId = l.TestId,
                Quantity = l.Quantity,
                BillingCptCodeId = l.BillingCptCodeId
            });
        }
    }
}
