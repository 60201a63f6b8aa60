using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.Forms.Results.Microbiology.InterfaceResults;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        /// <summary>
        /// Enables the comment button only when the active details tab's selection points at exactly
        /// one comment owner (as MicrobiologyResultForm's UpdateCommentsButtons); the badge shows
        /// whether that owner already has comments.
        /// </summary>
        private void UpdateDetailsTab()
        {
            var page = this.resultDetails.GetCurrentDetailsTabPage();
            if (!page.HasValue)
            {
                this.LockForProcessing();
                return;
            }

            switch (page.Value)
            {
                case DetailsTabSelectedPage.MicrobiologyWorkflow:
                    var selectedProcedures = this.resultDetails.GetProcedures().ToList();

                    // Workflow comments belong to a single procedure.
                    if (selectedProcedures.Count != 1)
                    {
                        this.LockForProcessing();
                        return;
                    }

                    this.commentSection.Enabled = true;
                    this.commentSection.SetBadgeVisible(selectedProcedures.First().HasComments);
                    break;

                case DetailsTabSelectedPage.CollectionSite:
                    this.LockForProcessing();
                    break;

                case DetailsTabSelectedPage.PreliminaryResult:
                    var selectedResults = this.ResultData.GetSelectedRowObjects<MicrobiologyResultModel>().ToList();

                    // Preliminary comments belong to one result row.
                    if (selectedResults.Count != 1)
                    {
                        this.LockForProcessing();
                        return;
                    }

                    this.commentSection.Enabled = true;
                    this.commentSection.SetBadgeVisible(selectedResults.First().HasPreliminaryResultComments);
                    break;

                case DetailsTabSelectedPage.FinalResult:
                    var selectedRows = this.ResultData.GetSelectedRowObjects<MicrobiologyResultModel>().ToList();
                    var selectedOrganisms = this.resultDetails.GetOrganisms().ToList();
                    var selectedAntibiotics = this.resultDetails.GetAntibioticOrganisms().ToList();

                    // Final-result comments need exactly one result row, at most one organism and
                    // at most one antibiotic.
                    if (selectedRows.Count != 1 || selectedOrganisms.Count > 1 || selectedAntibiotics.Count > 1)
                    {
                        this.LockForProcessing();
                        return;
                    }

                    this.commentSection.Enabled = true;
                    this.commentSection.SetBadgeVisible(selectedRows.First().HasFinalResultComments ||
                                                        selectedOrganisms.FirstOrDefault()?.HasComments == true ||
                                                        selectedOrganisms.FirstOrDefault()?.Organism.HasComments == true ||
                                                        selectedAntibiotics.FirstOrDefault()?.HasComments == true ||
                                                        selectedAntibiotics.FirstOrDefault()?.Antibiotic.HasComments == true);
                    break;

                default:
                    this.LockForProcessing();
                    break;
            }
        }

        /// <summary>
        /// Recalculates the micro flag and clinical-range comment of every cached result whose
        /// flag is still pending calculation, through the service's flag rules.
        /// </summary>
        private void MapAndCalculateFlags()
        {
            var results = this.OrderData.GetItems<MicrobiologyResultEntity>()
                .SelectMany(o => o.Results)
                .Cast<MicrobiologyResultModel>()
                .Where(o => o.PendingForMicroFlagCalculation)
                .ToList();

            foreach (var result in results)
            {
                var editable = LISMapper.Instance.Mapper.Map<MicrobiologyResultModel, ResultMicrobiologyEditableDTO>(result);
                MicrobiologyResultServices.CalculateFlag(editable);
                result.MicroFlag = editable.MicroFlag;
                result.ClinicalRangeComment = editable.ClinicalRangeComment;
            }
        }

        /// <summary>
        /// Returns false, after an alert, when a cached result with organisms or findings still
        /// has no micro flag.
        /// </summary>
        private bool CheckMissingFlags()
        {
            var missing = this.OrderData.GetItems<MicrobiologyResultEntity>()
                .SelectMany(o => o.Results)
                .Cast<MicrobiologyResultModel>()
                .Any(o => o.PendingForMicroFlag);

            if (!missing)
                return true;

            // The splash is closed first, because the alert cannot be answered behind it.
            SplashHelper.CloseSplash(true);
            MessageDialogs.ShowMessage(LIS.Properties.Resources.ResultEntryMicrobiologyAlertMissingFlag,
                ReviewStage.Draft, MessageBoxButtons.OK, "", this);
            return false;
        }
    }
}
