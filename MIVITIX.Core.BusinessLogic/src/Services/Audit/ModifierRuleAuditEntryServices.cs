/*
 * Extends AuditEntryServices to serve modifier-rule audit data through two service interfaces. It
 * uses the _context inherited from the base class. The ModifierRuleAuditDTO side is read-only. Its
 * GetAll lists the distinct modifier rules that have audit entries, and its Add, Edit and Validate
 * overloads throw InvalidOperationException. The ModifierRuleAuditEntryDTO side validates each
 * DTO, copies it onto the entity with UpdateFromAuditEntryDTO and commits.
 * DeleteRelatedAuditEntries removes entries by their modifier rule id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    /// <summary>
    /// Both IBasicOperationService interfaces are implemented here, so the overload or interface a
    /// caller uses decides whether it gets the rule-level or the entry-level behaviour.
    /// </summary>
    public class ModifierRuleAuditEntryServices : AuditEntryServices, IModifierRuleAuditEntryServices, IBasicOperationService<ModifierRuleAuditDTO>, IBasicOperationService<ModifierRuleAuditEntryDTO>
    {
        public ModifierRuleAuditEntryServices(string connectionString, SqlConfiguration configuration) : base(
            connectionString, configuration)
        {
        }

        public bool Add(ModifierRuleAuditDTO instance)
        {
            // Rule-level writes are refused at run time, and the message points to the entry-level
            // methods of this same class.
            throw new InvalidOperationException(
                "Use IBasicOperationService<ModifierRuleAuditEntryDTO>'s functions instead");
        }

        public bool Edit(ModifierRuleAuditDTO instance)
        {
            throw new InvalidOperationException(
                "Use IBasicOperationService<ModifierRuleAuditEntryDTO>'s functions instead");
        }

        public bool Edit(IEnumerable<ModifierRuleAuditDTO> instance)
        {
            throw new InvalidOperationException(
                "Use IBasicOperationService<ModifierRuleAuditEntryDTO>'s functions instead");
        }

        public IQueryable<ModifierRuleAuditDTO> GetAll()
        {
            // Each entry's ModifierRule is selected and Distinct keeps one copy per rule. For
            // example, three entries for one rule yield a single DTO.
            return _context.GetRepository<ModifierRuleAuditEntry>().GetAll().Select(x => x.ModifierRule)
                .Distinct().ProjectTo<ModifierRuleAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(ModifierRuleAuditDTO entity,
            out List<string> messages,
            out Expression<Func<ModifierRuleAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException(
                "Use IBasicOperationService<ModifierRuleAuditEntryDTO>'s functions instead");
        }

        public bool Validate<TProperty>(
            Expression<Func<ModifierRuleAuditDTO, TProperty>> fieldSelector,
            TProperty propertyValue, out List<string> messages,
            out Expression<Func<ModifierRuleAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException(
                "Use IBasicOperationService<ModifierRuleAuditEntryDTO>'s functions instead");
        }

        public bool Add(ModifierRuleAuditEntryDTO instance)
        {
            // A failed validation returns false before anything is inserted, and its messages are
            // not passed back.
            if (!Validate(instance, out var validationMessages, out var expression))
            {
                return false;
            }

            var currentModifier = new ModifierRuleAuditEntry();
            UpdateFromAuditEntryDTO(instance, ref currentModifier);
            _context.Insert(currentModifier);
            _context.Commit();
            return true;
        }

        public bool Edit(ModifierRuleAuditEntryDTO instance)
        {
            if (!Validate(instance, out var validationMessages, out var expression))
            {
                return false;
            }

            // The existing row is loaded by id and changed in place; a missing id returns false.
            var currentModifier = _context.GetRepository<ModifierRuleAuditEntry>().GetById(instance.Id);
            if (currentModifier is null) return false;
            UpdateFromAuditEntryDTO(instance, ref currentModifier);
            _context.Commit();
            return true;
        }

        public bool Edit(IEnumerable<ModifierRuleAuditEntryDTO> instance)
        {
            // Works like the ChangeEntry batch edit, except that all changes are saved with one
            // Commit after the loop.
            var idParsedModifiers = instance.Where(x => Validate(x, out _, out _)).ToList();
            if (!idParsedModifiers.Any()) return false;
            var ids = idParsedModifiers.Select(x => x.Id).ToList();
            foreach (var range in ids.Split(1000).SelectMany(
                chunkIds => _context.GetRepository<ModifierRuleAuditEntry>().GetById(chunkIds).ToList()))
            {
                // Two valid DTOs with the same Id make SingleOrDefault throw before anything is
                // committed.
                var dto = idParsedModifiers.SingleOrDefault(x => x.Id == range.Id);

                if (dto is null) continue;
                var change = range;
                UpdateFromAuditEntryDTO(dto, ref change);
            }

            // A single Commit saves every modified entity together. It still returns true when
            // none of the ids matched a row.
            _context.Commit();
            return true;
        }

        /// <summary>
        /// As an explicit interface implementation, this GetAll is reached only through
        /// IBasicOperationService&lt;ModifierRuleAuditEntryDTO&gt;. The public GetAll on the class
        /// returns rule-level DTOs instead.
        /// </summary>
        IQueryable<ModifierRuleAuditEntryDTO> IBasicOperationService<ModifierRuleAuditEntryDTO>.GetAll()
        {
            return _context.GetRepository<ModifierRuleAuditEntry>().GetAll()
                .ProjectTo<ModifierRuleAuditEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(ModifierRuleAuditEntryDTO entity, out List<string> messages,
            out Expression<Func<ModifierRuleAuditEntryDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<ModifierRuleAuditEntryDTO>();
            return validator.Validate(_context.GetRepository<ModifierRuleAuditEntry>(), entity, out messages,
                out duplicateExpression);
        }

        /// <summary>
        /// Field-level validation accepts any value and reports no duplicates.
        /// </summary>
        public bool Validate<TProperty>(Expression<Func<ModifierRuleAuditEntryDTO, TProperty>> fieldSelector,
            TProperty propertyValue,
            out List<string> messages, out Expression<Func<ModifierRuleAuditEntryDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        /// <summary>
        /// The ids are modifier rule ids, not entry ids. For each group produced by Split(1000),
        /// every entry whose ModifierRuleId is in the group is bulk-deleted, without a Commit call
        /// here.
        /// </summary>
        public void DeleteRelatedAuditEntries(IEnumerable<int> ids)
        {
            foreach (var chunkIds in ids.Split(1000))
            {
                _context.BulkDeleteMultiple(_context.GetRepository<ModifierRuleAuditEntry>().GetAll(false)
                    .Where(x => chunkIds.Contains(x.ModifierRuleId)));
            }
        }

        /// <summary>
        /// Id is not copied, so Edit keeps the key of the row loaded from the repository.
        /// </summary>
        private void UpdateFromAuditEntryDTO(ModifierRuleAuditEntryDTO dto, ref ModifierRuleAuditEntry change)
        {
            change.ModifierRuleId = dto.ModifierRuleId;
            change.Comments = dto.Comments;
            change.DateTime = dto.DateTime;
            change.UserName = dto.UserName;
            change.Type = dto.Type;
            change.LogType = dto.LogType;
        }
    }
}
