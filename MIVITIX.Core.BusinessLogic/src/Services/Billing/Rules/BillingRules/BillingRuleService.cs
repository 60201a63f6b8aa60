/*
 * Decides which stored billing rules apply to an order, marks the order's tests as billed, and
 * guards rule saves against duplicates. CanInsertOrUpdate scans active rule entities for ones that
 * match a DTO on six fields and keeps the hits in rulesConflict, which RulesConflict exposes until
 * the next check. ApplyRules loads the active rules and filters them through IsRuleApplicable,
 * which decides a match and also rewrites BillStatus on the order's tests. Plain reads and writes
 * go straight to the billing-rule DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Rules;
using MIVITIX.Core.Domain.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Domain.Services.Billing.Orders;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules.BillingRules
{
    public class BillingRuleService : IBillingRuleService
    {
        /// <summary>
        /// Holds the conflicts found by the most recent CanInsertOrUpdate call on this instance; it
        /// is null until the first call.
        /// </summary>
        private IQueryable<BBillingRule> rulesConflict;

        private readonly IDAOBillingRule _daoBillingRule;
        private readonly IDAOBillType _daoBillType;
        private readonly IDAOBillingOrder _daoBillingOrder;

        /// <summary>
        /// All three DAOs are created from the same connection string and configuration.
        /// </summary>
        public BillingRuleService(string connectionString, SqlConfiguration configuration)
        {
            _daoBillingRule = new DAOBillingRule(connectionString, configuration);
            _daoBillType = new DAOBillType(connectionString, configuration);
            _daoBillingOrder = new DAOBillingOrder(connectionString, configuration);
        }

        public void Dispose()
        {
            _daoBillingRule?.Dispose();
        }

        public IQueryable<BillingRuleDTO> GetActives()
        {
            return _daoBillingRule.GetActiveBillingRules();
        }

        public IQueryable<BillingRuleDTO> GetAll()
        {
            return _daoBillingRule.GetAllBillingRules();
        }

        public IQueryable<BBillingRule> GetAllEntities()
        {
            return _daoBillingRule.GetAllBillingRuleEntities();
        }

        public BillingRuleDTO GetById(int id)
        {
            return _daoBillingRule.GetByIdBillingRule(id);
        }

        public BillingRuleDTO GetProjectedBillingRuleDtoById(int id)
        {
            return _daoBillingRule.GetProjectedBillingRuleDtoById(id);
        }

        public int Insert(BillingRuleDTO p)
        {
            return _daoBillingRule.InsertBillingRule(p);
        }

        public BillingRuleDTO Update(BillingRuleDTO p)
        {
            return _daoBillingRule.UpdateBillingRule(p);
        }

        public void InsertM2MBillingRuleCptCode(List<M2MBillingRuleCptCodeDTO> relations)
        {
            _daoBillingRule.InsertM2MBillingRuleCptCode(relations);
        }

        public void UpdateM2MBillingRuleCptCode(List<M2MBillingRuleCptCodeDTO> relations)
        {
            _daoBillingRule.UpdateM2MBillingRuleCptCode(relations);
        }

        /// <summary>
        /// Reflects only the last CanInsertOrUpdate call, so read it after that check and on the
        /// same instance.
        /// </summary>
        public IQueryable<BBillingRule> RulesConflict => rulesConflict;

        public bool CanInsertOrUpdate(BillingRuleDTO dto)
        {
            var result = new List<BBillingRule>();

            // An entity with the same Id as the DTO is skipped, so updating a rule is not flagged
            // against its own stored row. Each remaining active entity conflicts only if all six
            // fields are equal.
            foreach (var entity in GetAllEntities().Where(t => t.Active))
                if (entity.Id != dto.Id)
                {
                    if (entity.BillTo == dto.BillTo
                        && entity.BillTypeId == dto.BillTypeId
                        && entity.PayerId == dto.PayerId
                        && entity.ClientId == dto.ClientId
                        && entity.PatientId == dto.PatientId
                        && entity.Type == dto.Type)
                        result.Add(entity);
                }

            // This replaces the previous result on every call, even when the list is empty.
            rulesConflict = result.AsQueryable();

            return result.Count == 0;
        }

        public IEnumerable<BillingRuleDTO> ApplyRules(OrderBillingRuleDTO orderBillingRule)
        {
            // The active rules are materialized first and then filtered lazily. IsRuleApplicable,
            // and its BillStatus changes to the order's tests, runs only when the result is
            // enumerated, again on every enumeration, and in rule order, so a later matching rule
            // can overwrite statuses set by an earlier one.
            return GetActives().ToList().Where(x => IsRuleApplicable(x, orderBillingRule));
        }

        public bool IsRuleApplicable(BillingRuleDTO ruleDto, OrderBillingRuleDTO order)
        {
            var rule = ruleDto;
            
            // BillTo must always match. A rule's BillTypeId, PayerId, ClientId or PatientId left
            // null acts as a wildcard. For example, a rule with a null PayerId and ClientId 5
            // matches any payer for client 5.
            if (!(order.BillTo == rule.BillTo
                  && (!rule.BillTypeId.HasValue || order.BillTypeId == rule.BillTypeId)
                  && (!rule.PayerId.HasValue || order.PayerId == rule.PayerId.Value)
                  && (!rule.ClientId.HasValue || order.ClientId == rule.ClientId.Value)
                  && (!rule.PatientId.HasValue || order.PatientId == rule.PatientId.Value))) return false;

            // Tests-type rules match on specific test ids. Every other type matches on how many
            // tests fall into the test types the rule enables.
            if (rule.Type == BillingRuleType.Tests)
            {
                var applicableTests = order.Tests.Where(x => rule.Tests.Contains(x.Id)).Select(x => x.Id).ToList();

                // Because && binds tighter than ||, this holds when at least one order test is in
                // rule.Tests, or when none is and the inclusive From..To range contains 0. Only
                // tests listed in the rule become Billed; the others keep their status.
                if (rule.From.HasValue && rule.To.HasValue && rule.From <= applicableTests.Count && rule.To >= applicableTests.Count || applicableTests.Any())
                    foreach (var test in order.Tests)
                        test.BillStatus = rule.Tests.Contains(test.Id) ? ChargeBillStatus.Billed : test.BillStatus;

                return rule.From.HasValue && rule.To.HasValue && rule.From <= applicableTests.Count && rule.To >= applicableTests.Count || applicableTests.Any();
            }

            // GroupBy yields each TestType key at most once, so the SingleOrDefault calls below
            // never see two groups. A missing type contributes 0.
            var testTypes = order.Tests.GroupBy(x => x.TestType).ToList();
            var remainingTests = 0;

            if (rule.BillOnly)
                remainingTests += testTypes.SingleOrDefault(x => x.Key == TestType.BillOnly)?.Count() ?? 0;

            if (rule.Microbiology)
                remainingTests += testTypes.SingleOrDefault(x => x.Key == TestType.Microbiology)?.Count() ?? 0;

            if (rule.Normal)
                remainingTests += testTypes.SingleOrDefault(x => x.Key == TestType.Normal)?.Count() ?? 0;

            if (rule.NormalRatio)
                remainingTests += testTypes.SingleOrDefault(x => x.Key == TestType.NormalRatio)?.Count() ?? 0;

            if (rule.Pathology)
                remainingTests += testTypes.SingleOrDefault(x => x.Key == TestType.Pathology)?.Count() ?? 0;

            if (rule.Toxicology)
                remainingTests += testTypes.SingleOrDefault(x => x.Key == TestType.Toxicology)?.Count() ?? 0;

            if (rule.ToxicologyRatio)
                remainingTests += testTypes.SingleOrDefault(x => x.Key == TestType.ToxicologyRatio)?.Count() ?? 0;


            // The range is inclusive and needs both bounds. If From or To is null, a non-Tests
            // rule never applies and no status changes. For example, 2 Normal and 1 Toxicology
            // tests with only Normal enabled give 2, which falls inside From 1 to To 2.
            if (rule.From.HasValue && rule.To.HasValue && rule.From <= remainingTests && rule.To >= remainingTests)
            {
                // Tests whose type the rule does not enable become Accounted when RemainingType is
                // Accounted, and None otherwise.
                var remainingTestsBilledValue = rule.RemainingType == RemainingType.Accounted ? ChargeBillStatus.Accounted : ChargeBillStatus.None;

                // Unlike the Tests branch, every test in the order is overwritten here. In the
                // example above, the two Normal tests become Billed and the Toxicology test gets
                // the remainder status.
                foreach (var test in order.Tests)
                    if (rule.BillOnly && test.TestType == TestType.BillOnly)
                    {
                        test.BillStatus = ChargeBillStatus.Billed;
                    }
                    else if (rule.Microbiology && test.TestType == TestType.Microbiology)
                    {
                        test.BillStatus = ChargeBillStatus.Billed;
                    }
                    else if (rule.Normal && test.TestType == TestType.Normal)
                    {
                        test.BillStatus = ChargeBillStatus.Billed;
                    }
                    else if (rule.NormalRatio && test.TestType == TestType.NormalRatio)
                    {
                        test.BillStatus = ChargeBillStatus.Billed;
                    }
                    else if (rule.Pathology && test.TestType == TestType.Pathology)
                    {
                        test.BillStatus = ChargeBillStatus.Billed;
                    }
                    else if (rule.Toxicology && test.TestType == TestType.Toxicology)
                    {
                        test.BillStatus = ChargeBillStatus.Billed;
                    }
                    else if (rule.ToxicologyRatio && test.TestType == TestType.ToxicologyRatio)
                    {
                        test.BillStatus = ChargeBillStatus.Billed;
                    }
                    else
                    {
                        test.BillStatus = remainingTestsBilledValue;
                    }
            }

            // The result is the same range check that gated the status changes, so a rule reported
            // as applicable has always rewritten the statuses.
            return rule.From.HasValue && rule.To.HasValue && rule.From <= remainingTests && rule.To >= remainingTests;
        }
    }
}
