/*
 * Loads, saves and reorders the comments and diagnoses of the permitted-diagnosis rule whose id is
 * in RowLimit, and nothing runs without that id except the comment save's splash. Comments move
 * between the service and commentButtons, while diagnosis ids come from
 * LoadPermittedDiagnosesAsync and are kept in the shared diagnosisIds field. ConfigurationAsync
 * gives the confirmed ids positions, saves them and then updates the field and quantityButton.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class AgeSelectionForm
    {
        /// <summary>
        /// The diagnoses of the rule being edited, in the user's chosen order.
        /// </summary>
        private List<int> diagnosisIds = new List<int>();

        /// <summary>
        /// Without a rule id the current comments and badge stay untouched.
        /// </summary>
        private void LoadCommentsAsync()
        {
            if (!RowLimit.HasValue)
                return;

            var comments = LoadPermittedDxComments();
            // The comments are replaced and the badge refreshed before the comment dialog opens.
            commentButtons.ClearComments();
            commentButtons.AddComment(comments);
            commentButtons.RefreshBadge();
        }

        /// <summary>
        /// The splash opens and closes even when RowLimit is empty, in which case nothing is saved.
        /// </summary>
        private async void AddAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);
            if (RowLimit.HasValue)
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>())
                {
                    // The comment selection from commentButtons is stored as one key against the
                    // rule id.
                    var permittedDiagnosisDTO = new PermittedDiagnosisDTO
                    {
                        Id = RowLimit.Value,
                        Comments = commentButtons.GetSelectionKey()
                    };
                    // The service call runs on a worker thread, and awaiting it keeps the splash
                    // open until the update has finished.
                    await Task.Run(() => service.UpdatePermittedDiagnosisComments(permittedDiagnosisDTO));
                }
            }
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// The diagnosisIds parameter hides the field of the same name, so the field is written
        /// through this.
        /// </summary>
        private async void ApplyGridRowAsync(BillingPermittedDiagnosisGridDTO permittedDiagnosisGridDTO, IList<int> diagnosisIds)
        {
            genderComboBox.SelectedItem = permittedDiagnosisGridDTO.Gender.ValueToString(true);
            cptCodeLookup.SelectedRowId = permittedDiagnosisGridDTO.CptCodeId;

            var result = await LoadPermittedDiagnosesAsync(RowLimit, diagnosisIds);
            // A result that is not confirmed empties the field rather than keeping the previous
            // list.
            this.diagnosisIds = result.IsConfirmed ? result.DiagnosisIds : new List<int>();
        }

        private async void ConfigurationAsync()
        {
            if (!RowLimit.HasValue)
                return;

            var permittedDiagnosisId = RowLimit.Value;
            var result = await LoadPermittedDiagnosesAsync(RowLimit, diagnosisIds);
            if (!result.IsConfirmed)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409512), false, true, ParentFormState.Locked);
            // Positions are 1-based in list order: ids [7, 3, 9] become positions 1, 2 and 3.
            var position = 0;
            // ToList runs the Select once, so each ++position happens exactly once and the same
            // DTOs are saved and then read back below.
            IEnumerable<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> fillDataSourcePermittedDiagnosis = result.DiagnosisIds
                .Select(c => new M2MBillingPermittedDiagnosisBillingDiagnosisDTO
                {
                       BillingDiagnosisId = c,
                       BillingPermittedDiagnosisId = permittedDiagnosisId,
                       Position = ++position
                })
                .ToList();

            await Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingPermittedDiagnosisServices>())
                    service.UpdatePermittedDxByDiagnosis(permittedDiagnosisId, fillDataSourcePermittedDiagnosis);
            });

            // Sorting by Position gives the same order as the confirmed ids.
            diagnosisIds = fillDataSourcePermittedDiagnosis
                .OrderBy(c => c.Position)
                .Select(c => c.BillingDiagnosisId)
                .ToList();

            // The quantity button shows how many diagnoses were saved.
            quantityButton.SelectedAmount = result.DiagnosisIds.Count;
            SplashHelper.CloseSplash(true);
        }
    }
}
