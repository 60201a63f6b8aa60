/*
 * Stores, edits, reads and bulk-deletes audit entries for tests through the _context inherited
 * from AuditEntryServices. An entry write checks a TestAuditEntryDTO with Validator, copies its
 * fields onto a TestAuditEntry via UpdateEntityFromDTO, and returns the result of Commit. Through
 * the TestAuditDTO contract only GetAll works, listing the distinct tests that have entries; its
 * other members throw InvalidOperationException. Batch edits and deletes handle ids in chunks from
 * Split(1_000).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class TestAuditEntryServices : AuditEntryServices, ITestAuditEntryServices, MIVITIX.Core.BusinessLogic.Interfaces.IBasicOperationService<TestAuditEntryDTO>, MIVITIX.Core.BusinessLogic.Interfaces.IBasicOperationService<TestAuditDTO>
    {
        public TestAuditEntryServices(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        #region IBasicOperationService<TestAuditDTO> Members
        /// <summary>
        /// TestAuditDTO writes and validation throw rather than return false.
        /// </summary>
        public bool Add(TestAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<TestAuditEntryDTO>'s functions instead");
        }

        public bool Edit(TestAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<TestAuditEntryDTO>'s functions instead");
        }

        public bool Edit(IEnumerable<TestAuditDTO> instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<TestAuditEntryDTO>'s functions instead");
        }

        /// <summary>
        /// Explicit, since the public GetAll differs only in return type; callers reach it through
        /// an IBasicOperationService&lt;TestAuditDTO&gt; reference.
        /// </summary>
        IQueryable<TestAuditDTO> MIVITIX.Core.BusinessLogic.Interfaces.IBasicOperationService<TestAuditDTO>.GetAll()
        {
            // Each test appears once however many entries reference it; tests without entries are
            // not listed.
            return _context.GetRepository<TestAuditEntry>().GetAll(noTracking: false).Select(x => x.Test).Distinct().ProjectTo<TestAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(TestAuditDTO entity, out List<string> messages, out Expression<Func<TestAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<TestAuditEntryDTO>'s functions instead");
        }

        public bool Validate<TProperty>(Expression<Func<TestAuditDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<TestAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<TestAuditEntryDTO>'s functions instead");
        }
        #endregion

        #region ITestAuditEntryServices Members
        public bool Add(TestAuditEntryDTO instance)
        {
            // A failed validation returns false before any insert, and its messages are discarded.
            if (!Validate(instance, out var messages, out _))
                return false;

            var entity = new TestAuditEntry();
            UpdateEntityFromDTO(instance, ref entity);
            _context.Insert(entity);
            // The caller receives Commit's own result rather than a fixed true.
            return _context.Commit();
        }

        /// <summary>
        /// Edit loads the stored row by id and changes it in place; a missing id returns false.
        /// </summary>
        public bool Edit(TestAuditEntryDTO instance)
        {
            if (!Validate(instance, out var messages, out _))
                return false;

            var entity = _context.GetRepository<TestAuditEntry>().GetById(instance.Id);
            if (entity == null)
                return false;
            UpdateEntityFromDTO(instance, ref entity);
            // Commit alone persists the fields changed on the loaded entity; no repository update
            // is called.
            return _context.Commit();
        }

        public bool Edit(IEnumerable<TestAuditEntryDTO> instance)
        {
            // Invalid DTOs are skipped; if none remain, including for empty input, false is
            // returned without querying.
            var validDtos = instance.Where(i => Validate(i, out _, out _)).ToList();
            if (!validDtos.Any()) return false;

            // Every chunk is queried and gathered into one list before any entity is changed; ids
            // without a stored row add nothing.
            var range = validDtos.Select(x => x.Id).ToList().Split(1_000).SelectMany(chunkIds =>
                _context.GetRepository<TestAuditEntry>().GetById(chunkIds).ToList()).ToList();

            foreach (var item in range)
            {
                // The read-only foreach variable is copied so it can be passed by ref.
                var change = item;
                // Two valid DTOs with the same Id make SingleOrDefault throw, so no Commit happens
                // for the batch.
                var dto = validDtos.SingleOrDefault(x => x.Id == change.Id);
                if (dto != null) UpdateEntityFromDTO(dto, ref change);
            }

            return _context.Commit();
        }

        public IQueryable<TestAuditEntryDTO> GetAll()
        {
            return _context.GetRepository<TestAuditEntry>().GetAll(noTracking: false).ProjectTo<TestAuditEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(TestAuditEntryDTO entity, out List<string> messages, out Expression<Func<TestAuditEntryDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<TestAuditEntryDTO>();
            return validator.Validate(_context.GetRepository<TestAuditEntry>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(Expression<Func<TestAuditEntryDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<TestAuditEntryDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            // Per-field checks always pass, with no messages and a duplicate test that matches
            // nothing.
            duplicateExpression = x=> false;
            return true;
        }

        /// <summary>
        /// Delete all test related audit entries by test ids
        /// </summary>
        public void DeleteTestRelatedAuditEntries(List<int> testIds)
        {
            // Nothing is deleted for an empty list; each chunk becomes one BulkDeleteMultiple over
            // entries whose TestId is in it, with no Commit called here.
            foreach (var chunkIds in testIds.Split(1_000))
            {
                _context.BulkDeleteMultiple(_context.GetRepository<TestAuditEntry>().GetAll(noTracking: false).Where(x => chunkIds.Contains(x.TestId)));
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Six fields are copied and Id is not, so an edit keeps the entry's id; the ref argument
        /// is only mutated, never replaced.
        /// </summary>
        private void UpdateEntityFromDTO(TestAuditEntryDTO dto, ref TestAuditEntry entity)
        {
            entity.TestId = dto.TestId;
            entity.Comments = dto.Comments;
            entity.DateTime = dto.DateTime;
            entity.UserName = dto.UserName;
            entity.Type = dto.Type;
            entity.LogType = dto.LogType;
        }
        #endregion
    }
}
