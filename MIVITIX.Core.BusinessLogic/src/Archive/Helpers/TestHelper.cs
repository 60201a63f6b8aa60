/*
 * Extension helpers for tests, their many-to-many test-test links, label test groups and billing
 * rules. Repository queries return IQueryable so callers can keep composing them before they run,
 * while the collection variants filter links already in memory. The removal helpers delete link
 * rows through the M2MTestTest repository taken from the unit of work. The tree walks pass
 * GetTreeChildren to TreeWalks.DFS, so the root's own link collection describes every level of its
 * tree.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.BusinessLogic.Utils.Comparer;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class TestHelper
    {
        public static IEnumerable<string> GetSetOfSpecimentType(this M2MOrderTest test, IUnitOfWork context)
        {
            // Include loads SpecimenType for each matching group; groups without a specimen type
            // or with an empty name are dropped, and Distinct merges names shared by several
            // groups containing the same test.
            return context.GetRepository<LabelTestGroup>()
                .GetAll().Include(t => t.SpecimenType)
                .Where(t => t.Tests.Any(p => p.Id == test.TestId) && t.SpecimenType != null && t.SpecimenType.Name != null
                && t.SpecimenType.Name.Length > 0).Select(l => l.SpecimenType.Name)
                .Distinct()
                .ToList();
        }
        /// <summary>
        /// Get the relationship between two test
        /// </summary>
        public static IQueryable<M2MTestTest> GetChildOwnerParent(this IRepository<M2MTestTest> repository, int child, int owner, int parent)
        {
            return repository.GetAll()
                .Where(m => m.ChildId == child && m.OwnerId == owner && m.ParentId == parent);
        }
        /// <summary>
        /// Get the relationship between two test
        /// </summary>
        public static IQueryable<M2MTestTest> GetChildOwner(this IRepository<M2MTestTest> repository, int child, int owner)
        {
            return repository.GetAll()
                .Where(m2MTestTest => m2MTestTest.ChildId == child && m2MTestTest.OwnerId == owner);
        }
        /// <summary>
        /// Get the relationship between two test
        /// </summary>
        public static IQueryable<M2MTestTest> GetChild(this IRepository<M2MTestTest> repository, int child)
        {
            return repository.GetAll()
                .Where(m2MTestTest => m2MTestTest.ChildId == child);
        }
        /// <summary>
        /// Get the relationship between two test
        /// </summary>
        public static IEnumerable<M2MTestTest> GetM2MTestTestsChildOwner(this ICollection<M2MTestTest> collection, Test child, Test owner)
        {
            // Compares the Child and Owner navigation objects rather than ids, so those properties
            // must be loaded on the links for anything to match.
            return collection.Where(m2MTestTest =>
                    m2MTestTest.Child == child && m2MTestTest.Owner == owner);
        }
        /// <summary>
        /// Get the branches of the tree
        /// </summary>
        public static IEnumerable<M2MTestTest> GetM2MTestTestsChild(this ICollection<M2MTestTest> collection, Test child)
        {
            return collection.Where(m2MTestTest =>
                    m2MTestTest.Child == child );
        }

        public static IEnumerable<M2MTestTest> GetM2MTestTestsParent(this ICollection<M2MTestTest> collection, Test parent)
        {
            return collection.Where(m2MTestTest =>
                    m2MTestTest.Parent == parent);
        }
        public static IEnumerable<BillingRule> GetBillingRules(this Test test, int? clientId, int? billTypeId, int? payerId)
        {
            // A null field on a rule acts as a wildcard; e.g. a rule with ClientId null and
            // PayerId 5 matches any client when payerId is 5. A null argument matches only rules
            // that leave that field null, because a set rule value never equals null.
            return test.ChildBillingRules.Where(m =>
                m.Active
                && (!m.ClientId.HasValue || m.ClientId == clientId)
                && (!m.BillTypeId.HasValue || m.BillTypeId == billTypeId)
                && (!m.PayerId.HasValue || m.PayerId == payerId)
            );
        }

        public static BillingRule GetBestBillingRule(this Test test, int? clientId, int? billTypeId, int? payerId)
        {
            // Copied into a list because Sort works in place; with no matching rule FirstOrDefault
            // returns null.
            var rules = new List<BillingRule>(test.GetBillingRules(clientId, billTypeId, payerId));
            rules.Sort(new BillingRuleComparer());
            return rules.FirstOrDefault();
        }
        public static IQueryable<Test> GetAncestors(this IRepository<Test> repository, int testId)
        {
            // Finds tests from GetActives that hold a link whose ChildId is testId.
            return repository.GetActives().Where(t => t.Children.Select(m => m.ChildId).Contains(testId));
        }
        public static void RemoveFromAncestors(this IRepository<Test> repository, int testId, IUnitOfWork context)
        {
            var m2MRespository = context.GetRepository<M2MTestTest>();
            foreach(var m in m2MRespository.GetAll(false).Where(m => m.ChildId == testId))
            {
                m2MRespository.Delete(m);
            }
        }
        public static void RemoveChildren(this IRepository<Test> repository, int parentId, IUnitOfWork context)
        {
            var m2MRespository = context.GetRepository<M2MTestTest>();
            // Matches on OwnerId rather than ParentId, so every link in the tree owned by this
            // test goes, not only its direct children.
            foreach (var m in m2MRespository.GetAll(false).Where(m => m.OwnerId == parentId))
            {
                m2MRespository.Delete(m);
            }
        }

        public static void RemoveFromBillingRules(this IRepository<Test> repository, Test test)
        {
            // Each rule drops the test, and a rule left with no child tests is deactivated instead
            // of deleted.
            if (test.ParentBillingRules == null) { return; }
            foreach(var color in test.ParentBillingRules)
            {
                color.ChildTests.Remove(test);
                if (!color.ChildTests.Any())
                    color.Active = false;
            }
        }

        public static async Task<List<SpecimenType>> GetSpecimenTypesAsync(this IRepository<LabelTestGroup> repository, params int[] testsIds)
        {
            // Runs the synchronous query on a thread-pool thread and awaits it.
            return await Task.Run(() =>
            {
                return repository.GetSpecimenTypes(testsIds);
            });
        }

        public static List<SpecimenType> GetSpecimenTypes(this IRepository<LabelTestGroup> repository, params int[] testsIds)
        {
            // Distinct applies to SpecimenType entities rather than their names.
            return repository.GetAll().Where(t => t.Tests.Any(p => testsIds.Contains(p.Id)) && t.SpecimenType != null && t.SpecimenType.Name != null && t.SpecimenType.Name.Length > 0).Select(l => l.SpecimenType).Distinct().ToList();
        }

        public static void ChildrenDFS(this Test root, Func<Test, Test, int, WalkCommand> visit, Func<Test, Test, int, WalkCommand> childrenVisitCompleted = null)
        {
            // The children function closes over root, so nodes below the root are resolved from
            // the root's link collection rather than their own.
            TreeWalks.DFS(root, t => GetTreeChildren(t, root).Select(p=>p.Child), visit, childrenVisitCompleted);
        }
        public static void ChildrenDFS(this Test root, Action<Test, Test, int> visit, Action<Test, Test, int> childrenVisitCompleted = null)
        {
            TreeWalks.DFS(root, t => GetTreeChildren(t, root).Select(p => p.Child), visit, childrenVisitCompleted);
        }

        public static IEnumerable<M2MTestTest> GetTreeChildren(this Test self, Test root = null)
        {
            // For the root itself, or when no root is given, the children are the links with no
            // ParentId. For any other node they are the root's links whose ParentId is that node's
            // Id. E.g. root A with links (child B, no parent) and (child C, parent B) yields B
            // under A and C under B.
            if (root != null && self.Id!=root.Id)
            {
                return root.Children.Where(t => t.ParentId == self.Id);
            }
            return self.Children.Where(t => !t.ParentId.HasValue);
        }
    }
}
