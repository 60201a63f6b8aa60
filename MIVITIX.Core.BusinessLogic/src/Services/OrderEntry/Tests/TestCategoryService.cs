/*
 * Exposes test categories through a DAO that it creates and owns. It returns the projection
 * function, the categories already projected to DTOs and the raw entity query, each exactly as the
 * DAO returns it. Dispose releases that DAO.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services;
using MIVITIX.Core.Domain.Services.TestCategories;
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests
{
	public class TestCategoryService : IDisposable
	{
		private readonly IDAOTestCategory _dao;

		public TestCategoryService(string connectionString, Domain.Data.EntityFramework.Services.SqlConfiguration configuration)
		{
			_dao = new DAOTestCategory(connectionString, configuration);
		}

		public void Dispose()
		{
			_dao?.Dispose();
		}

		public Func<IQueryable<TestCategory>, IQueryable<TestCategoryDTO>> GetProjection()
		{
			return _dao.GetProjection();
		}

		public IQueryable<TestCategoryDTO> GetAllDto()
		{
			return _dao.GetAllDto();
		}

	    public IQueryable<TestCategory> GetAllEntities()
	    {
            // Passes false to the DAO's GetAll, whereas TestCategoryServices passes true to its
            // repository's GetAll.
            return _dao.GetAll(false);
        }
	}
}
