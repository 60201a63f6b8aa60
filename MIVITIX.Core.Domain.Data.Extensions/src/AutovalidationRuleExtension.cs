/*
 * Decides whether an autovalidation rule applies to an order test result, and applies the rule's
 * action to that result. Match first rejects null and cancelled results, then dispatches on the
 * test's Type and then its ResultType to type-specific matchers. ApplyAction does no matching of
 * its own and only sets the Reviewed and Released flags.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class AutovalidationRuleExtension
    {
        public static void ApplyAction(this AutovalidationRule autovalidation, M2MOrderTest m2MOrderTest)
        {
            // OnlyOnce marks the test reviewed only, Always marks it both reviewed and released,
            // and any other action leaves it unchanged.
            switch (autovalidation.Action)
            {
                case AutovalidationAction.OnlyOnce:
                    m2MOrderTest.Reviewed = true;
                    break;
                case AutovalidationAction.Always:
                    m2MOrderTest.Released = m2MOrderTest.Reviewed = true;
                    break;
            }
        }
        public static bool Match(this AutovalidationRule self, M2MOrderTest result)
        {
            if (result == null) return false;
            // A result counts as cancelled when its Id is absent from the order's not-cancelled
            // tests, so result.Order must be loaded.
            if (self.CheckIfIsCanceledTest(result)) return false;

            // Test types other than Normal, Microbiology and Toxicology never match.
            switch (result.Test.Type)
            {
                case TestType.Normal:
                    return self.MatchForNormalAndRatio(result);
                case TestType.Microbiology:
                    return self.MatchForMicrobiology(result);
                case TestType.Toxicology:
                    return self.MatchToxicology(result);
                default:
                    return false;
            }
        }
        private static bool MatchForNormalAndRatio(this AutovalidationRule self, M2MOrderTest result)
        {
            // Numeric, ratio, decimal and the text-like result types share one comparison path;
            // Alpha is matched against the rule's own ResultType.
            switch (result.Test.ResultType)
            {
                case ResultType.Numeric:
                case ResultType.Ratio:
                case ResultType.Decimal:
                case ResultType.Text:
                case ResultType.LongText:
                case ResultType.TextOption:
                    return self.MatchForComparable(result);
                case ResultType.Alpha:
                    return self.MatchForAlpha(result);
                default:
                    return false;
            }
        }
        private static bool MatchForComparable(this AutovalidationRule autovalidation, M2MOrderTest result)
        {
            return false;        
        }
        private static bool MatchForAlpha(this AutovalidationRule self, M2MOrderTest result)
        {
            // Matches when the rule is configured for Alpha results; the result's value is not
            // inspected.
            return self.ResultType == ResultType.Alpha;
        }

        private static bool MatchToxicology(this AutovalidationRule autovalidation,M2MOrderTest result)
        {
            // Match reaches this only for toxicology tests, so the check holds there; the result's
            // value is not inspected.
            return result.Test.Type == TestType.Toxicology;
        }

        private static bool MatchForMicrobiology(this AutovalidationRule autovalidation,M2MOrderTest result)
        {
            // Only the Microbiology and MicrobiologyAlpha result types are accepted; each helper
            // re-checks the same ResultType, so reaching one of them means a match.
            switch(result.Test.ResultType)
            {
                case ResultType.Microbiology:
                    return autovalidation.MatchForNormalMicrobiology(result);
                case ResultType.MicrobiologyAlpha:
                    return autovalidation.MatchForAlphaMicrobiology(result);
                default:
                    return false;
            }
        }

        private static bool MatchForNormalMicrobiology(this AutovalidationRule autovalidation,M2MOrderTest result)
        {
            return result.Test.ResultType == ResultType.Microbiology;
        }
        private static bool CheckIfIsCanceledTest(this AutovalidationRule autovalidation, M2MOrderTest result)
        {
            // True when no non-cancelled test shares the result's Id, e.g. if the order's only
            // non-cancelled tests have Ids 5 and 7, result 9 is treated as cancelled.
            return result.Order.NotCancelledTests().All(t => t.Id != result.Id);
        }
        private static bool MatchForAlphaMicrobiology(this AutovalidationRule autovalidation, M2MOrderTest result)
        {
            return result.Test.ResultType == ResultType.MicrobiologyAlpha;
        }
    }
}
