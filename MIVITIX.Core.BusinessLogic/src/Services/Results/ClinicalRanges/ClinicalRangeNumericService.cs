/*
 * Reads, selects and saves numeric clinical reference ranges for lab tests. A unit of work built
 * from the connection string supplies the repository. Reads project entities to DTOs through the
 * shared mapper. Writes validate each DTO, copy its fields onto an entity through
 * UpdateEntityFromDTO and commit through the unit of work. GetBestNumericClinicalRange takes the
 * active ranges already in effect and picks the newest one that fits the patient's age and gender,
 * falling back to a gender-neutral range. Dispose releases the unit of work, so the service is not
 * usable after it.
 */
namespace MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges
{
    #region

    using AutoMapper.QueryableExtensions;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges;
    using MIVITIX.Core.BusinessLogic.Utils.Validations;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
    using MIVITIX.Core.Projections;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Linq.Expressions;

    #endregion

    public class ClinicalRangeNumericService : IClinicalRangeNumericService
    {
        #region Public Constructors

        public ClinicalRangeNumericService(string connectionString, SqlConfiguration configuration)
        {
            // The repository comes from this same unit of work, and Dispose later releases that
            // unit of work.
            this._context = new EfUnitOfWork(connectionString);
            this._repo = this._context.GetRepository<ClinicalRangeNumeric>();
        }

        #endregion Public Constructors

        #region Public Methods

