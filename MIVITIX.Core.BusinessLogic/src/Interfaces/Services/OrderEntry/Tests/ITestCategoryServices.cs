/*
 * Declares a disposable service that exposes test categories as a composable TestCategoryDTO
 * query.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests
{
    public interface ITestCategoryServices : IDisposable
    {
        IQueryable<TestCategoryDTO> GetFullyMappedEntities();
    }
}
