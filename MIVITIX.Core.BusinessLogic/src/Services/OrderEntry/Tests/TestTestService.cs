/*
 * Reads and rewrites links between tests, stored as M2MTestTest rows that name an owner, a child,
 * an optional parent, an ordinal number and an active flag. The query methods filter the link
 * repository and project the rows into TestTestDTO through the shared mapper configuration,
 * returning queries that run only when enumerated. Status changes run as set-based updates without
 * loading rows. The two sync methods compare the stored links with a supplied list: they
 * bulk-delete links missing from the list, edit those present in both, insert new ones and then
 * commit once. All methods share one unit of work.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests
{
    public class TestTestService : ITestTestService, IDisposable
    {
        /// <summary>
        /// Shared by every method; Dispose releases it even when it was passed in from outside.
        /// </summary>
        private readonly IUnitOfWork _context;
        
        /// <summary>
        /// Builds its own EF unit of work from the connection string alone.
        /// </summary>
        public TestTestService(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public TestTestService(IUnitOfWork context)
        {
            _context = context;
        }

        /// <summary>
        /// The null-conditional only guards a null context.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)_context)?.Dispose();
        }
        
        public IEnumerable<TestTestDTO> GetAllAssociatedTests(int testId)
        {
            // Every link that names the test, as owner or as child.
            return _context.GetRepository<M2MTestTest>().GetAll(true)
                .Where(x => x.OwnerId == testId || x.ChildId == testId)
                .ProjectTo<TestTestDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
        
        public IEnumerable<TestTestDTO> GetChildren(int testId)
        {
            return _context.GetRepository<M2MTestTest>().GetAll(true)
                .Where(x => x.OwnerId == testId)
                .ProjectTo<TestTestDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IEnumerable<TestTestDTO> GetOwners(int testId)
        {
            return _context.GetRepository<M2MTestTest>().GetAll(true)
                .Where(x => x.ChildId == testId)
                .ProjectTo<TestTestDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Keeps only links whose owner is a panel listed in testIds, so ids of non-panel tests add
        /// nothing.
        /// </summary>
        public IEnumerable<TestTestDTO> GetPanels(IEnumerable<int> testIds)
        {
            return _context.GetRepository<M2MTestTest>().GetAll(true)
                .Where(x => x.Owner.Type == TestType.Panel && testIds.Contains(x.OwnerId))
                .ProjectTo<TestTestDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
        
        /// <summary>
        /// Sets Active on every link the panel owns and on every link that names it as ParentId, in
        /// one update.
        /// </summary>
        public void UpdateStatusForChildren(int panelId, bool active)
        {
            _context.Update<M2MTestTest>(
                x => x.OwnerId == panelId || x.ParentId == panelId,
                test => new M2MTestTest { Active = active });
        }

        /// <summary>
        /// Matches only links where the test is the direct child.
        /// </summary>
        public void UpdateStatusInAncestors(int testId, bool active)
        {
            _context.Update<M2MTestTest>(
                x => x.ChildId == testId,
                test => new M2MTestTest { Active = active });
        }

        /// <summary>
        /// Example: stored children 1, 2, 3 and DTO children 2, 3, 4 give toDelete {1}, toUpdate
        /// {2, 3} and toAdd {4}.
        /// </summary>
        public void UpdateTestChildren(int panelTestId, IEnumerable<TestTestDTO> childrenList)
        {
            Test panel = _context.GetRepository<Test>().GetById(panelTestId);
            // Only panels and profiles own children, so any other test, or a missing id, leaves
            // everything unchanged.
            if (panel == null || (panel.Type != TestType.Panel && panel.Type != TestType.Profile))
            {
                return;
            }

            List<TestTestDTO> dtos = childrenList.ToList();
            List<int> dtosIds = dtos.Select(x => x.ChildId).ToList();

            // Stored child ids come from the loaded panel's Children collection.
            List<int> entitiesIds = panel.Children.Select(x => x.ChildId).ToList();
            List<int> toAdd = dtosIds.Except(entitiesIds).ToList();
            List<int> toDelete = entitiesIds.Except(dtosIds).ToList();
            List<int> toUpdate = entitiesIds.Intersect(dtosIds).ToList();

            // Delete all test children not appearing in DTO
            if (toDelete.Any())
            {
                IQueryable<M2MTestTest> childrenToDelete = _context.GetRepository<M2MTestTest>().GetAll(false)
                    .Where(x => x.OwnerId == panelTestId && toDelete.Contains(x.ChildId));
                
                _context.BulkDeleteMultiple(childrenToDelete);
            }

            // Then update statuses, parent ids and ordinal numbers of test children appearing in DTO
            var childrenToUpdate = _context.GetRepository<M2MTestTest>().GetAll(false)
                .Where(x => x.OwnerId == panelTestId && toUpdate.Contains(x.ChildId));
            
            foreach (var currentChild in childrenToUpdate)
            {
                // Throws if the list holds two DTOs for the same child with this owner; a child
                // whose DTO has another OwnerId gets no match.
                TestTestDTO currentDTO = dtos.SingleOrDefault(x => x.OwnerId == panelTestId && x.ChildId == currentChild.ChildId);
                // ParentId is copied even when null or unmatched, while ordinal and status keep
                // their stored values in that case.
                currentChild.ParentId = currentDTO?.ParentId;
                currentChild.OrdinalNumber = currentDTO?.OrdinalNumber ?? currentChild.OrdinalNumber;
                currentChild.Active = currentDTO?.Active ?? currentChild.Active;
            }
            
            // New links use the panel id as owner, whatever OwnerId the DTO carries.
            foreach (var dto in dtos.Where(x => toAdd.Contains(x.ChildId)))
            {
                var newChild = new M2MTestTest()
                {
                    OwnerId = panelTestId,
                    ChildId = dto.ChildId,
                    ParentId = dto.ParentId,
                    OrdinalNumber = dto.OrdinalNumber,
                    Active = dto.Active,
                };

                _context.Insert(newChild);
            }

            // Deletes, edits and inserts are all saved by this single commit.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Mirrors UpdateTestChildren from the child's side: links are matched by owner id, and
        /// only the active flag of kept links is edited.
        /// </summary>
        public void UpdateTestOwners(int childId, IEnumerable<TestTestDTO> ownerList)
        {
            Test child = _context.GetRepository<Test>().GetById(childId);
            // Panels and profiles can't be children here, so they return without changes.
            if (child == null || child.Type == TestType.Panel || child.Type == TestType.Profile)
            {
                return;
            }

            List<TestTestDTO> dtos = ownerList.ToList();
            List<int> dtosIds = dtos.Select(x => x.OwnerId).ToList();

            // Stored owner ids are read from the link table, not from a navigation property.
            List<int> entitiesIds = _context.GetRepository<M2MTestTest>().GetAll(true)
                .Where(x => x.ChildId == childId).Select(x => x.OwnerId).ToList();

            List<int> toAdd = dtosIds.Except(entitiesIds).ToList();
            
            List<int> toDelete = entitiesIds.Except(dtosIds).ToList();
            if (toDelete.Any())
            {
                IQueryable<M2MTestTest> childrenToDelete = _context.GetRepository<M2MTestTest>().GetAll(false)
                    .Where(x => x.ChildId == childId && toDelete.Contains(x.OwnerId));
                
                _context.BulkDeleteMultiple(childrenToDelete);
            }
            
            List<int> toUpdate = entitiesIds.Intersect(dtosIds).ToList();
            var ownersToUpdate = _context.GetRepository<M2MTestTest>().GetAll(false)
                .Where(x => x.ChildId == childId && toUpdate.Contains(x.OwnerId));
                
            foreach (var currentOwner in ownersToUpdate)
            {
                // Only Active is changed; the ordinal number and parent stay as stored.
                TestTestDTO currentDTO = dtos.SingleOrDefault(x => x.OwnerId == currentOwner.OwnerId && x.ChildId == childId);
                currentOwner.Active = currentDTO?.Active ?? currentOwner.Active;
            }
            
            IEnumerable<Test> tests = _context.GetRepository<Test>().GetById(toAdd);
            
            foreach (var test in tests)
            {
                // Places the child last under each new owner: a highest ordinal of 5 gives 6, and
                // an owner with no children gives 1.
                var ordinalNumber = test.Children.Any() ? test.Children.Max(x => x.OrdinalNumber) : 0;
                
                // First finds a match because every id in toAdd came from the DTO list.
                var newOwner = new M2MTestTest
                {
                    OwnerId = test.Id,
                    ChildId = childId,
                    OrdinalNumber = ++ordinalNumber,
                    Active = dtos.First(x => x.OwnerId == test.Id).Active,
                };
                
                _context.Insert(newOwner);
            }

            _context.BulkCommit(true);
        }
    }
}
