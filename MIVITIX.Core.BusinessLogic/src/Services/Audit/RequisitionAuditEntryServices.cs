/*
 * Stores and reads audit entries tied to requisitions through the inherited _context repository,
 * which every method here uses. The class implements the basic-operation interface twice. The
 * entry DTO version does the real work: it validates with Validator before each Add or Edit,
 * copies DTO fields onto the entity in UpdateFromRequisitionAuditEntryDTO, then commits. The
 * requisition-level DTO version only supports reading and throws on every write or validation
 * call. Deletion goes by requisition id and runs over groups of ids.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class RequisitionAuditEntryServices : AuditEntryServices, IRequisitionAuditEntryServices, IBasicOperationService<RequisitionAuditEntryDTO>, IBasicOperationService<RequisitionAuditDTO>
    {
        public RequisitionAuditEntryServices(string connectionString, SqlConfiguration configuration) :
            base(connectionString, configuration)
        {
        }

        #region IBasicOperationService

        public bool Add(RequisitionAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<RequisitionAuditEntryDTO>'s functions instead");
        }

        public bool Edit(RequisitionAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<RequisitionAuditEntryDTO>'s functions instead");
        }

        public bool Edit(IEnumerable<RequisitionAuditDTO> instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<RequisitionAuditEntryDTO>'s functions instead");
        }

        /// <summary>
        /// This has to be an explicit implementation because it differs from the entry GetAll only
        /// in return type. Each audit entry is mapped to its requisition and Distinct is applied,
        /// so every requisition with at least one audit entry appears once.
        /// </summary>
        IQueryable<RequisitionAuditDTO> IBasicOperationService<RequisitionAuditDTO>.GetAll()
        {
            return _context.GetRepository<RequisitionAuditEntry>().
                GetAll(false).
                Select(x => x.Requisition).
                Distinct().
                ProjectTo<RequisitionAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(RequisitionAuditDTO entity, out List<string> messages, out Expression<Func<RequisitionAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<RequisitionAuditEntryDTO>'s functions instead");
        }

        public bool Validate<TProperty>(Expression<Func<RequisitionAuditDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages,
            out Expression<Func<RequisitionAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<RequisitionAuditEntryDTO>'s functions instead");
        }

        #endregion

        #region IRequisitionAuditEntryServices

        public bool Add(RequisitionAuditEntryDTO instance)
        {
            // Validation messages are discarded, so a caller only gets false with no reason;
            // nothing is inserted in that case.
            if(!Validate(instance, out List<string> messages, out Expression<Func<RequisitionAuditEntryDTO, bool>> duplicateExpression))
                return false;

            var entity = new RequisitionAuditEntry();

            UpdateFromRequisitionAuditEntryDTO(instance, ref entity);
            _context.Insert(entity);
            // Each Add commits on its own, so every call is a separate save.
            _context.Commit();
            return true;
        }

        public bool Edit(RequisitionAuditEntryDTO instance)
        {
            if (!Validate(instance, out List<string> messages, out Expression<Func<RequisitionAuditEntryDTO, bool>> duplicateExpression))
                return false;

            // The existing row is loaded by id and updated in place; a missing id returns false.
            var entity = _context.GetRepository<RequisitionAuditEntry>().GetById(instance.Id);
            if (entity == null)
                return false;

            UpdateFromRequisitionAuditEntryDTO(instance, ref entity);
            _context.Commit();
            return true;
        }

        public bool Edit(IEnumerable<RequisitionAuditEntryDTO> instance)
        {
            // Invalid entries are dropped silently instead of failing the batch. The method
            // returns true if at least one entry passes, and false for empty input or when all
            // fail.
            var validInstances = instance.Where(x => Validate(x, out List<string> messages, out Expression<Func<RequisitionAuditEntryDTO, bool>> duplicateExpression)).ToList();

            if (!validInstances.Any())
                return false;

            var ids = validInstances.Select(x => x.Id).ToList();

            // The ids are passed through Split(1000) and each group is loaded with its own GetById
            // call; ids with no stored row produce no entity and are skipped.
            foreach (var entry in ids.Split(1000).SelectMany(chunkIds => _context.GetRepository<RequisitionAuditEntry>().GetById(chunkIds, false, 1000).ToList()))
            {
                // A foreach iteration variable is read-only and cannot be passed by ref, so the
                // entity is copied to a local first.
                var range = entry;
                // SingleOrDefault throws if two valid DTOs carry the same Id.
                var known = validInstances.SingleOrDefault(x => x.Id == range.Id);
                if (known != null)
                    UpdateFromRequisitionAuditEntryDTO(known, ref range);
            }

            // One commit saves the updates from every group together.
            _context.Commit();

            return true;
        }

        public IQueryable<RequisitionAuditEntryDTO> GetAll()
        {
            return _context.GetRepository<RequisitionAuditEntry>().
                GetAll(false).
                ProjectTo<RequisitionAuditEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(RequisitionAuditEntryDTO entity, out List<string> messages, out Expression<Func<RequisitionAuditEntryDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<RequisitionAuditEntryDTO>();

            return validator.Validate(_context.GetRepository<RequisitionAuditEntry>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(Expression<Func<RequisitionAuditEntryDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages,
            out Expression<Func<RequisitionAuditEntryDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            // Field-level validation does nothing: it accepts every value and returns a predicate
            // that matches no row, so no duplicate is ever reported.
            duplicateExpression = x => false;
            return true;
        }

        public void DeleteRequisitionRelatedAuditEntries(List<int> requisitionIds)
        {
            // Each group of requisition ids issues its own bulk delete of the matching audit
            // entries.
            foreach (var chunkIds in requisitionIds.Split(1000))
            {
                _context.BulkDeleteMultiple(_context.GetRepository<RequisitionAuditEntry>().
                    GetAll(false).
                    Where(x => chunkIds.Contains(x.RequisitionId)));
            }
        }

        #endregion

        /// <summary>
        /// Copies six fields; Id is never written, so an edited entity keeps its key and a new one
        /// keeps its default Id.
        /// </summary>
        private void UpdateFromRequisitionAuditEntryDTO(RequisitionAuditEntryDTO dto, ref RequisitionAuditEntry change)
        {
            change.RequisitionId = dto.RequisitionId;
            change.Comments = dto.Comments;
            change.DateTime = dto.DateTime;
            change.UserName = dto.UserName;
            change.Type = dto.Type;
            change.LogType = dto.LogType;
        }
    }
}
