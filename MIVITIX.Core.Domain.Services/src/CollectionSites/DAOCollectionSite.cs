/*
 * Provides data access for collection sites on top of the generic DAO base. Read queries project
 * site entities into requisition DTOs and stay deferred until enumerated. Comment reads go through
 * GetAll with a single-column projection, while comment writes load the entity with GetById,
 * change it and pass it back to the base Update.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.CollectionSites
{
    public class DAOCollectionSite : DAO<CollectionSite>, IDAOCollectionSite
    {
        public DAOCollectionSite(EfUnitOfWork context) : base(context)
        {
        }

        public DAOCollectionSite(string connectionString, SqlConfiguration configuration) : base(connectionString,
            configuration)
        {
        }

        /// <summary>
        /// The projection is returned as a function over IQueryable, so the Select is composed onto
        /// the query rather than run in memory.
        /// </summary>
        public static Func<IQueryable<CollectionSite>, IQueryable<CollectionSiteOrderRequisitionDTO>>
            ProjectionOrderRequisition()
        {
            return t =>
                t.Select(l => new CollectionSiteOrderRequisitionDTO
                {
                    Id = l.Id,
                    Active = l.Active,
                    Code = l.Code,
                    Name = l.Name
                });
        }

        public IQueryable<CollectionSiteOrderRequisitionDTO> GetAllCollectionSiteForOrderRequisition()
        {
            return ProjectionOrderRequisition().Invoke(GetAll());
        }

        public string GetCommentById(int id)
        {
            // Only the Comments column is selected; SingleOrDefault gives null when no site has
            // the id and throws if more than one matches.
            return GetAll().Where(t => t.Id == id).Select(t => t.Comments).SingleOrDefault();
        }

        public void UpdateComments(int id, string comment)
        {
            var model = GetById(id);
            // The new text replaces the stored comment outright, including with null or an empty
            // string.
            model.Comments = comment;
            Update(model);
        }
    }
}
