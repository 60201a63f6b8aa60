/*
 * Holds an order code, optional run number and its list of test results.
 */
using System.Collections.Generic;

namespace MIVITIX.LIS.Interfaces.ABSciex.Internal
{
    public class OrderResults : IOrderResult
    {
        public string OrderCode { get; set; }

        public int? Run { get; set; }

        public List<ITestResult> Results { get; set; }
    }
}
