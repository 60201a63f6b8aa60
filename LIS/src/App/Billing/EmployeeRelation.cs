/*
 * Provides the active employees as the primary elements and hands back the caller-assigned
 * selected id list as the foreign ids.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal class EmployeeRelation : IDtoRepository<EmployeeDto>
	{
		public EmployeeRelation() { }
		public int? Id { get; set; }

		public IList<int> ListIds { get; set; }

		public IList<EmployeeDto> GetPrimaryAllElements()
		{
			// A new service is created for each call and disposed after the list is built, so
			// nothing is held between calls.
			using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployeeService>())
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
