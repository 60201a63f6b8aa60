/*
 * Keeps audit entries for standing orders through the _context inherited from AuditEntryServices,
 * under two IBasicOperationService contracts. An entry DTO is checked by Validator, its fields are
 * copied onto a StandingOrderAuditEntry by UpdateFromStandingOrderAuditEntryDTO, and the entity is
 * inserted or changed before Commit. The StandingOrderAuditDTO contract is read-only: its GetAll
 * lists the distinct standing orders that have entries, and its other members throw
 * InvalidOperationException. Batch edits and deletes work through id lists in chunks from
 * Split(1_000).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class StandingOrderAuditEntryServices : AuditEntryServices, IStandingOrderAuditEntryServices, MIVITIX.Core.BusinessLogic.Interfaces.IBasicOperationService<StandingOrderAuditEntryDTO>, MIVITIX.Core.BusinessLogic.Interfaces.IBasicOperationService<StandingOrderAuditDTO>
    {
        /// <summary>
        /// Passes both arguments to AuditEntryServices, which supplies the _context used by every
        /// method here.
        /// </summary>
        public StandingOrderAuditEntryServices(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        #region IBasicOperationService<StandingOrderAuditDTO> Members
        /// <summary>
        /// Writes and validation for StandingOrderAuditDTO are refused by throwing rather than by
        /// returning false.
        /// </summary>
        public bool Add(StandingOrderAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<StandingOrderAuditEntryDTO>'s functions instead");
        }

        public bool Edit(StandingOrderAuditDTO instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<StandingOrderAuditEntryDTO>'s functions instead");
        }

        public bool Edit(IEnumerable<StandingOrderAuditDTO> instance)
        {
            throw new InvalidOperationException("Use IBasicOperationService<StandingOrderAuditEntryDTO>'s functions instead");
        }

        /// <summary>
        /// Implemented explicitly because the public GetAll for entry DTOs has the same parameter
        /// list, and C# cannot overload on return type alone; it is reached only through an
        /// IBasicOperationService&lt;StandingOrderAuditDTO&gt; reference.
        /// </summary>
        IQueryable<StandingOrderAuditDTO> MIVITIX.Core.BusinessLogic.Interfaces.IBasicOperationService<StandingOrderAuditDTO>.GetAll()
        {
            // A standing order comes back once however many entries point at it, and standing
            // orders with no entries are absent; nothing runs until the caller enumerates the
            // query.
            return _context.GetRepository<StandingOrderAuditEntry>().GetAll(noTracking: false).Select(x => x.StandingOrder).Distinct().ProjectTo<StandingOrderAuditDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(StandingOrderAuditDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<StandingOrderAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<StandingOrderAuditEntryDTO>'s functions instead");
        }

        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<Func<StandingOrderAuditDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<StandingOrderAuditDTO, bool>> duplicateExpression)
        {
            throw new InvalidOperationException("Use IBasicOperationService<StandingOrderAuditEntryDTO>'s functions instead");
        }
        #endregion

        #region IBasicOperationService<StandingOrderAuditEntryDTO> Members
        public bool Add(StandingOrderAuditEntryDTO instance)
        {
            // If validation fails, false is returned, nothing is inserted and the messages are not
            // passed back.
            if (!Validate(instance, out var messages, out _))
                return false;

            var child = new StandingOrderAuditEntry();
            UpdateFromStandingOrderAuditEntryDTO(instance, ref child);
            _context.Insert(child);
            // True is returned once Commit has run; Commit's own return value is not checked here.
            _context.Commit();
            return true;
        }

        /// <summary>
        /// Edit loads the stored row by id and changes it in place; a missing id returns false.
        /// </summary>
        public bool Edit(StandingOrderAuditEntryDTO instance)
        {
            if (!Validate(instance, out var messages, out _))
                return false;

            var child = _context.GetRepository<StandingOrderAuditEntry>().GetById(instance.Id);
            if (child == null)
                return false;
            UpdateFromStandingOrderAuditEntryDTO(instance, ref child);
            // No repository update call is made; Commit persists the fields changed on the loaded
            // entity.
            _context.Commit();
            return true;
        }

        public bool Edit(IEnumerable<StandingOrderAuditEntryDTO> instance)
        {
            // Invalid DTOs are dropped without failing the batch; empty input, or input with no
            // valid DTO, returns false and loads nothing.
            var validDtos = instance.Where(x => Validate(x, out _, out _)).ToList();
            if (!validDtos.Any()) return false;

            var ids = validDtos.Select(x => x.Id).ToList();
            // Ids are fetched one Split(1_000) chunk at a time rather than in a single GetById
            // call; an id with no stored row yields no entity and is skipped.
            foreach (var item in ids.Split(1_000).SelectMany(chunkIds =>
                         _context.GetRepository<StandingOrderAuditEntry>().GetById(chunkIds).ToList()))
            {
                // A foreach iteration variable is read-only and cannot be passed by ref, so it is
                // copied into a local first.
                var range = item;
                // SingleOrDefault throws InvalidOperationException if two valid DTOs carry the
                // same Id, which stops the batch before Commit.
                var dto = validDtos.SingleOrDefault(x => x.Id == range.Id);
                if (dto != null) UpdateFromStandingOrderAuditEntryDTO(dto, ref range);
            }

            _context.Commit();
            // True is returned even when none of the ids matched a stored row.
            return true;
        }

        public IQueryable<StandingOrderAuditEntryDTO> GetAll()
        {
            return _context.GetRepository<StandingOrderAuditEntry>().GetAll(noTracking: false).ProjectTo<StandingOrderAuditEntryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Checked against the StandingOrderAuditEntry repository.
        /// </summary>
        public bool Validate(StandingOrderAuditEntryDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<StandingOrderAuditEntryDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<StandingOrderAuditEntryDTO>();
            return validator.Validate(_context.GetRepository<StandingOrderAuditEntry>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<Func<StandingOrderAuditEntryDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<StandingOrderAuditEntryDTO, bool>> duplicateExpression)
        {
            // Any single field value is accepted: there are no messages, and the duplicate
            // expression never matches.
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }
        #endregion

        /// <summary>
        /// Delete all standing order related audit entries by standing order ids
        /// </summary>
        public void DeleteStandingOrderRelatedAuditEntries(List<int> standingOrderIds)
        {
            // An empty list runs no iteration and deletes nothing; each chunk is removed by one
            // BulkDeleteMultiple call on the entries whose StandingOrderId is in it, and this
            // method calls no Commit.
            foreach (var chunkIds in standingOrderIds.Split(1_000))
            {
                _context.BulkDeleteMultiple(_context.GetRepository<StandingOrderAuditEntry>().GetAll(noTracking: false).Where(x => chunkIds.Contains(x.StandingOrderId)));
            }
        }

        #region Private methods
        /// <summary>
        /// Copies six fields and leaves Id alone, so Edit cannot move an entry to another id; the
        /// ref reference itself is never reassigned.
        /// </summary>
        private void UpdateFromStandingOrderAuditEntryDTO(StandingOrderAuditEntryDTO dto, ref StandingOrderAuditEntry change)
        {
            change.StandingOrderId = dto.StandingOrderId;
            change.Comments = dto.Comments;
            change.DateTime = dto.DateTime;
            change.UserName = dto.UserName;
            change.Type = dto.Type;
            change.LogType = dto.LogType;
        }
        #endregion
    }
}
