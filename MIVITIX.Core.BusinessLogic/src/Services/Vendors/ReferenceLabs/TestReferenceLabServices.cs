/*
 * Maintains the links between tests and reference laboratories. Each link is a TestReferenceLab
 * row with three child collections: alternate specimen types, order CPT codes and result CPT
 * codes. Every read and write goes through one unit of work, created in the constructor and
 * released by Dispose. Add deletes all existing rows for the same TestId and inserts the new row
 * inside one transaction. Edit and UpdateComments change a row looked up by Id. UpdateFromDto
 * copies the scalar fields and then syncs each child collection by comparing the entity's rows
 * with the DTO's IDs, deleting, updating or inserting as needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs
{
    public class TestReferenceLabServices : ITestReferenceLabServices
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        /// <summary>
        /// Shared by every method, so the child inserts and deletes made through its repositories
        /// are saved by the same Commit as the parent row.
        /// </summary>
        private readonly IUnitOfWork _context;

        public TestReferenceLabServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        public void Dispose()
        {
            ((IDisposable)_context)?.Dispose();
        }

        public bool Add(TestReferenceLabDTO instance)
        {
            // The bulk delete runs in the same transaction as the insert, so if the insert or the
            // commit fails, the older mappings are kept.
            using var transaction = ((EfUnitOfWork)_context).BeginTransaction();
            // Runs before the new entity is inserted, so the bulk delete only removes rows already
            // stored for this TestId.
            FindDeleteOtherTestReferences(instance.TestId);
            var entity = new TestReferenceLab();
            // A new entity has no child collections, so the sync methods start from empty lists
            // and insert every DTO child; a DTO with AlternateSpecimen [3, 5] gives two inserted
            // specimen rows.
            UpdateFromDto(instance, ref entity);
            _context.Insert(entity);
            _context.Commit(true);
            transaction.Commit();
            return true;
        }

        /// <summary>
        /// GetById may return null for an unknown Id. In that case nothing is written and false is
        /// returned.
        /// </summary>
        public bool Edit(TestReferenceLabDTO instance)
        {
            var entity = _context.GetRepository<TestReferenceLab>().GetById(instance.Id);
            if (entity == null)
            {
                return false;
            }
            UpdateFromDto(instance, ref entity);
            _context.Update(entity);
            _context.Commit(true);
            return true;
        }

        public IQueryable<TestReferenceLabDTO> GetAll()
        {
            // ProjectTo builds the DTO mapping into the query itself, so nothing runs until the
            // caller enumerates it, and that must happen before this service is disposed.
            return _context.GetRepository<TestReferenceLab>().GetAll(true)
                .ProjectTo<TestReferenceLabDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<TestReferenceLabDTO> GetActives()
        {
            return _context.GetRepository<TestReferenceLab>().GetActives()
                .ProjectTo<TestReferenceLabDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public TestReferenceLabCommentsDTO GetComments(int id)
        {
            var entity = _context.GetRepository<TestReferenceLab>().GetById(id);
            // An unknown id yields an empty DTO instead of null, so callers cannot tell a missing
            // row from blank comments.
            return entity == null ? new TestReferenceLabCommentsDTO() : new TestReferenceLabCommentsDTO
            {
                SpecimenHandle = entity.SpecimenHandle,
                SpecimenStorage = entity.SpecimenStorage
            };
        }

        public bool UpdateComments(int id, TestReferenceLabCommentsDTO dto)
        {
            var entity = _context.GetRepository<TestReferenceLab>().GetById(id);
            if (entity == null)
            {
                return false;
            }
            // Only the two specimen fields change here; the other columns and the child
            // collections are left as stored.
            entity.SpecimenHandle = dto.SpecimenHandle;
            entity.SpecimenStorage = dto.SpecimenStorage;
            _context.Update(entity);
            _context.Commit(true);
            return true;
        }

        private void UpdateFromDto(TestReferenceLabDTO dto, ref TestReferenceLab entity)
        {
            entity.Active = dto.Active;
            entity.TestId = dto.TestId;
            entity.ReferenceLaboratoryId = dto.ReferenceLaboratoryId;
            entity.OrderTestCode = dto.OrderTestCode;
            entity.OrderTestName = dto.OrderTestName;
            entity.OrderShortTestName = dto.OrderShortTestName;
            entity.RequisitionTypeCode = dto.RequisitionTypeCode;
            entity.RequisitionTypeDescription = dto.RequisitionTypeDescription;
            entity.DefaultBillingType = dto.DefaultBillingType;
            entity.SpecimenTypeId = dto.SpecimenTypeId;
            entity.RequiredAmount = dto.RequiredAmount;
            entity.SendOutSchedule = dto.SendOutSchedule;
            entity.AvailableOrderPriorities = dto.AvailableOrderPriorities;
            entity.OrderLOINCCodeId = dto.OrderLOINCCodeId;
            entity.ResultTestCode = dto.ResultTestCode;
            entity.ResultTestName = dto.ResultTestName;
            entity.ReportTestName = dto.ReportTestName;
            entity.ResultLOINCCodeId = dto.ResultLOINCCodeId;
            entity.ResultMask = dto.ResultMask;
            entity.LocationId = dto.LocationId;

            // A missing Schedule is created empty; an existing one is never overwritten from the
            // DTO.
            entity.Schedule ??= new();

            // The child syncs run after the scalar copy and use the entity's current collections
            // as the baseline for deciding what to delete.
            UpdateAlternateSpecimens(dto, ref entity);
            UpdateOrderCptCodes(dto, ref entity);
            UpdateResultCptCodes(dto, ref entity);
        }

        private void UpdateAlternateSpecimens(TestReferenceLabDTO dto, ref TestReferenceLab entity)
        {
            var repo = _context.GetRepository<M2MTestRefLabSpecimenType>();
            entity.AlternateSpecimen ??= new List<M2MTestRefLabSpecimenType>();

            // These are the stored rows whose SpecimenTypeId is still listed in the DTO, and they
            // are kept. For example, stored {3, 4} and DTO {4, 7} keeps 4, deletes 3 and inserts
            // 7.
            var dtoSpecimenIds = entity.AlternateSpecimen.Where(x => dto.AlternateSpecimen.Contains(x.SpecimenTypeId)).ToList();
            
            // ToList takes a snapshot, so the loop does not enumerate a collection that the
            // deletes may change.
            foreach (var deletedEntry in entity.AlternateSpecimen.Except(dtoSpecimenIds).ToList())
            {
                repo.Delete(deletedEntry);
            }

            // Except works on distinct values, so an ID listed twice in the DTO is inserted only
            // once.
            foreach (var newEntryId in dto.AlternateSpecimen.Except(dtoSpecimenIds.Select(x=> x.SpecimenTypeId)).ToList())
            {
                repo.Insert(new()
                {
                    Active = true,
                    SpecimenTypeId = newEntryId,
                    TestReferenceLab = entity
                });
            }
        }

        private void UpdateOrderCptCodes(TestReferenceLabDTO dto, ref TestReferenceLab entity)
        {
            var repo = _context.GetRepository<M2MTestRefLabOrderBillingCptCode>();
            entity.OrderCPTCodes ??= new List<M2MTestRefLabOrderBillingCptCode>();
            
            // DTO entries without an OrderCptCodeId are ignored entirely.
            var dtoCptCodeIds = dto.OrderCPTCodes.Where(c => c.OrderCptCodeId.HasValue).Select(c => c.OrderCptCodeId.Value).ToList();
            // Stored rows with a null OrderCptCodeId can never match, so the next loop deletes
            // them.
            var dtoComparables = entity.OrderCPTCodes.Where(x => x.OrderCptCodeId.HasValue && dtoCptCodeIds.Contains(x.OrderCptCodeId.Value)).ToList();
            
            foreach (var deleteEntry in entity.OrderCPTCodes.Except(dtoComparables).ToList())
            {
                repo.Delete(deleteEntry);
            }

            // Find returns the first DTO entry with the same ID, so if an ID appears twice, the
            // first quantity wins.
            foreach (var updateEntry in dtoComparables)
            {
                var dtoComparison = dto.OrderCPTCodes.Find(x => x.OrderCptCodeId == updateEntry.OrderCptCodeId);
                updateEntry.Quantity = dtoComparison.Quantity;
            }

            // Inserts IDs found only in the DTO. For example, stored {10 qty 1, 11 qty 2} and DTO
            // {11 qty 5, 12 qty 1} deletes 10, sets 11 to 5 and inserts 12 with quantity 1.
            foreach (var entryId in dtoCptCodeIds.Except(dtoComparables.Where(x => x.OrderCptCodeId.HasValue).Select(x => x.OrderCptCodeId.Value)).ToList())
            {
                var dtoComparison = dto.OrderCPTCodes.Find(x => x.OrderCptCodeId == entryId);
                repo.Insert(new()
                {
                    Active = true,
                    OrderCptCodeId = entryId,
                    TestReferenceLab = entity,
                    Quantity = dtoComparison.Quantity
                });
            }
        }

        private void UpdateResultCptCodes(TestReferenceLabDTO dto, ref TestReferenceLab entity)
        {
            var repo = _context.GetRepository<M2MTestRefLabResultBillingCptCode>();
            entity.ResultCPTCodes ??= new List<M2MTestRefLabResultBillingCptCode>();
            
            var dtoCptCodeIds = dto.ResultCPTCodes.Where(c => c.ResultCptCodeId.HasValue).Select(c => c.ResultCptCodeId.Value).ToList();
            // Same steps as the order codes, except that the stored ResultCptCodeId is compared
            // directly, without a HasValue check.
            var dtoComparables = entity.ResultCPTCodes.Where(x => dtoCptCodeIds.Contains(x.ResultCptCodeId)).ToList();
            
            foreach (var deleteEntry in entity.ResultCPTCodes.Except(dtoComparables).ToList())
            {
                repo.Delete(deleteEntry);
            }

            foreach (var updateEntry in dtoComparables)
            {
                var dtoComparison = dto.ResultCPTCodes.Find(x => x.ResultCptCodeId == updateEntry.ResultCptCodeId);
                updateEntry.Quantity = dtoComparison.Quantity;
            }

            // As with the order codes, Except removes duplicate IDs, and each new row takes the
            // quantity of the first matching DTO entry.
            foreach (var entryId in dtoCptCodeIds.Except(dtoComparables.Select(x => x.ResultCptCodeId)).ToList())
            {
                var dtoComparison = dto.ResultCPTCodes.Find(x => x.ResultCptCodeId == entryId);
                repo.Insert(new()
                {
                    Active = true,
                    ResultCptCodeId = entryId,
                    TestReferenceLab = entity,
                    Quantity = dtoComparison.Quantity
                });
            }
        }

        private void FindDeleteOtherTestReferences(int testId)
        {
            // Loads every row for the test into memory; these entities are then handed to the bulk
            // delete.
            var toDelete = _context.GetRepository<TestReferenceLab>().GetAll(false).Where(t => t.TestId == testId)
                .ToList();

            // Skips the bulk delete when the test has no existing links, which is the usual case
            // for a test's first Add.
            if (!toDelete.Any())
            {
                return;
            }

            _context.BulkDeleteMultiple(toDelete);
        }
    }
}
