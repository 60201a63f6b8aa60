/*
 * Reads billing diagnosis rows and returns them as DiagnosisControlDTO queries, either all of them
 * or only those linked to given permitted-diagnosis ids. Both reads go through one unit of work
 * that the constructor creates and that Dispose releases. AutoMapper's ProjectTo turns each query
 * into a DTO projection without running it, so a caller enumerates the result later, while
 * _context is still open. The write and validation members of IBasicOperationService are
 * implemented explicitly and throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    /// <summary>
    /// Service for Diagnosis Control
    /// </summary>
    /// <seealso cref="IBasicOperationService{DiagnosisControlDTO}" />
    /// <seealso cref="IDisposable" />
    public class DiagnosisControlServices : IBasicOperationService<DiagnosisControlDTO>
    {
        /// <summary>
        /// Created once per service instance and shared by every query the service returns, so its
        /// lifetime bounds when those queries can be enumerated.
        /// </summary>
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosisControlServices" /> class.
        /// </summary>
        public DiagnosisControlServices(string connectionString, SqlConfiguration configuration)
        {
            // The unit of work is built from the connection string alone.
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Gets all.
        /// </summary>
        /// <returns></returns>
        public IQueryable<DiagnosisControlDTO> GetAll()
        {
            // Nothing runs here: ProjectTo adds the mapping from DataAccessMapper to the
            // expression tree, so the database is queried only when the caller enumerates.
            return _context.GetRepository<BillingDiagnosis>().GetAll(true).ProjectTo<DiagnosisControlDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Gets the all diagnosis by permitted dx.
        /// </summary>
        /// <param name="permittedIds">The permitted ids.</param>
        /// <returns></returns>
        public IQueryable<DiagnosisControlDTO> GetAllDiagnosisByPermittedDx(IEnumerable<int> permittedIds)
        {
            // Keeps a diagnosis when any of its PermittedDiagnosis entries has an id in
            // permittedIds. With ids {3, 7}, a diagnosis linked to entry 7 is returned and one
            // linked only to entry 5 is not. An empty permittedIds makes Any false for every row,
            // so the result is empty.
            var result = _context.GetRepository<BillingDiagnosis>().GetAll(true).Where(t => t.PermittedDiagnosis.Any(x => permittedIds.Contains(x.BillingPermittedDiagnosisId))).ProjectTo<DiagnosisControlDTO>(DataAccessMapper.Instance.ConfigurationProvider);
            // permittedIds is captured by the expression, so it is read when the query is
            // enumerated, not when this method returns.
            return result;
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // Releases the shared unit of work; queries returned earlier read through it and must
            // be enumerated before this call.
            _context?.Dispose();
        }
        /// <summary>
        /// The grids read DiagnosisControlDTO through GetAll only; this service adds, edits and validates none.
        /// </summary>
        bool IBasicOperationService<DiagnosisControlDTO>.Add(DiagnosisControlDTO instance) => throw new global::System.NotSupportedException();
        /// <summary>
        /// Being explicit, these members are not on the class's own public surface; only a call
        /// through an IBasicOperationService&lt;DiagnosisControlDTO&gt; reference reaches them, and
        /// it fails.
        /// </summary>
        bool IBasicOperationService<DiagnosisControlDTO>.Edit(DiagnosisControlDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<DiagnosisControlDTO>.Edit(global::System.Collections.Generic.IEnumerable<DiagnosisControlDTO> instance) => throw new global::System.NotSupportedException();
        /// <summary>
        /// The out parameters are never assigned because the method throws before returning.
        /// </summary>
        bool IBasicOperationService<DiagnosisControlDTO>.Validate(DiagnosisControlDTO entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<DiagnosisControlDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<DiagnosisControlDTO>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<DiagnosisControlDTO, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<DiagnosisControlDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
    }
}