        public IQueryable<ClinicalRangeNumericDTO> GetActives()
        {
            // ProjectTo keeps the result a deferred query, so the mapping to DTOs runs only when
            // the caller enumerates it.
            return this._repo.GetActives().ProjectTo<ClinicalRangeNumericDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IEnumerable<ClinicalRangeNumericDTO> GetByTestId(int testId)
        {
            // The filter on the test id is applied before projection, and the result stays a
            // deferred query even though it is typed as IEnumerable.
            return this._repo.GetAll(false).Where(x => x.TestId == testId).ProjectTo<ClinicalRangeNumericDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void UpdateRangeComments(int rangeId, string comments)
        {
            // If GetById returns null for the id, this assignment throws before anything is
            // committed.
            this._repo.GetById(rangeId).ReportComment = comments;
            this._repo.Commit();
        }

        /// <summary>
        /// This static overload works on a caller-supplied list instead of querying by test id.
        /// </summary>
        public static ClinicalRangeNumericDTO GetBestNumericClinicalRange(IEnumerable<ClinicalRangeNumericDTO> clinicalRanges, Core.Shared.Enums.Gender patientGender, AgeDTO patientAge)
        {
            // Keeps active ranges whose EffectiveDate is today or earlier, newest first, so every
            // later FirstOrDefault picks the most recent match. With dates of yesterday, last year
            // and tomorrow, tomorrow's range is dropped and yesterday's comes first.
            var russianRoulette = clinicalRanges.OrderByDescending(x => x.EffectiveDate).ToList()
                .Where(c => c.EffectiveDate <= DateTime.Today && c.Active)
                .OrderByDescending(c => c.EffectiveDate)
                .ToArray();

            if (!russianRoulette.Any())
            {
                return null;
            }
            IEnumerable<ClinicalRangeNumericDTO> rangesForAge;
            if (patientAge != null)
            {
                // A zero bound means no limit on that side. With MinAge zero and MaxAge 12 years,
                // a 5-year-old matches and a 20-year-old does not.
                rangesForAge = russianRoulette.Where(cr => (cr.MinAge.IsZero || cr.MinAge <= patientAge) && (cr.MaxAge.IsZero || cr.MaxAge >= patientAge));
            }
            else
            {
                // With no known age, only ranges that have no age limits at all are kept.
                rangesForAge = russianRoulette.Where(cr => cr.MinAge.IsZero && cr.MaxAge.IsZero);
                if (!rangesForAge.Any())
                {
                    // When every range has an age limit, this builds the widest range instead. For
                    // ranges 3.5–5.0 and 4.0–5.5 it gives 3.5–5.5. Min and Max skip null values,
                    // and they return null when every value is null.
                    decimal? normalFrom = russianRoulette.Select(r => r.NormalFrom).Min();
                    decimal? normalTo = russianRoulette.Select(r => r.NormalTo).Max();
                    return new ClinicalRangeNumericDTO { NormalFrom = normalFrom, NormalTo = normalTo, Gender = Core.Shared.Enums.Gender.Indeterminado };
                }
            }
            // This is the newest gender-neutral range for the age, kept as the fallback for
            // gender-specific patients.
            var both = rangesForAge.FirstOrDefault(cr => cr.Gender == Core.Shared.Enums.Gender.Indeterminado);

            switch (patientGender)
            {
                case Core.Shared.Enums.Gender.Masculino:
                    // A gender-specific range wins even when it is older. If the neutral range is
                    // from this year and the Masculino range is from last year, a male patient
                    // gets the Masculino one.
                    return rangesForAge.FirstOrDefault(cr => cr.Gender == Core.Shared.Enums.Gender.Masculino) ?? both;

                case Core.Shared.Enums.Gender.Femenino:
                    return rangesForAge.FirstOrDefault(cr => cr.Gender == Core.Shared.Enums.Gender.Femenino) ?? both;

                // Patients with ICantCheckMyGender only ever get the neutral range, which may be
                // null.
                case Core.Shared.Enums.Gender.ICantCheckMyGender:
                    return both;

                default:

                    // Any other gender value yields no range.
                    return null;
            }
        }

        /// <summary>
        /// Loads the test's ranges and applies the same selection as the static overload, except
        /// that ICantCheckMyGender reaches the default case here and gets null.
        /// </summary>
        public ClinicalRangeNumericDTO GetBestNumericClinicalRange(int testId, Core.Shared.Enums.Gender patientGender, AgeDTO patientAge)
        {
            // ToList runs the query once, so the date, Active and ordering steps run in memory.
            var russianRoulette = this.GetByTestId(testId).ToList()
                .Where(c => c.EffectiveDate <= DateTime.Today && c.Active)
                .OrderByDescending(c => c.EffectiveDate)
                .ToArray();

            if (!russianRoulette.Any())
            {
                return null;
            }
            IEnumerable<ClinicalRangeNumericDTO> rangesForAge;
            if (patientAge != null)
            {
                rangesForAge = russianRoulette.Where(cr => (cr.MinAge.IsZero || cr.MinAge <= patientAge) && (cr.MaxAge.IsZero || cr.MaxAge >= patientAge));
            }
            else
            {
                rangesForAge = russianRoulette.Where(cr => cr.MinAge.IsZero && cr.MaxAge.IsZero);
                if (!rangesForAge.Any())
                {
                    decimal? normalFrom = russianRoulette.Select(r => r.NormalFrom).Min();
                    decimal? normalTo = russianRoulette.Select(r => r.NormalTo).Max();
                    return new ClinicalRangeNumericDTO { NormalFrom = normalFrom, NormalTo = normalTo, Gender = Core.Shared.Enums.Gender.Indeterminado };
                }
            }
            var both = rangesForAge.FirstOrDefault(cr => cr.Gender == Core.Shared.Enums.Gender.Indeterminado);

            switch (patientGender)
            {
                case Core.Shared.Enums.Gender.Masculino:
                    return rangesForAge.FirstOrDefault(cr => cr.Gender == Core.Shared.Enums.Gender.Masculino) ?? both;

                case Core.Shared.Enums.Gender.Femenino:
                    return rangesForAge.FirstOrDefault(cr => cr.Gender == Core.Shared.Enums.Gender.Femenino) ?? both;

                default:

                    return null;
            }
        }

        public bool UpdateResultTypes(int testId, Core.Shared.Enums.ResultType resultType)
        {
            // Only ranges whose type is currently Normal are switched, and all other result types
            // are left as they are.
            var rangesForUpdate = this._context.GetRepository<ClinicalRangeNumeric>().GetAll(false)
                .Where(r => r.TestId == testId && r.ResultType == Core.Shared.Enums.ResultType.Normal).ToList();
            if (rangesForUpdate.Any())
            {
                foreach (var rangeNumeric in rangesForUpdate)
                {
                    rangeNumeric.ResultType = resultType;
                }
                return this._context.Commit(true);
            }

            // Having no Normal range to update counts as success, and no commit is made.
            return true;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Id is not copied, so the entity keeps its existing key. The age parts are written into
        /// the existing MinAge and MaxAge objects, so both the DTO's and the entity's age objects
        /// must be non-null.
        /// </summary>
        private void UpdateEntityFromDTO(ClinicalRangeNumericDTO dto, ref ClinicalRangeNumeric entity)
        {
            entity.NormalFrom = dto.NormalFrom;
            entity.NormalTo = dto.NormalTo;
            entity.CriticalFrom = dto.CriticalFrom;
            entity.CriticalTo = dto.CriticalTo;
            entity.Gender = dto.Gender;
            entity.ResultType = dto.ResultType;
            entity.EffectiveDate = dto.EffectiveDate;
            entity.MinAge.Years = dto.MinAge.Years;
            entity.MinAge.Months = dto.MinAge.Months;
            entity.MinAge.Days = dto.MinAge.Days;
            entity.MaxAge.Years = dto.MaxAge.Years;
            entity.MaxAge.Months = dto.MaxAge.Months;
            entity.MaxAge.Days = dto.MaxAge.Days;
            entity.ResultType = dto.ResultType;
            entity.Active = dto.Active;
            entity.TestId = dto.TestId;
            entity.MeasuringUnitId = dto.MeasuringUnitId;
            entity.ReportComment = dto.ReportComment;
        }

        #endregion Private Methods

        #region Implementation of IDisposable

        public void Dispose()
        {
            this._context?.Dispose();
        }

        #endregion Implementation of IDisposable

        #region Implementation of IBasicOperationService<ClinicalRangeNumericDTO>

        public bool Add(ClinicalRangeNumericDTO instance)
        {
            List<string> errors;
            Expression<Func<ClinicalRangeNumericDTO, bool>> duplicateExpression;
            // The validation messages are discarded, so the caller only sees false.
            if (!this.Validate(instance, out errors, out duplicateExpression))
            {
                return false;
            }
            ClinicalRangeNumeric entity;
            entity = new ClinicalRangeNumeric();
            this.UpdateEntityFromDTO(instance, ref entity);
            this._context.Insert(entity);
            return this._context.Commit(true);
        }

        public bool Edit(ClinicalRangeNumericDTO instance)
        {
            List<string> errors;
            Expression<Func<ClinicalRangeNumericDTO, bool>> duplicateExpression;
            if (!this.Validate(instance, out errors, out duplicateExpression))
            {
                return false;
            }
            ClinicalRangeNumeric entity;
            // An id with no stored range makes the edit fail without a commit.
            entity = this._repo.GetById(instance.Id);
            if (entity == null)
            {
                return false;
            }
            this.UpdateEntityFromDTO(instance, ref entity);
            // The commit is skipped when the copy changed nothing, and that still reports success.
            if (this._context.HasChanged(entity))
            {
                return this._context.Commit(true);
            }
            return true;
        }

        public bool Edit(IEnumerable<ClinicalRangeNumericDTO> instance)
        {
            // DTOs that fail validation are silently left out, and the remaining ones are still
            // saved.
            var instances =
                instance.Where(
                    x =>
                        this.Validate(x, out var errorMessages,
                            out var duplicateExpression)).ToList();
            var changed = false;
            // Returns false when nothing is valid, including for empty input.
            if (!instances.Any())
            {
                return false;
            }

            var ids = instances.Select(x => x.Id).ToList();
            var saved = this._repo.GetById(ids, false).ToList();
            foreach (var savedRange in saved)
            {
                var range = savedRange;
                // SingleOrDefault throws if two valid DTOs share an Id. Ids that have no stored
                // range are never visited.
                var newOne = instances.SingleOrDefault(x => x.Id == range.Id);
                if (newOne != null)
                {
                    this.UpdateEntityFromDTO(newOne, ref range);
                    // Once one change is found, HasChanged is no longer evaluated for the rest.
                    if (!changed && this._context.HasChanged(range))
                    {
                        changed = true;
                    }
                }
            }

            // With no change, this returns true without committing.
            return !changed || this._context.Commit(true);
        }

        public IQueryable<ClinicalRangeNumericDTO> GetAll()
        {
            return this._repo.GetAll(false).ProjectTo<ClinicalRangeNumericDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }


        public bool Validate(ClinicalRangeNumericDTO entity, out List<string> messages,
            out Expression<Func<ClinicalRangeNumericDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<ClinicalRangeNumericDTO>();

            return validator.Validate(this._repo, entity, out messages, out duplicateExpression);
        }

        /// <summary>
        /// This overload checks nothing: it always reports success with no messages and a duplicate
        /// test that matches no item.
        /// </summary>
        public bool Validate<TProperty>(Expression<Func<ClinicalRangeNumericDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<ClinicalRangeNumericDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        #endregion Implementation of IBasicOperationService<ClinicalRangeNumericDTO>

        #region Private Fields

        private EfUnitOfWork _context;
        private IRepository<ClinicalRangeNumeric> _repo;

        #endregion Private Fields
    }

    /// <summary>
    /// Holds a match flag together with an integer weight and count.
    /// </summary>
    internal class MatchScore
    {
        public bool Match { get; set; }

        public int Weight { get; set; }

        public int Count { get; set; }
    }
}
