/*
 * Reads and writes alpha micro clinical range records through one EfUnitOfWork that is created
 * from a connection string and shared by every method in the class. Add and both Edit overloads
 * pass each DTO through Validate, copy its fields onto an entity with UpdateEntityFromDTO, and
 * then commit. Queries come back as deferred DTO projections. A static helper picks the newest
 * range in effect today whose result text matches, and two methods read or overwrite one record's
 * report comment. Dispose ends the shared unit of work, so every other call must come before it.
 */
using System;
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
    public class ClinicalRangeAlphaMicroServices : IClinicalRangeAlphaMicroServices, IDisposable
    {
        /// <summary>
        /// Every query and command goes through this unit of work. Entities loaded through it by
        /// Edit or UpdateReportComment are the ones its Commit saves.
        /// </summary>
        private readonly EfUnitOfWork _context;
        public ClinicalRangeAlphaMicroServices(string connectionString, SqlConfiguration configuration)
        {
            // Each service instance opens its own unit of work, so two instances do not share
            // tracked entities.
            _context = new EfUnitOfWork(connectionString);
        }

        #region IService

        #region Commands

        #region Add
        public bool Add(ClinicalRangeAlphaMicroDTO instance)
        {
            // Only the pass or fail result decides the outcome. A failing DTO returns false before
            // any entity is created or inserted.
            if (!Validate(instance, out var errors, out var duplicateExpression))
            {
                return false;
            }

            var entity = new ClinicalRangeAlphaMicro();
            // The seven copied fields do not include Id, so a new record's key is not taken from
            // the DTO.
            UpdateEntityFromDTO(instance, ref entity);

            _context.Insert(entity);
            return _context.Commit(true);
        }
        #endregion

        #region Edit
        public bool Edit(ClinicalRangeAlphaMicroDTO instance)
        {
            if (!Validate(instance, out var errors, out var duplicateExpression))
            {
                return false;
            }

            var entity = _context
                .GetRepository<ClinicalRangeAlphaMicro>()
                .GetById(instance.Id);

            UpdateEntityFromDTO(instance, ref entity);

            // If the copy left the entity unchanged, this returns true without committing;
            // otherwise it returns Commit's result. For example, saving a DTO identical to the
            // stored row gives true and writes nothing.
            return !_context.HasChanged(entity) || _context.Commit(true);
        }

        public bool Edit(IEnumerable<ClinicalRangeAlphaMicroDTO> instance)
        {
            // Invalid DTOs are dropped rather than failing the batch, so the valid items in a
            // mixed list are still updated.
            var allowInsert = instance
                .Where(x => Validate(x, out var errors, out var duplicateExpression))
                .ToList();

            var success = false;

            // Empty input, or input where every item fails validation, returns false with no
            // lookup or commit.
            if (!allowInsert.Any())
            {
                return false;
            }

            // The valid ids go to EnumerableHelper.Split with a size of 1000, and each resulting
            // group is fetched by its own GetById call. The loop below therefore sees only the
            // entities those lookups return.
            var entities = EnumerableHelper.Split(allowInsert
                            .Select(x => x.Id).ToList()
                            , 1000)
                .SelectMany(chunkIds => _context.GetRepository<ClinicalRangeAlphaMicro>()
                    .GetById(chunkIds, false, 1000)
                    .ToList());

            foreach (var item in entities)
            {
                var range = item;
                // Each Id must appear once among the valid DTOs, because SingleOrDefault throws
                // when more than one element matches.
                var dto = allowInsert.SingleOrDefault(x => x.Id == range.Id);
                if (dto == null)
                {
                    continue;
                }
                UpdateEntityFromDTO(dto, ref range);
                // The flag only records whether at least one entity changed. After it turns true,
                // the remaining entities are still updated but no longer checked.
                if (!success && _context.HasChanged(range))
                {
                    success = true;
                }
            }

            // This follows the same rule as the single Edit: true with no commit when nothing
            // changed, otherwise Commit's result. For example, three valid DTOs where only one
            // differs from its row lead to a single commit.
            return !success || _context.Commit(true);
        }

        #endregion

        #endregion


        #region Queries

        /// <summary>
        /// Gets a query for all available "items".
        /// </summary>
        /// <returns></returns>
        public IQueryable<ClinicalRangeAlphaMicroDTO> GetAll()
        {
            // Nothing runs until the caller enumerates the query, and ProjectTo turns the DTO
            // mapping into the query's select.
            return _context
                .GetRepository<ClinicalRangeAlphaMicro>()
                .GetAll(false)
                .ProjectTo<ClinicalRangeAlphaMicroDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Validates an entity; determines if it is valid to be inserted or updated.
        /// Returns duplicateExpression, messages, and isValid.
        /// Duplicate expression is a filter that selects all entities duplicates to the entity param.
        /// Messages is a list of validation violation messages.
        /// isValid is true if successfully validated OR false otherwise.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="messages"></param>
        /// <param name="duplicateExpression"></param>
        /// <returns></returns>
        public bool Validate(ClinicalRangeAlphaMicroDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<ClinicalRangeAlphaMicroDTO, bool>> duplicateExpression)
        {
            // A new Validator is built for each call, so no validation state carries over between
            // the DTOs of a batch.
            var validator = new Validator<ClinicalRangeAlphaMicroDTO>();
            return validator.Validate(_context.GetRepository<ClinicalRangeAlphaMicro>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(
            global::System.Linq.Expressions.Expression<Func<ClinicalRangeAlphaMicroDTO, TProperty>> fieldSelector,
            TProperty propertyValue,
            out List<string> messages,
            out global::System.Linq.Expressions.Expression<Func<ClinicalRangeAlphaMicroDTO, bool>> duplicateExpression)
        {
            // This field-level overload checks nothing. It always reports valid, with no messages
            // and a duplicate filter that matches no item.
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        /// <summary>
        /// Gets a query for all "items" that are active.
        /// </summary>
        /// <returns></returns>
        public IQueryable<ClinicalRangeAlphaMicroDTO> GetActives()
        {
            return _context
                .GetRepository<ClinicalRangeAlphaMicro>()
                .GetActives()
                .ProjectTo<ClinicalRangeAlphaMicroDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        #endregion

        #endregion

        public void Dispose()
        {
            // Queries returned by GetAll or GetActives must be enumerated before this ends the
            // shared unit of work.
            _context?.Dispose();
        }

        /// <summary>
        /// Gets the best ClinicalRangeAlpha INSIDE the given rules from a list.
        /// </summary>
        /// <param name="clinicalRanges">The clinical ranges.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public static ClinicalRangeAlphaMicroDTO GetBestAlphaClinicalRange(List<ClinicalRangeAlphaMicroDTO> clinicalRanges, string result)
        {
            // Keeps only active ranges already in effect and orders them newest first.
            // EffectiveDate is compared with today's midnight, so a range dated later today is
            // excluded.
            var allRanges = clinicalRanges.Where(c => c.EffectiveDate <= DateTime.Today && c.Active)
                .OrderByDescending(x => x.EffectiveDate);
            // Takes the first exact, case-sensitive match on Result, so the most recent range in
            // effect wins, or null if none matches. For example, matches effective yesterday and
            // last month give yesterday's.
            var bestRange = allRanges.FirstOrDefault(ca => ca.Result == result);

            return bestRange;
        }

        public string GetReportCommentById(int rangeId)
        {
            var bestRange = _context.GetRepository<ClinicalRangeAlphaMicro>().GetById(rangeId);

            // The lookup result is dereferenced directly, so rangeId must name an existing record.
            return bestRange.ReportComment;
        }

        public void UpdateReportComment(int rangeId, string comment)
        {
            var bestRange = _context.GetRepository<ClinicalRangeAlphaMicro>().GetById(rangeId);

            // Only the comment changes on the tracked entity; the boolean from Commit is not
            // passed back to the caller.
            bestRange.ReportComment = comment;

            _context.Commit(true);
        }

        /// <summary>
        /// Updates the entity from DTO.
        /// </summary>
        /// <param name="dto">The dto.</param>
        /// <returns></returns>
        private void UpdateEntityFromDTO(ClinicalRangeAlphaMicroDTO dto, ref ClinicalRangeAlphaMicro entity)
        {
            entity.TestId = dto.TestId;
            entity.Result = dto.Result;
            entity.ReportComment = dto.ReportComment;
            entity.EffectiveDate = dto.EffectiveDate;
            entity.Flag = dto.Flag;
            entity.Active = dto.Active;
            entity.ReferenceRange = dto.ReferenceRange;
        }
    }
}
