/*
 * Gives grid-style read access to billing life stages through the generic IBasicOperationService
 * contract. A unit of work built from the connection string supplies the entity repository. GetAll
 * projects that query into LifeStageDTO with AutoMapper, so the mapping becomes part of the query
 * instead of loading entities first. Dispose releases the unit of work, and the write and
 * validation members of the contract throw NotSupportedException.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class LifeStageServices : IBasicOperationService<LifeStageDTO>
    {
        #region Private Members

        /// <summary>
        /// Owns the database context that every GetAll query runs against, so results must be
        /// enumerated before Dispose.
        /// </summary>
        private readonly IUnitOfWork _context;

        #endregion

        #region Constructors

        /// <summary>
        /// LifeStageServices Constructor
        /// </summary>
        /// <param name="connectionString"></param>
        public LifeStageServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get All
        /// </summary>
        /// <returns></returns>
        public IQueryable<LifeStageDTO> GetAll()
        {
            // The queryable is returned without being run, so a caller's filters, sorting and
            // paging become part of the same database query.
            return _context.GetRepository<BillingLifeStage>().GetAll(true)
                .ProjectTo<LifeStageDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Disposes Context
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }

        #endregion
        /// <summary>
        /// The grids read LifeStageDTO through GetAll only; this service adds, edits and validates none.
        /// </summary>
        bool IBasicOperationService<LifeStageDTO>.Add(LifeStageDTO instance) => throw new global::System.NotSupportedException();
        /// <summary>
        /// These explicit implementations can be reached only through an
        /// IBasicOperationService&lt;LifeStageDTO&gt; reference, and any such call throws
        /// NotSupportedException.
        /// </summary>
        bool IBasicOperationService<LifeStageDTO>.Edit(LifeStageDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<LifeStageDTO>.Edit(global::System.Collections.Generic.IEnumerable<LifeStageDTO> instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<LifeStageDTO>.Validate(LifeStageDTO entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<LifeStageDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<LifeStageDTO>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<LifeStageDTO, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<LifeStageDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
    }
}
