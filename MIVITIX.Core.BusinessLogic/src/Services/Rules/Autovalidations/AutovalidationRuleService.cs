/*
 * Picks autovalidation rules for an order's results and carries out their actions. Active rules
 * come from the data-access object and are split by action flag. Each rule is then matched against
 * the order (client, patient, physicians, hold state) and against each result, and the newest
 * matching rule is stored on the result. Results are then sent to UpdateResults, ReviewResults or
 * ReleaseResults according to that rule's flags. The order-loading hooks here yield nothing, so
 * execution stops early unless a derived class overrides them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Autovalidations;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Domain.Services.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Services;

namespace MIVITIX.Core.BusinessLogic.Services.Rules.Autovalidations
{
    public class AutovalidationRuleService : IAutovalidationRuleService
    {        
        private readonly IDAOAutovalidationRule _dao;
        /// <summary>
        /// cdq keeps the connection string so that the result and order services created on each
        /// call reach the same database as the data-access object.
        /// </summary>
        protected readonly string cdq;
        protected readonly SqlConfiguration _configuration;

        public AutovalidationRuleService(string connectionString, SqlConfiguration configuration)
        {            
            cdq = connectionString;
            _configuration = configuration;
            // The data-access object is created and owned by this service, and Dispose releases
            // it.
            _dao = new DAOAutovalidationRule(connectionString, configuration);
        }
        #region Getting
        public IQueryable<AutovalidationRuleDTO> GetAll()
        {
            return _dao.GetAllAutovalidationRules();
        }
        public IQueryable<AutovalidationRule> GetAllDomain()
        {
            return _dao.GetAll(false);
        }
        public IQueryable<AutovalidationRuleDTO> GetActives()
        {
            return _dao.GetActiveAutovalidationRules();
        }
        /// <summary>
        /// Every Execute method gets its rules from here, so overriding this changes which rules
        /// all of them consider.
        /// </summary>
        protected virtual IEnumerable<AutovalidationRuleDTO> GetActiveRules()
        {
            return _dao.GetActiveAutovalidationRules();
        }
        public static IQueryable<AutovalidationRuleDTO> Projection(IQueryable<AutovalidationRuleStandard> query)
        {
            return DAOAutovalidationRule.Projection(query);
        }
        #endregion

        #region Inserting and Updating
        public void Update(AutovalidationRuleDTO dto)
        {
            _dao.Update(dto);
        }
        #endregion

        public virtual void Dispose()
        {            
            _dao?.Dispose();
        }

        #region Executing
        /// <summary>
        /// These base lookups return no orders. Together with the per-order lookups below that
        /// return null, they make execution in this class end at the null check unless a subclass
        /// overrides them.
        /// </summary>
        public virtual IEnumerable<int> GetAllOrderWithPendingAutovalidation(DateTime checkAfterDate)
        {
            return Enumerable.Empty<int>();
        }
        public virtual IEnumerable<int> GetOrderWithPendingAutovalidationUpdate(DateTime checkAfterDate)
        {
            return Enumerable.Empty<int>();
        }
        public virtual IEnumerable<int> GetOrderWithPendingAutovalidationReviewRelease(DateTime checkAfterDate)
        {
            return Enumerable.Empty<int>();
        }
        protected virtual OrderAutovalidationDTO GetOrderWithPendingAutovalidationUpdate(int orderId)
        {
            return null;
        }
        public virtual OrderAutovalidationDTO GetOrderWithPendingAutovalidationReviewRelease(int orderId)
        {
            return null;
        }
        
        /// <summary>
        /// Active rules are loaded once and split by flag. A rule flagged both Update and Release
        /// takes part in both passes, and the update pass always runs before the review and release
        /// pass.
        /// </summary>
        public void ExecuteRules(int orderId, AutovalidationRuleSetting setting)
        {
            List<AutovalidationRuleDTO> rules = GetActiveRules().ToList();
            ExecuteUpdateRules(orderId, rules.Where(x => x.AutovalidationAction.HasFlag(AutovalidationAction.Update)), setting);
            ExecuteReviewReleaseRules(orderId, rules.Where(x => x.AutovalidationAction.HasFlag(AutovalidationAction.Review) || x.AutovalidationAction.HasFlag(AutovalidationAction.Release)), setting);
        }
        public void ExecuteUpdateRules(int orderId, AutovalidationRuleSetting setting)
        {
            var rules = GetActiveRules().Where(x => x.AutovalidationAction.HasFlag(AutovalidationAction.Update)).ToList();
            ExecuteUpdateRules(orderId, rules, setting);
        }
        public void ExecuteReleaseRules(int orderId, AutovalidationRuleSetting setting)
        {
            // Rules flagged only Review are included as well, so this call performs reviews as
            // well as releases.
            List<AutovalidationRuleDTO> rules = GetActiveRules().Where(x => x.AutovalidationAction.HasFlag(AutovalidationAction.Review) || x.AutovalidationAction.HasFlag(AutovalidationAction.Release)).ToList();
            ExecuteReviewReleaseRules(orderId, rules, setting);            
        }
        /// <summary>
        /// Matching is by exact equality on Code. An empty list means no rule uses the code, and
        /// more than one id means the code is shared.
        /// </summary>
        public List<int> GetDuplicateCodes(string code)
        {
            return GetAll().Where(t => t.Code == code).Select(t => t.Id).ToList();
        }
        private void ExecuteUpdateRules(int orderId, IEnumerable<AutovalidationRuleDTO> rules, AutovalidationRuleSetting setting)
        {
            var order = GetOrderWithPendingAutovalidationUpdate(orderId);

            if (order == null) return;

            SetRule(rules, order, setting);

            // Only results that were given a rule are passed on. SetRule assigns a rule only on a
            // match, so a result that did not match keeps whatever Rule it already had.
            if (order.Tests.Any(x => x.Rule != null))
            {
                var results = order.Tests.Where(x => x.Rule != null && x.Rule.AutovalidationAction.HasFlag(AutovalidationAction.Update)).ToList();

                UpdateResults(results);
            }
        }
        private void ExecuteReviewReleaseRules(int orderId, IEnumerable<AutovalidationRuleDTO> rules, AutovalidationRuleSetting setting)
        {
            var order = GetOrderWithPendingAutovalidationReviewRelease(orderId);

            if(order == null) return;

            SetRule(rules, order, setting);
            
            if (order.Tests.Any(x => x.Rule != null))
            {
                // A rule flagged both Review and Release counts only as a release. This keeps the
                // two lists disjoint, so no result is both reviewed and released.
                var reviewResults = order.Tests.Where(x => x.Rule != null && x.Rule.AutovalidationAction.HasFlag(AutovalidationAction.Review) && !x.Rule.AutovalidationAction.HasFlag(AutovalidationAction.Release)).ToList();
                ReviewResults(reviewResults);
                var releaseResults = order.Tests.Where(x => x.Rule != null && x.Rule.AutovalidationAction.HasFlag(AutovalidationAction.Release)).ToList();
                ReleaseResults(releaseResults);
            }
        }        
        private void SetRule(IEnumerable<AutovalidationRuleDTO> rules, OrderAutovalidationDTO order, AutovalidationRuleSetting setting)
        {
            // Order-level matching is done once per rule rather than once per result. Each rule
            // that passes the client, patient and physician filters opens its own OrderService for
            // the hold check.
            var orderRules = rules.Where(x => Match(x, order)).ToList();

            foreach (var result in order.Tests)
            {
                var resultRules = orderRules.Where(x => Match(x, result, setting)).ToList();

                if (resultRules.Any())
                {
                    // When several rules match one result, only the one picked by the selector is
                    // kept.
                    result.Rule = RuleMatchSingleSelector(resultRules);
                }
            }
        }
        protected virtual void ReleaseResults(IEnumerable<ResultAutovalidationDTO> results)
        {
            List<ResultAutovalidationDTO> resultList = results.ToList();
            using (var resultService = new ResultService(cdq, _configuration))
            {
                // Results are reloaded by id as ResultDTOs before release. Bill-only release then
                // runs once for each distinct order among them.
                List<ResultDTO> resultsDTOs = resultService.GetResultById(resultList.Select(x => x.Id)).ToList();
                resultService.Release(resultsDTOs);
                resultService.ReleaseBillOnly(resultList.Select(x => x.Order).Distinct());
            }                       
        }
        protected virtual void ReviewResults(IEnumerable<ResultAutovalidationDTO> results)
        {
            using (var resultService = new ResultService(cdq, _configuration))
            {
                List<ResultDTO> resultsDTOs = resultService.GetResultById(results.Select(x => x.Id)).ToList();
                resultService.Review(resultsDTOs);
            } 
        }
        /// <summary>
        /// Does nothing here, so update-flagged rules have no effect unless a subclass supplies the
        /// behaviour.
        /// </summary>
        protected virtual void UpdateResults(IEnumerable<ResultAutovalidationDTO> results)
        {
        }
        #endregion

        #region Semantics
        protected bool Match(AutovalidationRuleDTO rule, OrderAutovalidationDTO order)
        {
            if (rule == null || order == null)
                return false;

            bool match = true;

            // An empty filter list means the rule accepts any value. For example, a rule with
            // Clients {5} rejects an order for client 7, while a rule with empty Clients accepts
            // it.
            if (match && rule.Clients.Any())
                match = rule.Clients.Contains(order.Client);
            if (match && rule.Patients.Any())
                match = rule.Patients.Contains(order.Patient);

            // Passes when the rule and the order share at least one physician.
            if (match && rule.Physicians.Any())
                match = rule.Physicians.Intersect(order.Physicians).Any();

            if (!match)
                return false;

            // The hold check runs last, after the in-memory filters, so the database is only
            // queried for rules that already fit. An order on hold matches no rule.
            using (var orderService = new OrderService(cdq, _configuration))
                match = !orderService.CheckOrderOnHold(order.Id);


            return match;
        }
        protected virtual bool Match(AutovalidationRuleDTO rule, ResultAutovalidationDTO result, AutovalidationRuleSetting setting)
        {
            if (rule == null || result == null)
                return false;

            // The base check ignores the rule's contents and the setting, so any result not marked
            // for rerun matches.
            return !result.MarkedForRerun;
        }
        protected virtual AutovalidationRuleDTO RuleMatchSingleSelector(IEnumerable<AutovalidationRuleDTO> matchRules)
        {
            // The most recently modified rule wins. Because LINQ ordering is stable, rules with
            // equal dates are decided by their order in the incoming list.
            return matchRules.OrderByDescending(x => x.LastModifiedDate).FirstOrDefault();
        }        
        #endregion
    }
}
