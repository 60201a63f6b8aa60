/*
 * Stores and reads audit entries for panel billing rules through the data context inherited from
 * AuditEntryServices. Writes go through the PanelBillingRuleAuditEntryDTO members. Each DTO is
 * checked by Validate, its fields are copied onto an entity by UpdateFromAuditEntryDTO, and the
 * context's Commit saves the change. The PanelBillingRuleAuditDTO members throw
 * InvalidOperationException, except GetAll, which lists the distinct panel billing rules that have
 * entries. DeleteRelatedAuditEntries removes entries in bulk by rule id.
 */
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
    /// <summary>
    /// Implements the basic operation interface once for each DTO type, but only the entry DTO can
    /// be written.
    /// </summary>
    public class PanelBillingRuleAuditEntryServices : AuditEntryServices, IPanelBillingRuleAuditEntryServices, IBasicOperationService<PanelBillingRuleAuditEntryDTO>, IBasicOperationService<PanelBillingRuleAuditDTO>
    {
        public PanelBillingRuleAuditEntryServices(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration) { }

        /// <summary>
        /// Throws on every call, as do both Edit overloads and both Validate overloads for this
        /// DTO, so rule-level DTOs can only be read through GetAll.
        /// </summary>
        public bool Add(PanelBillingRuleAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PanelBillingRuleAuditEntryDTO>'s functions instead");
        }

        public bool Edit(PanelBillingRuleAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PanelBillingRuleAuditEntryDTO>'s functions instead");
        }

        public bool Edit(IEnumerable<PanelBillingRuleAuditDTO> instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PanelBillingRuleAuditEntryDTO>'s functions instead");
        }

        // Used to return only distinct PanelBillingRuleAuditDTOs
        public IQueryable<PanelBillingRuleAuditDTO> GetAll()
        {
            // Each entry is reduced to its rule and repeats are removed before mapping, so a rule
            // with many entries appears once. ProjectTo builds the mapping into the query.
            return _context.GetRepository<PanelBillingRuleAuditEntry>()
                           .GetAll(true)
                           .Select(x => x.PanelBillingRule)
                           .Distinct()
                           .ProjectTo<PanelBillingRuleAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(PanelBillingRuleAuditDTO entity,
                             out List<string> messages,
                             out Expression<Func<PanelBillingRuleAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PanelBillingRuleAuditEntryDTO>'s functions instead");
        }

        public bool Validate<TProperty>(Expression<Func<PanelBillingRuleAuditDTO, TProperty>> fieldSelector,
                                        TProperty propertyValue,
                                        out List<string> messages,
                                        out Expression<Func<PanelBillingRuleAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PanelBillingRuleAuditEntryDTO>'s functions instead");
        }

        public bool Add(PanelBillingRuleAuditEntryDTO instance)
        {
            // Validation messages are discarded, so the caller only sees false.
            if (!Validate(instance, out _, out _))
                return false;

            // A new entity starts empty and gets every stored field from the DTO; Insert has to
            // come before Commit for the row to be added.
            var change = new PanelBillingRuleAuditEntry();
            UpdateFromAuditEntryDTO(instance, ref change);

            _context.Insert(change);
            _context.Commit();

            return true;
        }

        /// <summary>
        /// Edit loads the stored row by id and updates it in place; a missing id returns false.
        /// </summary>
        public bool Edit(PanelBillingRuleAuditEntryDTO instance)
        {
            if (!Validate(instance, out _, out _))
                return false;

            // The entity is loaded from the context, so no Insert is needed and Commit saves the
            // edits made to it.
            var change = _context.GetRepository<PanelBillingRuleAuditEntry>().GetById(instance.Id);
            if (change == null)
                return false;
            UpdateFromAuditEntryDTO(instance, ref change);

            _context.Commit();

            return true;
        }

        public bool Edit(IEnumerable<PanelBillingRuleAuditEntryDTO> instance)
        {
            // Invalid DTOs are dropped without notice, and the return value only tells whether at
            // least one DTO passed.
            var toProcess = instance.Where(x =>
            {
                var validates = Validate(x, out _, out _);

                return validates;
            }).ToList();

            if (!toProcess.Any())
                return false;

            var ids = toProcess.Select(x => x.Id).ToList();
            // Ids are passed through Split(1000) and loaded chunk by chunk. An id with no stored
            // row yields no entity and is skipped, yet the method still returns true.
            foreach (var entry in ids.Split(1000).SelectMany(chunkIds => _context.GetRepository<PanelBillingRuleAuditEntry>().GetById(chunkIds, false, 1000).ToList()))
            {
                // A foreach variable is read-only and cannot be passed by ref, so it is copied
                // into a local first.
                var range = entry;
                // SingleOrDefault throws if two input DTOs carry the same Id.
                var instanceDTO = toProcess.SingleOrDefault(x => x.Id == range.Id);
                if (instanceDTO != default)
                    UpdateFromAuditEntryDTO(instanceDTO, ref range);
            }

            // One Commit at the end saves every edited entity together.
            _context.Commit();
            return true;
        }

        /// <summary>
        /// Explicit implementation, so the full entry list is only reached through the interface
        /// type, while the public GetAll returns distinct rules.
        /// </summary>
        IQueryable<PanelBillingRuleAuditEntryDTO> IBasicOperationService<PanelBillingRuleAuditEntryDTO>.GetAll()
        {
            return _context.GetRepository<PanelBillingRuleAuditEntry>()
                           .GetAll(true)
                           .ProjectTo<PanelBillingRuleAuditEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(PanelBillingRuleAuditEntryDTO entity,
                             out List<string> messages,
                             out Expression<Func<PanelBillingRuleAuditEntryDTO, bool>> duplicateExpression)
        {
            // The checks and the returned messages and duplicate expression all come from a
            // Validator built for the entry DTO and given the entry repository.
            var validator = new Validator<PanelBillingRuleAuditEntryDTO>();
            return validator.Validate(_context.GetRepository<PanelBillingRuleAuditEntry>(), entity, out messages, out duplicateExpression);
        }

        // Nothing to validate yet
        public bool Validate<TProperty>(Expression<Func<PanelBillingRuleAuditEntryDTO, TProperty>> fieldSelector,
                                        TProperty propertyValue,
                                        out List<string> messages,
                                        out Expression<Func<PanelBillingRuleAuditEntryDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            // This predicate matches no row, so no duplicate is ever reported for a single field.
            duplicateExpression = x => false;
            return true;
        }

        public void DeleteRelatedAuditEntries(IEnumerable<int> ids)
        {
            foreach (var chunkIds in ids.Split(1000))
            {
                // The ids are rule ids, not entry ids. Each chunk becomes a query for every entry
                // whose PanelBillingRuleId is in it, and that query is passed to
                // BulkDeleteMultiple.
                _context.BulkDeleteMultiple(
                      _context.GetRepository<PanelBillingRuleAuditEntry>()
                              .GetAll(false)
                              .Where(x => chunkIds.Contains(x.PanelBillingRuleId))
                );
            }
        }

        /// <summary>
        /// Copies the six stored fields and leaves Id alone, so Edit keeps writing to the row it
        /// loaded.
        /// </summary>
        private void UpdateFromAuditEntryDTO(PanelBillingRuleAuditEntryDTO dto, ref PanelBillingRuleAuditEntry change)
        {
            change.PanelBillingRuleId = dto.PanelBillingRuleId;
            change.Comments = dto.Comments;
            change.DateTime = dto.DateTime;
            change.UserName = dto.UserName;
            change.Type = dto.Type;
            change.LogType = dto.LogType;
        }
    }
}
