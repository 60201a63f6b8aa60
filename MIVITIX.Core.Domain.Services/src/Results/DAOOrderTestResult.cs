using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.Domain.Services.Results
{
    /// <summary>
    /// The result DAOs whose results the data access mapper projects (standard, toxicology): the patient's previous
    /// result of a test and results by id.
    /// </summary>
    public abstract class DAOOrderTestResult<TResult> : DAO<M2MOrderTest> where TResult : ResultDTO
    {
        protected DAOOrderTestResult(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public Tuple<string, DateTime> GetPreviousOrderResultByPatient(int orderId, int testId)
        {
            return ResultStore.PreviousResult(_context, orderId, testId);
        }

        public IEnumerable<TResult> GetResultById(IEnumerable<int> resultIds)
        {
            return Project(GetById(resultIds, true));
        }

        protected static List<TResult> Project(IQueryable<M2MOrderTest> tests)
        {
            return tests.ProjectTo<TResult>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
        }
    }
}
