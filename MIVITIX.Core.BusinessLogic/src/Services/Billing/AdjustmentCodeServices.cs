using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    /// <summary>
    /// Class AdjustmentCodeServices.
    /// </summary>
    /// <seealso cref="IBasicOperationService{AdjusmentCodeDTO}" />
    public class AdjustmentCodeServices : IBasicOperationService<AdjusmentCodeDTO>
    {
        /// <summary>
        /// Unit of work created per service instance; the configuration argument is not used.
        /// </summary>
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentCodeServices"/> class.
        /// </summary>
        public AdjustmentCodeServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Adds the specified instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>True if is success, otherwise false</returns>
        /// <exception cref="NotImplementedException"></exception>
        public bool Add(AdjusmentCodeDTO instance)
        {
            // Add, Edit and Validate throw; of the basic operations only GetAll works on this
            // service.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Releases the resources used by this service.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Edits the specified instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>True if is success, otherwise false</returns>
        /// <exception cref="NotImplementedException"></exception>
        public bool Edit(AdjusmentCodeDTO instance)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Edits the specified instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>True if is success, otherwise false</returns>
        /// <exception cref="NotImplementedException"></exception>
        public bool Edit(IEnumerable<AdjusmentCodeDTO> instance)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets all.
        /// </summary>
        /// <returns>IQueryable&lt;AdjusmentCodeDTO&gt;.</returns>
        public IQueryable<AdjusmentCodeDTO> GetAll()
        {
            // Projects with the shared mapper configuration; the query is deferred and reads
            // untracked entities.
            return _context.GetRepository<BillingAdjusmentCode>().GetAll(true).ProjectTo<AdjusmentCodeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Validates the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="messages">The messages.</param>
        /// <param name="duplicateExpression">The duplicate expression.</param>
        /// <returns>True if is valid, otherwise false</returns>
        /// <exception cref="NotImplementedException"></exception>
        public bool Validate(AdjusmentCodeDTO entity, out List<string> messages,
            out global::System.Linq.Expressions.Expression<Func<AdjusmentCodeDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Validates the specified field selector.
        /// </summary>
        /// <typeparam name="TProperty">The type of the t property.</typeparam>
        /// <param name="fieldSelector">The field selector.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="messages">The messages.</param>
        /// <param name="duplicateExpression">The duplicate expression.</param>
        /// <returns>True if is valid, otherwise false</returns>
        /// <exception cref="NotImplementedException"></exception>
        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<Func<AdjusmentCodeDTO, TProperty>> fieldSelector,
            TProperty propertyValue, out List<string> messages,
            out global::System.Linq.Expressions.Expression<Func<AdjusmentCodeDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }
    }
}
