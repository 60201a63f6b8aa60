/*
 * Gives the analyzer a private sequence of required results, which in this part always comes back
 * empty.
 */
namespace MIVITIX.LIS.Reports.Local.Data
{
    using System;
    using System.Collections.Generic;
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;

    public partial class BillingRulesServerAnalyzer : IDisposable
    {
        private IEnumerable<RequiredResult> GetRequiredResults()
        {
            var result = new List<RequiredResult>();

            // Each call returns a fresh empty list rather than null, so callers can enumerate it
            // directly.
            return result;
        }
    }
}
