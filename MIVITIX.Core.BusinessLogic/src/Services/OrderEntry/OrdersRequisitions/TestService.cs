/*
 * Serves test data for order and requisition entry by forwarding to three data-access objects, all
 * built in the constructor from one connection string and configuration. Most methods pass
 * straight through to the test DAO and return deferred queries or enumerables just as that DAO
 * produces them. The client-specific id lookups go to the client DAO and the blank-requisition
 * settings DAO. Test comments are read and written as string-keyed dictionaries per test id.
 */
namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Core.Domain.Data.Entities.OrderEntry.Tests;
    using Core.Domain.Data.EntityFramework.Services;
    using Core.Domain.Services.BlankRequisitions;
    using Core.Domain.Services.Clients;
    using Core.Domain.Services.Tests;
    using DataTransferObjects.OrderEntry.Tests;
    using Newtonsoft.Json;
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.Domain.Services;

    public class TestService : IDisposable
    {
        private readonly string _connectionString;
        private readonly IDAOTest _daoTest;
        private readonly IDAOClient _daoClient;
        private readonly IDAOBlankRequisitionSetting _daoBlankRequisitionSetting;

        public TestService(string connectionString, SqlConfiguration configuration)
        {
            this._connectionString = connectionString;
            this._daoTest = new DAOTest(connectionString, configuration);
            this._daoClient = new DAOClient(connectionString, configuration);
            this._daoBlankRequisitionSetting = new DAOBlankRequisitionSetting(connectionString, configuration);
        }
        
        public IQueryable<TestOrderRequisitionDTO> GetAll()
        {
            return _daoTest.GetAllOrderRequisitionTests();
        }
        public IQueryable<Test> GetAllEntities()
        {
            // Returns Test entities rather than DTOs. The false argument is passed to the DAO
            // unchanged.
            return this._daoTest.GetAll(false);
        }

        /// <summary>
        /// Typed as IEnumerable rather than IQueryable, so filters a caller adds afterwards may run
        /// in memory, not in the database.
        /// </summary>
        public IEnumerable<TestOrderRequisitionDTO> GetActive()
        {
            return _daoTest.GetActiveOrderRequisitionTests();
        }
        
        public IQueryable<TestDTO> GetActiveTestDto()
        {
            return _daoTest.GetActiveTestDto();
        }

        public IQueryable<TestDTO> GetActiveTestDtoByIds(IEnumerable<int> testIds)
        {
            return _daoTest.GetActiveTestDtoByIds(testIds);
        }

        public IQueryable<TestOrderRequisitionDTO> GetActiveWithChild()
        {
            return _daoTest.GetActiveOrderRequisitionTestsWithChild();
        }
        
        public IEnumerable<int> GetClientTestById(int clientId)
        {
            // A null result from the client DAO becomes an empty sequence, so callers can
            // enumerate without a null check. A client with no configured tests yields no ids.
            return _daoClient.GetClientTestIds(clientId) ?? Enumerable.Empty<int>();
        }
        
        public TestOrderRequisitionDTO GetById(int testId)
        {
            return _daoTest.GetOrderRequisitionTestById(testId);
        }

        public IQueryable<TestDTO> GetAllToxicologyTests()
        {
            return _daoTest.GetAllToxicologyTests();
        }
        
        public IEnumerable<int> GetClientBlankRequisitionTestById(int clientId)
        {
            // Same null-to-empty rule as GetClientTestById, but the ids come from the
            // blank-requisition settings for the client.
            return _daoBlankRequisitionSetting.GetBlankRequisitionClientTestIds(clientId) ?? Enumerable.Empty<int>();
        }
        
        public IEnumerable<int> IsCodeExisting(string testCode)
        {
            // The result is a sequence of ints, not a bool. What the ids mean is decided by the
            // DAO.
            return _daoTest.IsCodeExisting(testCode);
        }
        
        public void SetTestComments(int testId, Dictionary<string, string> comments)
        {
            // The dictionary is handed to the DAO as given, together with the test id.
            _daoTest.SetTestComments(testId, comments);
        }
        
        public Dictionary<string, string> GetTestComments(int testId)
        {
            return _daoTest.GetTestComments(testId);
        }

        public void Dispose()
        {
        }
    }
}
