/*
 * Exposes billing modifier rules as a ModifierRuleDTO query for reading only. The constructor
 * opens one unit of work; GetAll builds a deferred AutoMapper projection over it, and Dispose
 * releases it. The query runs only when the caller enumerates it, so that has to happen before
 * Dispose. The interface's add, edit and validate members are implemented explicitly and throw
 * NotSupportedException.
 */
using System;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    /// <summary>
    /// Service for Modifier Rules
    /// </summary>
    /// <seealso cref="IBasicOperationService{ModifierRuleDTO}" />
    /// <seealso cref="IDisposable" />
    public class ModifierRuleServices : IBasicOperationService<ModifierRuleDTO>
    {
        /// <summary>
        /// Shared by every query GetAll returns; its lifetime limits when those queries can still
        /// be enumerated.
        /// </summary>
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifierRuleServices" /> class.
        /// </summary>
        public ModifierRuleServices(string connectionString, SqlConfiguration configuration)
        {
            // Only the connection string is used to build the unit of work.
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// ProjectTo adds the mapping from DataAccessMapper to the expression tree, so columns are
        /// mapped to DTO fields in the query and nothing is read until enumeration.
        /// </summary>
        public IQueryable<ModifierRuleDTO> GetAll()
        {
            return _context.GetRepository<BillingModifierRule>().GetAll(true).ProjectTo<ModifierRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// After this, any GetAll result not yet enumerated can no longer run against the released
        /// unit of work.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }


        /// <summary>
        /// The grids read ModifierRuleDTO through GetAll only; this service adds, edits and validates none.
        /// </summary>
        bool IBasicOperationService<ModifierRuleDTO>.Add(ModifierRuleDTO instance) => throw new global::System.NotSupportedException();
        /// <summary>
        /// Reachable only through an IBasicOperationService&lt;ModifierRuleDTO&gt; reference, and
        /// every call throws.
        /// </summary>
        bool IBasicOperationService<ModifierRuleDTO>.Edit(ModifierRuleDTO instance) => throw new global::System.NotSupportedException();
        /// <summary>
        /// The collection overload fails the same way, whatever the collection holds, even when it
        /// is empty.
        /// </summary>
        bool IBasicOperationService<ModifierRuleDTO>.Edit(global::System.Collections.Generic.IEnumerable<ModifierRuleDTO> instance) => throw new global::System.NotSupportedException();
        /// <summary>
        /// Throws before its out parameters are assigned, so a caller gets no messages or duplicate
        /// expression.
        /// </summary>
        bool IBasicOperationService<ModifierRuleDTO>.Validate(ModifierRuleDTO entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<ModifierRuleDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
        /// <summary>
        /// The generic field-level overload throws the same way for any TProperty.
        /// </summary>
        bool IBasicOperationService<ModifierRuleDTO>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<ModifierRuleDTO, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<ModifierRuleDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
    }
}
