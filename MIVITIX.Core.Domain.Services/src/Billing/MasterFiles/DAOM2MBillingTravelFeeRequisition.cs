/*
 * Reads the rows that link travel fees to requisitions. It can return the rows for one requisition
 * as DTOs flattened with their travel fee and its CPT code, or the requisition ids linked to one
 * travel fee. Both start from the base DAO's GetAll(true).
 */
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
	public class DAOM2MBillingTravelFeeRequisition : DAO<M2MBillingTravelFeeRequisition>, IDAOM2MBillingTravelFeeRequisition
	{

		public DAOM2MBillingTravelFeeRequisition(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
		{

		}

		public DAOM2MBillingTravelFeeRequisition(EfUnitOfWork context) : base(context)
		{

		}


		public IEnumerable<M2MBillingTravelFeeRequisitionDTO> GetRequisitionTravelFeeByRequisitionId(int requisitionId)
		{
			// Projection takes an IEnumerable, so its Select binds to Enumerable.Select. The
			// filtered rows are fetched first and the mapping runs in memory, lazily, when the
			// caller enumerates.
			return Projection(GetAll(true).Where(x => x.RequisitionId == requisitionId));
		}


		public IQueryable<int> GetRequisitionsByTravelFee(int travelFeeId)
		{
			// Returns an unexecuted IQueryable, so callers can add filters before it runs. Each
			// matching row yields its id and there is no Distinct, so a requisition linked twice
			// appears twice.
			return _context.GetRepository<M2MBillingTravelFeeRequisition>()
				.GetAll(true)
				.Where(x => x.TravelFeeId == travelFeeId)
				.Select(x => x.RequisitionId);
		}


		public IEnumerable<M2MBillingTravelFeeRequisitionDTO> Projection(IEnumerable<M2MBillingTravelFeeRequisition> query)
		{
			return query.Select(x => new M2MBillingTravelFeeRequisitionDTO
			{
				Id = x.Id,
				TravelFeeId = x.TravelFeeId,
				RequisitionId = x.RequisitionId,
				Code = x.TravelFee.Code,
				Name = x.TravelFee.Name,
				Type = x.TravelFee.Type,
				CptCode = x.TravelFee.CptCode == null ? null : new CptCodeDTO
				{
					Id = x.TravelFee.CptCode.Id,
					Price = x.TravelFee.CptCode.Price
				},
				BillingUnits = x.BillingUnits,
				Active = x.Active
			});
		}
	}
}
