/*
 * Declares disposable composable queries over LocationRefLab entities, returning either all of
 * them or those for one reference lab id.
 */
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.ReferenceLabs
{
    public interface ILocationRefLabService : IDisposable
    {
        IQueryable<LocationRefLab> GetAllEntities();
        IQueryable<LocationRefLab> GetEntitiesByRefLab(int id);
    }
}
