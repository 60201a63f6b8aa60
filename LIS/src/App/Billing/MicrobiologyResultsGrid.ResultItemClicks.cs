/*
 * Handles three grid context actions for microbiology results: setting a flag, editing sources,
 * findings and organisms through a dialog, and preparing the comment section for the active
 * details tab. Each handler reads the selected rows from ResultData and returns early when there
 * are none. The flag and comment handlers work on the first selected row only. The edit handler
 * builds its dialog from the first row's test but writes the flag, slow-growth value and comment
 * to every selected row. Splash forms cover the setup work and are closed before a dialog opens or
 * once the comment setup ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Results.Microbiology.InterfaceResults;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        #region Context Flag
        
        /// <summary>
        /// Only the first selected row is flagged. The dialog lists the ResultFlagMicro values
        /// converted by EnumHelper, and its option starts checked from the row's current
        /// RemindMeLaterFlag.
        /// </summary>
        private void OnMicroFlagItemClick(object sender, ItemClickEventArgs e)
        {
            MicrobiologyResultModel selectedResult = ResultData.GetRows<MicrobiologyResultModel>().FirstOrDefault();
            if (selectedResult == null)
            {
                return;
            }
            var flags = EnumHelper.ListEnumCamelCase(typeof(ResultFlagMicro), true);
            using (var f = new ItemSelectionDialog(flags, true)
            {
                StartPosition = FormStartPosition.CenterScreen,
                Text = string.Format(LIS.Properties.Resources.FlagMessage, selectedResult.TestCode),
                OptionChecked = selectedResult.RemindMeLaterFlag
            })
            {
                var res = WinFormsHelpers.ShowDialogTracked(f, this);
                if (res == DialogResult.OK)
                {
                    // The flag and the remind-me-later value are written together, and only on OK.
                    // Cancelling leaves both as they were.
                    selectedResult.MicroFlag = f.SelectedItem;
                    selectedResult.RemindMeLaterFlag = f.OptionChecked;
                }
            };
        }

        private void OnEditResultItemClick(object sender, ItemClickEventArgs e)
        {
            List<MicrobiologyResultModel> selectedResult = ResultData.GetRows<MicrobiologyResultModel>().ToList();
            if (!selectedResult.Any())
            {
                return;
            }

            // The dialog is seeded from the first selected row's test. With several rows selected,
            // the other rows' organisms and culture quantities do not feed the dialog.
            TestResultDTO testToUpdate = selectedResult.First().Test;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(250732), false, false, ParentFormState.Unlocked);

            using (MicrobiologyResultsForm control = new MicrobiologyResultsForm(testToUpdate.Id, testToUpdate.Organisms, testToUpdate.CultureQuantities))
            {
                // The splash is closed once the form constructor returns, so it is gone before the
                // modal dialog is shown.
                SplashHelper.CloseSplash(true);

                var res = WinFormsHelpers.ShowDialogTracked(control, this);
                if (res == DialogResult.OK)
                {
                    MicrobiologyResultSelection microSelection = control.GetSelection();

                    // Sources are matched by Id and merged with false as the last argument, while
                    // findings and organisms pass true. What that argument changes is decided
                    // inside MergeItems.
                    MergeItems<SourceDTO>(sr => sr.Sources, microSelection.Sources, sr => sr.Id, false);
                    MergeItems<FindingPreliminaryResultDetails>(sr => sr.Findings, microSelection.Findings, sr => sr.Finding.Id, true);

                    // After the findings merge, each finding chosen in the dialog goes through the
                    // same handler an event would call, with EventArgs.Empty as its arguments.
                    foreach (var finding in microSelection.Findings)
                    {
                        ApplyPreliminaryCultureQuantity(finding, EventArgs.Empty);
                    }

                    MergeItems<OrganismFinalResultDetails>(sr => sr.Organisms, microSelection.Organisms, sr => sr.Organism.Id, true);

                    foreach (var organism in microSelection.Organisms)
                    {
                        ApplyOrganismComments(organism, EventArgs.Empty);
                    }

                    // A null flag clears MicroFlag to an empty string on every selected row.
                    // Otherwise each row gets the enum's string form from ValueToString(true).
                    ResultFlagMicro? flag = control.GetResultFlag();
                    string comment = control.GetComments();
                    foreach (var test in selectedResult)
                    {
                        test.MicroFlag = flag.HasValue ? flag.Value.ValueToString(true) : string.Empty;
                        test.SlowGrowth = microSelection.SlowGrowth;
                        // The dialog's comment is combined with each row's existing
                        // FinalResultComment through MergeNotes rather than replacing it.
                        test.FinalResultComment = MergeNotes(test.FinalResultComment, comment);
                    }
                }
            }
        }

        /// <summary>
        /// Only the first selected row is used. The active details tab decides which comment type,
        /// text and preset values are loaded into the shared commentSection.
        /// </summary>
        private void OnAddCommentClick(object sender, EventArgs e)
        {
            MicrobiologyResultModel selectedResult = ResultData.GetRows<MicrobiologyResultModel>().FirstOrDefault();
            if (selectedResult == null)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // These lists stay empty unless the final result tab is active, where they are filled
            // from the details control.
            List<OrganismFinalResultDetails> organisms = new List<OrganismFinalResultDetails>();
            List<AntibioticOrganismFinalResultDetails> antibiotics= new List<AntibioticOrganismFinalResultDetails>();
            var page= resultDetails.GetCurrentDetailsTabPage();
            switch (page)
            {
                case DetailsTabSelectedPage.MicrobiologyWorkflow:
                    // The row's procedure is picked by matching its Procedure Id against the first
                    // procedure shown in the details.
                    ProcedureAction procedure = resultDetails.GetProcedures().FirstOrDefault();
                    ProcedureAction test = selectedResult.Procedures.FirstOrDefault(p =>
                        procedure?.Procedure?.Id == p.Procedure?.Id);
                    // With no match, commentSection is left unchanged, and the splash is still
                    // closed after the switch.
                    if (test == null)
                    {
                        break;
                    }

                    commentSection.WithCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
                    commentSection.WithText(ResourceStrings.GetString2(248544));
                    commentSection.AddComment(test.Comments);
                    break;
                case DetailsTabSelectedPage.PreliminaryResult:
                    commentSection.WithCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
                    commentSection.WithText(ResourceStrings.GetString2(248599));
                    commentSection.AddComment(selectedResult.PreliminaryResultComment);
                    break;
                case DetailsTabSelectedPage.FinalResult:
                    // Final results use the tab comment type. A filter is set and a field is
                    // preset from the row's FinalResultComment.
                    commentSection.WithCommentType(LIS.Express.Controls.ButtonComments.TypeComment.TabComment);
                    commentSection.WithText(ResourceStrings.GetString2(247566));
                    commentSection.WithFilter(
                        ResourceStrings.GetString2(248654),
                        ResourceStrings.GetString2(247566),
                        ResourceStrings.GetString2(247566));
                    commentSection.SetField(ResourceStrings.GetString2(248654), selectedResult.FinalResultComment);

                    organisms = resultDetails.GetOrganisms().ToList();
                    antibiotics = resultDetails.GetAntibioticOrganisms().ToList();

                    bool anyOrganism = organisms.Any();
                    if (anyOrganism)
                    {

                        // Only the first organism shown in the details is matched by Id against
                        // the row's organisms. Organism comments are saved only when that match
                        // exists.
                        var firstOrganism = organisms.FirstOrDefault();
                        var dtoOrganism = selectedResult.Organisms.FirstOrDefault(x => x.Organism.Id == firstOrganism?.Organism.Id);
                        if (dtoOrganism != null)
                        {
                            commentSection.WithSort(ResourceStrings.GetString2(247609), ResourceStrings.GetString2(247648), ResourceStrings.GetString2(247648));
                            commentSection.SaveComment(ResourceStrings.GetString2(247609), dtoOrganism.Organism.Comments, dtoOrganism.Comments);

                            // The antibiotic is looked up inside the same matched organism. It is
                            // matched by the Id of the first antibiotic shown, so antibiotic
                            // comments depend on both matches.
                            bool anyAntibiotic = antibiotics.Any();
                            if (anyAntibiotic)
                            {
                                var firstAntibiotic = antibiotics.FirstOrDefault();
                                var dtoAntibiotic = selectedResult.Organisms
                                    .FirstOrDefault(x => x.Organism.Id == firstOrganism?.Organism.Id)?
                                    .Antibiotics.FirstOrDefault(x => x.Antibiotic.Id == firstAntibiotic?.Antibiotic.Id);
                                if (dtoAntibiotic != null)
                                {
                                    commentSection.WithSort(
                                        ResourceStrings.GetString2(248699),
                                        ResourceStrings.GetString2(248742),
                                        ResourceStrings.GetString2(248742));
                                    commentSection.SaveComment(ResourceStrings.GetString2(248699), dtoAntibiotic.Antibiotic.Comments, dtoAntibiotic.Comments);
                                }
                            }
                        }
                    }

                    break;
            }
            // Reached after every case, including the early break for a missing procedure. Tab
            // pages with no case only show and close the splash.
            SplashHelper.CloseSplash(true);
        }

        #endregion
    }
}
