/*
 * Declares collection site data access on the generic IDAO for CollectionSite. It offers a
 * composable query of order-requisition DTOs and reads and writes a site's comment by id.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;

namespace MIVITIX.Core.Domain.Services.CollectionSites
{
	public interface IDAOCollectionSite : IDAO<CollectionSite>, IDisposable
	{
		IQueryable<CollectionSiteOrderRequisitionDTO> GetAllCollectionSiteForOrderRequisition();

		string GetCommentById(int id);

		void UpdateComments(int id, string comment);
	}
}
