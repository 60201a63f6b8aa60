/*
 * Turns ClinicalRangeOpen entity queries from the inherited DAO accessors into
 * ClinicalRangeOpenDTO queries. Every public reader routes its source query through the one
 * Projection method, so all callers get the same field mapping.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.ClinicalRanges{
    public class DAOClinicalRangeOpen : DAO<ClinicalRangeOpen>, IDAOClinicalRangeOpen {

        public DAOClinicalRangeOpen(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }
        public DAOClinicalRangeOpen(EfUnitOfWork context) : base(context) { }

        /// <summary>
        /// The Select only composes the query and runs nothing until the caller enumerates it.
        /// UnitOfMeasure is read through the MeasuringUnit navigation, so the DTO carries the
        /// unit's short name next to its id.
        /// </summary>
        public IQueryable<ClinicalRangeOpenDTO> Projection(IQueryable<ClinicalRangeOpen> query) {
            return query.Select(x => new ClinicalRangeOpenDTO {
                Id = x.Id,
                TestId = x.TestId,
                MeasuringUnitId = x.MeasuringUnitId,
                EffectiveDate = x.EffectiveDate,
                ReportComment = x.ReportComment,
                UnitOfMeasure = x.MeasuringUnit.ShortName,
                Active = x.Active
            });
        }

        public IQueryable<ClinicalRangeOpenDTO> GetAllClinicalRangeOpen() {
            return Projection(GetAll(false));
        }

        public IQueryable<ClinicalRangeOpenDTO> GetActivesClinicalRangeOpen() {
            return Projection(GetActives());
        }

        public IEnumerable<ClinicalRangeOpenDTO> GetByTest(int testId) {
            // The TestId filter is applied to the entity query before projection. The returned
            // value is still that deferred query, only exposed as IEnumerable.
            return Projection(GetAll(true).Where(x => x.TestId == testId));
        }

    }
}
