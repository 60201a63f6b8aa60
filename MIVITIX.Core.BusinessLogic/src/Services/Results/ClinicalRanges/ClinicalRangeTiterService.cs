/*
 * Manages titer clinical ranges through an Entity Framework unit of work: it lists them as DTOs
 * through AutoMapper projection, picks the range that fits a patient, reads and writes a range's
 * report comment, and adds or edits ranges after validation. Range selection keeps active ranges
 * already in effect, newest effective date first. It narrows them by age bounds, where zero means
 * open, then prefers a sex-specific range over the sex-neutral one. Writes copy DTO fields onto
 * entities through one mapping method, and edits commit only when something changed. The unit of
 * work is created per service and released in Dispose.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges
{
    public class ClinicalRangeTiterService : IClinicalRangeTiterService
    {
        /// <summary>
        /// Created in the constructor and owned by this service, it carries every repository read,
        /// update and commit, and Dispose releases it.
        /// </summary>
        private readonly EfUnitOfWork _context;

        public ClinicalRangeTiterService(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Both list methods return an unexecuted query that projects entities to DTOs, so filters
        /// the caller adds are composed before it runs.
        /// </summary>
        public IQueryable<ClinicalRangeTiterDTO> GetAll()
        {
            return _context.GetRepository<ClinicalRangeTiter>()
                    .GetAll(false)
                    .ProjectTo(DataAccessMapper.Instance.ConfigurationProvider, new Expression<Func<ClinicalRangeTiterDTO, object>>[] { });
        }

        public IQueryable<ClinicalRangeTiterDTO> GetActives()
        {
            return _context.GetRepository<ClinicalRangeTiter>()
                    .GetActives()
                    .ProjectTo(DataAccessMapper.Instance.ConfigurationProvider, new Expression<Func<ClinicalRangeTiterDTO, object>>[] { });
        }

        /// <summary>
        /// Picks the titer range for a test, sex and age. It returns null when no active range is
        /// in effect, or when the sex is anything but Male, Female or Other. As in the static
        /// overload, Other falls to the sex-neutral range.
        /// </summary>
        public ClinicalRangeTiterDTO GetBestTiterClinicalRange(int testId, Gender patientGender, AgeDTO patientAge)
        {
            // Builds one query for this test's active ranges whose effective date has passed,
            // newest first, and materializes it, so the filtering below runs in memory. The
            // descending order makes each later FirstOrDefault take the most recent matching
            // range.
            var activesClinicalRanges = _context.GetRepository<ClinicalRangeTiter>()
                                            .GetActives()
                                            .Where(x => x.TestId == testId && x.EffectiveDate <= DateTime.Now)
                                            .OrderByDescending(c => c.EffectiveDate)
                                            .ProjectTo(DataAccessMapper.Instance.ConfigurationProvider, new Expression<Func<ClinicalRangeTiterDTO, object>>[] { })
                                            .ToList();

            if (!activesClinicalRanges.Any())
                return null;

            IEnumerable<ClinicalRangeTiterDTO> filteredRanges;
            // With a known age, a zero bound counts as open: a range with zero MinAge and a MaxAge
            // of 18 years keeps a 10-year-old, while one with a MinAge of 12 years drops them.
            if (patientAge != null)
            {
                filteredRanges = activesClinicalRanges.Where(cr =>
                                        (cr.MinAge.IsZero || cr.MinAge <= patientAge)
                                        && (cr.MaxAge.IsZero || cr.MaxAge >= patientAge)
                                    );
            }
            else
            {
                // Without an age, only ranges open at both ends apply.
                filteredRanges = activesClinicalRanges.Where(cr => cr.MinAge.IsZero && cr.MaxAge.IsZero);

                //  Creo un nuevo rango con el valor normal minimo y su signo
                if (!filteredRanges.Any())
                {
                    // With Normal values 40, 80 and 20, minNormal is 20, and the first range
                    // holding 20 in newest-first order supplies the sign. Every other field of the
                    // returned DTO keeps its default.
                    var minNormal = activesClinicalRanges.Select(r => r.Normal).Min();
                    var normalData = activesClinicalRanges.Select(r => new { r.Normal, r.NormalSign }).FirstOrDefault(r => r.Normal == minNormal);

                    return new ClinicalRangeTiterDTO
                    {
                        NormalSign = normalData?.NormalSign,
                        Normal = normalData?.Normal,
                        Gender = Gender.Undefined
                    };
                }
            }

            // Serves as the fallback for Male and Female and as the only answer for Other. It is
            // null when no sex-neutral range survives the age filter.
            var undefinedGenderRange = filteredRanges.FirstOrDefault(cr => cr.Gender == Gender.Undefined);

            switch (patientGender)
            {
                case Gender.Male:
                    var maleRange = filteredRanges.FirstOrDefault(cr => cr.Gender == Gender.Male);
                    return maleRange ?? undefinedGenderRange;
                case Gender.Female:
                    var femaleRange = filteredRanges.FirstOrDefault(cr => cr.Gender == Gender.Female);
                    return femaleRange ?? undefinedGenderRange;
                case Gender.Other:
                    return undefinedGenderRange;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Makes the same choice over ranges the caller already holds, with no database access.
        /// Here Active is checked on each DTO and the cutoff is DateTime.Today, so a range
        /// effective after midnight today is left out until tomorrow, while the instance method
        /// includes it once that moment has passed.
        /// </summary>
        public static ClinicalRangeTiterDTO GetBestTiterClinicalRange(IEnumerable<ClinicalRangeTiterDTO> clinicalRanges, Gender patientGender, AgeDTO patientAge)
        {
            var activesClinicalRanges = clinicalRanges
                                .Where(c => c.EffectiveDate <= DateTime.Today && c.Active)
                                .OrderByDescending(x => x.EffectiveDate)
                                .ToList();

            if (!activesClinicalRanges.Any())
                return null;

            IEnumerable<ClinicalRangeTiterDTO> filteredRanges;
            if (patientAge != null)
            {
                filteredRanges = activesClinicalRanges.Where(cr =>
                                        (cr.MinAge.IsZero || cr.MinAge <= patientAge)
                                        && (cr.MaxAge.IsZero || cr.MaxAge >= patientAge)
                                    );
            }
            else
            {
                filteredRanges = activesClinicalRanges.Where(cr => cr.MinAge.IsZero && cr.MaxAge.IsZero);

                //  Creo un nuevo rango con el valor normal minimo y su signo
                if (!filteredRanges.Any())
                {
                    var minNormal = activesClinicalRanges.Select(r => r.Normal).Min();
                    var normalData = activesClinicalRanges.Select(r => new { r.Normal, r.NormalSign }).FirstOrDefault(r => r.Normal == minNormal);

                    return new ClinicalRangeTiterDTO
                    {
                        NormalSign = normalData?.NormalSign,
                        Normal = normalData?.Normal,
                        Gender = Gender.Undefined
                    };
                }
            }

            // Null when no sex-neutral range passed the age filter, so Male and Female then return
            // null if no matching sex-specific range exists either.
            var undefinedGenderRange = filteredRanges.FirstOrDefault(cr => cr.Gender == Gender.Undefined);

            switch (patientGender)
            {
                case Gender.Male:
                    return filteredRanges.FirstOrDefault(cr => cr.Gender == Gender.Male) ?? undefinedGenderRange;
                case Gender.Female:
                    return filteredRanges.FirstOrDefault(cr => cr.Gender == Gender.Female) ?? undefinedGenderRange;
                case Gender.Other:
                    return undefinedGenderRange;
                default:
                    return null;
            }
        }

        public string GetCommentById(int rangeId)
        {
           // Loads the whole entity by id just to read one column.
           return _context.GetRepository<ClinicalRangeTiter>().GetById(rangeId).ReportComment;
        }

        public bool UpdateCommentById(int rangeId, string comment)
        {
            // Runs a set-based update on rows matching the id and sets only ReportComment. The
            // result is true when the update reports a count above zero.
            return _context.Update<ClinicalRangeTiter>(x => x.Id == rangeId,
                                                       range => new ClinicalRangeTiter { ReportComment = comment }) > 0;
        }

        #region Basic operations
        public bool Add(ClinicalRangeTiterDTO instance)
        {
            // The validation messages and duplicate expression are discarded, so a failed check
            // just returns false with nothing saved.
            if (!Validate(instance, out var messages, out var duplicateExpression))
                return false;

            var entity = new ClinicalRangeTiter();
            // The new entity receives every mapped field before Insert, and the result of
            // Commit(true) becomes the method's result.
            UpdateEntityFromDTO(instance, ref entity);
            _context.Insert(entity);

            return _context.Commit(true);
        }

        public bool Edit(ClinicalRangeTiterDTO instance)
        {
            if (!Validate(instance, out var messages, out var duplicateExpression))
                return false;

            // Reloads the stored row so only the fields the mapper copies are overwritten. An
            // unknown Id returns false.
            var entity = _context.GetRepository<ClinicalRangeTiter>().GetById(instance.Id);
            if (entity == null)
                return false;
            UpdateEntityFromDTO(instance, ref entity);

            // When the copied values match the stored ones there is nothing to save, so this
            // reports success without committing.
            if (!_context.HasChanged(entity))
                return true;

            return _context.Commit(true);
        }

        public bool Edit(IEnumerable<ClinicalRangeTiterDTO> instance)
        {
            // Invalid DTOs are dropped without any report. If none remain, the method returns
            // false before loading anything.
            var instanceFiltered = instance.Where(x => Validate(x, out var messages, out var duplicateExpression)).ToList();

            bool hasEntityChanged = false;
            if (!instanceFiltered.Any())
                return false;

            // Ids are loaded in chunks of 1000, so a batch of 2500 becomes three queries. Ids with
            // no stored row produce no entity, and their DTOs are ignored.
            foreach (var item in instanceFiltered.Select(x => x.Id).Split(1000).SelectMany(chunkIds => _context.GetRepository<ClinicalRangeTiter>().GetById(chunkIds, false, 1000)))
            {
                var range = item;
                // SingleOrDefault throws if two valid DTOs share an Id, so each Id must appear
                // only once in the batch.
                var dto = instanceFiltered.SingleOrDefault(x => x.Id == range.Id);
                if (dto != null)
                {
                    UpdateEntityFromDTO(dto, ref range);

                    // Once one entity is known to have changed, HasChanged is no longer called,
                    // but every remaining entity is still updated.
                    if (!hasEntityChanged && _context.HasChanged(range))
                        hasEntityChanged = true;
                }
            }

            // With no changes the result is true and nothing is committed; otherwise one commit
            // covers every updated entity in the batch.
            return !hasEntityChanged || _context.Commit(true);
        }

        public bool Validate(ClinicalRangeTiterDTO entity, out List<string> messages, out Expression<Func<ClinicalRangeTiterDTO, bool>> duplicateExpression)
        {
            // The validator receives the repository along with the DTO, and its result, messages
            // and duplicate expression are passed back as they are.
            Validator<ClinicalRangeTiterDTO> validator = new Validator<ClinicalRangeTiterDTO>();

            return validator.Validate(_context.GetRepository<ClinicalRangeTiter>(), entity, out messages, out duplicateExpression);
        }

        /// <summary>
        /// Field-level validation accepts any value: it returns true with no messages and a
        /// duplicate expression that matches nothing.
        /// </summary>
        public bool Validate<TProperty>(Expression<Func<ClinicalRangeTiterDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<ClinicalRangeTiterDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;

            return true;
        }
        #endregion
        /// <summary>
        /// Copies every persisted field except Id. MinAge and MaxAge must be non-null on the DTO,
        /// because their parts are read directly into new Age objects.
        /// </summary>
        private void UpdateEntityFromDTO(ClinicalRangeTiterDTO dto, ref ClinicalRangeTiter entity)
        {
            entity.NormalSign = dto.NormalSign;
            entity.Normal = dto.Normal;
            entity.CriticalSign = dto.CriticalSign;
            entity.Critical = dto.Critical;
            entity.Gender = dto.Gender;
            entity.EffectiveDate = dto.EffectiveDate;
            entity.MinAge = new Age
            {
                Days = dto.MinAge.Days,
                Months = dto.MinAge.Months,
                Years = dto.MinAge.Years
            };
            entity.MaxAge = new Age
            {
                Days = dto.MaxAge.Days,
                Months = dto.MaxAge.Months,
                Years = dto.MaxAge.Years
            };
            entity.Active = dto.Active;
            entity.TestId = dto.TestId;
            entity.MeasuringUnitId = dto.MeasuringUnitId;
            entity.ReportComment = dto.ReportComment;
        }

        public void Dispose()
        {
            // Releases the unit of work; the null-conditional call tolerates an unset context.
            _context?.Dispose();
        }
    }
}
