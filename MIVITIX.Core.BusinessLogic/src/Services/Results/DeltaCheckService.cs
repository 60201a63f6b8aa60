/*
 * Maintains delta-check rules, each of which flags a test result that moved past a threshold from
 * an earlier result within a window of days, and evaluates them. The read methods return
 * AutoMapper projections that are executed later by the caller. Add and Edit validate against a
 * composite unique constraint, copy the DTO's fields onto an entity and commit only when something
 * is inserted or changed. Match is static and uses no service state.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.BusinessLogic.Services.Results
{
    public class DeltaCheckService : IDeltaCheckService
    {
        /// <summary>
        /// Kept as the concrete type because Dispose casts it to DbContext.
        /// </summary>
        private readonly EfUnitOfWork _context;

        public DeltaCheckService(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public IQueryable<DeltaCheckDTO> GetAll()
        {
            return _context.GetRepository<DeltaCheck>().GetAll(false).ProjectTo<DeltaCheckDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<DeltaCheckDTO> GetActives()
        {
            return _context.GetRepository<DeltaCheck>().GetActives().ProjectTo<DeltaCheckDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IEnumerable<DeltaCheckDTO> GetByTest(int testId)
        {
            // The query is deferred even though it is typed as IEnumerable; it runs when
            // enumerated, so the service must not be disposed before then.
            return _context.GetRepository<DeltaCheck>().GetAll(false).Where(x => x.TestId == testId).ProjectTo<DeltaCheckDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public string GetCommentById(int deltaId)
        {
            return _context.GetRepository<DeltaCheck>().GetById(deltaId).AlertMessage;
        }

        public void UpdateCommentById(int deltaId, string comment, string plainTextComment)
        {
            // Set-based update of the two alert columns only, for the row with this id.
            _context.Update<DeltaCheck>(x => x.Id == deltaId, result => new DeltaCheck { AlertMessage = comment, AlertMessagePlainText = plainTextComment });
        }

        /// <summary>
        /// Example: Days 7, previous order 5 days before the current one, IsPercent with DeltaValue
        /// 20 and previous 50 gives a delta of 10. With IsMore, current 61 matches (51 &gt; 50) but
        /// 60 does not, because the comparison is strict. Without IsMore, current 39 matches (49
        /// &lt; 50).
        /// </summary>
        public static bool Match(DeltaCheckDTO delta, decimal currentResult, DateTime currentOrderCreationDate, decimal previousResult, DateTime previousOrderCreationDate)
        {
            // The window is symmetric around the current order date and its bounds are inclusive,
            // so a previous order dated after the current one also qualifies.
            var floor = currentOrderCreationDate.Subtract(new TimeSpan(delta.Days, 0, 0, 0));
            var roof = currentOrderCreationDate.Add(new TimeSpan(delta.Days, 0, 0, 0));

            if (previousOrderCreationDate < floor || previousOrderCreationDate > roof)
            {
                return false;
            }

            // A percent delta is taken from the previous result, not the current one.
            var percentedDelta = delta.IsPercent ? previousResult * (delta.DeltaValue / 100) : delta.DeltaValue;

            return delta.IsMore ? (currentResult - percentedDelta) > previousResult : (currentResult + percentedDelta) < previousResult;
        }

        #region IBasicOperationService<DeltaCheckDTO>

        public bool Add(DeltaCheckDTO instance)
        {
            // Validation messages are discarded; the caller sees only false.
            if (!Validate(instance, out var messages, out var dup))
            {
                return false;
            }
            var entity = new DeltaCheck();
            UpdateEntityFromDTO(instance, ref entity);

            _context.Insert(entity);

            // The result is the commit's outcome.
            return _context.Commit(true);
        }

        public bool Edit(DeltaCheckDTO instance)
        {
            if (!Validate(instance, out var messages, out var dup))
            {
                return false;
            }
            var dbValue = _context.GetRepository<DeltaCheck>().GetById(instance.Id);
            UpdateEntityFromDTO(instance, ref dbValue);

            // Returns true without committing when the copy changed nothing on the tracked entity.
            return !_context.HasChanged(dbValue) || _context.Commit(true);
        }

        public bool Edit(IEnumerable<DeltaCheckDTO> instance)
        {
            // Invalid DTOs are skipped silently; the method returns false only when none of them
            // is valid.
            var validInstance = instance.Where(x => Validate(x, out _, out _));
            var requiredUpdate = false;
            if (!validInstance.Any())
            {
                return false;
            }

            // Ids are fetched in chunks of 1000, and all changes share the single commit at the
            // end.
            foreach (var d in validInstance.Select(x => x.Id).Split(1000).SelectMany(chunkIds => _context.GetRepository<DeltaCheck>().GetById(chunkIds, false, 1000)).ToList())
            {
                var delta = d;
                // SingleOrDefault throws if two DTOs share an id.
                var dto = validInstance.SingleOrDefault(x => x.Id == delta.Id);
                if (dto == null)
                {
                    continue;
                }

                UpdateEntityFromDTO(dto, ref delta);
                // Once a change has been seen, HasChanged is no longer called for the remaining
                // entities.
                if (!requiredUpdate && _context.HasChanged(delta))
                {
                    requiredUpdate = true;
                }
            }

            return !requiredUpdate || _context.Commit(true);
        }

        public bool Validate(DeltaCheckDTO entity, out List<string> messages, out Expression<Func<DeltaCheckDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<DeltaCheckDTO>();
            // Two rules duplicate each other when all six fields match; the alert text and Active
            // are not part of the key.
            validator.AddCompositeUniqueConstraint(q =>
            {
                q.AddFieldConstraint(t => t.TestId)
                    .AddFieldConstraint(t => t.DeltaValue)
                    .AddFieldConstraint(t => t.IsPercent)
                    .AddFieldConstraint(t => t.IsMore)
                    .AddFieldConstraint(t => t.Days)
                    .AddFieldConstraint(t => t.EffectiveDate);
            });
            return validator.Validate(_context.GetRepository<DeltaCheck>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(Expression<Func<DeltaCheckDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages,
            out Expression<Func<DeltaCheckDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;

            return true;
        }

        #endregion IBasicOperationService<DeltaCheckDTO>

        /// <summary>
        /// Id is not copied, so an edited entity keeps the key it was loaded with.
        /// </summary>
        private void UpdateEntityFromDTO(DeltaCheckDTO dto, ref DeltaCheck entity)
        {
            entity.TestId = dto.TestId;
            entity.AlertMessage = dto.AlertMessage;
            entity.AlertMessagePlainText = dto.AlertMessagePlainText;
            entity.EffectiveDate = dto.EffectiveDate;
            entity.IsPercent = dto.IsPercent;
            entity.DeltaValue = dto.DeltaValue;
            entity.IsMore = dto.IsMore;
            entity.Days = dto.Days;
            entity.Active = dto.Active;
        }

        public void Dispose()
        {
            ((global::System.Data.Entity.DbContext)_context)?.Dispose();
        }
    }
}
