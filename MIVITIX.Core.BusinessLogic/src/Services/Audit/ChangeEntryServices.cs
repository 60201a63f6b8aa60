/*
 * Stores and reads audit change entries through an Entity Framework unit of work that is created
 * from the connection string and owned by the service until Dispose. Add and the single Edit run
 * the DTO through Validate, copy its fields onto a ChangeEntry with UpdateFromChangeEntryDTO and
 * commit. The batch Edit does the same for each entity loaded by id. GetAll and GetChangeEntryById
 * project entities to DTOs with the shared AutoMapper configuration. DeleteEntries removes the
 * given change rows and then removes audit entries left without changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class ChangeEntryServices : IChangeEntryServices
    {
        private readonly IUnitOfWork _context;

        public ChangeEntryServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public bool Add(ChangeEntryDTO instance)
        {
            // The validator's messages are dropped, so a caller only sees false and cannot tell
            // why the entry was rejected.
            if (!Validate(instance, out var validationMessages, out var expression))
            {
                return false;
            }
            var currentChange = new ChangeEntry();
            UpdateFromChangeEntryDTO(instance, ref currentChange);
            _context.Insert(currentChange);
            _context.Commit();
            return true;
        }

        public bool Edit(ChangeEntryDTO instance)
        {
            if (!Validate(instance, out var validationMessages, out var expression))
            {
                return false;
            }
            // The existing row is loaded by id and changed in place; a missing id returns false.
            var currentChange = _context.GetRepository<ChangeEntry>().GetById(instance.Id);
            if (currentChange is null) return false;
            UpdateFromChangeEntryDTO(instance, ref currentChange);
            _context.Commit();
            return true;
        }

        public bool Edit(IEnumerable<ChangeEntryDTO> instance)
        {
            // DTOs that fail validation are dropped without notice. If none pass, the method
            // returns false and the database is not queried.
            var idParsedModifiers = instance.Where(x => Validate(x, out _, out _)).ToList();
            if (!idParsedModifiers.Any()) return false;
            var ids = idParsedModifiers.Select(x => x.Id).ToList();
            // The ids are split with Split(1000) and each group is fetched with GetById. Every
            // loaded entity is then matched back to its DTO.
            foreach (var range in ids.Split(1000).SelectMany(
                chunkIds => _context.GetRepository<ChangeEntry>().GetById(chunkIds).ToList()))
            {
                // SingleOrDefault throws InvalidOperationException if two valid DTOs carry the
                // same Id.
                var dto = idParsedModifiers.SingleOrDefault(x => x.Id == range.Id);

                if (dto is null) continue;
                var change = range;
                UpdateFromChangeEntryDTO(dto, ref change);
                // Commit runs once for every updated entity, so rows saved before a failing commit
                // stay saved.
                _context.Commit();
            }

            return true;
        }

        public IQueryable<ChangeEntryDTO> GetAll()
        {
            return _context.GetRepository<ChangeEntry>().GetAll().ProjectTo<ChangeEntryDTO>(DataAccessMapper.Instance
                .ConfigurationProvider);
        }

        public bool Validate(ChangeEntryDTO entity, out List<string> messages,
            out Expression<Func<ChangeEntryDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<ChangeEntryDTO>();
            return validator.Validate(_context.GetRepository<ChangeEntry>(), entity, out messages,
                out duplicateExpression);
        }

        /// <summary>
        /// Field-level validation accepts every value: it returns no messages and a duplicate
        /// expression that matches nothing.
        /// </summary>
        public bool Validate<TProperty>(Expression<Func<ChangeEntryDTO, TProperty>> fieldSelector, TProperty propertyValue,
            out List<string> messages, out Expression<Func<ChangeEntryDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        public void DeleteEntries(List<int> changeIds)
        {
            foreach (var chunkIds in changeIds.Split(1000))
            {
                _context.BulkDeleteMultiple(_context.GetRepository<ChangeEntry>().GetById(chunkIds));
            }

            // Any audit entry with no remaining Changes is deleted here, including one that was
            // already empty before this call.
            _context.BulkDeleteMultiple(_context.GetRepository<AuditEntry>().GetAll(false).Where(x => !x.Changes.Any()));
        }

        public List<T> GetChangeEntryById<T>(IEnumerable<int> changeEntryIds)
            where T : ChangeEntryBaseDTO
        {
            // The ids are matched against AuditEntryId, not the change's own Id, so this returns
            // every change belonging to the given audit entries.
            return _context.GetRepository<ChangeEntry>().GetAll()
                .Where(t => changeEntryIds.Contains(t.AuditEntryId)).ProjectTo<T>(DataAccessMapper.Instance
                    .ConfigurationProvider).ToList();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Only these six fields are copied and Id is left as it is, so an Edit never moves the
        /// loaded row to another key.
        /// </summary>
        private void UpdateFromChangeEntryDTO(ChangeEntryDTO dto, ref ChangeEntry change)
        {
            change.AuditEntryId = dto.AuditEntryId;
            change.ChangeType = dto.ChangeType;
            change.PropertyName = dto.PropertyName;
            change.OldValue = dto.OldValue;
            change.Value = dto.Value;
            change.Comments = dto.Comments;
        }
    }
}
