/*
 * Returns active employers as the primary list and the caller-assigned ListIds as foreign ids,
 * following the same repository contract as the other billing relations.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employers;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal class EmployerRelation : IDtoRepository<EmployerDTO>
	{
		public EmployerRelation() { }
		public int? Id { get; set; }

		public IList<int> ListIds { get; set; }

		public IList<EmployerDTO> GetPrimaryAllElements()
		{
			var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployerService>();
			// GetActive results are copied into a new list with ToList before returning.
			return service.GetActive().ToList();
		}

		public IList<int> GetForeignIds()
		{
			return ListIds;
		}
	}
}
