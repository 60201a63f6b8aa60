/*
 * Stores and reads price-rule audit entries through the data context inherited from
 * AuditEntryServices. Writes go only through the entry DTO. Each entry DTO is validated, and then
 * UpdateFromAuditEntryDTO copies its fields onto a new or loaded entity before the context is
 * committed. The price-rule DTO side only serves reads, listing each audited price rule once.
 * DeleteRelatedAuditEntries removes entries by the price rule they belong to.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class PriceRuleAuditEntryServices : AuditEntryServices, IPriceRuleAuditEntryServices, IBasicOperationService<PriceRuleAuditDTO>, IBasicOperationService<PriceRuleAuditEntryDTO>
    {
        public PriceRuleAuditEntryServices(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        #region IBasicOperationService<PriceRuleAuditDTO> implementation
        /// <summary>
        /// Every write and validate member for the price-rule DTO throws, so changes to audit data
        /// must go through the entry DTO members below.
        /// </summary>
        public bool Add(PriceRuleAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PriceRuleAuditEntryDTO>'s functions instead");
        }
        public bool Edit(PriceRuleAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PriceRuleAuditEntryDTO>'s functions instead");
        }
        public bool Edit(IEnumerable<PriceRuleAuditDTO> instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PriceRuleAuditEntryDTO>'s functions instead");
        }

        /// <summary>
        /// Each entry is projected onto its price rule and repeats are removed, so a rule with
        /// several audit entries appears once in the result.
        /// </summary>
        public IQueryable<PriceRuleAuditDTO> GetAll()
        {
            return _context.GetRepository<PriceRuleAuditEntry>().GetAll(true).Select(x => x.PriceRule).Distinct().ProjectTo<PriceRuleAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(PriceRuleAuditDTO entity, out List<string> messages, out Expression<Func<PriceRuleAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PriceRuleAuditEntryDTO>'s functions instead");
        }
        public bool Validate<TProperty>(Expression<Func<PriceRuleAuditDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<PriceRuleAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PriceRuleAuditEntryDTO>'s functions instead");
        }
        #endregion IBasicOperationService<PriceRuleAuditDTO> implementation

        #region IBasicOperationService<PriceRuleAuditEntryDTO> implementation
        /// <summary>
        /// A failed validation returns false before any entity is created or committed.
        /// </summary>
        public bool Add(PriceRuleAuditEntryDTO instance)
        {
            if (!Validate(instance, out var messages, out var expression))
            {
                return false;
            }

            var entity = new PriceRuleAuditEntry();
            UpdateFromAuditEntryDTO(instance, ref entity);

            _context.Insert(entity);
            _context.Commit(true);

            return true;
        }
        public bool Edit(PriceRuleAuditEntryDTO instance)
        {
            if (!Validate(instance, out var messages, out var expression))
            {
                return false;
            }

            // The stored entry is loaded by id and changed in place; a missing id returns false.
            var entity = _context.GetRepository<PriceRuleAuditEntry>().GetById(instance.Id);
            if (entity is null)
            {
                return false;
            }
            UpdateFromAuditEntryDTO(instance, ref entity);

            _context.Commit(true);

            return true;
        }
        /// <summary>
        /// Invalid DTOs are dropped without error and only the valid ones are saved; false comes
        /// back only when none of them pass validation.
        /// </summary>
        public bool Edit(IEnumerable<PriceRuleAuditEntryDTO> instance)
        {
            var effectiveDtos = instance.Where(x => Validate(x, out var messages, out var expression)).ToList();
            if (!effectiveDtos.Any())
            {
                return false;
            }

            var ids = effectiveDtos.Select(x => x.Id).ToList();
            // The ids are passed through Split(1000), each group is loaded from the repository,
            // and the loaded entities are flattened into one sequence for updating.
            foreach (var entry in ids.Split(1000).SelectMany(chunkIds => _context.GetRepository<PriceRuleAuditEntry>().GetById(chunkIds, false, 1000).ToList()))
            {
                // C# does not allow a foreach iteration variable to be passed by ref, so the
                // entity is copied into a local before it goes to UpdateFromAuditEntryDTO.
                var range = entry;
                // SingleOrDefault throws if two valid DTOs share an id, so the ids in one call
                // must be unique.
                var dto = effectiveDtos.SingleOrDefault(x => x.Id == range.Id);
                if (dto is not null)
                {
                    UpdateFromAuditEntryDTO(dto, ref range);
                }
            }

            _context.Commit(true);

            return true;
        }

        /// <summary>
        /// This GetAll is implemented explicitly because the other interface's GetAll has the same
        /// signature with a different return type. Callers reach it through an
        /// IBasicOperationService&lt;PriceRuleAuditEntryDTO&gt; reference.
        /// </summary>
        IQueryable<PriceRuleAuditEntryDTO> IBasicOperationService<PriceRuleAuditEntryDTO>.GetAll()
        {
            return _context.GetRepository<PriceRuleAuditEntry>().GetAll(true).ProjectTo<PriceRuleAuditEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// A new Validator is built on each call and given the entry repository; its result,
        /// messages and duplicate expression are returned as they are.
        /// </summary>
        public bool Validate(PriceRuleAuditEntryDTO entity, out List<string> messages, out Expression<Func<PriceRuleAuditEntryDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<PriceRuleAuditEntryDTO>();

            return validator.Validate<PriceRuleAuditEntry>(_context.GetRepository<PriceRuleAuditEntry>(), entity, out messages, out duplicateExpression);
        }
        public bool Validate<TProperty>(Expression<Func<PriceRuleAuditEntryDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<PriceRuleAuditEntryDTO, bool>> duplicateExpression)
        {
            messages = new ();
            duplicateExpression = x => false;

            return true;
        }
        #endregion IBasicOperationService<PriceRuleAuditEntryDTO> implementation

        /// <summary>
        /// The ids are price-rule ids matched against PriceRuleId, so every entry of each listed
        /// rule is deleted. One bulk delete is issued per group produced by Split(1000).
        /// </summary>
        public void DeleteRelatedAuditEntries(IEnumerable<int> ids)
        {
            foreach (var chunkIds in ids.Split(1000))
            {
                _context.BulkDeleteMultiple(_context.GetRepository<PriceRuleAuditEntry>().GetAll(false).Where(x => chunkIds.Contains(x.PriceRuleId)));
            }
        }

        /// <summary>
        /// Id is not copied, so Edit keeps the loaded entity's key and only these six fields
        /// change.
        /// </summary>
        private void UpdateFromAuditEntryDTO(PriceRuleAuditEntryDTO dto, ref PriceRuleAuditEntry change)
        {
            change.PriceRuleId = dto.PriceRuleId;
            change.Comments = dto.Comments;
            change.DateTime = dto.DateTime;
            change.UserName = dto.UserName;
            change.Type = dto.Type;
            change.LogType = dto.LogType;
        }
    }
}
