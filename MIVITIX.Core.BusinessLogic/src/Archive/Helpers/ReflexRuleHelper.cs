/*
 * Decides whether a reflex rule applies to a finished order test. Match first applies shared
 * gates: the result, the order, the billing type with medications, and the client list. It then
 * dispatches on the test type to a private matcher, and that matcher dispatches again on the
 * result type. Each leaf matcher first requires the one rule type it handles. It then compares the
 * test's numeric value, flag, alpha code or organisms against the rule's own match data.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class ReflexRuleHelper
    {
        public static bool Match(this ReflexRule rule, M2MOrderTest result)
        {
            if (result == null) return false;
            if (!result.HasResult()) return false; //Only applys to Finished test.        

            var order = result.Order;
            if (order == null) return false; //This shouldnt happen anyway!

            // Insurance and Bill rules must have neither BillTypeId nor PayerId set. Both cases
            // then jump by goto to the medication check shared with Self. Self does not check
            // those two fields, so only Self orders can match a rule that sets them.
            switch (result.Order.BillingInfoType)
            {
                case BillingType.Insurance:
                    if (rule.BillTypeId != null || rule.PayerId != null) return false; //This indicates a rule for Self-pay
                    goto case BillingType.Self;
                case BillingType.Bill:
                    if (rule.BillTypeId != null || rule.PayerId != null) return false; //This indicates a rule for Self-pay
                    goto case BillingType.Self;
                case BillingType.Self:
                    // A rule with no medications accepts any order. Otherwise at least one rule
                    // medication must share an Id with a medication on the order.
                    if (rule.Medications.Any() && !rule.Medications.Any(m => order.Medications.Any(i => m.Id == i.Id))) return false;
                    break;
                default:
                    return false;
            }

            //Match Client
            if (rule.Clients.Any() && rule.Clients.All(c => !(c.Id == order.ClientId()))) return false;

            // Normal and Ratio share one path, as do Clin and Immuno. Any other test type never
            // matches.
            switch (result.Test.Type)
            {
                case TestType.Normal:
                case TestType.Ratio:
                    return MatchForNormalAndRatio(rule, result);
                case TestType.Micro:
                    return MatchForMicrobiology(rule, result);
                case TestType.Clin:
                case TestType.Immuno:
                    return MatchToxicology(rule, result);
                default:
                    return false;
            }
        }

        private static bool MatchForNormalAndRatio(ReflexRule rule, M2MOrderTest result)
        {
            switch (result.Test.ResultType)
            {
                case ResultType.Qualitative:
                case ResultType.Quantitative:
                case ResultType.Comparable:
                case ResultType.Numeric:
                case ResultType.Ratio:
                case ResultType.Calculated:
                    return MatchForComparable(rule, result);
                case ResultType.Alpha:
                    return MatchForAlpha(rule, result);
            }
            return false;
        }

        private static bool MatchForMicrobiology(ReflexRule rule, M2MOrderTest result)
        {
            switch (result.Test.ResultType)
            {
                case ResultType.NCultureType:
                    return MatchForNormalMicrobiology(rule, result);
                case ResultType.Microbiology:
                    return MatchForAlphaMicrobiology(rule, result);
            }
            return false;
        }

        private static bool MatchToxicology(ReflexRule rule, M2MOrderTest result)
        {
            if (rule.Type != ReflexRuleType.ToxicologyClinicalRanges) return false;
            // The result text is compared with each active range's Result, rendered through
            // ValueToString(true). This only counts once a result entered date exists.
            return rule.ToxicologyClinicalRanges.Any(a => a.Active && (result.GetResultEnteredDate() != null && result.GetResult() == a.Result.ValueToString(true)));
        }

        private static bool MatchForComparable(ReflexRule rule, M2MOrderTest result)
        {
            // An Abnormal rule ignores MatchValue and matches any result flagged Low or High.
            if (rule.Type == ReflexRuleType.Abnormal)
            {
                return !string.IsNullOrEmpty(result.GetFlag()) &&
                       (result.GetFlag() == ResultFlagNumeric.Low.ValueToString(true) || result.GetFlag() == ResultFlagNumeric.High.ValueToString(true));
            }

            if (!EnumHelper.IsNumeric(rule.Type)) return false;
            if (rule.MatchValue == null) return false;
            double resultValue;
            // A non-numeric result fails here instead of throwing.
            if (!double.TryParse(result.GetResult(), out resultValue)) return false;

            bool valueCond = false;
            // A rule type that EnumHelper.IsNumeric accepts but that is not listed below leaves
            // valueCond false.
            switch (rule.Type)
            {
                case ReflexRuleType.LessThan:
                    valueCond = resultValue < rule.MatchValue.Value;
                    break;
                case ReflexRuleType.LessEqual:
                    valueCond = resultValue <= rule.MatchValue.Value;
                    break;
                case ReflexRuleType.Exactly:
                    // A difference below double.Epsilon means only bit-equal doubles match. For
                    // example, 5.0 matches 5.0 but not 5.0000001.
                    valueCond = Math.Abs(resultValue - rule.MatchValue.Value) < double.Epsilon;
                    break;
                case ReflexRuleType.GreaterEqual:
                    valueCond = resultValue >= rule.MatchValue.Value;
                    break;
                case ReflexRuleType.GreaterThan:
                    valueCond = resultValue > rule.MatchValue.Value;
                    break;
            }
            if (!valueCond) return false;
            // Once the value condition holds, a rule flag, if set, must equal the result's flag. A
            // null rule flag skips this step.
            return rule.Flag == null || (!string.IsNullOrEmpty(result.GetFlag()) && result.GetFlag() == rule.Flag.ValueToString(true));
        }

        private static bool MatchForAlpha(ReflexRule rule, M2MOrderTest result)
        {
            if (rule.Type != ReflexRuleType.AlphaCode) return false;

            int alphaCodeId;
            if (!int.TryParse(result.AlphaResultCode, out alphaCodeId)) return false;

            // The code must equal a rule match Id whose EffectiveDate is on or before the result
            // entered date. A result with no entered date matches nothing.
            if (!rule.AlphaMatches.Any(a => result.GetResultEnteredDate() != null && (result.GetResultEnteredDate().Value >= a.EffectiveDate && a.Id == alphaCodeId))) return false;
            return rule.Flag == null || (!string.IsNullOrEmpty(result.GetFlag()) && result.GetFlag() == rule.Flag.ValueToString(true));
        }

        private static bool MatchForNormalMicrobiology(ReflexRule rule, M2MOrderTest result)
        {
            if (rule.Type != ReflexRuleType.OrganismAndQuantity) return false;
            if (result.MicrobiologyFinalResult == null) return false;
            if (result.MicrobiologyFinalResult.Organisms == null) return false;
            if (!result.MicrobiologyFinalResult.Organisms.Any()) return false;
            // Matches if any reported organism equals a rule organism, with quantity checked only
            // when the rule sets one. For example, a rule for organism 7 with no quantity matches
            // organism 7 at any quantity.
            return result.MicrobiologyFinalResult.Organisms.Any(o => rule.MicrobiologyMatches.Any(m => m.OrganismId == o.OrganismId && (m.CultureQuantityId == null || (m.CultureQuantityId.Value == o.CultureQuantityId))));
        }

        private static bool MatchForAlphaMicrobiology(ReflexRule rule, M2MOrderTest result)
        {
            if (rule.Type != ReflexRuleType.OrganismFreeText) return false;

            int alphaCodeId;
            if (!int.TryParse(result.AlphaResultCode, out alphaCodeId)) return false;

            // A lifted comparison against a null entered date is false, so results without that
            // date never match.
            return rule.MicrobiologyAlphaMatches.Any(a => result.GetResultEnteredDate() >= a.EffectiveDate && a.Id == alphaCodeId);
        }
    }
}
