/*
 * Turns an order's tests into report sections for HL7 output, one candidate section per root test.
 * Each root is walked breadth-first over its non-cancelled descendants: qualifying tests become
 * observations, and non-root bacteriology tests with report comments become notes. A section is
 * yielded only if it gained at least one observation. Both methods are lazy iterators, so the
 * order's tests are read when the caller enumerates the result, not when the method is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace Bindings
{
    internal static class OrderReportExtensions
    {
        /// <summary>
        /// These are flag masks checked with HasFlag, so a test type matches when every one of its
        /// bits lies inside the mask. ProcessingTestTypes is the union of the primary and secondary
        /// masks.
        /// </summary>
        private const TestType ProcessingPrimaryTestTypes = (TestType)24;
        private const TestType DiagnosticServicesThatSendQuantitative = (TestType)7;
        private const TestType ProcessingSecondaryTestTypes = (TestType)192;
        private const TestType ProcessingTestTypes = ProcessingPrimaryTestTypes | ProcessingSecondaryTestTypes;

        /// <summary>
        /// Yields all root sections first, then the cancelled-test sections, in the order that
        /// RootTests and Tests supply them.
        /// </summary>
        public static IEnumerable<OrderReport<ResultNode>> GetActiveSections(this Order caOrder) {
            foreach (var caTest in caOrder.RootTests()) {
                var patientResultGroup = OrderTestMapping.ToOrderReport<ResultNode>(caTest);

                TreeWalks.BFS( 
                    caTest,
                    test => caOrder.NotCancelledTests().Where(x => x.ParentTestId == test.TestId),
                    visit: childTest => {
                        // A test counts as quantitative if its type falls inside the mask, or if
                        // it is a user-defined test whose result type is QUANT.
                        if ((DiagnosticServicesThatSendQuantitative.HasFlag(childTest.Test.Type) ||
                             childTest.Test.Type == TestType.UserDefined && childTest.Test.ResultType == ResultType.QUANT)) {
                            patientResultGroup.Observations.Add(OrderTestMapping.ToObservation(childTest));
                        }

                        if (caTest.TestId != childTest.TestId && childTest.Test.Type == TestType.Bacteriology) {
                            if (!string.IsNullOrEmpty(childTest.Test.ResultReportComments)) {
                                patientResultGroup.Notes.Add(childTest.Test.ResultReportComments.ToReportNote());
                            }
                        }
                    }
                );

                if (patientResultGroup.Observations.Any()) {
                    yield return patientResultGroup; // no observations? then this doesn't exist hence we don't return since return would include an empty patientResultGroup
                }
            }

            // Cancelled tests are drawn from all tests, not only roots, and skip the tree walk.
            // Each one becomes a separate section holding only itself as its single observation.
            var cancelledTests = caOrder.Tests.Where(x => x.Cancelled &&
                (DiagnosticServicesThatSendQuantitative.HasFlag(x.Test.Type) ||
                 x.Test.Type == TestType.UserDefined && x.Test.ResultType == ResultType.QUANT));
            foreach (var cancelledTest in cancelledTests) {
                var cancelledGroup = OrderTestMapping.ToOrderReport<ResultNode>(cancelledTest);
                cancelledGroup.Observations.Add(OrderTestMapping.ToObservation(cancelledTest));
                yield return cancelledGroup;
            }
        }
        public static IEnumerable<OrderReport<ToxicologyObservation>> GetProcessingSections(this Order caOrder) {
            foreach (var caTest in caOrder.RootTests()) {
                // A root whose type falls outside the processing mask produces no section at all.
                if (!ProcessingTestTypes.HasFlag(caTest.Test.Type)) {
                    continue;
                }

                var patientResultGroup = OrderTestMapping.ToOrderReport<ToxicologyObservation>(caTest);
                // Every processing section gets the cytology section id, whatever the root test's
                // own type is.
                patientResultGroup.DiagnosticServiceSectionId = ((int)DiagnosticService.CYTOLOGY).MatchHL7Table0074();
                TreeWalks.BFS(
                    caTest,
                    test => caOrder.NotCancelledTests().Where(x => x.ParentTestId == test.TestId),
                    visit: childTest => {
                        // Only pathology-surgery tests found in the walk become toxicology
                        // observations.
                        if (childTest.Test.Type == TestType.PathologySurgery) {
                            patientResultGroup.Observations.Add(OrderTestMapping.ToToxicologyObservation(childTest));
                        }

                        if (caTest.TestId != childTest.TestId) {
                            if (childTest.Test.Type == TestType.Bacteriology) {
                                if (!string.IsNullOrEmpty(childTest.Test.ResultReportComments)) {
                                    patientResultGroup.Notes.Add(childTest.Test.ResultReportComments?.ToReportNote());
                                }
                            }
                        }
                    }
                );

                if (patientResultGroup.Observations.Any()) {
                    yield return patientResultGroup; // no observations? then this doesn't exist hence we don't return since return would include an empty patientResultGroup
                }
            }
        }
    }
}
