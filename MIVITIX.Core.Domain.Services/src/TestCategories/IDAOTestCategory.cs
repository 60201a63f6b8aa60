/*
 * Declares test category access. GetProjection returns the entity-to-DTO mapping as a function, so
 * it can be applied to any already filtered TestCategory query.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.TestCategories
{
    public interface IDAOTestCategory : IDAO<TestCategory>
    {
        IQueryable<TestCategoryDTO> GetAllDto();
        Func<IQueryable<TestCategory>, IQueryable<TestCategoryDTO>> GetProjection();
    }
}
