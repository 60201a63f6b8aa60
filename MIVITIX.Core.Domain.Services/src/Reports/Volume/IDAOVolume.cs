/*
 * Declares the volume report contract. It provides test volume per client over a nullable date
 * range, a pivot query over a date range, a projection from order-test entities to pivot DTOs, and
 * clinical range results. It extends IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Reports.Volume;
using MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Services.Reports.Volume
{
    public interface IDAOVolume : IDisposable
    {
        IEnumerable<TestVolumeClientDTO> GetTestVolume(
	        IEnumerable<int> clientIds, DateTime? startDate, 
	        DateTime? endDate);

		IQueryable<TestVolumePivotDTO> getPivotTestVolume(DateTime? startDate,
			DateTime? endDate);

		/// <summary>
		/// Returns a function rather than results, so it can be applied to the query from
		/// GetValidPivotTests or to another M2MOrderTest query.
		/// </summary>
		Func<IQueryable<M2MOrderTest>, IQueryable<TestVolumePivotDTO>> GridProjection();

        IQueryable<M2MOrderTest> GetValidPivotTests();

	    IList<IClinicalRangeResult> GetClinicalRange();
    }
}
