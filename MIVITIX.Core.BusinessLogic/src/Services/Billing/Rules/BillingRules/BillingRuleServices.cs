/*
 * Offers billing rules to IBasicOperationService callers as a read-only source. GetAll projects
 * every BBillingRule from an Entity Framework unit of work into BillingRuleDTO with AutoMapper's
 * ProjectTo, so the mapping becomes part of the database query. The remaining interface members
 * are explicit implementations that throw NotSupportedException.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules.BillingRules
{
    public partial class BillingRuleServices : IBasicOperationService<BillingRuleDTO>
    {
        private readonly IUnitOfWork _context;

        /// <summary>
        /// The unit of work is created from the connection string alone and is owned by this
        /// instance until Dispose.
        /// </summary>
        public BillingRuleServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public IQueryable<BillingRuleDTO> GetAll()
        {
            // The query is deferred and tied to _context, so it must be enumerated before this
            // service is disposed. It returns all rules, active or not.
            return _context.GetRepository<BBillingRule>().GetAll().ProjectTo<BillingRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
        /// <summary>
        /// The grids read BillingRuleDTO through GetAll only; this service adds, edits and validates none.
        /// </summary>
        bool IBasicOperationService<BillingRuleDTO>.Add(BillingRuleDTO instance) => throw new global::System.NotSupportedException();
        /// <summary>
        /// Explicit implementation hides these members from the class's public surface. Calling
        /// them through the interface always throws.
        /// </summary>
        bool IBasicOperationService<BillingRuleDTO>.Edit(BillingRuleDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<BillingRuleDTO>.Edit(global::System.Collections.Generic.IEnumerable<BillingRuleDTO> instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<BillingRuleDTO>.Validate(BillingRuleDTO entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<BillingRuleDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<BillingRuleDTO>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<BillingRuleDTO, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<BillingRuleDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
    }
}
