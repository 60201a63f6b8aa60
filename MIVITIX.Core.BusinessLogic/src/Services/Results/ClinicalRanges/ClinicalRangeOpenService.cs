using AutoMapper.QueryableExtensions;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges
{
    public class ClinicalRangeOpenService : IClinicalRangeOpenService
    {
        private readonly EfUnitOfWork _context;

        /// <summary>
        /// Only the connection string is used; the configuration argument is ignored.
        /// </summary>
        public ClinicalRangeOpenService(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public IQueryable<ClinicalRangeOpenDTO> GetAll()
        {
            // Lazy loading is disabled so ProjectTo builds the DTO within the single SQL query.
            return _context
                .GetRepository<ClinicalRangeOpen>()
                .GetAll(noTracking: false)
                .ProjectTo<ClinicalRangeOpenDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<ClinicalRangeOpenDTO> GetActives()
        {
            return _context
                .GetRepository<ClinicalRangeOpen>()
                .GetActives()
                .ProjectTo<ClinicalRangeOpenDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Get clinical range with the SQL ordering capabilities instead of the lazy ToList + Linq ordering
        /// </summary>
        public ClinicalRangeOpenDTO GetBestOpenClinicalRange(int testId)
        {
            // Filtering and ordering run in SQL, so only the newest active range already in effect
            // is projected; null when none qualifies.
            return _context
                .GetRepository<ClinicalRangeOpen>()
                .GetAll(noTracking: false)
                .Where(cr => cr.TestId == testId && cr.EffectiveDate <= DateTime.Now && cr.Active)
                .OrderByDescending(c => c.EffectiveDate)
                .ProjectTo<ClinicalRangeOpenDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .FirstOrDefault();
        }

        /// <summary>
        /// Gets a clinical range from a collection, using the proper order by given criteria
        /// </summary>
        public static ClinicalRangeOpenDTO GetBestOpenClinicalRange(IEnumerable<ClinicalRangeOpenDTO> clinicalRanges)
        {
            // This overload compares against DateTime.Today, so a range dated later today is
            // skipped here but accepted by the query overload, which uses DateTime.Now.
            return clinicalRanges.
                Where(c => c.EffectiveDate <= DateTime.Today && c.Active)
                    .OrderByDescending(x => x.EffectiveDate)
                        .FirstOrDefault();
        }

        /// <summary>
        /// Updates a clinical range comment.
        /// </summary>
        /// <param name="rangeId">Clinical range ID to update.</param>
        /// <param name="comment">New comment to set in the clinical range.</param>
        /// <returns>Returns true if the comment has been changed; otherwise returns false.</returns>
        public bool UpdateCommentById(int rangeId, string comment)
            => _context.Update<ClinicalRangeOpen>(x => x.Id == rangeId, range => new ClinicalRangeOpen
            {
                ReportComment = comment,
            }) > 0;

        /// <summary>
        /// Gets a clinical range comment by its Id.
        /// </summary>
        /// <param name="rangeId">Clinical range ID to retrieve.</param>
        /// <returns>Valid comment.</returns>
        public string GetCommentById(int rangeId)
            => _context
                .GetRepository<ClinicalRangeOpen>()
                .GetById(rangeId)
                .ReportComment;

        /// <summary>
        /// Id is left untouched, so this can fill both new and tracked entities without changing
        /// their key.
        /// </summary>
        private void UpdateEntityFromDTO(ClinicalRangeOpenDTO dto, ref ClinicalRangeOpen entity)
        {
            entity.EffectiveDate = dto.EffectiveDate;
            entity.MeasuringUnitId = dto.MeasuringUnitId;
            entity.TestId = dto.TestId;
            entity.ReportComment = dto.ReportComment;
            entity.Active = dto.Active;
        }

        public bool Add(ClinicalRangeOpenDTO instance)
        {
            Expression<Func<ClinicalRangeOpenDTO, bool>> duplicateExpression;
            List<string> messages;

            if (!Validate(instance, out messages, out duplicateExpression))
            {
                return false;
            }

            // Id is not copied from the DTO; the new row's key comes from the database on insert.
            var entity = new ClinicalRangeOpen();
            UpdateEntityFromDTO(instance, ref entity);

            _context.Insert(entity);
            return _context.Commit();
        }

        public bool Edit(ClinicalRangeOpenDTO instance)
        {
            Expression<Func<ClinicalRangeOpenDTO, bool>> duplicateExpression;
            List<string> messages;

            if (!Validate(instance, out messages, out duplicateExpression))
            {
                return false;
            }

            // Validation runs before the lookup, so an Id with no stored row reaches
            // UpdateEntityFromDTO with whatever GetById returns.
            var entity = _context.GetRepository<ClinicalRangeOpen>().GetById(instance.Id);
            UpdateEntityFromDTO(instance, ref entity);
            // An unchanged entity counts as success without a database round trip; Commit runs
            // only when a tracked field actually differs.
            return !_context.HasChanged(entity) || _context.Commit();
        }

        public bool Edit(IEnumerable<ClinicalRangeOpenDTO> instance)
        {
            // Invalid items are silently dropped; the rest are still saved, and the method reports
            // false only when none pass validation.
            var validClinicalRanges = instance.Where(i =>
            {
                Expression<Func<ClinicalRangeOpenDTO, bool>> duplicateExpression;
                List<string> messages;
                return Validate(i, out messages, out duplicateExpression);
            })
                .ToList();

            var dirty = false;

            // Returning here means an empty input or an all-invalid batch both yield false.
            if (!validClinicalRanges.Any())
            {
                return false;
            }

            // Ids are fetched in chunks of 1000 so each query keeps its IN list bounded; rows are
            // materialized before the loop so their changes are tracked by the shared context.
            foreach (var item in validClinicalRanges
                .Select(dto => dto.Id)
                .Split(1000)
                .SelectMany(chunkIds => _context.GetRepository<ClinicalRangeOpen>().GetById(chunkIds, false, 1000))
                .ToList())
            {
                var range = item;
                // SingleOrDefault throws if two valid DTOs share an Id, so a batch must carry each
                // range at most once.
                var dto = validClinicalRanges.SingleOrDefault(x => x.Id == range.Id);

                if (dto != null)
                {
                    UpdateEntityFromDTO(dto, ref range);

                    // Once one range is dirty, HasChanged is not called again; the remaining
                    // entities are still updated and committed together.
                    if (!dirty && _context.HasChanged(range))
                    {
                        dirty = true;
                    }
                }
            }

            // A single Commit covers every changed range in the batch, so either all tracked edits
            // are saved or the commit reports failure.
            return !dirty || _context.Commit();
        }

        /// <summary>
        /// Validates that a model could be inserted or updated. Is an old function to inform to
        /// the UI form of fields validations for errors, and provide a duplicate expression.
        /// </summary>
        /// <param name="entity">Model to validate.</param>
        /// <param name="messages">Specific field validation messages to inform to the UI.</param>
        /// <param name="duplicateExpression">Expression that contains the formula to check if the
        ///  model already exist in the database.</param>
        /// <returns>Returns true if the validation is success, if not, returns false.</returns>
        public bool Validate(ClinicalRangeOpenDTO entity, out List<string> messages, out Expression<Func<ClinicalRangeOpenDTO, bool>> duplicateExpression)
            => new Validator<ClinicalRangeOpenDTO>()
                .Validate(_context.GetRepository<ClinicalRangeOpen>(), entity, out messages, out duplicateExpression);

        /// <summary>
        /// This field-level overload always succeeds and reports no duplicate.
        /// </summary>
        public bool Validate<TProperty>(Expression<Func<ClinicalRangeOpenDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<ClinicalRangeOpenDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        public void Dispose() => _context?.Dispose();
    }
}
