/*
 * Manages alpha clinical range records through one EfUnitOfWork that each service instance creates
 * and every method shares. Queries return deferred DTO projections. The best-range lookup runs
 * either against the database for one test or over a list already in memory. Add and both Edit
 * overloads validate each DTO, copy its fields onto an entity with UpdateEntityFromDTO, and
 * commit, while the comment methods read or overwrite one record by id. Dispose ends the shared
 * context, so returned queries must be enumerated before it.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges
{
    public class ClinicalRangeAlphaService : IClinicalRangeAlphaService
    {
        /// <summary>
        /// Entities that Edit or UpdateReportComment load through this unit of work are the ones
        /// its Commit saves.
        /// </summary>
        private readonly EfUnitOfWork _context;
        public ClinicalRangeAlphaService(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        #region IService

        #region Queries

        public IQueryable<ClinicalRangeAlphaDTO> GetAll()
        {
            // ProjectTo puts the DTO mapping into the query itself, and execution waits until the
            // caller enumerates the result.
            return _context
                .GetRepository<ClinicalRangeAlpha>()
                .GetAll(false)
                .ProjectTo<ClinicalRangeAlphaDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<ClinicalRangeAlphaDTO> GetActives()
        {
            return _context
                .GetRepository<ClinicalRangeAlpha>()
                .GetActives()
                .ProjectTo<ClinicalRangeAlphaDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public ClinicalRangeAlphaDTO GetBestAlphaClinicalRange(int testId, string result)
        {
            // Filters the active rows to one test and to EffectiveDate at or before the current
            // time, including the time of day, then takes the newest exact Result match. The
            // single chosen entity is then mapped to a DTO.
            return DataAccessMapper.Instance.Mapper.Map<ClinicalRangeAlpha, ClinicalRangeAlphaDTO>(
                _context.GetRepository<ClinicalRangeAlpha>().GetActives().Where(ca => ca.TestId == testId && ca.EffectiveDate <= global::System.DateTime.Now).OrderByDescending(x => x.EffectiveDate)
                    .FirstOrDefault(ca => ca.Result == result)
                );
        }

        /// <summary>
        /// Gets the best ClinicalRangeAlpha INSIDE the given rules from a list.
        /// </summary>
        /// <param name="clinicalRanges">The clinical ranges.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public static ClinicalRangeAlphaDTO GetBestAlphaClinicalRange(IEnumerable<ClinicalRangeAlphaDTO> clinicalRanges,
            string result)
        {
            // Unlike the database lookup, this overload does not filter by test, and it compares
            // dates with today's midnight. A range dated later today is therefore left out here,
            // although the database lookup can include it.
            var allRanges = clinicalRanges.Where(c => c.EffectiveDate <= global::System.DateTime.Today && c.Active)
                .OrderByDescending(x => x.EffectiveDate);
            // Ordering newest first means the first exact match is the most recent range in
            // effect, and the result is null when nothing matches.
            var bestRange = allRanges.FirstOrDefault(ca => ca.Result == result);

            return bestRange;
        }

        public string GetReportCommentById(int rangeId)
        {
            var bestRange = _context.GetRepository<ClinicalRangeAlpha>().GetById(rangeId);

            // The loaded record is used without a check, so rangeId must refer to an existing row.
            return bestRange.ReportComment;
        }

        public void UpdateReportComment(int rangeId, string comment)
        {
            var bestRange = _context.GetRepository<ClinicalRangeAlpha>().GetById(rangeId);

            // Overwrites only the comment on the tracked entity and commits without returning
            // Commit's result.
            bestRange.ReportComment = comment;

            _context.Commit(true);
        }

        #endregion

        #region Commands

        #region Add

        public bool Add(ClinicalRangeAlphaDTO instance)
        {
            // A DTO that fails validation returns false before any entity is built.
            if (!Validate(instance, out var errors, out var duplicateExpression))
            {
                return false;
            }

            var entity = new ClinicalRangeAlpha();
            // Id is not among the copied fields, so the new record's key does not come from the
            // DTO.
            UpdateEntityFromDTO(instance, ref entity);

            _context.Insert(entity);
            return _context.Commit(true);
        }

        #endregion

        #region Edit

        public bool Edit(ClinicalRangeAlphaDTO instance)
        {
            if (!Validate(instance, out var errors, out var duplicateExpression))
            {
                return false;
            }

            var entity = _context
                .GetRepository<ClinicalRangeAlpha>()
                .GetById(instance.Id);
            UpdateEntityFromDTO(instance, ref entity);

            // Returns true without a commit when nothing differs from the stored row; otherwise it
            // returns Commit's result.
            return !_context.HasChanged(entity) || _context.Commit(true);
        }

        public bool Edit(IEnumerable<ClinicalRangeAlphaDTO> instance)
        {
            // Items that fail validation are skipped, so the rest of the batch can still be saved.
            var allowInsert = instance
                .Where(x => Validate(x, out var errors, out var duplicateExpression))
                .ToList();

            var success = false;

            // Returns false when no item is left to update, including for empty input.
            if (!allowInsert.Any())
            {
                return false;
            }
            
            // Ids are split into groups of 1000 and each group is loaded with a separate GetById
            // call.
            var entities = EnumerableHelper.Split(allowInsert
                            .Select(x => x.Id).ToList()
                            , 1000)
                .SelectMany(chunkIds => _context.GetRepository<ClinicalRangeAlpha>()
                    .GetById(chunkIds, false, 1000)
                    .ToList());

            foreach (var item in entities)
            {
                var range = item;
                // Duplicate Ids among the valid DTOs make SingleOrDefault throw, so each Id may
                // appear only once.
                var dto = allowInsert.SingleOrDefault(x => x.Id == range.Id);
                if (dto == null)
                {
                    continue;
                }
                UpdateEntityFromDTO(dto, ref range);
                // Once one change is seen, later entities are still updated but no longer checked.
                if (!success && _context.HasChanged(range))
                {
                    success = true;
                }
            }

            // Commits only when at least one entity changed. For example, a batch where every DTO
            // matches its stored row returns true without a commit.
            return !success || _context.Commit(true);
        }

        #endregion

        #endregion

        public bool Validate(ClinicalRangeAlphaDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<ClinicalRangeAlphaDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<ClinicalRangeAlphaDTO>();
            // Each call builds a fresh Validator and passes the repository along with the DTO.
            return validator
                .Validate(_context.GetRepository<ClinicalRangeAlpha>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(
            global::System.Linq.Expressions.Expression<global::System.Func<ClinicalRangeAlphaDTO, TProperty>> fieldSelector,
            TProperty propertyValue, out List<string> messages,
            out global::System.Linq.Expressions.Expression<global::System.Func<ClinicalRangeAlphaDTO, bool>> duplicateExpression)
        {
            // This per-field overload always returns valid, with an empty message list and a
            // duplicate filter that matches nothing.
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        /// <summary>
        /// Updates the entity from DTO.
        /// </summary>
        /// <param name="dto">The dto.</param>
        /// <returns></returns>
        private void UpdateEntityFromDTO(ClinicalRangeAlphaDTO dto, ref ClinicalRangeAlpha entity)
        {
            // These seven fields, which leave out Id, define what Add stores and what Edit can
            // change.
            entity.TestId = dto.TestId;
            entity.Result = dto.Result;
            entity.ReportComment = dto.ReportComment;
            entity.EffectiveDate = dto.EffectiveDate;
            entity.Flag = dto.Flag;
            entity.Active = dto.Active;
            entity.ReferenceRange = dto.ReferenceRange;
        }

        #endregion

        public void Dispose()
        {
            // Returned queries must already have been enumerated, because this ends the shared
            // unit of work.
            _context?.Dispose();
        }
    }
}
