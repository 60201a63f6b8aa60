/*
 * Stores, edits, reads and deletes change detail entries, each holding a property name, old value,
 * new value and comments under a ChangeEntryId. The class owns an EfUnitOfWork created from the
 * connection string and released by Dispose. Add and both Edit overloads validate through
 * Validator, then copy DTO fields with UpdateFromChangeDetailEntryDTO and commit. DeleteEntries
 * removes entries by their own ids, one chunk at a time.
 */
using AutoMapper.QueryableExtensions;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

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
    public class ChangeDetailEntryServices : IChangeDetailEntryServices
    {
        /// <summary>
        /// Owned by this instance: it is created in the constructor, used by every method, and
        /// disposed in Dispose.
        /// </summary>
        private readonly IUnitOfWork _context;

        public ChangeDetailEntryServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// When validation fails it returns false and stores nothing; otherwise it inserts the
        /// entity and commits immediately.
        /// </summary>
        public bool Add(ChangeDetailEntryDTO instance)
        {
            if (!Validate(instance, out List<string> messages, out Expression<Func<ChangeDetailEntryDTO, bool>> duplicateExpression))
            {
                return false;
            }

            var data = new ChangeDetailEntry();
            UpdateFromChangeDetailEntryDTO(instance, ref data);

            _context.Insert(data);
            _context.Commit();

            return true;
        }

        public bool Edit(ChangeDetailEntryDTO instance)
        {
            if (!Validate(instance, out List<string> messages, out Expression<Func<ChangeDetailEntryDTO, bool>> duplicateExpression))
            {
                return false;
            }

            // The stored entity is loaded by the DTO's Id and updated in place; a missing id returns false.
            var data = _context.GetRepository<ChangeDetailEntry>().GetById(instance.Id);
            if (data == null)
            {
                return false;
            }
            UpdateFromChangeDetailEntryDTO(instance, ref data);

            _context.Commit();

            return true;
        }

        /// <summary>
        /// Invalid DTOs are skipped silently, and false is returned only when none pass. True comes
        /// back even when no stored row matched.
        /// </summary>
        public bool Edit(IEnumerable<ChangeDetailEntryDTO> instance)
        {
            var data = instance.Where(x => Validate(x, out _, out _)).ToList();

            if (!data.Any())
            {
                return false;
            }

            // The ids are chunked and each chunk is loaded from the repository. A local copy
            // follows because a foreach variable cannot be passed by ref.
            foreach (var entry in data.Select(x => x.Id).ToList().Split().SelectMany(chunkIds => _context.GetRepository<ChangeDetailEntry>().GetById(chunkIds, chunkSize: 1000).ToList()))
            {
                var range = entry;
                // SingleOrDefault throws when two valid DTOs have the same Id.
                var dto = data.SingleOrDefault(x => x.Id == range.Id);

                if (dto == null)
                {
                    continue;
                }

                UpdateFromChangeDetailEntryDTO(dto, ref range);
                // Commit runs inside the loop, once per updated entity. If a later entry throws,
                // the earlier updates stay saved.
                _context.Commit();
            }

            return true;
        }

        public IQueryable<ChangeDetailEntryDTO> GetAll()
        {
            return _context.GetRepository<ChangeDetailEntry>().GetAll(true).ProjectTo<ChangeDetailEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(ChangeDetailEntryDTO entity, out List<string> messages, out Expression<Func<ChangeDetailEntryDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<ChangeDetailEntryDTO>();

            return validator.Validate(_context.GetRepository<ChangeDetailEntry>(), entity, out messages, out duplicateExpression);
        }

        /// <summary>
        /// Always succeeds, with no messages and a duplicate expression that matches nothing.
        /// </summary>
        public bool Validate<TProperty>(Expression<Func<ChangeDetailEntryDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<ChangeDetailEntryDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;

            return true;
        }

        /// <summary>
        /// Unlike the billing rule deletion, these ids are the entries' own ids. Each chunk is
        /// loaded by id and bulk-deleted.
        /// </summary>
        public void DeleteEntries(List<int> changeDetailIds)
        {
            foreach (var chunkIds in changeDetailIds.Split())
            {
                _context.BulkDeleteMultiple(_context.GetRepository<ChangeDetailEntry>().GetById(chunkIds, chunkSize: 1000));
            }
        }

        #region Implementation of IDisposable

        /// <inheritdoc />
        public void Dispose()
        {
            _context?.Dispose();
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Copies six fields and leaves Id as it is on the entity, so an edit never changes which
        /// row is updated.
        /// </summary>
        private void UpdateFromChangeDetailEntryDTO(ChangeDetailEntryDTO dto, ref ChangeDetailEntry change)
        {
            change.ChangeEntryId = dto.ChangeEntryId;
            change.ChangeType = dto.ChangeType;
            change.PropertyName = dto.PropertyName;
            change.OldValue = dto.OldValue;
            change.Value = dto.Value;
            change.Comments = dto.Comments;
        }

        #endregion
    }
}
