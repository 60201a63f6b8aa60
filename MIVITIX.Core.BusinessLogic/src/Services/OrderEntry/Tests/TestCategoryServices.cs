/*
 * Builds test-category DTOs from a unit of work that it opens on the connection string. It
 * projects the TestCategory repository's query with the shared mapper configuration, and Dispose
 * releases the unit of work.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Projections;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests
{
	public class TestCategoryServices : ITestCategoryServices
	{
		private readonly IUnitOfWork _context;

		public TestCategoryServices(string connectionString, Domain.Data.EntityFramework.Services.SqlConfiguration configuration)
		{
			_context = new EfUnitOfWork(connectionString);
		}

		public void Dispose()
		{
			_context?.Dispose();
		}

		public IQueryable<TestCategoryDTO> GetFullyMappedEntities()
		{
			// ProjectTo adds the mapping to the query itself, so DTO fields are selected inside
			// the query rather than mapped after the entities are loaded.
			return _context.GetRepository<TestCategory>().GetAll(true)
				.ProjectTo<TestCategoryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
		}
	}
}
