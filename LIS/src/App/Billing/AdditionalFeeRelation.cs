/*
 * Supplies all active additional fees plus a caller-set list of selected ids, through the
 * repository interface the billing relation classes share.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal class AdditionalFeeRelation : IDtoRepository<AditionalFeeDTO>
	{
		public AdditionalFeeRelation() { }
		public int? Id { get; set; }

		public IList<int> ListIds { get; set; }

		public IList<AditionalFeeDTO> GetPrimaryAllElements()
		{
			// The service is created per call and disposed at block end; ToList copies the results
			// first, so the returned list outlives it.
			using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
			{
				return service.GetActives().ToList();
			}
		}

		public IList<int> GetForeignIds()
		{
			return ListIds;
		}
	}
}
