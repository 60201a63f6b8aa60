/*
 * Declares a disposable service for test volume reports: per-client volume over a date range, a
 * pivot query, and clinical range results.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Reports.Volume;
using MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface IVolumeReportService : IDisposable
    {
        IEnumerable<TestVolumeClientDTO> GetTestVolume(IEnumerable<int> clientIds, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// Both dates default to null, so callers may omit either bound; the result stays an
        /// IQueryable for further composition.
        /// </summary>
        IQueryable<TestVolumePivotDTO> getPivotTestVolume(DateTime? startDate = null, DateTime? endDate = null);

        /// <summary>
        /// Returns a function from an M2MOrderTest query to a pivot query, so the same projection
        /// can be applied to GetValidPivotTests or to any other filtered order-test query.
        /// </summary>
        Func<IQueryable<M2MOrderTest>, IQueryable<TestVolumePivotDTO>> Projection();        

        IQueryable<M2MOrderTest> GetValidPivotTests();

        IList<IClinicalRangeResult> GetClinicalRange();
    }
}
