/*
 * Lists transmission destinations, either all active ones or those matching an optional filter,
 * alongside caller-supplied selected ids.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;
using System;
using System.Linq.Expressions;

namespace App.Billing
{
	internal class DestinationRelation : IDtoRepository<DestinationDTO>
	{
		public DestinationRelation() { }
		public int? Id { get; set; }
		public IList<int> ListIds { get; set; }

		/// <summary>
		/// Optional predicate over the Destination entity; when null the primary list falls back to
		/// every active destination.
		/// </summary>
		public Expression<Func<Destination, bool>> Filter { get; set; }

		public IList<DestinationDTO> GetPrimaryAllElements()
		{
			using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DestinationService>())
			{
				// The filter choice is made on each call, so changing Filter between calls changes
				// the next result.
				return Filter == null ? service.GetActives().ToList() : service.GetByFilter(Filter).ToList();
			}
		}

		public IList<int> GetForeignIds()
		{
			return ListIds;
		}
	}
}
