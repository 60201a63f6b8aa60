/*
 * Maps the pending work of an order onto the codes an instrument uses for its tests, and maps
 * instrument test codes back to test codes. For an order, the ids of tests that are pending or
 * marked for rerun are matched against the instrument's test links, and the instrument-side codes
 * of the matches are returned. GetLisTestCodes looks codes up in the dictionary that
 * GetInstrumentCodeDictionary builds. Unknown orders or instruments give empty results rather than
 * errors.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.", false)]
    public static class InstrumentHelper
    {
        /// <summary>
        /// Both codes are trimmed before lookup. With exclude set, tests whose test code equals one
        /// fixed code are dropped from the id list before matching.
        /// </summary>
        public static IEnumerable<string> GetInstrumentCodesForOrder(this IUnitOfWork context, string orderCode, string instrumentCode, bool exclude = false)
        {
            var orderTests = GetTestsFromOrder(orderCode, context);

            if (exclude)
            {
                // These codes come from a second query and are matched to orderTests by index, so
                // both lists must hold the same tests in the same order.
                var codes = GetTestCodesFromOrder(orderCode, context);

                // Walking from the end keeps RemoveAt from shifting the positions that are still
                // to be visited.
                for (var i = codes.Count - 1; i >= 0; i--)
                {
                    var code = codes[i];
                    // check if there are tests with this code
                    if (code == "312.2")
                    {
                        orderTests.RemoveAt(i);
                    }
                }
            }

            if (orderTests.Count == 0)
            {
                return Enumerable.Empty<string>();
            }

            var instrumentTests = GetTestsForInstrument(instrumentCode, context);

            if (instrumentTests.Count == 0)
            {
                return Enumerable.Empty<string>();
            }

            // The result is lazy, so the matching runs only when the caller enumerates it.
            return GetCodesToProcessFrom(orderTests, instrumentTests);
        }

        /// <summary>
        /// Yields codes in the instrument's link order. A test linked twice yields both codes, and
        /// a matching link with a null code yields null.
        /// </summary>
        private static IEnumerable<string> GetCodesToProcessFrom(List<int> orderTests,
            IEnumerable<Tuple<int, string>> instrumentTests)
        {
            foreach (var instrumentTest in instrumentTests)
            {
                if (orderTests.Contains(instrumentTest.Item1))
                {
                    yield return instrumentTest.Item2;
                }
            }
        }

        private static List<Tuple<int, string>> GetTestsForInstrument(string instrumentCode, IUnitOfWork context)
        {
            var auxInstrumentCode = instrumentCode.Trim();
            var instrument = context.GetRepository<Instrument>().GetAll(false)
                .Where(t => t.Code == auxInstrumentCode).Include(t => t.Tests).FirstOrDefault();

            if (instrument == null)
            {
                return new List<Tuple<int, string>>();
            }

            return instrument.Tests.Select(t => new Tuple<int, string>(t.TestId, t.InstrumentTestCode))
                .ToList();
        }

        private static List<int> GetTestsFromOrder(string sampleId, IUnitOfWork context)
        {
            var orderCode = sampleId.Trim();
            var order = context.GetRepository<Domain.Data.Entities.OrderEntry.Order>().GetAll(false)
                .Where(t => t.CodeValue == orderCode).Include(t => t.Tests).FirstOrDefault();

            if (order == null)
            {
                return new List<int>();
            }

            var pendingStatus = TestStatus.Pending;

            // Example: tests with ids 4 (pending), 7 (done) and 9 (done but marked for rerun) give
            // [4, 9].
            return order.Tests.Where(t => t.Status == pendingStatus || t.MarkedForRerun).Select(t => t.TestId)
                .ToList();
        }

        private static List<string> GetTestCodesFromOrder(string sampleId, IUnitOfWork context)
        {
            var orderCode = sampleId.Trim();
            var order = context.GetRepository<Domain.Data.Entities.OrderEntry.Order>().GetAll(false)
                .Where(t => t.CodeValue == orderCode).Include(t => t.Tests).FirstOrDefault();

            if (order == null)
            {
                return new List<string>();
            }

            var pendingStatus = TestStatus.Pending;

            // Same order lookup and filter as GetTestsFromOrder, projecting TestCode() instead of
            // the id.
            return order.Tests.Where(t => t.Status == pendingStatus || t.MarkedForRerun).Select(t => t.TestCode())
                .ToList();
        }

        /// <summary>
        /// Unlike GetInstrumentCodesForOrder, this method does not trim the instrument code. Links
        /// without a test or with an empty instrument code are skipped. Links that share an
        /// instrument code are grouped, so links (A1, GLU) and (A1, GLU2) make A1 map to both GLU
        /// and GLU2.
        /// </summary>
        public static Dictionary<string, IEnumerable<string>> GetInstrumentCodeDictionary(this IUnitOfWork context,
            string instrumentCode)
        {
            var instrument = context.GetRepository<Instrument>().GetAll(false)
                .Where(t => t.Code == instrumentCode).Include(t => t.Tests).FirstOrDefault();

            if (instrument == null)
            {
                return new Dictionary<string, IEnumerable<string>>();
            }

            return instrument.Tests
                .Where(t => t.Test != null && t.InstrumentTestCode != null && t.InstrumentTestCode.Length > 0)
                .Select(t => new {InstrumentTestCode = t.InstrumentTestCode, Code = t.Test.Code})
                .GroupBy(t => t.InstrumentTestCode)
                .ToDictionary(t => t.Key, t => t.Select(m => m.Code));
        }

        /// <summary>
        /// Tries the code as given first. If that misses and the code is one character, it retries
        /// with a leading zero, so "5" misses and "05" is tried. It returns an empty array when
        /// both lookups miss.
        /// </summary>
        public static string[] GetLisTestCodes(this Dictionary<string, IEnumerable<string>> instrumentCodes,
            string instrumentTest)
        {
            if (instrumentCodes.ContainsKey(instrumentTest))
            {
                return instrumentCodes[instrumentTest].ToArray();
            }

            var instrumentCode = "0" + instrumentTest;

            if (instrumentTest.Length == 1 && instrumentCodes.ContainsKey(instrumentCode))
            {
                return instrumentCodes[instrumentCode].ToArray();
            }

            return new string[0];
        }
    }
}
