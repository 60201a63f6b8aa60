/*
 * Manages test categories through IService and exposes composable queries of entities and DTOs,
 * plus the projection function that maps an entity query to a DTO query.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.DataTransferObjects.Results;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests
{
    public interface ITestCategoryService : IService<TestCategoryDTO>
    {
        Func<IQueryable<TestCategory>, IQueryable<TestCategoryDTO>> GetProjection();
        IQueryable<TestCategoryDTO> GetAllDto();        
        IQueryable<TestCategory> GetAllEntities();       
    }
}
