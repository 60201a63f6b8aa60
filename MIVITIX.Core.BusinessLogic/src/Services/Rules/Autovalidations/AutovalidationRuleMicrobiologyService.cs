/*
 * Decides which microbiology test results can be validated automatically and releases the ones
 * that pass. Rule DTOs are saved here, after a check that they have criteria and after fields that
 * do not apply to their result type are cleared. The base class drives the run through the
 * overrides in this class: it gets active rules from GetActiveRules, loads orders with pending
 * tests, tests each result with Match, and hands the matched results to ReleaseResults. Queries go
 * through the DAO built in the constructor, and each result-service call opens its own service
 * from the base's cdq and _configuration.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Autovalidations;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Autovalidations;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Microbiology;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Rules.Autovalidations
{
    public class AutovalidationRuleMicrobiologyService : AutovalidationRuleService, IAutovalidationRuleMicrobiologyService
    {
        /// <summary>
        /// Created in the constructor and disposed in Dispose before the base class is disposed.
        /// </summary>
        private readonly IDAOAutovalidationRuleMicrobiology _dao;

        public AutovalidationRuleMicrobiologyService(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            _dao = new DAOAutovalidationRuleMicrobiology(connectionString, configuration);
        }

        public IQueryable<AutovalidationRuleMicrobiologyDTO> GetAll()
        {
            return _dao.GetAllAutovalidationRuleMicrobiology();
        }

        /// <summary>
        /// Unlike GetAll, which uses the DAO's DTO query, this returns domain entities and filters
        /// them to the MICROBIOLOGY type.
        /// </summary>
        public IQueryable<AutovalidationRuleMicrobiology> GetAllDomain()
        {
            return _dao.GetAll().Where(x => x.Type == TestType.MICROBIOLOGY);
        }

        public IQueryable<AutovalidationRuleMicrobiologyDTO> GetActives()
        {
            return _dao.GetActivesAutovalidationRuleMicrobiology();
        }

        /// <summary>
        /// Supplies the base class's matching loop with the active microbiology rules, typed as the
        /// general rule DTO.
        /// </summary>
        protected override IEnumerable<AutovalidationRuleDTO> GetActiveRules()
        {
            return GetActives();
        }

        public static Func<IQueryable<AutovalidationRuleMicrobiology>, IQueryable<AutovalidationRuleMicrobiologyDTO>> ProjectionMicrobiology()
        {
            return DAOAutovalidationRuleMicrobiology.Projection;
        }

        /// <summary>
        /// An invalid rule returns false and nothing is saved; a valid rule has the fields its
        /// result type ignores reset first, so stale criteria are not stored.
        /// </summary>
        public bool UpdateMicrobiology(AutovalidationRuleMicrobiologyDTO dto)
        {
            if (!Validate(dto))
            {
                return false;
            }

            switch (dto.ResultType)
            {
                case ResultType.MICROBIOLOGY_RESULT:
                    dto.ClinicalRanges.Clear();
                    break;
                case ResultType.ALPHA_RESULT:
                    // Alpha rules are matched only on flags and clinical ranges, so the culture
                    // criteria and result-stage switches are turned off.
                    dto.IgnoreDeltaCheck = false;
                    dto.PreliminaryResult = false;
                    dto.FinalResult = false;
                    dto.HasSensitivity = false;
                    dto.Organisms.Clear();
                    dto.CultureQuantities.Clear();
                    break;
            }

            _dao.UpdateMicrobiology(dto);

            return true;
        }

        /// <summary>
        /// A rule must carry at least one criterion for its type: a microbiology rule with neither
        /// organisms nor culture quantities fails, and so does an alpha rule with no clinical
        /// ranges or any other result type.
        /// </summary>
        private bool Validate(AutovalidationRuleMicrobiologyDTO dto)
        {
            switch (dto.ResultType)
            {
                case ResultType.MICROBIOLOGY_RESULT:
                    return dto.Organisms.Any()
                        || dto.CultureQuantities.Any();
                case ResultType.ALPHA_RESULT:
                    return dto.ClinicalRanges.Any();
                default:
                    return false;
            }
        }

        public override void Dispose()
        {
            _dao?.Dispose();
            base.Dispose();
        }

        public override IEnumerable<int> GetAllOrderWithPendingAutovalidation(DateTime checkAfterDate)
        {
            // ToList runs the query here, so callers get a materialized list of order IDs.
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

        protected override OrderAutovalidationDTO GetOrderWithPendingAutovalidationUpdate(int orderId)
        {
            var order = _dao.GetOrderWithPendingAutovalidation(orderId);

            // Keeps only tests that are in AUTOVALIDATION, have at least one run, and whose runs
            // all have the first run's Result. For example, two runs with results "A" and "B"
            // remove the test. A null order is returned as it is.
            order?.MicrobiologyTests.RemoveAll(x => x.Status != TestStatus.AUTOVALIDATION || 
                                                !x.MicrobiologyRuns.Any() ||
                                                (x.MicrobiologyRuns.Count > 1 && !x.MicrobiologyRuns.All(r => r.Result == x.MicrobiologyRuns.First().Result)));

            return order;
        }

        public override OrderAutovalidationDTO GetOrderWithPendingAutovalidationReviewRelease(int orderId)
        {
            var order = _dao.GetOrderWithPendingAutovalidation(orderId);

            // Review release only considers tests that have already reached FINAL_RESULT.
            order?.MicrobiologyTests.RemoveAll(x => x.Status != TestStatus.FINAL_RESULT);

            return order;
        }

        protected override void ReleaseResults(IEnumerable<ResultAutovalidationDTO> results)
        {
            // Cast throws if any result is not a microbiology result DTO.
            var ds = results.Cast<ResultAutovalidationMicrobiologyDTO>().ToList();

            using var resultService = new ResultMicrobiologyService(cdq, _configuration);

            // This is the same status expression as automatedResult in MatchMicrobiology.
            // Organisms with slow growth give preliminary, organisms without slow growth give
            // final, no organisms but preliminary findings give preliminary, and otherwise the
            // status is AUTOVALIDATION. Alpha results always go to final release.
            var finalResultUpdate = resultService.GetResultById(
                ds.Where(x => x.ResultType == ResultType.ALPHA_RESULT || (x.Organisms.Any() && x.SlowGrowth ? TestStatus.PRELIMINARY_RESULT : x.Organisms.Any() ? TestStatus.FINAL_RESULT : x.HasPreliminaryResultFindings ? TestStatus.PRELIMINARY_RESULT : TestStatus.AUTOVALIDATION) == TestStatus.FINAL_RESULT).Select(x => x.Id)).ToList();

            // Only non-alpha results whose derived status is preliminary are included. Results
            // that stay at AUTOVALIDATION are in neither list.
            var preliminaryResultUpdate = resultService.GetResultById(
                ds.Where(x => x.ResultType != ResultType.ALPHA_RESULT && (x.Organisms.Any() && x.SlowGrowth ? TestStatus.PRELIMINARY_RESULT : x.Organisms.Any() ? TestStatus.FINAL_RESULT : x.HasPreliminaryResultFindings ? TestStatus.PRELIMINARY_RESULT : TestStatus.AUTOVALIDATION) == TestStatus.PRELIMINARY_RESULT).Select(x => x.Id)).ToList();

            resultService.Release(finalResultUpdate);
            resultService.PreliminaryRelease(preliminaryResultUpdate);
            // Bill-only release runs once for each distinct order in the batch.
            resultService.ReleaseBillOnly(ds.Select(x => x.Order).Distinct());
        }

        protected override bool Match(AutovalidationRuleDTO rule, ResultAutovalidationDTO result, AutovalidationRuleSetting setting)
        {
            if (rule is null || result is null)
            {
                return false;
            }

            // Results marked for rerun are never autovalidated.
            if (result.MarkedForRerun)
            {
                return false;
            }

            // The base class checks the common criteria first. If the rule lists tests, the
            // result's test must also be one of them.
            var match = base.Match(rule, result, setting);

            if (match && rule.Tests.Any())
            {
                match = rule.Tests.Contains(result.Test);
            }

            if (!match)
            {
                return false;
            }

            // Both the rule and the result must be microbiology types, or the result does not
            // match.
            if (rule is not AutovalidationRuleMicrobiologyDTO ruleMicrobiology || result is not ResultAutovalidationMicrobiologyDTO resultMicrobiology)
            {
                return false;
            }

            // Result types other than these two pass once the base check and the test check have
            // matched.
            switch (rule.ResultType)
            {
                case ResultType.MICROBIOLOGY_RESULT:
                    return MatchMicrobiology(ruleMicrobiology, resultMicrobiology);
                case ResultType.ALPHA_RESULT:
                    return MatchAlphaResult(ruleMicrobiology, resultMicrobiology, setting);
            }

            return true;
        }

        private bool MatchAlphaResult(AutovalidationRuleMicrobiologyDTO rule, ResultAutovalidationMicrobiologyDTO result, AutovalidationRuleSetting setting)
        {
            var microbiology = ResultType.ALPHA_RESULT == result.ResultType;

            // When critical holding is on and the run has a flag, the flag string is parsed. The
            // match fails when Critical.HasFlag of the parsed value holds, that is, when every bit
            // of the parsed flag is set in Critical.
            if (microbiology && setting.HoldCriticalMicrobiology && !string.IsNullOrEmpty(result.RunToCheck.Flag))
            {
                var flagEnum = Core.BusinessLogic.Utils.EnumHelper.StringToValue<ResultFlagAlpha>(result.RunToCheck.Flag);

                microbiology = !ResultFlagAlpha.Critical.HasFlag(flagEnum);
            }

            if (microbiology && rule.ClinicalRanges.Any())
            {
                // The run's Result must equal one of the rule's range results. A rule with no
                // ranges accepts any result.
                microbiology = rule.ClinicalRangesData.Any(x => result.RunToCheck.Result == x.Result);
            }

            return microbiology;
        }

        private bool MatchMicrobiology(AutovalidationRuleMicrobiologyDTO rule, ResultAutovalidationMicrobiologyDTO result)
        {
            // A non-microbiology result starts as false and no later step can turn it true.
            var microbiology = ResultType.MICROBIOLOGY_RESULT == result.ResultType;

            var matchOrganisms = true;
            if (microbiology && rule.Organisms.Any())
            {
                // Every organism on the result must be in the rule's list, and a result with no
                // organisms fails. For example, rule {A} and result {A, B} fails.
                matchOrganisms = result.Organisms.Any() && result.Organisms.All(x => rule.Organisms.Contains(x));
            }

            var matchCultureQuantity = true;
            // Culture quantities are compared only when organisms matched, using the same subset
            // rule.
            if (microbiology && matchOrganisms && rule.CultureQuantities.Any())
            {
                matchCultureQuantity = result.CultureQuantities.Any() && result.CultureQuantities.All(x => rule.CultureQuantities.Contains(x));
            }

            var automatedResult = result.Organisms.Any() && result.SlowGrowth ? TestStatus.PRELIMINARY_RESULT : result.Organisms.Any() ? TestStatus.FINAL_RESULT : result.HasPreliminaryResultFindings ? TestStatus.PRELIMINARY_RESULT : TestStatus.AUTOVALIDATION;

            // The rule must allow the derived stage. A result left at AUTOVALIDATION skips both
            // branches and keeps its type match.
            if (microbiology && automatedResult == TestStatus.PRELIMINARY_RESULT)
            {
                // A preliminary match needs either a slow-growth culture that matches both lists,
                // or no organisms together with preliminary findings.
                microbiology = rule.PreliminaryResult && ((result.Organisms.Any() && matchOrganisms && matchCultureQuantity && result.SlowGrowth) ||
                               (!result.Organisms.Any() && result.HasPreliminaryResultFindings));
            }
            else if (microbiology && automatedResult == TestStatus.FINAL_RESULT)
            {
                microbiology = rule.FinalResult && matchOrganisms && matchCultureQuantity && !result.SlowGrowth;
            }

            // Unless the rule ignores the delta check, a mismatch record must exist and show no
            // mismatch. A missing record fails the match.
            if (microbiology && !rule.IgnoreDeltaCheck)
            {
                using var serviceMismatch = new ResultMicrobiologyService(cdq, _configuration);

                var resultMismatch = serviceMismatch.GetResultMismatch(result.Id);
                microbiology = resultMismatch is not null && !serviceMismatch.HasResultMismatch(resultMismatch);
            }

            return microbiology;
        }
    }
}
