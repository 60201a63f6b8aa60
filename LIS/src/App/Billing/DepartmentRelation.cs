/*
 * Gives the active departments as the primary list and returns whatever id list the caller
 * assigned as the foreign ids.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal class DepartmentRelation : IDtoRepository<DepartmentDTO>
	{
		public DepartmentRelation() { }
		public int? Id { get; set; }
		public IList<int> ListIds { get; set; }

		public IList<DepartmentDTO> GetPrimaryAllElements()
		{
			using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DepartmentService>())
			{
				// ToList runs inside the using block so the list is complete before the service is
				// disposed.
				return service.GetActive().ToList();
			}
		}

		/// <summary>
		/// Returns ListIds unchanged; null if never assigned.
		/// </summary>
		public IList<int> GetForeignIds()
		{
			return ListIds;
		}
	}
}
