/*
 * Wraps a collection-site data-access object, built from the connection string and SQL
 * configuration, and passes calls straight through to it: entity queries, order-requisition rows,
 * and reading or writing a site's comment. The instance owns the object and releases it in
 * Dispose, so every call must come before Dispose. A static projection turns site entities into
 * DTOs and adds an upper-case status label.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services;
using MIVITIX.Core.Domain.Services.CollectionSites;

namespace MIVITIX.Core.BusinessLogic.Services.Common
{
    public class CollectionSiteService : IDisposable
    {
        /// <summary>
        /// Created once in the constructor and shared by every method until Dispose.
        /// </summary>
        private readonly IDAOCollectionSite _dao;

        public CollectionSiteService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCollectionSite(connectionString, configuration);
        }

        public void Dispose()
        {
            // The null-conditional keeps Dispose from throwing if the object was never assigned.
            _dao?.Dispose();
        }

        public IQueryable<CollectionSite> GetAllEntities()
        {
            return _dao.GetAll(false);
        }

        public IQueryable<CollectionSiteOrderRequisitionDTO> GetAllCollectionSiteOrderRequisition()
        {
            return _dao.GetAllCollectionSiteForOrderRequisition();
        }

        public string GetCommentById(int id)
        {
            return _dao.GetCommentById(id);
        }

        public void UpdateComments(int id, string comment)
        {
            _dao.UpdateComments(id, comment);
        }

        /// <summary>
        /// Returns a function rather than a query, so callers can apply it to any filtered site
        /// query. The label comes from nameof on the status enum: an active site yields "ACTIVE"
        /// and an inactive one yields "INACTIVE".
        /// </summary>
        public static global::System.Func<IQueryable<CollectionSite>, IQueryable<CollectionSiteDTO>> Projection()
        {
            return collectionSites => collectionSites.Select(l => new CollectionSiteDTO
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                Name = l.Name,
                StatusFormatted = l.Active ? nameof(LocationDTO.Status.Active).ToUpper() : nameof(LocationDTO.Status.Inactive).ToUpper()
            });
        }
    }
}
