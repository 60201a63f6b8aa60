/*
 * Provides the active instruments as the primary elements and returns the caller-assigned id list
 * as the foreign ids.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Vendors;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal class InstrumentRelation : IDtoRepository<InstrumentDTO>
	{
		public InstrumentRelation() { }
		public int? Id { get; set; }

		public IList<int> ListIds { get; set; }

		public IList<InstrumentDTO> GetPrimaryAllElements()
		{
			// A service instance is obtained through the global provider service on each call.
			var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InstrumentService>();
			return service.GetActive().ToList();
		}

		/// <summary>
		/// ListIds is returned as stored; null if never set.
		/// </summary>
		public IList<int> GetForeignIds()
		{
			return ListIds;
		}
	}
}
