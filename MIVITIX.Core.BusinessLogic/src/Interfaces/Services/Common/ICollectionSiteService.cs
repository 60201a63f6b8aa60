using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common
{
    /// <summary>
    /// Responsible for the work with the designated service of the type CollectionSite.
    /// </summary>
    /// <seealso cref="T:IService{CollectionSiteDTO}" />
    public interface ICollectionSiteService : IService<CollectionSiteDTO>, IDisposable
    {
        /// <summary>
        /// Returns entity queries rather than DTO queries. Filters added by callers become part of
        /// the query before it runs.
        /// </summary>
        IQueryable<CollectionSite> GetAllEntities();
        /// <summary>
        /// Collection sites shaped for order and requisition screens.
        /// </summary>
        IQueryable<CollectionSiteOrderRequisitionDTO> GetAllCollectionSiteOrderRequisition();

        /// <summary>
        /// The comment is read and written by site identifier, apart from the rest of the DTO.
        /// </summary>
        string GetCommentById(int id);

        /// <summary>
        /// Replaces the comment of the site with this identifier.
        /// </summary>
        void UpdateComments(int id, string comment);

        /// <summary>
        /// Returns the mapping from entity query to DTO query, so callers can filter entities first
        /// and project last.
        /// </summary>
        Func<IQueryable<CollectionSite>, IQueryable<CollectionSiteDTO>> Projection();
    }
}
