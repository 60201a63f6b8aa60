/*
 * Provides read-only grid access to billing remark codes under the generic IBasicOperationService
 * contract. The constructor opens a unit of work on the connection string. GetAll takes the
 * repository query for BillingRemarkCode and lets AutoMapper project it into RemarkCodeDTO inside
 * the query. Dispose closes the unit of work, and every write and validation member of the
 * contract throws NotSupportedException.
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
    public class RemarkCodeServices : IBasicOperationService<RemarkCodeDTO>
    {
        #region Private Members

        /// <summary>
        /// Holds the context that GetAll queries depend on; it lives until Dispose, so returned
        /// queries must be enumerated first.
        /// </summary>
        private readonly IUnitOfWork _context;

        #endregion

        #region Constructors

        /// <summary>
        /// RemarkCodeServices Constructor
        /// </summary>
        /// <param name="connectionString"></param>
        public RemarkCodeServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get All
        /// </summary>
        /// <returns></returns>
        public IQueryable<RemarkCodeDTO> GetAll()
        {
            // Nothing runs here: the projected queryable lets a grid add filtering, sorting and
            // paging that execute in the same database query.
            return _context.GetRepository<BillingRemarkCode>().GetAll(true)
                .ProjectTo<RemarkCodeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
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
        /// The grids read RemarkCodeDTO through GetAll only; this service adds, edits and validates none.
        /// </summary>
        bool IBasicOperationService<RemarkCodeDTO>.Add(RemarkCodeDTO instance) => throw new global::System.NotSupportedException();
        /// <summary>
        /// As explicit interface members, these do not appear on RemarkCodeServices itself, and
        /// calling them through the interface always throws NotSupportedException.
        /// </summary>
        bool IBasicOperationService<RemarkCodeDTO>.Edit(RemarkCodeDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<RemarkCodeDTO>.Edit(global::System.Collections.Generic.IEnumerable<RemarkCodeDTO> instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<RemarkCodeDTO>.Validate(RemarkCodeDTO entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<RemarkCodeDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<RemarkCodeDTO>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<RemarkCodeDTO, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<RemarkCodeDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
    }
}
