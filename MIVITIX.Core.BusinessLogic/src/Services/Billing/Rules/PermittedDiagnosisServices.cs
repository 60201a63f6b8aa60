/*
 * Exposes billing permitted-diagnosis records as a read-only query of PermittedDiagnosisDTO. The
 * constructor opens an Entity Framework unit of work, GetAll projects that unit's repository
 * entities into DTOs, and Dispose releases the unit of work. The remaining interface operations
 * are implemented explicitly and throw NotSupportedException.
 */
using System.Data.Entity.SqlServer;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    public class PermittedDiagnosisServices : IBasicOperationService<PermittedDiagnosisDTO>
    {
        /// <summary>
        /// Created once per service instance and owned by it. The deferred query returned by GetAll
        /// reads through this unit of work when it is enumerated.
        /// </summary>
        private readonly IUnitOfWork _context;

        public PermittedDiagnosisServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /********************************
         *
         *        GET
         *
         ********************************/

        public IQueryable<PermittedDiagnosisDTO> GetAll()
        {
            // ProjectTo folds the DTO mapping from DataAccessMapper's configuration into the query
            // expression, so the mapping runs as part of the database query when the result is
            // enumerated; nothing is read here.
            return _context.GetRepository<BillingPermittedDiagnosis>().GetAll(true).ProjectTo<PermittedDiagnosisDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void Dispose()
        {
            // The null-conditional call makes Dispose a no-op if the unit of work was never
            // assigned.
            _context?.Dispose();
        }
        /// <summary>
        /// The grids read PermittedDiagnosisDTO through GetAll only; this service adds, edits and validates none.
        /// </summary>
        bool IBasicOperationService<PermittedDiagnosisDTO>.Add(PermittedDiagnosisDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PermittedDiagnosisDTO>.Edit(PermittedDiagnosisDTO instance) => throw new global::System.NotSupportedException();
        /// <summary>
        /// These explicit implementations can only be reached through an
        /// IBasicOperationService&lt;PermittedDiagnosisDTO&gt; reference. Each call throws before
        /// it touches the unit of work, so Validate never assigns its out parameters.
        /// </summary>
        bool IBasicOperationService<PermittedDiagnosisDTO>.Edit(global::System.Collections.Generic.IEnumerable<PermittedDiagnosisDTO> instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PermittedDiagnosisDTO>.Validate(PermittedDiagnosisDTO entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<PermittedDiagnosisDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PermittedDiagnosisDTO>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<PermittedDiagnosisDTO, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<PermittedDiagnosisDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
    }
}
