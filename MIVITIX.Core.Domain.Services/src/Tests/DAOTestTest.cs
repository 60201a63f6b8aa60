/*
 * Maintains links between tests, where each M2MTestTest row ties an owner test to a child test and
 * carries a parent id, an ordinal and an active flag. GetOwners and GetChildren filter these rows
 * by child or by owner and project them to TestTestDTO. The two Update methods compare an incoming
 * DTO list with the stored links by id, delete vanished links, copy fields onto kept ones, insert
 * new ones, and finish with one BulkCommit on the shared context. The status methods set Active
 * across rows that match a predicate.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Tests {
    public class DAOTestTest : DAO<M2MTestTest>, IDAOTestTest {
        public DAOTestTest(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public DAOTestTest(EfUnitOfWork context) : base(context) { }

        /// <summary>
        /// The Select is applied to the IQueryable, so the mapping becomes part of the query
        /// itself.
        /// </summary>
        private IQueryable<TestTestDTO> Projection(IQueryable<M2MTestTest> query)
        {
            return query.Select(x => new TestTestDTO
            {
                Id = x.Id,
                Active = x.Active,
                OwnerId = x.OwnerId,
                ChildId = x.ChildId,
                ParentId = x.ParentId,
                OrdinalNumber = x.OrdinalNumber
            });
        }

        /// <summary>
        /// Returns the rows where testId is the child; each row's OwnerId names one owner.
        /// </summary>
        public IEnumerable<TestTestDTO> GetOwners(int testId) {
            return Projection(GetAll(true)
                .Where(x => x.ChildId == testId));
        }

        public IEnumerable<TestTestDTO> GetChildren(int testId) {
            return Projection(GetAll(true)
                .Where(x => x.OwnerId == testId));
        }

        public void UpdateTestChildren(int panelTestId, IEnumerable<TestTestDTO> childrenList) {
            var panelTest = _context.GetRepository<Test>().GetById(panelTestId);

            // Only Panel or TestMap tests own children; a missing id or any other type returns
            // without changes.
            if (panelTest == null || (panelTest.Type != TestType.Panel && panelTest.Type != TestType.TestMap))
                // Skip all but panels here also it does not make sense for Titer and Micro
            {
                return;
            }

            // The list is materialized once because it is read again for matching and for
            // inserting.
            var currentChildren = childrenList.ToList();

            var currentChildIds = currentChildren.Select(x => x.ChildId).ToList();

            var previousChildIds = panelTest.Children.Select(x => x.ChildId).ToList();

            // With stored ids {1,2,3} and incoming ids {2,3,4}, toAdd is {4}, toDelete is {1} and
            // toUpdate is {2,3}; Except and Intersect also drop repeated ids.
            var toAdd = currentChildIds.Except(previousChildIds).ToList();
            var toDelete = previousChildIds.Except(currentChildIds).ToList();
            var toUpdate = previousChildIds.Intersect(currentChildIds).ToList();

            if (toDelete.Any()) {
                // Delete all removed children
                _context.Delete<M2MTestTest>(x => x.OwnerId == panelTestId && toDelete.Contains(x.ChildId));
            }

            var updateQueryable = _context.GetRepository<M2MTestTest>().GetAll(false)
                .Where(x => x.OwnerId == panelTestId && toUpdate.Contains(x.ChildId));

            foreach (var currentChild in updateQueryable.AsEnumerable()) {
                // SingleOrDefault throws if the incoming list holds two entries for this owner and
                // child. An entry carrying another OwnerId does not match, so the row keeps its
                // stored fields through the ?? fallbacks below.
                var matchChild =
                    currentChildren.SingleOrDefault(x => x.OwnerId == panelTestId && x.ChildId == currentChild.ChildId);
                currentChild.ParentId = matchChild?.ParentId ?? currentChild.ParentId;
                currentChild.OrdinalNumber = matchChild?.OrdinalNumber ?? currentChild.OrdinalNumber;
                currentChild.Active = matchChild?.Active ?? currentChild.Active;
            }

            // Add all new children
            foreach (var newChild in currentChildren.Where(x => toAdd.Contains(x.ChildId)))
            {
                // The owner always comes from panelTestId, not from the DTO's OwnerId.
                var m2m = new M2MTestTest
                {
                    OwnerId = panelTestId,
                    ChildId = newChild.ChildId,
                    ParentId = newChild.ParentId,
                    OrdinalNumber = newChild.OrdinalNumber,
                    Active = newChild.Active
                };
                _context.Insert(m2m);
            }
            // Runs once, after the deletes, updates and inserts have been issued on the context.
            _context.BulkCommit(true);
        }

        public void UpdateTestOwners(int childId, IEnumerable<TestTestDTO> ownerList)
        {
            var childTest = _context.GetRepository<Test>().GetById(childId);

            // Mirrors the panel check: the child must exist and must not itself be a Panel or
            // TestMap.
            if (childTest == null || childTest.Type == TestType.Panel || childTest.Type == TestType.TestMap)
            {
                return;
            }
            
            var currentOwners = ownerList.ToList();

            var currentOwnerIds = currentOwners.Select(x => x.OwnerId).ToList();

            // Stored owners are read from the link table by ChildId rather than through a
            // navigation property.
            var previousOwnerIds = _context.GetRepository<M2MTestTest>().GetAll(true)
                .Where(x => x.ChildId == childId)
                .Select(x => x.OwnerId).ToList();

            var toAdd = currentOwnerIds.Except(previousOwnerIds).ToList();
            var toDelete = previousOwnerIds.Except(currentOwnerIds).ToList();
            var toUpdate = previousOwnerIds.Intersect(currentOwnerIds).ToList();

            if (toDelete.Any())
            {
                // Delete all removed owners
                _context.Delete<M2MTestTest>(x => x.ChildId == childId && toDelete.Contains(x.OwnerId));
            }

            var updateQueryable = _context.GetRepository<M2MTestTest>().GetAll(false)
                .Where(x => x.ChildId == childId && toUpdate.Contains(x.OwnerId));

            foreach (var currentOwner in updateQueryable.AsEnumerable())
            {
                // Only Active is copied onto kept links; ParentId and OrdinalNumber stay as
                // stored.
                var matchOwner = currentOwners.SingleOrDefault(x => x.OwnerId == currentOwner.OwnerId && x.ChildId == childId);
                currentOwner.Active = matchOwner?.Active ?? currentOwner.Active;
            }

            // Add all new owners
            var tests = _context.GetRepository<Test>().GetById(toAdd, false, 1000);
            
            // A link is created only for the owner ids the lookup returns, and ParentId and Active
            // from the DTOs are not applied.
            foreach (var test in tests)
            {
                // Places the child after the owner's last one: existing ordinals 1 and 4 give 5,
                // and an owner with no children gives 1.
                var ordinalNumber = test.Children.Any()
                    ? (test.Children.Max(x => x.OrdinalNumber))
                    : 0;
                var m2m = new M2MTestTest
                {
                    OwnerId = test.Id,
                    ChildId = childId,
                    OrdinalNumber = ++ordinalNumber
                };
                _context.Insert(m2m);
            }
            _context.BulkCommit(true);
        }

        /// <summary>
        /// A single predicate update sets Active on every link where testId is the child, under all
        /// owners at once.
        /// </summary>
        public void UpdateStatusInAncestors(int testId, bool active)
        {
            _context.Update<M2MTestTest>(x => x.ChildId == testId, test => new M2MTestTest { Active = active });
        }
        
        public void UpdateStatusForChildren(int panelId, bool active)
        {
            // Matches rows the panel owns and also rows whose ParentId is the panel.
            _context.Update<M2MTestTest>(x => x.OwnerId == panelId || x.ParentId == panelId, test => new M2MTestTest { Active = active });
        }

    }
    
   
}
