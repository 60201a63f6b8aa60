/*
 * Lists active microbiology sensitivities as primary elements, paired with caller-set selected
 * ids, through the shared billing repository interface.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;
using System.Linq.Expressions;

namespace App.Billing
{
	internal class SensitivityRelation : IDtoRepository<SensitivityDTO>
	{
		public SensitivityRelation() { }
		public int? Id { get; set; }

		public IList<int> ListIds { get; set; }

		public IList<SensitivityDTO> GetPrimaryAllElements()
		{
			// The per-call service is disposed at the end of the block, after ToList has copied
			// its active sensitivities.
			using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SensitivityService>())
			{
				return service.GetActives().ToList();
			}
		}

		/// <summary>
		/// Returns ListIds exactly as assigned.
		/// </summary>
		public IList<int> GetForeignIds()
		{
			return ListIds;
		}
	}
}
