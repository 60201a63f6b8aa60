/*
 * Builds predicates over the vwOrders view for the order search screens. Each predicate selects
 * orders by properties of their M2MOrderTest rows or of their active cases. Most methods build a
 * query of order ids from the M2MOrderTest repository and return a lambda that tests whether a
 * view row's Id is in that query, so the id query only runs when the caller applies the predicate.
 * GetvWOrderFilter maps an OrderSearchFilter value to one of the builders and returns its
 * predicate directly. For the interface cases it instead narrows a test-level predicate by the
 * requested test types, wraps it the same way, and returns null when no predicate applies.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Globalization;
using MIVITIX.Core.Domain.Data.Entities;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Data.Entities.OrderEntry.Order>, IDAOOrder
    {
        /// <summary>
        /// Matches orders having a test whose flag is in flags. The flag is read from the test row
        /// itself for Standard result types and from its valid run otherwise, so each test is
        /// checked by at most one of the two queries.
        /// </summary>
        public Expression<Func<vwOrders, bool>> GetOrderFlagsToFilter(IEnumerable<string> flags)
        {
            var queryMicroRuns = _context.GetRepository<M2MOrderTest>()
                .GetAll()
                .Where(t => t.Test.ResultType == ResultType.Standard && flags.Contains(t.MicroFlag))
                .Select(t => t.OrderId);

            var queryNonMicroRuns = _context.GetRepository<M2MOrderTest>()
                .GetAll()
                .Where(t => t.Test.ResultType != ResultType.Standard && t.ValidRunId.HasValue && flags.Contains(t.ValidRun.Flag))
                .Select(t => t.OrderId);

            // Concat keeps duplicate order ids from both queries; this does not change the outcome
            // because the result is only used in a Contains test.
            var QueryIds = queryMicroRuns.Concat(queryNonMicroRuns);

            // The id query is captured rather than executed, so it becomes part of whatever query
            // the caller applies this predicate to. An empty flags sequence yields no ids and so
            // matches no orders.
            return t => QueryIds.Contains(t.Id);
        }

        public Expression<Func<vwOrders, bool>> GetOrderHoldResultToFilter()
        {
            // Only orders returned by GetActives are candidates. An order qualifies when any of
            // its cases is active, still New and has HoldResult set.
            var query = GetActives()
                        .Where(t => t.Cases.Any(c => c.HoldResult && c.Active && c.Status == CaseStatus.New))
                        .Select(t => t.Id);

            return t => query.Contains(t.Id);
        }

        public Expression<Func<vwOrders, bool>> GetOrderHoldBillingToFilter()
        {
            // Same shape as the hold-result filter, keyed on HoldBilling instead.
            var query = GetActives()
                        .Where(t => t.Cases.Any(c => c.HoldBilling && c.Active && c.Status == CaseStatus.New))
                        .Select(t => t.Id);

            return t => query.Contains(t.Id);
        }

        public Expression<Func<vwOrders, bool>> GetOrderPendingResult()
        {
            // Any pending test outside the Pathology type marks its order; cancelled tests are not
            // excluded by this condition.
            var pendings = _context.GetRepository<M2MOrderTest>()
                                .GetAll()
                                .Where(t => t.Test.Type != TestType.Pathology && t.Status == TestStatus.Pending)
                                .Select(t => t.OrderId);

            return t => pendings.Contains(t.Id);
        }

        public Expression<Func<vwOrders, bool>> GetRefLabsFilter(IList<int> ids)
        {
            // Tests without a laboratory are dropped first, so LaboratoryId.Value is only read
            // when it is present. An empty ids list matches nothing.
            var tests = _context.GetRepository<M2MOrderTest>()
                                .GetAll()
                                .Where(t => t.Test.LaboratoryId != null && (ids.Contains(t.Test.LaboratoryId.Value)))
                                .Select(t => t.OrderId);

            return t => tests.Contains(t.Id);
        }

        /// <summary>
        /// Cases that return directly ignore testTypes. Only the three interface cases, or a filter
        /// value with no case, go on to the test-type step below.
        /// </summary>
        public Expression<Func<vwOrders, bool>> GetvWOrderFilter(OrderSearchFilter filter, IEnumerable<TestType> testTypes = null)
        {
            // Holds a predicate over single tests for the interface cases, so it can be combined
            // with the test-type predicate before it becomes an order-level filter.
            Expression<Func<M2MOrderTest, bool>> exp = null;
            switch (filter)
            {
                // AllMicro is handed the two toxicology test types through the shared test-type
                // order filter.
                case OrderSearchFilter.AllMicro:
                    return GetOrdersTestTypeToFilter(new[] { TestType.ToxicologyScreen, TestType.ToxicologyConfirmation });

                case OrderSearchFilter.ToxicologyReviewAndRelease:
                    return ToxicologyReviewAndReleaseFilter();

                case OrderSearchFilter.ToxicologyInterfaceResultsOnly:
                    return ToxicologyInterfaceFilter();

                case OrderSearchFilter.ToxicologyInterfaceResultsOnlyPending:
                    return ToxicologyInterfaceOnlyPendingFilter();

                case OrderSearchFilter.ExcludeAlphaMicrobiologyResult:
                    return ExcludeAlphaMicrobiologyResultFilter();

                case OrderSearchFilter.MicrobiologyOrderSubmission:
                    return GetOrdersTestTypeToFilter(new[] { TestType.MicrobiologyOrderSubmission });
                case OrderSearchFilter.MicrobiologyReviewAndRelease:
                    return MicrobiologyReviewAndReleaseFilter();
                case OrderSearchFilter.MicrobiologyResult:
                    return MicrobiologyResult();
                case OrderSearchFilter.MicrobiologyReviewAndReleaseResult:
                    return MicrobiologyReviewAndReleaseResult();
                case OrderSearchFilter.MicrobiologyAlphaResult:
                    return MicrobiologyAlphaResult();
                case OrderSearchFilter.MicrobiologyReviewAndReleaseAlphaResult:
                    return MicrobiologyReviewAndReleaseAlphaResult();
                case OrderSearchFilter.MicrobiologyInterfaceResultsOnly:
                    // The interface cases only set exp and break, so they fall through to the
                    // test-type narrowing.
                    exp = GetInterfaceOnly();
                    break;
                case OrderSearchFilter.MicrobiologyInterfaceResultsOnlyResults:
                    exp = MicrobiologyInterfaceResultsOnly();
                    break;
                case OrderSearchFilter.MicrobiologyInterfaceResultsOnlyPending:
                    exp = GetInterfaceOnlyPending();
                    break;
                case OrderSearchFilter.StandardTestTypeFilter:
                    return StandardTestTypeFilter();
                case OrderSearchFilter.StandardTestTypeReviewAndRelease:
                    return StandardReviewAndReleaseFilter();
                case OrderSearchFilter.PathologyTestTypeFilter:
                    return PAthologyTestTypeFilter();
                case OrderSearchFilter.PathologyTestTypeReviewAndRelease:
                    return PathologyReviewAndReleaseFilter();
                case OrderSearchFilter.TestwithReferenceLabs:
                    return TestwithReferenceLabsFilter();
            }

            // Example: MicrobiologyInterfaceResultsOnlyPending with testTypes given keeps tests
            // that satisfy both the pending-interface predicate and the test-type predicate. An
            // unlisted filter value with testTypes given applies only the test-type predicate.
            if (testTypes != null && testTypes.Any())
            {
                exp = exp != null ? exp.And(GetTestTypeToFilter(testTypes)) : GetTestTypeToFilter(testTypes);
            }

            if (exp != null)
            {
                // Reduces the test predicate to order ids and wraps them in the same way as the
                // other builders.
                var orders = _context.GetRepository<M2MOrderTest>().GetAll().Where(exp).Select(t => t.OrderId);
                return t => orders.Contains(t.Id);
            }
            // Reached only for a filter value without a case when no test types are supplied.
            return null;
        }

        /// <summary>
        /// Splits a code into a six-character MMddyy date and a five-character trailing sequence.
        /// Either field stays at its default when its part does not parse.
        /// </summary>
        private CodeFilterData GetCodeFilterData(string code)
        {
            var data = new CodeFilterData();
            // Codes shorter than six characters return empty data, which keeps both Substring
            // calls below within range.
            if (code.Length < 6) return data;

            // The date is read from the six characters just before the last five, or from the
            // start when the code is shorter than eleven characters. Example: a 14-character code
            // gives index 3, so the date is characters 3 to 8 and the sequence is characters 9 to
            // 13. For lengths 6 to 10 the two windows overlap.
            int index = code.Length < 11 ? 0 : code.Length - 11;
            var date = code.Substring(index, 6);
            var sequence = code.Substring(code.Length - 5, 5);

            DateTime dateTime;
            // An exact format with the invariant culture makes parsing independent of the server's
            // locale settings.
            if (DateTime.TryParseExact(date, "MMddyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
            {
                data.CreateDate = dateTime;
            }

            int number;
            // The default integer parse accepts a leading sign or surrounding whitespace, so a
            // sequence such as "-0001" parses to a negative number.
            if (int.TryParse(sequence, out number))
            {
                data.Sequence = number;
            }

            return data;
        }

        #region [  REVIEW AND RELEASE  ]

        /// <summary>
        /// Selects uncancelled, unreleased toxicology tests whose valid run carries either a result
        /// or a special result.
        /// </summary>
        private Expression<Func<vwOrders, bool>> ToxicologyReviewAndReleaseFilter()
        {
            var orders = _context.GetRepository<M2MOrderTest>()
                                 .GetAll()
                                 .Where(m => m.Cancelled == false && m.Released == false
                                             && (m.Test.Type == TestType.ToxicologyConfirmation || m.Test.Type == TestType.ToxicologyScreen)
                                             && (!string.IsNullOrEmpty(m.ValidRun.Result) || !string.IsNullOrEmpty(m.ValidRun.SpecialResult)))
                                 .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        private Expression<Func<vwOrders, bool>> ToxicologyInterfaceFilter()
        {
            // Matches toxicology tests that have at least one active run with an instrument,
            // whether released or not.
            var orders = _context.GetRepository<M2MOrderTest>()
                     .GetAll()
                     .Where(m => m.Cancelled == false
                                 && (m.Test.Type == TestType.ToxicologyScreen || m.Test.Type == TestType.ToxicologyConfirmation)
                                 && m.Runs.Any(r => r.Active && r.InstrumentId.HasValue))
                     .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        private Expression<Func<vwOrders, bool>> ToxicologyInterfaceOnlyPendingFilter()
        {
            // Same as the toxicology interface filter, but the test must also have no ValidRunId.
            var orders = _context.GetRepository<M2MOrderTest>()
                     .GetAll()
                     .Where(m => m.Cancelled == false
                                 && (m.Test.Type == TestType.ToxicologyScreen || m.Test.Type == TestType.ToxicologyConfirmation)
                                 && m.ValidRunId == null
                                 && m.Runs.Any(r => r.Active && r.InstrumentId.HasValue))
                     .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        private Expression<Func<vwOrders, bool>> ExcludeAlphaMicrobiologyResultFilter()
        {
            // An order matches when any uncancelled test is not Alpha, so orders that also contain
            // Alpha tests are still included.
            var orders = _context.GetRepository<M2MOrderTest>()
                                .GetAll()
                                .Where(m => m.Cancelled == false
                                            && m.Test.ResultType != ResultType.Alpha)
                                .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        private Expression<Func<vwOrders, bool>> MicrobiologyReviewAndReleaseFilter()
        {
            // Matches on the MicrobiologyOrderSubmission test type and requires the test to be
            // unreleased and no longer pending.
            var orders = _context.GetRepository<M2MOrderTest>()
                                .GetAll()
                                .Where(m => m.Cancelled == false
                                && m.Released == false
                                && m.Test.Type == TestType.MicrobiologyOrderSubmission
                                && m.Status != TestStatus.Pending)
                                .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        private Expression<Func<vwOrders, bool>> MicrobiologyResult()
        {
            // Keyed on result type rather than test type, so any uncancelled test with a Standard
            // result type qualifies, whatever its TestType.
            var orders = _context.GetRepository<M2MOrderTest>()
                            .GetAll()
                            .Where(m => m.Cancelled == false
                                && m.Test.ResultType == ResultType.Standard)
                            .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        private Expression<Func<vwOrders, bool>> MicrobiologyReviewAndReleaseResult()
        {
            // Review form of MicrobiologyResult, adding the unreleased and non-pending conditions.
            var orders = _context.GetRepository<M2MOrderTest>()
                                .GetAll()
                                .Where(m => m.Cancelled == false
                                && m.Released == false
                                && m.Test.ResultType == ResultType.Standard
                                && m.Status != TestStatus.Pending)
                                .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        private Expression<Func<vwOrders, bool>> MicrobiologyAlphaResult()
        {
            // Alpha counterpart of MicrobiologyResult.
            var orders = _context.GetRepository<M2MOrderTest>()
                                .GetAll()
                                .Where(m => m.Cancelled == false && m.Test.ResultType == ResultType.Alpha)
                                .Select(t => t.OrderId);

            return t => orders.Contains(t.Id);
        }

        private Expression<Func<vwOrders, bool>> MicrobiologyReviewAndReleaseAlphaResult()
        {
            // Readiness is judged only by the valid run's Result; SpecialResult is not considered
            // here, unlike in the toxicology and standard review filters.
            var orders = _context.GetRepository<M2MOrderTest>()
                                .GetAll()
                                .Where(m => m.Cancelled == false
                                && m.Released == false
                                && m.Test.ResultType == ResultType.Alpha
                                && !string.IsNullOrEmpty(m.ValidRun.Result))
                                .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        #endregion

        #region [  INTERFACED  ]

        /// <summary>
        /// Returns a test-level predicate for GetvWOrderFilter to combine. Any run with an
        /// instrument counts, whether active or not.
        /// </summary>
        private Expression<Func<M2MOrderTest, bool>> GetInterfaceOnly()
        {
            return m => m.Cancelled == false
                        && m.Released == false
                        && m.Runs.Any(r => r.InstrumentId.HasValue);
        }

        private Expression<Func<M2MOrderTest, bool>> MicrobiologyInterfaceResultsOnly()
        {
            // Checks the preliminary and final microbiology results separately. The null checks
            // ensure InstrumentId is read only on a result that exists.
            return m => m.Cancelled == false
                        && ((m.MicrobiologyPreliminaryResult != null && m.MicrobiologyPreliminaryResult.InstrumentId.HasValue)
                            || (m.MicrobiologyFinalResult != null && m.MicrobiologyFinalResult.InstrumentId.HasValue));
        }

        /// <summary>
        /// Order-level form of the interface check, without the Released condition.
        /// </summary>
        private Expression<Func<vwOrders, bool>> InterfaceOnly()
        {
            var orders = _context.GetRepository<M2MOrderTest>()
                                .GetAll()
                                .Where(m => m.Cancelled == false
                                && m.Runs.Any(r => r.InstrumentId.HasValue))
                                .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        private Expression<Func<M2MOrderTest, bool>> GetInterfaceOnlyPending()
        {
            // Test-level pending check: no ValidRunId yet and at least one active instrument run,
            // on an unreleased, uncancelled test.
            return m => m.Cancelled == false
                        && m.Released == false
                        && m.ValidRunId == null
                        && m.Runs.Any(r => r.Active && r.InstrumentId.HasValue);
        }

        /// <summary>
        /// Order-level form of the pending check, also without the Released condition.
        /// </summary>
        private Expression<Func<vwOrders, bool>> InterfaceOnlyPending()
        {
            var orders = _context.GetRepository<M2MOrderTest>()
                     .GetAll()
                     .Where(m => m.Cancelled == false
                                 && m.ValidRunId == null
                                 && m.Runs.Any(r => r.Active && r.InstrumentId.HasValue))
                     .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        #endregion

        #region [ STANDARD ]

        private Expression<Func<vwOrders, bool>> StandardTestTypeFilter()
        {
            // Reference lab tests are grouped together with standard tests.
            var orders = _context.GetRepository<M2MOrderTest>()
                                .GetAll()
                                .Where(m => m.Cancelled == false
                                && (m.Test.Type == TestType.StandardTest ||
                                        m.Test.Type == TestType.ReferenceLab))
                                .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        private Expression<Func<vwOrders, bool>> StandardReviewAndReleaseFilter()
        {
            // Uses the same test types as the standard filter, limited to unreleased tests whose
            // valid run has a result or a special result.
            var orders = _context.GetRepository<M2MOrderTest>()
                                .GetAll()
                                .Where(m => m.Cancelled == false
                                && m.Released == false
                                && (m.Test.Type == TestType.StandardTest ||
                                        m.Test.Type == TestType.ReferenceLab)
                                && (!string.IsNullOrEmpty(m.ValidRun.Result) || !string.IsNullOrEmpty(m.ValidRun.SpecialResult)))
                                .Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        #endregion
    }
}
