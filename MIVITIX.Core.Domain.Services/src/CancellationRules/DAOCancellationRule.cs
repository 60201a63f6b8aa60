/*
 * Handles data access for cancellation rules. It reads rule entities, projects them into grid
 * DTOs, reads the tests linked to a rule, and writes back test links and comments. Reads start
 * from the base GetAll(false) query. Writes load the rule with GetById, change it, then call
 * Update and BulkCommit(true) on the shared _context. UpdateTests creates a DAOTest on that same
 * context.
 */
using System.Data;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.CancellationRules
{
    using System.Collections.Generic;
    using MIVITIX.Core.Domain.Data.Entities.Rules;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Tests;
    using MIVITIX.Core.DataTransferObjects.Rules.CancellationRule;

    public class DAOCancellationRule : DAO<CancellationRule>, IDAOCancellationRule
    {
        public DAOCancellationRule(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public IQueryable<CancellationRule> GetAllCancellationRuleEntities()
        {
            return this.GetAll(false);
        }

        public System.Func<IQueryable<CancellationRule>, IQueryable<CancellationRuleDTO>> GridProjection()
        {
            // The returned function is applied to a caller's query, so this Select becomes part of
            // that query instead of running here. StatusFormatted is "Active" when Active is true
            // and "Inactive" otherwise, and each test's ShortName goes into Name.
            return t => t.Select(l => new CancellationRuleDTO
            {
                Id = l.Id,
                Code = l.Code,
                CancellationReasonName = l.CancellationReason.Name,
                PatientFirstName = l.Patient.FirstName,
                PatientLastName = l.Patient.LastName,
                PatientBirthDate = l.Patient.BirthDate,
                InternalComments = l.OrderComments,
                RequisitionComments = l.RequisitionComments,
                RescheduleTimes = l.RescheduleTimes,
                Active = l.Active,
                StatusFormatted = l.Active ? "Active" : "Inactive",
                Tests = l.Tests.Select(x => new CancellationRuleTestDTO
                {
                    Code = x.Code,
                    Name = x.ShortName
                }).ToList()
            });
        }

        public int GetTestCount(int id)
        {
            // An id that matches no rule counts 0.
            return this.GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Tests).Count();
        }

        public IList<int> GetTestIds(int id)
        {
            // An id that matches no rule returns an empty list.
            return this.GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Tests).Select(t => t.Id).ToList();
        }

        public void UpdateTests(int id, int[] selectedIds)
        {
            var cancellationRule = this.GetById(id);
            var daoTest = new DAOTest(this._context);
            // Linked tests whose ids are selected are kept, and every other linked test is removed
            // below. ToList fixes the difference first, so Tests is not changed while it is being
            // enumerated.
            var tests = cancellationRule.Tests.Where(x => selectedIds.Contains(x.Id)).ToList();
            foreach (var item in cancellationRule.Tests.Except(tests).ToList())
            {
                cancellationRule.Tests.Remove(item);
            }
            // These are the ids that are selected but not yet linked. For example, with {1,2,3}
            // linked and {2,4} selected, 1 and 3 are removed, 2 stays, and 4 is loaded and added.
            // Except yields distinct ids, so a duplicate selected id is added once.
            var test1 = selectedIds.Except(tests.Select(x => x.Id)).ToList();
            var test2 = daoTest.GetById(test1, false, 1000);
            var fr = test2.ToList();
            foreach (var item in fr)
            {
                cancellationRule.Tests.Add(item);
            }
            this._context.Update(cancellationRule);
            this._context.BulkCommit(true);
        }

        public void UpdateCancellationReasonComments(CancellationRuleDTO cancellationRule)
        {
            // Only the two comment fields are copied from the DTO, and its other fields are
            // ignored.
            var cancellationRuleBase = GetById(cancellationRule.Id);
            cancellationRuleBase.OrderComments = cancellationRule.InternalComments;
            cancellationRuleBase.RequisitionComments = cancellationRule.RequisitionComments;
            this._context.Update(cancellationRuleBase);
            this._context.BulkCommit(true);
        }
    }
}
