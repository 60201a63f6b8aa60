/*
 * Exposes billing price rules as read-only projections and manages which rules are linked to a
 * client. Each instance owns one unit of work, created in the constructor, that every query and
 * the link update go through and that Dispose releases. The two GetAll implementations read the
 * same rule repository: the PriceRuleDTO one returns every rule, and the relation one returns only
 * active rules. The client lookups return id lists read immediately, while AddPriceRulesByClient
 * links missing rules and commits. Every add, edit and validate member of both interfaces throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    public class PriceRuleServices : IBasicOperationService<PriceRuleDTO>, IDisposable, IBasicOperationService<PriceRuleRelationDTO>, IPriceRuleServices
    {
        #region Ctors

        private readonly IUnitOfWork _context;

        /// <summary>
        /// Builds its own EfUnitOfWork from the connection string; the instance owns it until
        /// Dispose.
        /// </summary>
        public PriceRuleServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        #endregion

        #region Implementation of IBasicOperationService<PriceRuleDTO>

        /// <inheritdoc />
        public IQueryable<PriceRuleDTO> GetAll()
        {
            // Inactive rules are included here, unlike the relation variant. The query is returned
            // unexecuted, so rows are read only when the caller enumerates it.
            return _context.GetRepository<BillingPriceRule>()
                .GetAll(true)
                .ProjectTo<PriceRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        #endregion

        #region Implementation of IBasicOperationService<PriceRuleRelationDTO>

        /// <inheritdoc />
        IQueryable<PriceRuleRelationDTO> IBasicOperationService<PriceRuleRelationDTO>.GetAll()
        {
            return _context.GetRepository<BillingPriceRule>()
                .GetAll(true)
                .Where(t => t.Active)
                .ProjectTo<PriceRuleRelationDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        #endregion

        #region PRICE RULE

        /// <summary>
        /// Returns ids of active rules linked directly to this client; rules flagged AllClients are
        /// excluded even if linked, so callers need GetPriceRulesForAllClients as well to get every
        /// rule for the client. An unknown client gives an empty list.
        /// </summary>
        public IList<int> GetPriceRulesByClient(int clientId)
        {
            return _context.GetRepository<BillingPriceRule>().GetAll(false).Where(t => t.Active && t.AllClients == false && t.Clients.Any(c => c.Id == clientId)).Select(t => t.Id).ToList();
        }

        public IList<int> GetPriceRulesForAllClients()
        {
            return _context.GetRepository<BillingPriceRule>().GetAll(false).Where(t => t.Active && t.AllClients == true).Select(t => t.Id).ToList();
        }

        /// <summary>
        /// An unknown client id returns without committing anything. priceRuleIds is enumerated
        /// once, into priceRules.
        /// </summary>
        public void AddPriceRulesByClient(int clientId, IEnumerable<int> priceRuleIds)
        {
            var priceRules = priceRuleIds.ToList();
            var client = _context.GetRepository<Client>().GetById(clientId);
            if (client == null)
                return;
            // Existing links are read from PriceRules, the same collection new ones are added to.
            var existings = client.PriceRules.Select(x => x.Id).ToList();

            // Except drops ids the client already has and also repeats within the input, so each
            // rule is added at most once. For example, with existing links {1, 2} and input {2, 3,
            // 3}, only 3 is fetched. SelectMany is lazy, so the repository reads run during the
            // foreach below.
            var newClientPriceRules = priceRules.Except(existings).ToList().Split(1000).SelectMany(chunkIds => { return _context.GetRepository<BillingPriceRule>().GetById(chunkIds, false, 1000); });
            foreach (var pricerule in newClientPriceRules)
            {
                client.PriceRules.Add(pricerule);
            }
            // One commit covers all new links, and it still runs when there is nothing new to add.
            _context.BulkCommit(true);
        }
        #endregion
        /// <summary>
        /// The grids read PriceRuleDTO through GetAll only; this service adds, edits and validates none.
        /// </summary>
        bool IBasicOperationService<PriceRuleDTO>.Add(PriceRuleDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PriceRuleDTO>.Edit(PriceRuleDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PriceRuleDTO>.Edit(global::System.Collections.Generic.IEnumerable<PriceRuleDTO> instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PriceRuleDTO>.Validate(PriceRuleDTO entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<PriceRuleDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
        /// <summary>
        /// Throws before the out parameters are set, so callers get an exception, not messages or a
        /// duplicate expression.
        /// </summary>
        bool IBasicOperationService<PriceRuleDTO>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<PriceRuleDTO, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<PriceRuleDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();

        /// <summary>
        /// The grids read PriceRuleRelationDTO through GetAll only; this service adds, edits and validates none.
        /// </summary>
        bool IBasicOperationService<PriceRuleRelationDTO>.Add(PriceRuleRelationDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PriceRuleRelationDTO>.Edit(PriceRuleRelationDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PriceRuleRelationDTO>.Edit(global::System.Collections.Generic.IEnumerable<PriceRuleRelationDTO> instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PriceRuleRelationDTO>.Validate(PriceRuleRelationDTO entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<PriceRuleRelationDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
        /// <summary>
        /// Like its PriceRuleDTO counterpart, this throws before the out parameters are assigned.
        /// </summary>
        bool IBasicOperationService<PriceRuleRelationDTO>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<PriceRuleRelationDTO, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<PriceRuleRelationDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
    }
}
