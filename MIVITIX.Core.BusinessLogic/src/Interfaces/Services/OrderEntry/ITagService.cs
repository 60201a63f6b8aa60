/*
 * Extends the generic tag service with GetAllEntities, which exposes Tag entities as an IQueryable
 * for callers to filter.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry
{
    public interface ITagService : IService<TagDTO>, IDisposable
    {
        IQueryable<Tag> GetAllEntities();
    }
}
