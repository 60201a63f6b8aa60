/*
 * Stores and reads audit entries for permitted diagnosis rules through a context inherited from
 * the base class. The class implements the basic operation interface for two DTO types. For the
 * rule-level DTO only GetAll works and every other member throws. For the entry DTO, Add and Edit
 * validate first, copy fields with UpdateFromAuditEntryDTO and then commit.
 * DeleteRelatedAuditEntries removes the entries of the given rules in chunks.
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
    public class PermittedDiagnosisRuleAuditEntryServices : AuditEntryServices, IPermittedDiagnosisRuleAuditEntryServices, IBasicOperationService<PermittedDiagnosisRuleAuditDTO>, IBasicOperationService<PermittedDiagnosisRuleAuditEntryDTO>
    {
        public PermittedDiagnosisRuleAuditEntryServices(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        #region IPermittedDiagnosisRuleAuditEntry and IBasicOperationService implementations

        /// <summary>
        /// The rule-level DTO is read-only here, so this and the other members of this region
        /// throw; writes go through the PermittedDiagnosisRuleAuditEntryDTO overloads.
        /// </summary>
        public bool Add(PermittedDiagnosisRuleAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PermittedDiagnosisRuleAuditEntryDTO>'s functions instead");
        }

        public bool Edit(PermittedDiagnosisRuleAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PermittedDiagnosisRuleAuditEntryDTO>'s functions instead");
        }

        public bool Edit(IEnumerable<PermittedDiagnosisRuleAuditDTO> instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PermittedDiagnosisRuleAuditEntryDTO>'s functions instead");
        }

        public IQueryable<PermittedDiagnosisRuleAuditDTO> GetAll()
        {
            // Each audit entry is mapped to its PermittedDiagnosis, and Distinct makes a rule with
            // several entries appear once; ProjectTo builds the DTO inside the query rather than
            // in memory.
            return _context.GetRepository<PermittedDiagnosisRuleAuditEntry>()
                .GetAll(true)
                .Select(x => x.PermittedDiagnosis)
                .Distinct()
                .ProjectTo<PermittedDiagnosisRuleAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(PermittedDiagnosisRuleAuditDTO entity, out List<string> messages, out Expression<Func<PermittedDiagnosisRuleAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PermittedDiagnosisRuleAuditEntryDTO>'s functions instead");
        }

        public bool Validate<TProperty>(Expression<Func<PermittedDiagnosisRuleAuditDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<PermittedDiagnosisRuleAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<PermittedDiagnosisRuleAuditEntryDTO>'s functions instead");
        }

        #endregion

        #region IBasicOperationService implementations

        public bool Add(PermittedDiagnosisRuleAuditEntryDTO instance)
        {
            // Validation messages are discarded, so a caller only sees false and nothing is
            // inserted.
            if (!Validate(instance, out _, out _))
                return false;
            var change = new PermittedDiagnosisRuleAuditEntry();
            UpdateFromAuditEntryDTO(instance, ref change);
            _context.Insert(change);
            _context.Commit(true);
            return true;
        }

        public bool Edit(PermittedDiagnosisRuleAuditEntryDTO instance)
        {
            if (!Validate(instance, out _, out _))
                return false;
            // The stored entry is loaded by id and changed in place; a missing id returns false.
            var change = _context.GetRepository<PermittedDiagnosisRuleAuditEntry>().GetById(instance.Id);
            if (change == null)
                return false;
            UpdateFromAuditEntryDTO(instance, ref change);
            _context.Commit(true);
            return true;
        }

        /// <summary>
        /// Invalid items are silently dropped, and false is returned only when no item is valid; a
        /// valid item whose id has no stored entry is skipped, and the method still returns true.
        /// </summary>
        public bool Edit(IEnumerable<PermittedDiagnosisRuleAuditEntryDTO> instance)
        {
            var validInstances = instance.Where(x => Validate(x, out _, out _)).ToList();
            if (!validInstances.Any())
                return false;
            var ids = validInstances.Select(x => x.Id).ToList();
            // The ids are queried group by group with Split, so no single GetById call receives
            // the whole list.
            foreach (var chunkIds in ids.Split(1000))
            {
                var dtosChunk = _context.GetRepository<PermittedDiagnosisRuleAuditEntry>().GetById(chunkIds.ToList(), false, 1000);
                foreach (var range in dtosChunk.ToList())
                {
                    // SingleOrDefault throws InvalidOperationException if two valid DTOs in the
                    // input share the same Id.
                    var dto = validInstances.SingleOrDefault(x => x.Id == range.Id);
                    if (dto != null)
                    {
                        // The foreach variable cannot be passed by ref, so it is copied to a local
                        // first.
                        var entry = range;
                        UpdateFromAuditEntryDTO(dto, ref entry);
                    }
                }
            }
            // There is one commit after all chunks are processed, so every change made across the
            // chunks is saved in that single call.
            _context.Commit(true);
            return true;
        }

        /// <summary>
        /// This is implemented explicitly because the public GetAll above has the same parameter
        /// list and differs only in return type.
        /// </summary>
        IQueryable<PermittedDiagnosisRuleAuditEntryDTO> IBasicOperationService<PermittedDiagnosisRuleAuditEntryDTO>.GetAll()
        {
            return _context.GetRepository<PermittedDiagnosisRuleAuditEntry>().GetAll(true).ProjectTo<PermittedDiagnosisRuleAuditEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(PermittedDiagnosisRuleAuditEntryDTO entity, out List<string> messages, out Expression<Func<PermittedDiagnosisRuleAuditEntryDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<PermittedDiagnosisRuleAuditEntryDTO>();
            return validator.Validate(_context.GetRepository<PermittedDiagnosisRuleAuditEntry>(), entity, out messages, out duplicateExpression);
        }

        /// <summary>
        /// Validation of a single property always succeeds, with no messages and a duplicate
        /// expression that matches nothing.
        /// </summary>
        public bool Validate<TProperty>(Expression<Func<PermittedDiagnosisRuleAuditEntryDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<PermittedDiagnosisRuleAuditEntryDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        /// <summary>
        /// These ids are rule ids matched against PermittedDiagnosisId, not entry ids. Each chunk
        /// runs its own bulk delete, and no Commit is called here.
        /// </summary>
        public void DeleteRelatedAuditEntries(IEnumerable<int> ids)
        {
            foreach (var chunkIds in ids.Split(1000))
            {
                _context.BulkDeleteMultiple(_context.GetRepository<PermittedDiagnosisRuleAuditEntry>().GetAll(false).Where(x => chunkIds.Contains(x.PermittedDiagnosisId)));
            }
        }

        /// <summary>
        /// Exactly six fields are copied, and Id is not among them, so an entry loaded in Edit
        /// keeps its stored key.
        /// </summary>
        private void UpdateFromAuditEntryDTO(PermittedDiagnosisRuleAuditEntryDTO dto, ref PermittedDiagnosisRuleAuditEntry change)
        {
            change.PermittedDiagnosisId = dto.PermittedDiagnosisId;
            change.Comments = dto.Comments;
            change.DateTime = dto.DateTime;
            change.UserName = dto.UserName;
            change.Type = dto.Type;
            change.LogType = dto.LogType;
        }

        #endregion
    }
}
