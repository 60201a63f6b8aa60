/*
 * Turns one parsed instrument result into one result per system test code mapped from its test
 * name, each carrying the same value and sign.
 */
using System.Collections.Generic;

namespace MIVITIX.LIS.Interfaces.ABSciex.Internal
{
    

    public class Result : ITestResult
    {
        /// <summary>
        /// Being private, the constructor lets only code inside Result, here ExpandResults, create
        /// instances.
        /// </summary>
        private Result()
        {
        }

        public string ResultValue { get; set; }

        public string ResultSign { get; set; }

        public string TestCode { get; set; }

        internal static IEnumerable<Result> ExpandResults(ParsedResult parsedResult, InstrumentMapping system)
        {
            // Iteration is deferred; a null mapping or an unmapped test yields an empty sequence.
            if (system == null) yield break;
            IEnumerable<string> tests;
            if (!system.TryGetSystemCode(parsedResult.Test, out tests))
                yield break;
            foreach (var test in tests)
            {
                yield return new Result
                {
                    ResultValue = parsedResult.ResultValue,
                    ResultSign = parsedResult.ResultSign,
                    TestCode = test
                };
            }
        }
    }

}
