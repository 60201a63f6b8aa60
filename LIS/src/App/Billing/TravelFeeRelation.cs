/*
 * Supplies all active travel fees as primary elements and returns the caller-assigned ListIds as
 * foreign ids.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal class TravelFeeRelation : IDtoRepository<TravelFeeDTO>
	{
		public TravelFeeRelation() { }
		public int? Id { get; set; }
		public IList<int> ListIds { get; set; }

		public IList<TravelFeeDTO> GetPrimaryAllElements()
		{
			// The service is created and disposed within each call; ToList copies the active fees
			// before disposal.
			using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
			{
				return service.GetActives().ToList();
			}
		}

		/// <summary>
		/// Null if never assigned.
		/// </summary>
		public IList<int> GetForeignIds()
		{
			return ListIds;
		}
	}
}
