/*
 * A Call counts as done once CallTime is set; TestsDisplay lists the tests behind its
 * ResultsToCall.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class CallExtension
    {
        public static bool IsDone(this Call call)
        {
            return call.CallTime.HasValue;
        }
        public static string TestsDisplay(this Call call)
        {
            // Each result shows its test's ShortName when non-empty, else its Name, joined by ";
            // "; a null or empty ResultsToCall gives an empty string.
            if (call.ResultsToCall != null && call.ResultsToCall.Any())
                return string.Join("; ", call.ResultsToCall.Select(m => !string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.ShortName : m.Test.Name));
            else
                return string.Empty;
        }
    }
}
