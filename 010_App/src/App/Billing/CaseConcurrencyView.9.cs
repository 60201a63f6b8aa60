using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Common.Cases;

namespace App.Billing
{
    internal partial class CaseConcurrencyView : ScannerForm
    {
        /// <summary>
        /// Returns the CaseIssueId values sent for release preparation, not the case ids passed in;
        /// cases without a CaseIssueId are skipped.
        /// </summary>
        private async System.Threading.Tasks.Task<IEnumerable<int>> ReleaseCasesAsync(IReadOnlyCollection<int> caseIds)
        {
            if (!caseIds.Any())
            {
                return Enumerable.Empty<int>();
            }

            // Only cases present in OrderDataSource are considered, so ids missing from it are
            // silently dropped.
            var cases = OrderDataSource.Where(order => caseIds.Contains(order.CaseId)).ToList();
            var releasableIds = cases.Where(order => order.CaseIssueId.HasValue).Select(order => order.CaseIssueId.Value).ToList();
            if (releasableIds.Any())
            {
                await PrepareReleaseAsync(releasableIds);
            }

            var emergencyCases = cases.Where(order => order.UseEmergency).ToList();
            if (emergencyCases.Any())
            {
                var caseCodes = "";
                if (cases.Any())
                {
                    // Aggregate without a seed throws on an empty sequence; emergencyCases is
                    // known to be non-empty here, so the join is valid.
                    caseCodes = emergencyCases.Select(order => order.CaseId.ToString()).Aggregate((first, second) => first + " , " + second);
                }

                var emergencyReleases = emergencyCases.SelectMany(order => order.Releases).Where(release => release.IsEmergency).ToList();
                var casesSuffix = cases.Count() > 1 ? ResourceStrings.GetString2(8867) : "";
                var releasesSuffix = emergencyReleases.Count() > 1 ? ResourceStrings.GetString2(8867) : "";

                // The second Aggregate has no seed, so it throws when no emergency case has a
                // release flagged IsEmergency.
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(396299) + casesSuffix + ResourceStrings.GetString2(209944) + caseCodes + ResourceStrings.GetString2(396338) + releasesSuffix + ResourceStrings.GetString2(396465) + releasesSuffix + ResourceStrings.GetString2(13297) + emergencyReleases.Select(release => string.Format("{0} Muestra {1}", release.Title, release.OrderNumber)).Aggregate((first, second) => first + " , " + second), ShowSelectedCases, emergencyReleases.Select(release => release.CaseId), ResourceStrings.GetString2(396486) + releasesSuffix, ReviewStage.Deleted, ResourceStrings.GetString2(396505), ParentForm);
            }

            // Returned even when no emergency warning was shown.
            return releasableIds;
        }
    }
}
