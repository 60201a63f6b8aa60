/*
 * Stores and reads audit entries tied to billing rules, mapping BillingRuleAuditEntryDTO fields
 * onto BillingRuleAuditEntry entities through the unit of work inherited as _context. The
 * BillingRuleAuditDTO side of the interface is read-only: its GetAll returns the distinct billing
 * rules that entries reference, and its write and validate members throw. Writes on the entry side
 * validate first, copy fields with UpdateFromAuditEntryDTO, and then commit.
 * DeleteRelatedAuditEntries removes entries by the billing rule they belong to, one chunk of ids
 * at a time.
 */
using AutoMapper.QueryableExtensions;

using LinqKit;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class BillingRuleAuditEntryServices : AuditEntryServices, IBillingRuleAuditEntryServices, IBasicOperationService<BillingRuleAuditDTO>, IBasicOperationService<BillingRuleAuditEntryDTO>
    {
        public BillingRuleAuditEntryServices(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public bool Add(BillingRuleAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<BillingRuleAuditEntryDTO>'s functions instead");
        }

        public bool Edit(BillingRuleAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<BillingRuleAuditEntryDTO>'s functions instead");
        }

        public bool Edit(IEnumerable<BillingRuleAuditDTO> instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<BillingRuleAuditEntryDTO>'s functions instead");
        }

        /// <summary>
        /// Projects each entry's BillingRule navigation and removes repeats with Distinct, so a
        /// rule with three entries appears once. AutoMapper builds the projection from
        /// DataAccessMapper's configuration.
        /// </summary>
        public IQueryable<BillingRuleAuditDTO> GetAll()
        {
            return _context.GetRepository<BillingRuleAuditEntry>().GetAll(true).Select(x => x.BillingRule).Distinct().ProjectTo<BillingRuleAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(BillingRuleAuditDTO entity, out List<string> messages, out Expression<Func<BillingRuleAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<BillingRuleAuditEntryDTO>'s functions instead");
        }

        public bool Validate<TProperty>(Expression<Func<BillingRuleAuditDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<BillingRuleAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<BillingRuleAuditEntryDTO>'s functions instead");
        }

        /// <summary>
        /// When validation fails it returns false and stores nothing. The messages and duplicate
        /// expression are discarded, so callers learn only the boolean. On success the new entity
        /// is inserted and committed at once.
        /// </summary>
        public bool Add(BillingRuleAuditEntryDTO instance)
        {
            if (!Validate(instance, out List<string> messages, out Expression<Func<BillingRuleAuditEntryDTO, bool>> duplicateExpression))
            {
                return false;
            }

            var data = new BillingRuleAuditEntry();
            UpdateFromAuditEntryDTO(instance, ref data);

            _context.Insert(data);
            _context.Commit();

            return true;
        }

        public bool Edit(BillingRuleAuditEntryDTO instance)
        {
            if (!Validate(instance, out List<string> messages, out Expression<Func<BillingRuleAuditEntryDTO, bool>> duplicateExpression))
            {
                return false;
            }

            // The stored entity is loaded by the DTO's Id and updated in place; a missing id returns false.
            var data = _context.GetRepository<BillingRuleAuditEntry>().GetById(instance.Id);
            if (data == null)
            {
                return false;
            }
            UpdateFromAuditEntryDTO(instance, ref data);

            _context.Commit();

            return true;
        }

        /// <summary>
        /// Entries that fail validation are dropped without notice, and the call returns false only
        /// when none pass. With DTOs for Ids 4, 7 and 9 where 7 fails, entities 4 and 9 are loaded
        /// and updated. True is returned even if some Id has no stored row.
        /// </summary>
        public bool Edit(IEnumerable<BillingRuleAuditEntryDTO> instance)
        {
            var data = instance.Where(x => Validate(x, out _, out _)).ToList();

            if (!data.Any())
            {
                return false;
            }

            var ids = data.Select(x => x.Id).ToList();

            // The ids are split into chunks, each chunk is fetched from the repository, and the
            // loaded entities are flattened into one sequence.
            foreach (var entry in ids.Split().SelectMany(chunkIds => _context.GetRepository<BillingRuleAuditEntry>().GetById(chunkIds, chunkSize: 1000).ToList()))
            {
                // A foreach iteration variable cannot be passed by ref, so the entity is copied
                // into a local first.
                var range = entry;
                // SingleOrDefault throws if two valid DTOs share an Id, so duplicate Ids in the
                // input abort the whole batch before the commit.
                var dto = data.SingleOrDefault(x => x.Id == range.Id);

                if (dto == null)
                {
                    continue;
                }

                UpdateFromAuditEntryDTO(dto, ref range);
            }

            // A single commit after the loop saves every update together.
            _context.Commit();

            return true;
        }

        /// <summary>
        /// Explicit implementation, reached only through an
        /// IBasicOperationService&lt;BillingRuleAuditEntryDTO&gt; reference, because the public
        /// GetAll returns rule DTOs instead.
        /// </summary>
        IQueryable<BillingRuleAuditEntryDTO> IBasicOperationService<BillingRuleAuditEntryDTO>.GetAll()
        {
            return _context.GetRepository<BillingRuleAuditEntry>().GetAll(true).ProjectTo<BillingRuleAuditEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Delegates to Validator with the entry repository, which fills messages and the duplicate
        /// expression.
        /// </summary>
        public bool Validate(BillingRuleAuditEntryDTO entity, out List<string> messages, out Expression<Func<BillingRuleAuditEntryDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<BillingRuleAuditEntryDTO>();

            return validator.Validate(_context.GetRepository<BillingRuleAuditEntry>(), entity, out messages, out duplicateExpression);
        }

        /// <summary>
        /// No field-level check is made: every call succeeds with no messages and a duplicate
        /// expression that matches nothing.
        /// </summary>
        public bool Validate<TProperty>(Expression<Func<BillingRuleAuditEntryDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<BillingRuleAuditEntryDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;

            return true;
        }

        /// <summary>
        /// These ids are billing rule ids, not entry ids. Every entry whose BillingRuleId falls in
        /// a chunk is bulk-deleted, with one delete per chunk.
        /// </summary>
        public void DeleteRelatedAuditEntries(IEnumerable<int> ids)
        {
            foreach (var chunkIds in ids.Split())
            {
                _context.BulkDeleteMultiple(_context.GetRepository<BillingRuleAuditEntry>().GetAll(false).Where(x => chunkIds.Contains(x.BillingRuleId)));
            }
        }

        /// <summary>
        /// Copies the six stored fields but not Id, so a new entity keeps its default key and an
        /// edited one keeps its existing key.
        /// </summary>
        private void UpdateFromAuditEntryDTO(BillingRuleAuditEntryDTO dto, ref BillingRuleAuditEntry change)
        {
            change.BillingRuleId = dto.BillingRuleId;
            change.Comments = dto.Comments;
            change.DateTime = dto.DateTime;
            change.UserName = dto.UserName;
            change.Type = dto.Type;
            change.LogType = dto.LogType;
        }
    }
}
