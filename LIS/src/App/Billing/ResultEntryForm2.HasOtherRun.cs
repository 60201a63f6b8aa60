using System.Linq;

namespace App.Billing
{
    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        /// <summary>
        /// True when the same order already holds another run of this result's test, so saving
        /// would replace that run (as ToxicologyResultsView checks before saving).
        /// </summary>
        private bool HasOtherRun(ResultStandardItem result)
        {
            return Orders
                .Where(order => order.Code == result.OrderCode)
                .Select(order => order.Results.FirstOrDefault(run => run.TestId == result.TestId))
                .Where(run => run != null)
                .Cast<ResultStandardItem>()
                .Any(run => run.RunNumber != result.RunNumber);
        }
    }
}
