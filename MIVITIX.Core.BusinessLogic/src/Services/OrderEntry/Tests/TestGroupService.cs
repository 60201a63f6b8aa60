/*
 * Serves test groups by passing each call through to a DAO that it creates and owns. The calls
 * cover entity and DTO queries, a group's tests, comments and test count, and the highest ordinal
 * number. They also cover updates to group order, a group's tests and its comments. Dispose
 * releases the DAO.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Tests;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests
{
	public class TestGroupService : ITestGroupService
	{

		private readonly IDAOTestGroup _dao;

		public TestGroupService(string connectionString, Domain.Data.EntityFramework.Services.SqlConfiguration configuration)
		{
			_dao = new DAOTestGroup(connectionString, configuration);
		}

		public void Dispose()
		{
			_dao?.Dispose();
		}

		public IQueryable<TestGroup> GetAllEntities()
		{
			return _dao.GetAll();
		}

		public void UpdateOrderTestGroup(IEnumerable<TestGroupDTO> testGroup)
		{
			_dao.UpdateOrderTestGroup(testGroup);
		}

		public IEnumerable<int> GetTestIds(int Id)
		{
			return _dao.GetTestIds(Id);
		}

		public void UpdateTestGroupTest(int id, IEnumerable<TestGroupTestDTO> tests)
		{
			_dao.UpdateTestGroupTest(id, tests);
		}

		public IEnumerable<TestGroupTestDTO> GetTestGroupTest(int id)
		{
			return _dao.GetTestGroupTest(id);
		}

		public void UpdateComments(int id, string comment)
		{
			_dao.UpdateComments(id, comment);
		}

		public string GetCommentById(int id)
		{
			return _dao.GetCommentById(id);
		}

		public int GetTestCount(int id)
		{
			return _dao.GetTestCount(id);
		}

		public int GetMaxOrdinarNumber()
		{
			return _dao.GetMaxOrdinarNumber();
		}


		/// <summary>
		/// This is an explicit interface member, reachable only through
		/// IService&lt;TestGroupDTO&gt;. The public GetAllEntities returns entity rows instead of
		/// DTOs.
		/// </summary>
		IQueryable<TestGroupDTO> IService<TestGroupDTO>.GetAll()
		{
			return _dao.GetAllEntities();
		}

		/// <summary>
		/// Public DTO query of the active groups, taken from the DAO's GetActivesEntities.
		/// </summary>
		public IQueryable<TestGroupDTO> GetActives()
		{
			return _dao.GetActivesEntities();
		}
	}
}
