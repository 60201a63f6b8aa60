/*
 * Edits what is attached to the test whose id is in RowLimit: its questions, its antibiotic groups
 * and its comments. The two list editors share one flow. They return early when RowLimit has no
 * value and show a locked splash. They create a TestService that lives in a using block and is
 * handed to a helper object. They fetch the current ids on a worker thread and show a
 * RelationDialog seeded with those ids. On OK they read the chosen ids back from the relation
 * engine and save them on a worker thread.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        /// <summary>
        /// Lets the user pick which questions belong to the test and saves that pick. Any dialog
        /// result other than OK ends the method without saving.
        /// </summary>
        private async void LoadQuestions()
        {
            var selection = new QuestionSelection();
            selection.Owner = this;
            // Without a test id there is nothing to relate questions to, so no splash or dialog
            // appears.
            if (!RowLimit.HasValue)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(403963), false, false, ParentFormState.Locked);
            using (var dialog = new RelationDialog())
            {
                var relation = new QuestionRelation();
                // The service is set on the helper inside the using, so the worker-thread load and
                // save both use it and it is disposed once both finish.
                using (selection.TestService = providerService.Create<TestService>())
                {
                    // The ids already linked to the test preselect the dialog's list.
                    relation.ListIds = await Task.Run(selection.GetQuestionIds);
                    // The sort delegate is created on first use and stored on DelegateCache, so
                    // later calls reuse the same delegate.
                    IRelationEngine engine = dialog.ShowBrowserForSource<QuestionDTO, QuestionEditForm>(relation, ResourceStrings.GetString2(404004), DelegateCache.QuestionPairSetter ?? (DelegateCache.QuestionPairSetter = DelegateCache.Instance.SortQuestions), false);
                    // The loading splash is closed before the modal dialog is shown. A second
                    // splash covers only the save.
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                    {
                        return;
                    }
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404023), false, false, ParentFormState.Locked);
                    // Ids are read from the engine only after the user confirms with OK.
                    selection.QuestionIds = engine.GetIds();
                    await Task.Run(selection.SaveQuestionIds);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Gathers the edited comment fields from filterBinding into one TestCommentDTO, whose Id
        /// is RowLimit, and saves it on a worker thread.
        /// </summary>
        private async void SaveTestComment()
        {
            var updater = new CommentUpdater();
            if (!RowLimit.HasValue)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);
            // This service comes from the global configuration's IProviderService, not from the
            // form's providerService field.
            using (updater.service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
            {
                (string, string) resultComments = filterBinding.GetFieldPair(ResourceStrings.GetString2(403762));
                // The result report field is read as a pair: Item1 fills ResultReportComments and
                // Item2 fills its plain-text copy. Every other property takes a single field
                // value.
                updater.comment = new TestCommentDTO
                {
                    Id = RowLimit.Value,
                    SpecimenRequirements = filterBinding.GetFieldValue(ResourceStrings.GetString2(403721)),
                    Methodology = filterBinding.GetFieldValue(ResourceStrings.GetString2(291769)),
                    ResultReportComments = resultComments.Item1,
                    ResultReportPlainTextComments = resultComments.Item2,
                    BillingComments = filterBinding.GetFieldValue(ResourceStrings.GetString2(403803)),
                    WorksheetComments = filterBinding.GetFieldValue(ResourceStrings.GetString2(403834)),
                    ClinicalSignificance = filterBinding.GetFieldValue(ResourceStrings.GetString2(403869)),
                    OrderEntryAlert = filterBinding.GetFieldValue(ResourceStrings.GetString2(281691)),
                };
                await Task.Run(updater.SaveComments);
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Locks the category combo and refreshes the save button and result controls. Nothing here
        /// is awaited, so it runs to the end synchronously.
        /// </summary>
        private async void ShowForm()
        {
            WinFormsHelpers.DisableControls(new Control[] { cboCategory });
            UpdateSaveButtonState();
            UpdateResultControls();
        }

        /// <summary>
        /// Runs the same flow as LoadQuestions for antibiotic groups, with AntibioticGroupSync as
        /// the helper and its own cached sort delegate.
        /// </summary>
        private async void LoadAntibioticGroups()
        {
            var sync = new AntibioticGroupSync();
            sync.Owner = this;
            if (!RowLimit.HasValue)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404062), false, false, ParentFormState.Locked);
            using (var dialog = new RelationDialog())
            {
                var relation = new AntibioticGroupAccessDbRelation();
                using (sync.TestService = providerService.Create<TestService>())
                {
                    relation.ListIds = await Task.Run(sync.GetAntibioticGroupIds);
                    IRelationEngine engine = dialog.ShowBrowserForSource<AntibioticGroupDTO, AntibioticGroupForm>(relation, ResourceStrings.GetString2(17193), DelegateCache.AntibioticGroupPairSetter ?? (DelegateCache.AntibioticGroupPairSetter = DelegateCache.Instance.ApplyAntibioticGroupSort), false);
                    SplashHelper.CloseSplash(true);
                    // Cancelling leaves the test's antibiotic groups unchanged.
                    if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                    {
                        return;
                    }
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404119), false, false, ParentFormState.Locked);
                    // The chosen group ids are stored on the helper before SaveAntibioticGroups
                    // runs on the worker thread.
                    sync.groupIds = engine.GetIds();
                    await Task.Run(sync.SaveAntibioticGroups);
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
