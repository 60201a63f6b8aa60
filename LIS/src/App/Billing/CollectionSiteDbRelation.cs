/*
 * Returns the active collection-site order requisitions alongside the ids the caller selected.
 * GetPrimaryAllElements asks a CollectionSiteService, created per call, for all requisitions and
 * keeps only those whose Active flag is true. GetForeignIds returns the ListIds reference as
 * assigned.
 */
namespace App.Billing
{
    #region using statement

    using MIVITIX.Core.Shared;
    using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
    using MIVITIX.Core.BusinessLogic.Services.Common;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Linq;

    #endregion
	
    internal class CollectionSiteDbRelation : IDtoRepository<CollectionSiteOrderRequisitionDTO>
    {
        public int? Id { get; set; }
        public IList<int> ListIds { get; set; }

        public IList<CollectionSiteOrderRequisitionDTO> GetPrimaryAllElements()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CollectionSiteService>())
            {
                IQueryable<CollectionSiteOrderRequisitionDTO> collections = service.GetAllCollectionSiteOrderRequisition();

                // The filter is an expression tree, so Where on the IQueryable passes it to the
                // query provider. ToList then materializes the result before the service is
                // disposed.
                Expression<Func<CollectionSiteOrderRequisitionDTO, bool>> active = x => x.Active;
                return collections.Where(active).ToList();
            }
        }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }
    }
}
