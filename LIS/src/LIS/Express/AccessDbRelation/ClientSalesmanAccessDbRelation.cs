/*
 * Lists the salesmen linked to the client given by Id, plus caller-set selected ids.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;

namespace LIS.Express.AccessDbRelation
{
	public class ClientSalesmanAccessDbRelation : App.Billing.IDtoRepository<ClientSalesmanDTO>
	{
		public int? Id { get; set; }
		public IList<int> ListIds { get; set; }

		/// <summary>
		/// Empty list returned when Id has no value.
		/// </summary>
		private readonly IList<ClientSalesmanDTO> _primaryList = new List<ClientSalesmanDTO>();

		public IList<ClientSalesmanDTO> GetPrimaryAllElements()
		{
			using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
			{
				// With Id set to 42, GetClientSalesmen(42) is queried; with Id null the service is
				// still created, but the empty list comes back.
				return Id.HasValue ? service.GetClientSalesmen(Id.Value).ToList() : _primaryList;
			}
		}

		public IList<int> GetForeignIds()
		{
			return ListIds;
		}
	}
}
