/*
 * Finds, matches and copies test billing rules. Two matching predicates hold the same conditions:
 * an expression form for repository queries and a delegate form for in-memory lists. A rule
 * matches when its billing type, rule type, its four optional ids and its range fields are equal.
 * AddClone builds a new rule from a source and a destination, taking some targeting fields from
 * the destination. CopyTo overwrites an existing rule in place, including its tests and CPT codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class TestBillingRuleHelper
    {
        /// <summary>
        /// Returns the first stored rule whose key fields equal those of billingRule, or null if
        /// none match. Matching is done by the expression overload of CheckRule.
        /// </summary>
        public static TestBillingRule CheckAndGetRule(this IRepository<TestBillingRule> repository, TestBillingRule billingRule)
        {
            return repository.GetAll(false)
                .Where(CheckRule(billingRule))
                .FirstOrDefault();
        }

        /// <summary>
        /// Same match as CheckAndGetRule, but only reports whether any stored rule matches.
        /// </summary>
        public static bool CheckRule(this IRepository<TestBillingRule> repository, TestBillingRule billingRule)
        {
            return repository.GetAll(false)
                .Any(CheckRule(billingRule));
        }

        /// <summary>
        /// Filters the list with the delegate predicate, then also requires every test of a
        /// candidate to be in billingRule.Tests. For Specific rules, the predicate has already made
        /// the counts equal, so this makes the test sets match. For example, a candidate with tests
        /// {A,B} matches a rule with {A,B} but not one with {A,C}.
        /// </summary>
        public static bool CheckRule(this TestBillingRule billingRule, List<TestBillingRule> list)
        {
            return list
                .Where(CheckRuleFunc(billingRule))
                .Any(br => br.Tests.All(t => billingRule.Tests.Contains(t)));
        }

        /// <summary>
        /// Kept as an expression tree so it can be passed into the repository query rather than run
        /// as compiled code. Each id clause is nullable equality written out in full: null and null
        /// match, 5 and 5 match, and null and 5 do not. Only the Specific and Count rule types can
        /// match at all. Any other RuleType makes the final clause false.
        /// </summary>
        private static Expression<Func<TestBillingRule, bool>> CheckRule(TestBillingRule billingRule)
        {
            return t => t.BillingInfoType == billingRule.BillingInfoType &&
                        (t.BillTypeId == null && billingRule.BillTypeId == null || t.BillTypeId != null && billingRule.BillTypeId != null && t.BillTypeId.Value == billingRule.BillTypeId.Value) &&
                        (t.PayerId == null && billingRule.PayerId == null || t.PayerId != null && billingRule.PayerId != null && t.PayerId.Value == billingRule.PayerId.Value) &&
                        (t.ClientId == null && billingRule.ClientId == null || t.ClientId != null && billingRule.ClientId != null && t.ClientId.Value == billingRule.ClientId.Value) &&
                        (t.PatientId == null && billingRule.PatientId == null || t.PatientId != null && billingRule.PatientId != null && t.PatientId.Value == billingRule.PatientId.Value) &&
                        t.RuleType == billingRule.RuleType &&
                        (
                            (t.RuleType == BillingRuleType.Specific && t.Tests.Count == billingRule.Tests.Count && t.FromSpecificTests == billingRule.FromSpecificTests && t.ToSpecificTests == billingRule.ToSpecificTests) ||
                            (t.RuleType == BillingRuleType.Count && t.TestTypesValue == billingRule.TestTypesValue && t.FromTestCount == billingRule.FromTestCount && t.ToTestCount == billingRule.ToTestCount)
                        );
        }

        /// <summary>
        /// Same conditions as the expression version, compiled as a delegate for filtering plain
        /// lists.
        /// </summary>
        private static Func<TestBillingRule, bool> CheckRuleFunc(TestBillingRule billingRule)
        {
            return t => t.BillingInfoType == billingRule.BillingInfoType &&
                        (t.BillTypeId == null && billingRule.BillTypeId == null || t.BillTypeId != null && billingRule.BillTypeId != null && t.BillTypeId.Value == billingRule.BillTypeId.Value) &&
                        (t.PayerId == null && billingRule.PayerId == null || t.PayerId != null && billingRule.PayerId != null && t.PayerId.Value == billingRule.PayerId.Value) &&
                        (t.ClientId == null && billingRule.ClientId == null || t.ClientId != null && billingRule.ClientId != null && t.ClientId.Value == billingRule.ClientId.Value) &&
                        (t.PatientId == null && billingRule.PatientId == null || t.PatientId != null && billingRule.PatientId != null && t.PatientId.Value == billingRule.PatientId.Value) &&
                        t.RuleType == billingRule.RuleType &&
                        (
                            (t.RuleType == BillingRuleType.Specific && t.Tests.Count == billingRule.Tests.Count && t.FromSpecificTests == billingRule.FromSpecificTests && t.ToSpecificTests == billingRule.ToSpecificTests) ||
                            (t.RuleType == BillingRuleType.Count && t.TestTypesValue == billingRule.TestTypesValue && t.FromTestCount == billingRule.FromTestCount && t.ToTestCount == billingRule.ToTestCount)
                        );
        }

        /// <summary>
        /// The new entity is created and inserted first, then filled in. The rule-defining fields
        /// come from the source.
        /// </summary>
        public static TestBillingRule AddClone(this TestBillingRule billingRule, // source
            TestBillingRule toBillingRule, // destination
            IRepository<TestBillingRule> repository, bool includeComments, IUnitOfWork context)
        {
            var newRule = repository.New();
            repository.Insert(newRule);

            newRule.Active = billingRule.Active;
            newRule.Name = billingRule.Name;
            newRule.RuleType = billingRule.RuleType;
            newRule.FromTestCount = billingRule.FromTestCount;
            newRule.ToTestCount = billingRule.ToTestCount;
            newRule.TestTypesValue = billingRule.TestTypesValue;
            newRule.RemainingType = billingRule.RemainingType;
            newRule.FromSpecificTests = billingRule.FromSpecificTests;
            newRule.ToSpecificTests = billingRule.ToSpecificTests;

            // A destination ClientId takes priority; otherwise the source's is kept.
            newRule.ClientId = toBillingRule.ClientId != null ? toBillingRule.ClientId : billingRule.ClientId;
            newRule.Active = billingRule.Active;
            // When the destination type is Client, the destination's BillTypeId is used. Below
            // Client, the source's is kept. Above Client, it is cleared to null.
            newRule.BillTypeId = toBillingRule.BillingInfoType != BillingType.Client
                ? toBillingRule.BillingInfoType < BillingType.Client
                    ? billingRule.BillTypeId
                    : null
                : toBillingRule.BillTypeId;
            // The destination's billing type is used only when it is Client or higher; otherwise
            // the source's is kept.
            newRule.BillingInfoType = toBillingRule.BillingInfoType >= BillingType.Client
                ? toBillingRule.BillingInfoType
                : billingRule.BillingInfoType;
            newRule.PatientId = billingRule.PatientId;
            // PayerId follows the same three-way choice as BillTypeId.
            newRule.PayerId = toBillingRule.BillingInfoType != BillingType.Client
                ? toBillingRule.BillingInfoType < BillingType.Client
                    ? billingRule.PayerId
                    : null
                : toBillingRule.PayerId;
            
            // ToList gives the new rule its own list of the same tests, not the source's
            // collection.
            newRule.Tests = billingRule.Tests.ToList();

            var cptCodesRepo = context.GetRepository<BillingRuleCptCode>();

            // Each source CPT code is duplicated as a new entity that points at the new rule,
            // copying its code, price and unit count.
            foreach (var _ in billingRule.CptCodes)
            {
                var newCptCode = cptCodesRepo.New();
                cptCodesRepo.Insert(newCptCode);

                newCptCode.BillingRule = newRule;
                newCptCode.CptCodeId = _.CptCodeId;
                newCptCode.Price = _.Price;
                newCptCode.UnitCount = _.UnitCount;
            }

            return newRule;
        }

        /// <summary>
        /// Unlike AddClone, every targeting field is copied straight from the source, with no
        /// choosing by billing type.
        /// </summary>
        public static void CopyTo(this TestBillingRule sourceRule, // source
            TestBillingRule targetRule, // destination
            IUnitOfWork context)
        {
            // A null target is ignored and nothing is changed.
            if (targetRule == null) return;
            targetRule.Active = sourceRule.Active;
            targetRule.Name = sourceRule.Name;
            targetRule.RuleType = sourceRule.RuleType;
            targetRule.FromTestCount = sourceRule.FromTestCount;
            targetRule.ToTestCount = sourceRule.ToTestCount;
            targetRule.RemainingType = sourceRule.RemainingType;
            targetRule.TestTypesValue = sourceRule.TestTypesValue;
            targetRule.FromSpecificTests = sourceRule.FromSpecificTests;
            targetRule.ToSpecificTests = sourceRule.ToSpecificTests;
            targetRule.BillTypeId = sourceRule.BillTypeId;
            targetRule.BillingInfoType = sourceRule.BillingInfoType;
            targetRule.ClientId = sourceRule.ClientId;
            targetRule.PatientId = sourceRule.PatientId;
            targetRule.PayerId = sourceRule.PayerId;
            
            // The tests are reloaded by Id through the unit of work's Test repository, rather than
            // attached from the source's objects.
            var testIds = sourceRule.Tests.Select(t => t.Id).ToArray();
            targetRule.Tests.Clear();
            var tests = context.GetRepository<Test>()
                .GetAll(false)
                .Where(t => testIds.Contains(t.Id))
                .ToList();
            targetRule.Tests = tests;
            
            // ToList takes a snapshot, so deleting codes does not change the collection while it
            // is being walked.
            foreach (var cptCode in targetRule.CptCodes.ToList())
                context.Delete(cptCode);
            
            // The target's CPT codes are rebuilt from the source, and each is inserted directly
            // through the context.
            foreach (var cptCode in sourceRule.CptCodes)
            {
                var newCptCode = new BillingRuleCptCode
                {
                    BillingRule = targetRule,
                    CptCodeId = cptCode.CptCodeId,
                    Price = cptCode.Price,
                    UnitCount = cptCode.UnitCount
                };
                context.Insert(newCptCode);
            }
        }
    }
}
