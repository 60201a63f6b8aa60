/*
 * Gives query access to the links between locations and reference laboratories. Both methods
 * return an unexecuted IQueryable, so callers can add filters or projections before it is
 * enumerated.
 */
namespace MIVITIX.Core.Domain.Services.ReferenceLab.LocationRefLabs
{
    using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using System.Linq;
    public class DAOLocationRefLab : DAO<LocationRefLab>, IDAOLocationRefLab
    {
        #region Constructors

        public DAOLocationRefLab(EfUnitOfWork context) : base(context)
        {
        }

        public DAOLocationRefLab(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        #endregion Constructors
        public IQueryable<LocationRefLab> GetAllEntities()
        {
            return this.GetAll();
        }
        public IQueryable<LocationRefLab> GetEntitiesByRefLab(int id)
        {
            // Filters on ReferenceLaboratoryId, so the result holds every location link for that
            // lab and is empty for an unknown id.
            return this.GetAll().Where(x => x.ReferenceLaboratoryId == id);
        }
    }
}
