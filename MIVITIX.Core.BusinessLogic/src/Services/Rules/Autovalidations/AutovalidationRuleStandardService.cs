/*
 * Decides whether standard test results can be autovalidated against standard rules, and keeps
 * those rules consistent before they are stored. A rule edit must pass Validate, then has the
 * fields its result type does not use cleared, and only then is saved by the DAO. At match time,
 * Match runs the base checks and a test filter, then hands the rule to one matcher per result-type
 * group. The numeric and cut-off matchers chain comparison, unreportable-result, flag and
 * delta-check steps and stop at the first failure. Pending orders are pruned to the tests each
 * stage handles, and UpdateResults stores the chosen runs and reapplies reflexive rules to the
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Autovalidations;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.BusinessLogic.Services.Rules.ReflexRules;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Standard;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Autovalidations;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.Rules.Autovalidations
{
    /// <summary>
    /// Overrides the base hooks for active rules, pending orders, result updates and matching with
    /// their standard-test versions.
    /// </summary>
    public class AutovalidationRuleStandardService : AutovalidationRuleService, IAutovalidationRuleStandardService
    {
        /// <summary>
        /// Created in the constructor and released in Dispose.
        /// </summary>
        private readonly IDAOAutovalidationRuleStandard _dao;
        /// <summary>
        /// Kept so that methods can open their own ResultStandardService, DAOOrder and
        /// ReflexRuleService for the length of one call.
        /// </summary>
        private readonly string _connectionString;
        /// <summary>
        /// These five are the only operators MatchNumericValue compares; Validate accepts a numeric
        /// threshold only with one of them. IsEqualsTo, which UpdateStandard sets for date types,
        /// is not among them.
        /// </summary>
        public static readonly ComparisonOperator[] StandardComparisonOperators = { ComparisonOperator.LessThan, ComparisonOperator.GreaterThan, ComparisonOperator.EqualTo, ComparisonOperator.EqualOrLessThan, ComparisonOperator.EqualOrGreaterThan };

        public AutovalidationRuleStandardService(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
            _connectionString = connectionString;
            _dao = new DAOAutovalidationRuleStandard(connectionString, configuration);
        }

        /// <summary>
        /// Exposes the DAO's entity-to-DTO projection so callers can apply it to their own queries.
        /// </summary>
        public static Func<IQueryable<AutovalidationRuleStandard>, IQueryable<AutovalidationRuleStandardDTO>> ProjectionStandard()
        {
            return DAOAutovalidationRuleStandard.Projection;
        }

        public IQueryable<AutovalidationRuleStandardDTO> GetAll()
        {
            return _dao.GetAllAutovalidationRuleStandard();
        }

        public IQueryable<AutovalidationRuleStandard> GetAllDomain()
        {
            // Returns entities rather than DTOs, filtered to the Standard test type.
            return _dao.GetAll(false).Where(x => x.Type == TestType.Standard);
        }

        public IQueryable<AutovalidationRuleStandardDTO> GetActives()
        {
            return _dao.GetActivesAutovalidationRuleStandard();
        }

        /// <summary>
        /// The base class reads the active rules through this hook.
        /// </summary>
        protected override IEnumerable<AutovalidationRuleDTO> GetActiveRules()
        {
            return GetActives();
        }

        /// <summary>
        /// Returns false and saves nothing when Validate rejects the rule. Validation sees the
        /// incoming values, before the clearing below: a Date rule is accepted on its clinical
        /// ranges and only afterwards has its Result emptied.
        /// </summary>
        public bool UpdateStandard(AutovalidationRuleStandardDTO dto)
        {
            if (!Validate(dto))
                return false;

            switch (dto.ResultType)
            {
                // These types are matched by MatchNumericResult, which never reads clinical
                // ranges, so they are dropped.
                case ResultType.Screen:
                case ResultType.ScreenOrderable:
                case ResultType.ScreenOrderableResult:
                case ResultType.ScreenComment:
                case ResultType.Comment:
                case ResultType.Susceptibility:
                {
                    dto.ClinicalRanges.Clear();
                    dto.FlagSpecificCutOff = SpecificCutOffFlag.Critical;
                    break;
                }
                // Date rules are matched on clinical ranges by MatchAlphaResult, so the ranges
                // stay and the threshold, operator and flags are reset.
                case ResultType.Date:
                {
                    dto.Result = string.Empty;
                    dto.IgnoreDeltaCheck = false;
                    dto.Expression = ComparisonOperator.IsEqualsTo;
                    dto.Flags = ResultFlagNumeric.NoFlag;
                    dto.FlagSpecificCutOff = SpecificCutOffFlag.Critical;
                    break;
                }
                // These types are matched by MatchOpenResult on Result alone, so Result stays
                // while ranges and flags are dropped.
                case ResultType.DateTime:
                case ResultType.DateWithReportFormat:
                {
                    dto.IgnoreDeltaCheck = false;
                    dto.Expression = ComparisonOperator.IsEqualsTo;
                    dto.Flags = ResultFlagNumeric.NoFlag;
                    dto.ClinicalRanges.Clear();
                    dto.FlagSpecificCutOff = SpecificCutOffFlag.Critical;
                    break;
                }
                // Alphanumeric matching uses FlagSpecificCutOff rather than the numeric flags, so
                // only the flags and ranges are cleared.
                case ResultType.Alphanumeric:
                {
                    dto.Flags = ResultFlagNumeric.NoFlag;
                    dto.ClinicalRanges.Clear();
                    break;
                }
            }

            _dao.UpdateStandard(dto);
            return true;
        }

        /// <summary>
        /// Any result type not listed here is rejected.
        /// </summary>
        private bool Validate(AutovalidationRuleStandardDTO dto)
        {
            switch (dto.ResultType)
            {
                case ResultType.Screen:
                case ResultType.ScreenOrderable:
                case ResultType.ScreenOrderableResult:
                case ResultType.ScreenComment:
                case ResultType.Comment:
                case ResultType.Susceptibility:
                {
                    // && binds tighter than ||. A rule passes with a standard operator plus a
                    // threshold that parses as a number, or with any numeric flag even without a
                    // threshold. Example: GreaterThan with "10" passes; an empty Result with
                    // NoFlag fails.
                    return StandardComparisonOperators.Contains(dto.Expression) && double.TryParse(dto.Result, out _) || dto.Flags != ResultFlagNumeric.NoFlag;
                }
                case ResultType.Date:
                {
                    return dto.ClinicalRanges.Any();
                }
                case ResultType.DateTime:
                case ResultType.DateWithReportFormat:
                    return !string.IsNullOrEmpty(dto.Result);

                case ResultType.Alphanumeric:
                {
                    // Alphanumeric rules need a numeric threshold or a cut-off flag other than
                    // Critical.
                    return StandardComparisonOperators.Contains(dto.Expression) && double.TryParse(dto.Result, out _) || dto.FlagSpecificCutOff != SpecificCutOffFlag.Critical;
                }
            }

            return false;
        }

        public override void Dispose()
        {
            _dao?.Dispose();
            base.Dispose();
        }

        public override IEnumerable<int> GetAllOrderWithPendingAutovalidation(DateTime checkAfterDate)
        {
            // ToList runs the query and collects the ids before the method returns.
            return _dao.GetAllOrderWithPendingAutovalidation(checkAfterDate).Select(x => x.Id).ToList();
        }

        public override IEnumerable<int> GetOrderWithPendingAutovalidationUpdate(DateTime checkAfterDate)
        {
            return _dao.GetOrderWithPendingAutovalidationUpdate(checkAfterDate).Select(x => x.Id).ToList();
        }

        public override IEnumerable<int> GetOrderWithPendingAutovalidationReviewRelease(DateTime checkAfterDate)
        {
            return _dao.GetOrderWithPendingAutovalidationReviewRelease(checkAfterDate).Select(x => x.Id).ToList();
        }

        /// <summary>
        /// Prunes the loaded order to the tests that may be autovalidated. order and result are the
        /// same object, so the removals show in the returned DTO.
        /// </summary>
        protected override OrderAutovalidationDTO GetOrderWithPendingAutovalidationUpdate(int orderId)
        {
            var result = _dao.GetOrderWithPendingAutovalidation(orderId);
            var order = result;
            if (order == null)
                return result;

            // Keeps only in-progress tests with runs whose results all agree. Example: runs "5"
            // and "5" are kept, "5" and "6" are removed, and a single run is kept.
            order.StandardTests.RemoveAll(x =>
            {
                if (x.Status != TestStatus.InProgress || !x.StandardRuns.Any())
                    return true;

                if (x.StandardRuns.Count == 1)
                    return false;

                var baseRun = x.StandardRuns.First();
                return !x.StandardRuns.All(r => r.Result == baseRun.Result);
            });

            return result;
        }

        public override OrderAutovalidationDTO GetOrderWithPendingAutovalidationReviewRelease(int orderId)
        {
            var result = _dao.GetOrderWithPendingAutovalidation(orderId);
            var order = result;

            if (order == null)
                return result;

            // Only tests under review or ready to review remain.
            order.StandardTests.RemoveAll(x => x.Status != TestStatus.UnderReview && x.Status != TestStatus.ReadyToReview);
            return result;
        }

        protected override void UpdateResults(IEnumerable<ResultAutovalidationDTO> results)
        {
            // Cast throws if any item is not a ResultAutovalidationStandardDTO; an empty list
            // returns before any service is opened.
            var standardResults = results.Cast<ResultAutovalidationStandardDTO>().ToList();
            if (!standardResults.Any())
                return;

            using (var srv = new ResultStandardService(_connectionString, _configuration))
            {
                var standardDTOs = srv.GetResultById(standardResults.Select(x => x.Id)).ToList();

                // Maps each stored result to the id of the run chosen for it. Single throws when
                // the incoming list has none or several entries with that Id.
                var valids = standardDTOs.ToDictionary(x => x, x => standardResults.Single(r => r.Id == x.Id).RunToCheck.Id);
                srv.UpdateResultValidRuns(valids);

                // Only the order of the first stored result is loaded for reflex rules. When
                // nothing was loaded, the method returns after the runs are saved.
                var orderId = standardDTOs.FirstOrDefault()?.OrderId;
                if (orderId == null)
                    return;

                using (IDAOOrder orderDao = new DAOOrder(_connectionString, new SqlConfiguration()))
                {
                    var order = orderDao.GetOrder<OrderReflexRuleDTO>(orderId.Value);
                    foreach (var valid in valids)
                    {
                        // Copies each new AlphaResultCode into the order's result for the same
                        // test, so the reflex rules see the updated codes; tests missing from the
                        // order are skipped.
                        var result = order.Results.FirstOrDefault(x => x.TestId == valid.Key.TestId);
                        if (result != null)
                            result.AlphaResultCode = (valid.Key as ResultStandardDTO)?.AlphaResultCode;
                    }

                    using (var srvReflex = new ReflexRuleService(_connectionString, _configuration))
                        srvReflex.ApplyReflexiveRules(order);
                }
            }
        }

        /// <summary>
        /// Checks run from cheapest to costliest and stop early: nulls, rerun marks, base match,
        /// test filter, DTO types, then the type-specific matcher.
        /// </summary>
        protected override bool Match(AutovalidationRuleDTO rule, ResultAutovalidationDTO result, AutovalidationRuleSetting setting)
        {
            if (rule == null || result == null)
                return false;

            if (result.MarkedForRerun)
                return false;

            var match = base.Match(rule, result, setting);
            // A rule with no tests listed applies to every test; otherwise the result's test must
            // be among them.
            if (match && rule.Tests.Any())
                match = rule.Tests.Contains(result.Test);

            if (!match)
                return false;

            // Both must be standard DTOs, since the matchers read fields only those types carry.
            if (!(rule is AutovalidationRuleStandardDTO ruleStandard) || !(result is ResultAutovalidationStandardDTO resultStandard))
                return false;

            // Dispatches on the rule's type; each matcher also checks the result's own type.
            switch (rule.ResultType)
            {
                case ResultType.Screen:
                case ResultType.ScreenOrderable:
                case ResultType.ScreenOrderableResult:
                case ResultType.ScreenComment:
                case ResultType.Comment:
                case ResultType.Susceptibility:
                {
                    return MatchNumericResult(ruleStandard, resultStandard, setting);
                }

                case ResultType.Date:
                {
                    return MatchAlphaResult(ruleStandard, resultStandard, setting);
                }

                case ResultType.DateTime:
                case ResultType.DateWithReportFormat:
                {
                    return MatchOpenResult(ruleStandard, resultStandard);
                }

                case ResultType.Alphanumeric:
                {
                    return MatchSpecificCutOff(ruleStandard, resultStandard);
                }
            }

            // Result types not listed above match once the earlier checks pass.
            return true;
        }

        /// <summary>
        /// Matches alphanumeric results by numeric cut-off, unreportable-value check, cut-off flag
        /// and delta check, in that order.
        /// </summary>
        private bool MatchSpecificCutOff(AutovalidationRuleStandardDTO rule, ResultAutovalidationStandardDTO result)
        {
            var match = ResultType.Alphanumeric == result.ResultType;

            // The numeric cut-off and unreportable-result checks run only when the rule holds a
            // value; with an empty rule value, only the result type, flag filter and delta check apply.
            if (match && !string.IsNullOrEmpty(rule.Result))
            {
                match = MatchNumericValue(rule.Expression, rule.Result, result.RunToCheck.Result);
                if (!match)
                    return false;

                // The unreportable check is given a result DTO built from the autovalidation data,
                // together with the run's raw value.
                using (var srv = new ResultStandardService(_connectionString, _configuration))
                    match = srv.ValidateUnreportableResult(new ResultStandardDTO
                    {
                        Id = result.Id,
                        OrderId = result.Order,
                        TestId = result.Test,
                        ResultType = result.ResultType,
                        Type = result.Type
                    }, result.RunToCheck.Result);
            }

            // NoFlag and Critical both turn the flag filter off; otherwise the run must carry a
            // flag that converts to one of the rule's cut-off flags.
            if (match && rule.FlagSpecificCutOff != SpecificCutOffFlag.NoFlag && rule.FlagSpecificCutOff != SpecificCutOffFlag.Critical)
                match = !string.IsNullOrEmpty(result.RunToCheck.Flag) && rule.FlagSpecificCutOff.HasFlag(result.RunToCheck.Flag.StringToValue<SpecificCutOffFlag>());

            if (match && !rule.IgnoreDeltaCheck)
            {
                // Only a TestRunAutovalidationStandardDTO not yet marked HasDeltaCheck can pass.
                // The service is then asked, and a delta check found means no match. Any other run
                // fails at once.
                if (result.RunToCheck is TestRunAutovalidationStandardDTO run && !run.HasDeltaCheck)
                {
                    using (var srv = new ResultStandardService(_connectionString, _configuration))
                        match = !srv.HasDeltaCheck(new ResultDeltaCheckDTO
                        {
                            Id = result.Id,
                            OrderId = result.Order,
                            TestId = result.Test,
                            OrderCollectionDate = result.OrderCollectionDate,
                            ResultType = result.ResultType,
                            Type = result.Type,
                            Result = result.RunToCheck.Result
                        });
                }
                else
                {
                    match = false;
                }
            }

            return match;
        }

        private bool MatchOpenResult(AutovalidationRuleStandardDTO rule, ResultAutovalidationStandardDTO result)
        {
            // Combined mask: HasFlag is true when all bits of the result's type lie within
            // DateTime or DateWithReportFormat.
            var resultType = ResultType.DateWithReportFormat | ResultType.DateTime;

            // An exact, case-sensitive comparison of the rule's text with the run's result.
            return resultType.HasFlag(result.ResultType) && rule.Result.Equals(result.RunToCheck.Result);
        }

        private bool MatchAlphaResult(AutovalidationRuleStandardDTO rule, ResultAutovalidationStandardDTO result, AutovalidationRuleSetting setting)
        {
            var match = ResultType.Date == result.ResultType;

            // With HoldCriticalStandard on, a run flagged with a panic-range or increase-critical
            // value is held back.
            if (match && setting.HoldCriticalStandard && !string.IsNullOrEmpty(result.RunToCheck.Flag))
            {
                var flag = result.RunToCheck.Flag.StringToValue<ResultFlagAlpha>();
                match = !(ResultFlagAlpha.HigherPanicRange | ResultFlagAlpha.HighPanicRange | ResultFlagAlpha.IncreaseCritical).HasFlag(flag);
            }

            // When the rule has clinical ranges, the run's result must equal the Result of one of
            // its ClinicalRangesData entries exactly.
            if (match && rule.ClinicalRanges.Any())
                match = rule.ClinicalRangesData.Any(x => result.RunToCheck.Result == x.Result);

            return match;
        }

        private bool MatchNumericResult(AutovalidationRuleStandardDTO rule, ResultAutovalidationStandardDTO result, AutovalidationRuleSetting setting)
        {
            // Mask of the six types this matcher accepts; the result's type must fall within it.
            var resultType = ResultType.Screen | ResultType.ScreenOrderable | ResultType.ScreenOrderableResult | ResultType.ScreenComment | ResultType.Comment | ResultType.Susceptibility;
            var match = resultType.HasFlag(result.ResultType);

            // An empty rule threshold skips both the comparison and the unreportable check.
            if (match && !string.IsNullOrEmpty(rule.Result))
            {
                match = MatchNumericValue(rule.Expression, rule.Result, result.RunToCheck.Result);
                if (!match)
                    return false;

                using (var srv = new ResultStandardService(_connectionString, _configuration))
                    match = srv.ValidateUnreportableResult(new ResultStandardDTO
                    {
                        Id = result.Id,
                        OrderId = result.Order,
                        TestId = result.Test,
                        ResultType = result.ResultType,
                        Type = result.Type
                    }, result.RunToCheck.Result);
            }

            // With HoldCriticalStandard on, runs flagged high or higher panic range do not match.
            if (match && setting.HoldCriticalStandard && !string.IsNullOrEmpty(result.RunToCheck.Flag))
            {
                var flag = result.RunToCheck.Flag.StringToValue<ResultFlagNumeric>();
                match = !(ResultFlagNumeric.HigherPanicRange | ResultFlagNumeric.HighPanicRange).HasFlag(flag);
            }

            // A rule with flags matches only runs whose flag converts to one of them; an unflagged
            // run then fails.
            if (match && ResultFlagNumeric.NoFlag != rule.Flags)
                match = !string.IsNullOrEmpty(result.RunToCheck.Flag) && rule.Flags.HasFlag(result.RunToCheck.Flag.StringToValue<ResultFlagNumeric>());

            if (match && !rule.IgnoreDeltaCheck)
            {
                if (result.RunToCheck is TestRunAutovalidationStandardDTO run && !run.HasDeltaCheck)
                {
                    // The delta check asked for here is given the order's collection date and the
                    // run's result.
                    using (var srv = new ResultStandardService(_connectionString, _configuration))
                        match = !srv.HasDeltaCheck(new ResultDeltaCheckDTO
                        {
                            Id = result.Id,
                            OrderId = result.Order,
                            TestId = result.Test,
                            OrderCollectionDate = result.OrderCollectionDate,
                            ResultType = result.ResultType,
                            Type = result.Type,
                            Result = result.RunToCheck.Result
                        });
                }
                else
                {
                    match = false;
                }
            }

            return match;
        }

        /// <summary>
        /// Returns false when either value does not parse as a decimal or the operator is not one
        /// of the five. Example: GreaterThan, "10" and "12.5" gives 12.5 &gt; 10, so true; "abc"
        /// gives false.
        /// </summary>
        private bool MatchNumericValue(ComparisonOperator ruleExpression, string ruleResult, string result)
        {
            if (!decimal.TryParse(ruleResult, out var ruleValue) || !decimal.TryParse(result, out var resultValue))
                return false;

            switch (ruleExpression)
            {
                case ComparisonOperator.LessThan:
                    return resultValue < ruleValue;
                case ComparisonOperator.GreaterThan:
                    return resultValue > ruleValue;
                case ComparisonOperator.EqualTo:
                    return resultValue == ruleValue;
                case ComparisonOperator.EqualOrLessThan:
                    return resultValue <= ruleValue;
                case ComparisonOperator.EqualOrGreaterThan:
                    return resultValue >= ruleValue;
                default:
                    return false;
            }
        }
    }
}
