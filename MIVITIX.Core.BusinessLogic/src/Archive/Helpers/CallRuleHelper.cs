/*
 * Decides which order tests a client's active call rules pick out, and also finds duplicate call
 * rules and copies rules. GetOnlyTestsbyCallRules goes through each active rule of the client. It
 * first narrows the tests to the rule's listed tests or, when none are listed, to tests that have
 * some result. It then passes each test through Check. Check sends the test to a check for the
 * rule's test type and then also requires MatchCommonFilters on patient, unit, priority and
 * physician. AlreadyExistRule narrows a client's rules filter by filter and stops as soon as none
 * remain. AddClone inserts a new rule before copying the source rule's fields and picks a code not
 * already in use by counting up.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class CallRuleHelper
    {
        /// <summary>
        /// Fetches the rule by id and sets its call hours, returning false when no rule has that
        /// id. No save call is made here, so only the loaded entity is changed.
        /// </summary>
        public static bool UpdateCallHours(this IRepository<CallRule> repository, int callRuleId, Domain.Data.ComplexTypes.TimeRange callHours)
        {
            var callRule = repository.GetById(callRuleId);
            if (callRule == null)
            {
                return false;
            }
            callRule.CallHours = callHours;

            return true;
        }
        
        public static List<M2MOrderTest> GetOnlyTestsbyCallRules(this IRepository<CallRule> repository, List<M2MOrderTest> ordertests, int clientId)
        {
            List<M2MOrderTest> choosenTests = new List<M2MOrderTest>();
            // Only active rules of the given client take part, so inactive rules never select a
            // test.
            var callRules = repository.GetActives().Where(p => p.ClientId == clientId);
            foreach (var callrule in callRules)
            {
                if (callrule.Tests != null && callrule.Tests.Any())
                {
                    var ids = callrule.Tests.Select(p => p.Id).ToList();
                    // A rule with listed tests applies only to order tests whose TestId is among
                    // those test ids. Because results are appended rule by rule, a test accepted
                    // by several rules appears once for each of them.
                    choosenTests.AddRange(ordertests.Where(p => ids.Contains(p.TestId)).Where(p => Check(callrule, p)));
                }
                else
                {
                    // A rule with no listed tests applies to any order test that has a valid run,
                    // a final microbiology result with at least one organism, or a preliminary
                    // microbiology result with at least one finding.
                    choosenTests.AddRange(ordertests.Where(t => (t.ValidRun != null || (t.MicrobiologyFinalResult != null && t.MicrobiologyFinalResult.Organisms.Any()) || (t.MicrobiologyPreliminaryResult != null && t.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.Any()))).Where(p => Check(callrule, p)));
                }
            }
            return choosenTests;
        }

        /// <summary>
        /// Uses the same active-and-client filter as GetOnlyTestsbyCallRules. The query is
        /// deferred, so it runs each time the result is enumerated.
        /// </summary>
        public static IEnumerable<CallRule> FilterByClientId(this IRepository<CallRule> repository, int clientId)
        {
            return repository.GetActives().Where(r => r.ClientId == clientId);
        }
        
        /// <summary>
        /// The result starts as true, so a test type not handled in the switch (Urinalysis or
        /// Drugs, for example) skips the type check. Such a rule then depends only on the common
        /// filters.
        /// </summary>
        public static bool Check(CallRule callRule, M2MOrderTest orderTest)
        {
            bool result = true;
            switch (callRule.TestType)
            {
                case TestType.Normal:
                    result = CheckNormal(callRule, orderTest);
                    break;
                case TestType.Microbiology:
                    result = CheckMicrobiology(callRule, orderTest);
                    break;
                case TestType.Toxicology:
                    result = CheckToxicology(callRule, orderTest);
                    break;
                case TestType.Pathology:
                    result = CheckPathology(callRule, orderTest);
                    break;
            }
            return result && MatchCommonFilters(callRule, orderTest);
        }

        private static bool CheckNormal(CallRule callRule, M2MOrderTest orderTest)
        {
            string orderTestResult = orderTest.GetResult();
            var callRuleResult = callRule.NormalResultValue;
            var callRuleExpression = callRule.NormalResultExpression;
            ResultFlagNumeric flags = ResultFlagNumeric.None;
            var callRuleFlags = callRule.NormalResultFlags;
            bool result = true;
            // The value comparison runs only when the rule has a value and an operator other than
            // NoMatter. Any operator not listed in the switch leaves the result true.
            if (!string.IsNullOrEmpty(callRuleResult) && callRuleExpression != ComparisonOperator.NoMatter)
            {
                switch (callRuleExpression)
                {
                    case ComparisonOperator.Equal:
                    case ComparisonOperator.GreaterThan:
                    case ComparisonOperator.LessThan:
                        result = MatchResult(orderTestResult, callRuleResult, callRuleExpression);
                        break;
                    case ComparisonOperator.Contains:
                        // Contains is a case-sensitive ordinal substring test, so a rule value
                        // "pos" does not match a result "POS".
                        result = orderTestResult.Contains(callRuleResult);
                        break;
                }
            }
            // Unless the rule accepts Any flag, the test must carry a flag. That flag text is
            // converted to ResultFlagNumeric and must be one of the rule's flags. HasFlag with a
            // zero value returns true, so a flag that converts to None passes.
            if (result && callRuleFlags != ResultFlagNumeric.Any)
            {
                var orderTestFlag = orderTest.GetFlag();
                result = !string.IsNullOrEmpty(orderTestFlag);
                if (!result)
                {
                    return false;
                }
                flags = EnumHelper.StringToValue<ResultFlagNumeric>(orderTestFlag);
                result = callRuleFlags.HasFlag(flags);
            }
            return result;
        }

        private static bool CheckToxicology(CallRule callRule, M2MOrderTest orderTest)
        {
            // The numeric comparison uses GetRealResult, while the flag text match below uses
            // GetResult.
            var orderTestResult = orderTest.GetRealResult();
            var orderTestFlags = orderTest.GetResult();
            // The concentration is compared as text, and MatchResult parses it back. For example,
            // a rule concentration of 300 with GreaterThan and a real result of "450" gives 450 >
            // 300, so the rule matches.
            var callRuleCalculatedConcentration = callRule.ToxicologyCalculatedConcentration.ToString();
            var callRuleExpression = callRule.ToxicologyResultExpression;
            var callRuleFlags = callRule.ToxicologyResult;
            bool result = true;
            if (!string.IsNullOrEmpty(callRuleCalculatedConcentration) && callRuleExpression != ComparisonOperator.NoMatter)
            {
                switch (callRuleExpression)
                {
                    case ComparisonOperator.Equal:
                    case ComparisonOperator.GreaterThan:
                    case ComparisonOperator.LessThan:
                        result = MatchResult(orderTestResult, callRuleCalculatedConcentration, callRuleExpression);
                        break;
                    case ComparisonOperator.Contains:
                        result = orderTestResult.Contains(callRuleCalculatedConcentration);
                        break;
                }
            }
            // When the rule names a result text, the test's GetResult text must contain it. An
            // empty test result fails at once.
            if (result && !string.IsNullOrEmpty(callRuleFlags))
            {
                if (string.IsNullOrEmpty(orderTestFlags))
                {
                    return false;
                }
                result = orderTestFlags.Contains(callRuleFlags);
            }
            if (result && callRule.ToxicologyRxVerification != ToxicologyRxVerification.NoMatter)
            {
                // CalculateRxVerification can return NoMatter, but this step runs only when the
                // rule's value is not NoMatter. A test that yields NoMatter therefore fails here.
                result = CalculateRxVerification(orderTest) == callRule.ToxicologyRxVerification;
            }
            if (result && callRule.ToxicologySpecificCutOffFlag != SpecificCutOffFlag.NoMatter)
            {
                // The test's flag text is converted to SpecificCutOffFlag and must be among the
                // rule's cut-off flags. This is the last check, so its outcome is returned
                // directly.
                var orderTestFlag = orderTest.GetFlag();
                if (string.IsNullOrEmpty(orderTestFlag))
                {
                    return false;
                }
                SpecificCutOffFlag flag = EnumHelper.StringToValue<SpecificCutOffFlag>(orderTestFlag);
                return callRule.ToxicologySpecificCutOffFlag.HasFlag(flag);
            }
            return result;
        }

        private static bool CheckPathology(CallRule callRule, M2MOrderTest orderTest)
        {
            // Passes when the test has a valid run and any of its result comments contains the
            // rule's pathology text as a case-sensitive substring.
            return orderTest.ValidRun != null && orderTest.ValidRun.ResultComments.Select(x => x.ResultComment).Any(x => x.Contains(callRule.PathologyResult));
        }

        private static bool CheckMicrobiology(CallRule callRule, M2MOrderTest orderTest)
        {
            // Only organisms in the final microbiology result count here. A test chosen only for
            // preliminary findings therefore fails this check.
            if (orderTest.MicrobiologyFinalResult == null || orderTest.MicrobiologyFinalResult.Organisms == null || orderTest.MicrobiologyFinalResult.Organisms.Count == 0)
            {
                return false;
            }

            var organismIds = orderTest.MicrobiologyFinalResult.Organisms.Select(t => t.OrganismId).ToArray();
            // Passes when at least one organism in the final result has an id that the rule also
            // lists.
            return callRule.Organisms.Any(organism => organismIds.Contains(organism.Id));
        }

        private static bool MatchResult(string testResult, string callRuleResult, ComparisonOperator callRuleExpression)
        {
            // Both values are parsed with the current culture's number format. A mixed pair, where
            // one is numeric and one is not, never matches. For example, "HIGH" against "5"
            // returns false.
            bool isNumericTestResult = decimal.TryParse(testResult, out decimal testDecimalValue);
            bool isNumericCallRuleResult = decimal.TryParse(callRuleResult, out decimal callRuleDecimalValue);

            if (isNumericTestResult != isNumericCallRuleResult)
            {
                return false;
            }

            // Numeric values are compared as decimals. For example, "5.20" Equal "5.2" is true,
            // and "7" GreaterThan "5" is true.
            if (isNumericTestResult)
            {
                bool comparison;
                switch (callRuleExpression)
                {
                    case ComparisonOperator.GreaterThan:
                        comparison = testDecimalValue > callRuleDecimalValue;
                        break;
                    case ComparisonOperator.LessThan:
                        comparison = testDecimalValue < callRuleDecimalValue;
                        break;
                    case ComparisonOperator.Equal:
                    // Any operator other than GreaterThan or LessThan is treated as Equal.
                    default:
                        comparison = testDecimalValue == callRuleDecimalValue;
                        break;
                }
                if (!comparison)
                {
                    return false;
                }
            }
            else
            {
                bool comparison;
                switch (callRuleExpression)
                {
                    case ComparisonOperator.GreaterThan:
                        // Non-numeric values are compared in invariant-culture order. For example,
                        // "b" GreaterThan "a" is true.
                        comparison = string.Compare(testResult, callRuleResult, StringComparison.InvariantCulture) > 0;
                        break;
                    case ComparisonOperator.LessThan:
                        comparison = string.Compare(testResult, callRuleResult, StringComparison.InvariantCulture) < 0;
                        break;
                    default:
                        comparison = string.Compare(testResult, callRuleResult, StringComparison.InvariantCulture) == 0;
                        break;
                }
                if (!comparison)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each filter applies only when the rule sets it, so an empty patient, unit or physician
        /// list on the rule accepts any order.
        /// </summary>
        private static bool MatchCommonFilters(CallRule callRule, M2MOrderTest orderTest)
        {
            if (callRule.Patients != null && callRule.Patients.Any() && !callRule.Patients.Any(x => x.Id == orderTest.Order.PatientId))
                return false;

            // When the rule lists units, an order with no patient room cannot match any of them
            // and fails.
            if (callRule.Units != null && callRule.Units.Any() && !callRule.Units.Any(u => orderTest.Order.PatientRoom != null && u.Id == orderTest.Order.PatientRoom.UnitId))
                return false;

            if (callRule.Priority != OrderPriority.None)
            {
                // When the rule sets a priority, the order's priority text must be present. After
                // conversion to OrderPriority, that value must be one of the rule's priority
                // flags.
                if (string.IsNullOrEmpty(orderTest.Order.Priority))
                    return false;
                OrderPriority priority = EnumHelper.StringToValue<OrderPriority>(orderTest.Order.Priority);
                if (!callRule.Priority.HasFlag(priority))
                    return false;
            }
            
            if (callRule.RulePhysicians != null && callRule.RulePhysicians.Any())
            {
                // When the rule lists physicians, a test without a PhysicianId still passes. Only
                // a test whose physician is not listed fails.
                if (orderTest.PhysicianId.HasValue && !callRule.RulePhysicians.Any(x => x.Id == orderTest.PhysicianId.Value))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Compares the medications of the order with the medications of the test and, depending on the result,
        /// determines the ToxicologyRxVerification.
        /// </summary>
        private static ToxicologyRxVerification CalculateRxVerification(M2MOrderTest test)
        {
            var realResult = test.GetResult();
            // Order and test medications are compared by id only.
            var idsMedicationsOrder = test.Order.Medications.Select(x => x.Id).ToList();
            var medicationIds = test.Test.Medications.Select(x => x.Id).ToList();

            // Traced cases: an empty result, or no medications on either side, gives NoMatter.
            // With no order medications, a Negative result gives NoRx and any other result gives
            // Rx.
            if (string.IsNullOrEmpty(realResult))
                return ToxicologyRxVerification.NoMatter;

            if (!idsMedicationsOrder.Any() && !medicationIds.Any())
                return ToxicologyRxVerification.NoMatter;

            if (!idsMedicationsOrder.Any())
                return realResult == SpecificCutResultType.Negative.ValueToString(true) ? ToxicologyRxVerification.NoRx : ToxicologyRxVerification.Rx;

            // When some order medication is also a test medication, a Positive result gives NoRx
            // and any other result gives Rx. When none overlap, a Negative result gives NoRx and
            // any other result gives Rx.
            if (idsMedicationsOrder.Any(t => medicationIds.Contains(t)))
                return realResult == SpecificCutResultType.Positive.ValueToString(true) ? ToxicologyRxVerification.NoRx : ToxicologyRxVerification.Rx;

            return realResult == SpecificCutResultType.Negative.ValueToString(true) ? ToxicologyRxVerification.NoRx : ToxicologyRxVerification.Rx;
        }
        
        /// <summary>
        /// Indicates if a similar rule (depending of test type and same patients, physicians, normal, flags, toxicology expression, organism) exist on the repository for the client.
        /// </summary>
        /// <param name="callRule">The call rule to look for </param>
        /// <param name="repository">Repository with the rules to search.</param>
        /// <returns>True if the rule exist.</returns>
        public static bool AlreadyExistRule( this IRepository<CallRule> repository , CallRule callRule)
        {
            // Rules are taken from every rule GetAll(false) returns for the candidate's client,
            // not only from active ones.
            var rules = repository.GetAll(false).Where(t => t.ClientId == callRule.ClientId).ToList();
            return AlreadyExistRule(rules, callRule);
        }

        /// <summary>
        /// Indicates if a similar rule (depending of test type and same patients, physicians, normal, flags, toxicology expression, organism) exist on the list of rules.
        /// </summary>
        /// <param name="callRule">The call rule to look for </param>
        /// <returns>True if the rule exist.</returns>
        public static bool AlreadyExistRule( List<CallRule> rules , CallRule callRule)
        {
            // An empty list means no duplicate can exist.
            if (!rules.Any())
                return false;
            IEnumerable<CallRule> query = rules;
            if (callRule.Patients != null && callRule.Patients.Any())
            {
                var patientIds = callRule.Patients;
                // Except uses the elements' default equality. The filter keeps rules that contain
                // every patient of the candidate, so an existing rule with more patients still
                // counts as a match.
                query = query.Where(x => patientIds.Except(x.Patients).Count() == 0);
                // These early returns only stop the work sooner, because the final Any would also
                // give false on an empty query.
                if (!query.Any())
                    return false;
            }
            if (callRule.RulePhysicians != null && callRule.RulePhysicians.Any())
            {
                var physicianIds = callRule.RulePhysicians;
                query = query.Where(x => physicianIds.Except(x.RulePhysicians).Count() == 0);
                if (!query.Any())
                    return false;
            }

            // TestType itself is never compared, so a rule of another type can match when its
            // compared fields agree.
            switch (callRule.TestType)
            {
                case TestType.Normal:
                case TestType.Urinalysis:
                    Func<CallRule, CallRule, bool> hasSameNormalResult = (x, y) => x.NormalResultExpression == y.NormalResultExpression && x.NormalResultValue == y.NormalResultValue;
                    query = query.Where(x => hasSameNormalResult(x, callRule));
                    if (!query.Any())
                        return false;
                    // An existing rule matches when its flags are a subset of the candidate's
                    // flags. For example, a candidate with two flags set matches a rule that has
                    // one of those two flags, but not the reverse.
                    query = query.Where(x => callRule.NormalResultFlags.HasFlag(x.NormalResultFlags));
                    break;
                case TestType.Microbiology:
                    // A microbiology candidate without organisms skips this filter, so every rule
                    // still remaining matches.
                    if (callRule.Organisms != null && callRule.Organisms.Any())
                    {
                        var organismIds = callRule.Organisms;
                        query = query.Where(x => organismIds.Except(x.Organisms).Count() == 0);
                    }
                    break;
                case TestType.Toxicology:
                case TestType.Drugs:
                    Func<CallRule, CallRule, bool> hasSameResult = (x, y) =>
                  x.ToxicologyResultExpression == y.ToxicologyResultExpression &&
                  x.ToxicologyCalculatedConcentration == y.ToxicologyCalculatedConcentration &&
                  x.ToxicologyResult == y.ToxicologyResult;

                    // Expression, concentration and result text must all be equal. Rx verification
                    // and cut-off flag are compared only when the candidate sets them.
                    query = query.Where(x => hasSameResult(x, callRule));
                    if (!query.Any())
                        return false;
                    if (callRule.ToxicologyRxVerification != ToxicologyRxVerification.NoMatter)
                    {
                        query = query.Where(x => x.ToxicologyRxVerification == callRule.ToxicologyRxVerification);
                        if (!query.Any())
                            return false;
                    }
                    if (callRule.ToxicologySpecificCutOffFlag != SpecificCutOffFlag.NoMatter)
                    {
                        query = query.Where(x => x.ToxicologySpecificCutOffFlag == callRule.ToxicologySpecificCutOffFlag);
                        if (!query.Any())
                            return false;
                    }
                    break;
                case TestType.Pathology:
                    // The existing rule's pathology text must contain the candidate's text, so an
                    // existing "abc" matches a candidate "b".
                    query = query.Where(x => x.PathologyResult.Contains(callRule.PathologyResult));
                    break;
            }
            return query.Any();
        }

        /// <summary>
        /// Adds a new CallRule to the toCallRule client with a copy of the data of the callRule.
        /// </summary>
        public static CallRule AddClone(this CallRule callRule, CallRule toCallRule, IRepository<CallRule> repository, IRepository<M2MCallRuleContact> m2mContactsRepo, IRepository<M2MCallRulePhysician> m2mPhysicianRepo, bool includeComments, ref int count, string clientCode)
        {
            // The new entity comes from the target repository, which owns it. Fields are filled in
            // after the insert.
            var clone = repository.New();
            repository.Insert(clone); //Insert to Generate Id
            //Required Values
            clone.Active = callRule.Active;
            // The target rule's client wins. The source rule's client is used only when the target
            // has none.
            clone.ClientId = toCallRule.ClientId ?? callRule.ClientId;
            // With clientCode "ABC" and count 3, the code tried first is "ABC-CR3". If that code
            // is taken, count rises to 4, then 5, and so on. Because count is passed by ref, the
            // caller sees the number that was used.
            var code = $"{clientCode}-CR{count}";
            while (repository.GetAll(false).Any(t => t.Code == code))
            {
                count++;
                code = $"{clientCode}-CR{count}";
            }
            clone.Code = code;
            //Optional Values
            clone.CreationDate = callRule.CreationDate;
            clone.Name = callRule.Name;
            // Patients and RulePhysicians are assigned by reference, so the clone shares those
            // collection objects with the source. Organisms and Tests are copied into new lists.
            clone.Patients = callRule.Patients;
            clone.RulePhysicians = callRule.RulePhysicians;
            clone.Priority = callRule.Priority;
            //Normal
            clone.TestType = callRule.TestType;
            clone.NormalResultExpression = callRule.NormalResultExpression;
            clone.NormalResultFlags = callRule.NormalResultFlags;
            clone.NormalResultValue = callRule.NormalResultValue;
            //Microbiology
            clone.Organisms = callRule.Organisms.ToList();
            //Toxicology
            clone.ToxicologyCalculatedConcentration = callRule.ToxicologyCalculatedConcentration;
            clone.ToxicologyResultExpression = callRule.ToxicologyResultExpression;
            clone.ToxicologyResult = callRule.ToxicologyResult;
            clone.ToxicologyRxVerification = callRule.ToxicologyRxVerification;
            clone.ToxicologySpecificCutOffFlag = callRule.ToxicologySpecificCutOffFlag;
            //Pathology
            clone.PathologyResult = callRule.PathologyResult;
            // Comments are copied only on request. Otherwise the clone keeps whatever the new
            // entity starts with.
            if (includeComments)
            {
                clone.Comments = callRule.Comments;
            }
            clone.Tests = new List<Test>();
            foreach (Test t in callRule.Tests)
            {
                clone.Tests.Add(t);
            }
            return clone;
        }
    }
}
