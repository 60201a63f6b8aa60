/*
 * Opens a case editor limited to given case ids, and picks which microbiology rows to release
 * after warning the user about any marked for rerun. SelectOrdersToRelease gathers results from
 * the form's reviewOrders through DelegateCache helpers, and the button chosen in a three-button
 * dialog decides which ids it returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// The splash covers construction of CaseEditForm, whose filter keeps only cases whose Id
        /// appears in ids.
        /// </summary>
        private void ReviewCases(IEnumerable<int> ids)
        {
            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(209842),
                false,
                false,
                ParentFormState.Unlocked);

            using (var caseEditForm = new CaseEditForm(c => ids.Contains(c.Id)))
            {
                // The splash is closed before the modal dialog opens so it does not sit over the
                // editor; the using block disposes the editor once the dialog returns.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(caseEditForm, this);
            }
        }

        private IEnumerable<int> SelectOrdersToRelease(IEnumerable<int> microbiologyIds, bool isAllMicroOrganisms = false)
        {
            // Only results whose row id is among the requested ids are kept.
            var selectedResults = reviewOrders
                .SelectMany(DelegateCache.Instance.GetMicrobiologyResultsForRerun)
                .Where(result => microbiologyIds.Contains(DelegateCache.Instance.GetMicrobiologyRowId(result)))
                .ToList();

            var reRunResults = selectedResults
                .Where(DelegateCache.Instance.IsMicrobiologyMarkedForReRun)
                .ToList();

            // When nothing is marked for rerun, the requested ids come back unchanged and no
            // dialog is shown.
            if (!reRunResults.Any())
            {
                return microbiologyIds;
            }

            string testNames = reRunResults
                .Select(DelegateCache.Instance.GetMicrobiologyTestName)
                .Aggregate(DelegateCache.Instance.JoinMicrobiologyKey);

            // The suffix is added only when two or more results are marked.
            string plural = reRunResults.Count > 1 ? ResourceStrings.GetString2(8867) : "";

            string action = isAllMicroOrganisms
                ? ResourceStrings.GetString2(209888)
                : ResourceStrings.GetString2(209869);

            var result = MessageDialogs.ShowMessage(
                ResourceStrings.GetString2(209907) + plural + ResourceStrings.GetString2(209944) + testNames +
                ResourceStrings.GetString2(209953) + action + ResourceStrings.GetString2(210054),
                ResourceStrings.GetString2(137237),
                ResourceStrings.GetString2(210071),
                ResourceStrings.GetString2(210102),
                ReviewStage.Draft,
                MessageBoxButtons.AbortRetryIgnore,
                ResourceStrings.GetString2(128173) + plural + ResourceStrings.GetString2(210123),
                ParentForm,
                SwitchState.Off);

            // Abort keeps every requested id, reruns included. Retry keeps the selected results
            // minus the rerun ones: for rows 1, 2 and 3 with 2 marked, it yields 1 and 3.
            // Requested ids that matched no result are dropped here. Ignore and any other answer
            // return nothing.
            switch (result)
            {
                case DialogResult.Abort:
                    return microbiologyIds;
                case DialogResult.Retry:
                    return selectedResults
                        .Except(reRunResults)
                        .Select(DelegateCache.Instance.GetMicrobiologyRowId);
                case DialogResult.Cancel:
                    return Enumerable.Empty<int>();
                default:
                    return Enumerable.Empty<int>();
            }
        }
    }
}
