/*
 * Adds to the LocationRefLab IDAO a query of all entities and a query of entities for one
 * reference lab id. Both are IQueryable, so a caller can compose them further.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;

namespace MIVITIX.Core.Domain.Services.ReferenceLab.LocationRefLabs
{
    public interface IDAOLocationRefLab : IDAO<LocationRefLab>
    {
        IQueryable<LocationRefLab> GetAllEntities();

        IQueryable<LocationRefLab> GetEntitiesByRefLab(int id);
    }
}
