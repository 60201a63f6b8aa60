/*
 * Reads unreportable-result rows through the inherited DAO<UnreportableResult> queries and returns
 * them as UnreportableResultDTO objects. Each public method picks a base query, either
 * GetAll(false) or GetActives(), can narrow it by TestId, and passes it through the one private
 * Projection, so all four give the same DTO shape.
 */
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Results;

namespace MIVITIX.Core.Domain.Services.UnreportableResults
{
    public class DAOUnreportableResult : DAO<UnreportableResult>, IDAOUnreportableResult
    {
        #region Constructor

        /// <summary>
        /// Both constructors only forward to the base DAO, one from a connection string and
        /// SqlConfiguration, the other from an existing EfUnitOfWork.
        /// </summary>
        public DAOUnreportableResult(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }
        public DAOUnreportableResult(EfUnitOfWork context) : base(context) { }
        #endregion Constructor

        public IQueryable<UnreportableResultDTO> GetAllUnreportableResults()
        {
            return Projection(GetAll(false));
        }
        public IQueryable<UnreportableResultDTO> GetActiveUnreportableResults()
        {
            return Projection(GetActives());
        }
        /// <summary>
        /// The TestId filter is applied to the entity query before projection, so it stays part of
        /// the same deferred query even though the result is typed as IEnumerable.
        /// </summary>
        public IEnumerable<UnreportableResultDTO> GetAllUnreportableResultByTest(int testId)
        {
            return Projection(GetAll(false)
                                   .Where(x => x.TestId == testId));
        }
        public IEnumerable<UnreportableResultDTO> GetActiveUnreportableResultByTest(int testId)
        {
            return Projection(GetActives()
                                  .Where(x => x.TestId == testId));
        }

        #region Projection
        /// <summary>
        /// Select only maps fields, so no rows are read until the caller enumerates; a field added
        /// here appears in all four methods.
        /// </summary>
        private IQueryable<UnreportableResultDTO> Projection(IQueryable<UnreportableResult> query)
        {
            return query.Select(x => new UnreportableResultDTO
            {
                Id = x.Id,
                TestId = x.TestId,
                ComparisonOperator = x.ComparisonOperator,
                Value = x.Value,
                AlertMessage = x.AlertMessage,
                AlertMessagePlainText = x.AlertMessagePlainText,
                Active = x.Active
            });
        }
        #endregion Projection
    }
}
