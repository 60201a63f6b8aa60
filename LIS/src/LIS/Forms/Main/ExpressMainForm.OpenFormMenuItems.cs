/*
 * Opens the main form's tool windows from DevExpress bar item clicks, one private handler per
 * window. Almost every handler runs the same sequence: show a splash through SplashHelper with the
 * shared text 14725, build the window, close the splash, then pass the window and this form to
 * WinFormsHelpers.ShowModeless. Handlers differ only in the second splash text, the constructor
 * arguments and the third ShowModeless flag, and none reads sender or e. No state is shared
 * between them apart from the splash that SplashHelper manages. OpenTestForm shows no splash, and
 * OpenAbout closes its splash only after the window has been handed to ShowModeless.
 */
namespace LIS.Forms.Main
{
    using App.Billing;

    using DevExpress.XtraBars;
    using DevExpress.XtraSplashScreen;

    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.ExpressBasicForm;

    /// <summary>Class ExpressMainForm.</summary>
    /// <seealso cref="ExpressForm" />
    public partial class ExpressMainForm : ExpressForm
    {
        /// <summary>Opens the organism group form.</summary>
        private void OpenPanelOne(object sender, ItemClickEventArgs e)
        {
            // The splash goes up before the constructor runs, with the shared text 14725 and, in
            // this handler, a second text of its own. Every handler except OpenTestForm opens with
            // a call of this same shape, with the same true and false flags and
            // ParentFormState.Unlocked.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110759), false, false, ParentFormState.Unlocked);
            var form = new OrganismGroupForm();
            // Closing the splash here, before ShowModeless, keeps it visible only while the window
            // is being constructed. OpenAbout is the one handler that uses the reverse order.
            SplashHelper.CloseSplash(true);
            // The window is only held in a local variable, so this form keeps no reference to it
            // once the handler returns.
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the antibiotic edit form.</summary>
        private void OpenPanelTwo(object sender, ItemClickEventArgs e)
        {
            // A null second text means only the shared caption is passed. Most handlers in this
            // class do the same, and nine pass a second text id instead.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var form = new AntibioticEditForm();
            SplashHelper.CloseSplash(true);
            // Both flags are true here, as in every handler except the four that open the batch
            // export, additional fees, pathology result release and pathology template windows.
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the antibiotic group form.</summary>
        private void OpenPanelThree(object sender, ItemClickEventArgs e)
        {
            // Same splash shape as OpenPanelOne, but with its own second text id.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110810), false, false, ParentFormState.Unlocked);
            var form = new AntibioticGroupForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the finding edit form.</summary>
        private void OpenManagerOne(object sender, ItemClickEventArgs e)
        {
            // This handler and the four manager handlers after it have identical bodies and differ
            // only in which window class they construct.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var form = new FindingEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the culture quantity form.</summary>
        private void OpenManagerTwo(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The culture quantity window is built with no arguments, like each of the other
            // manager windows.
            var form = new CultureQuantityForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the source edit form.</summary>
        private void OpenManagerThree(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var form = new SourceEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the procedure form.</summary>
        private void OpenManagerFour(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The procedure window follows the same construct, close and show order as the
            // handlers above it.
            var form = new ProcedureForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the epidemiology form.</summary>
        private void OpenManagerFive(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The epidemiology window also takes no constructor arguments and is shown with both
            // flags true.
            var form = new EpidemiologyForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the microbiology autovalidation rule editor.</summary>
        private void OpenReportOne(object sender, ItemClickEventArgs e)
        {
            // The three report handlers follow the same sequence; the autovalidation rule editor
            // is built with no arguments.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var form = new MicrobiologyAutovalidationRuleEditor();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the result order audit form.</summary>
        private void OpenReportTwo(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The result order audit window and the order audit search window in OpenReportThree
            // are separate classes, each opened by its own handler.
            var form = new ResultOrderAuditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the order audit search form.</summary>
        private void OpenReportThree(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var form = new OrderAuditSearchForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the toxicology results form.</summary>
        private void OpenImport(object sender, ItemClickEventArgs e)
        {
            // This splash carries a second text id, unlike the report handlers directly above.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110340), false, false, ParentFormState.Unlocked);
            // SelectionOptions.None is passed here; AdditionalFeesForm in OpenImportTwo is given
            // the same value.
            var form = new ToxicologyResultsForm(SelectionOptions.None);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the toxicology results view.</summary>
        private void OpenPanelFour(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110865), false, false, ParentFormState.Unlocked);
            // Unlike ToxicologyResultsForm in OpenImport, the results view is constructed without
            // a selection option.
            var form = new ToxicologyResultsView();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the toxicology result review form.</summary>
        private void OpenPanelFive(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110444), false, false, ParentFormState.Unlocked);
            // The review window is built with no arguments and shown with both flags true.
            var form = new ToxicologyResultReviewForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the order result grid.</summary>
        private void OpenTestForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.CloseSplash(true);
            // The grid is built with the Idle load state, the Pcr test type, false and null.
            // OpenTestFormNoFlag passes the same values except that it uses Serology as the test
            // type.
            var form = new OrderResultGridConfigurator(OrderResultGridConfigurator.LoadState.Idle, TestType.Pcr, false, null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the batch search form.</summary>
        private void OpenListOne(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The batch search window is constructed with no arguments before the splash closes.
            var form = new BatchSearchForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the batch export form.</summary>
        private void OpenListTwo(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var form = new BatchExportForm();
            SplashHelper.CloseSplash(true);
            // Passes false as the third flag. OpenImportTwo, OpenExport and OpenAbout are the only
            // other handlers here that do this.
            WinFormsHelpers.ShowModeless(form, this, false, true);
        }
        /// <summary>Opens the toxicology rule editor.</summary>
        private void OpenListThree(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The toxicology rule editor takes no constructor arguments.
            var form = new ToxicologyRuleEditor();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the toxicology order filters.</summary>
        private void OpenListFour(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The filters window is built the same way, with no arguments.
            var form = new ToxicologyOrderFilters();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the order audit form.</summary>
        private void OpenListFive(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // OrderAuditForm2 is a different class from ResultOrderAuditForm and
            // OrderAuditSearchForm, which the report handlers open.
            var form = new OrderAuditForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the additional fees form.</summary>
        private void OpenImportTwo(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // Takes SelectionOptions.None, the same argument that is given to
            // ToxicologyResultsForm.
            var form = new AdditionalFeesForm(SelectionOptions.None);
            SplashHelper.CloseSplash(true);
            // The third flag is false here, as in OpenListTwo.
            WinFormsHelpers.ShowModeless(form, this, false, true);
        }
        /// <summary>Opens the pathology result release form.</summary>
        private void OpenExport(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var form = new PathologyResultReleaseForm();
            SplashHelper.CloseSplash(true);
            // The third flag is false here as well, while the fourth stays true, as it does in
            // every handler.
            WinFormsHelpers.ShowModeless(form, this, false, true);
        }
        /// <summary>Opens the order result grid with its own title.</summary>
        private void OpenTestFormWithTitle(object sender, ItemClickEventArgs e)
        {
            // This is the only grid handler that passes a second splash text. OpenTestFormNoFlag
            // passes null, and OpenTestForm shows no splash at all.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110614), false, false, ParentFormState.Unlocked);
            // Compared with OpenTestFormNoFlag, this grid uses the Closed load state and true as
            // its third argument. The object initializer replaces its Text with text 110920 before
            // the window is shown.
            var form = new OrderResultGridConfigurator(OrderResultGridConfigurator.LoadState.Closed, TestType.Serology, true, null)
            {
                Text = ResourceStrings.GetString2(110920),
            };
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the order result grid.</summary>
        private void OpenTestFormNoFlag(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // Passes Idle, Serology, false and null, which are the same values as OpenTestForm
            // apart from the test type.
            var form = new OrderResultGridConfigurator(OrderResultGridConfigurator.LoadState.Idle, TestType.Serology, false, null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the pathology template form.</summary>
        private void OpenAbout(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The window is constructed inline and shown before the splash closes, so here the
            // splash stays up through both the construction and the ShowModeless call.
            WinFormsHelpers.ShowModeless(new PathologyTemplateForm(), this, false, true);
            SplashHelper.CloseSplash(true);
        }
        /// <summary>Opens the pathology prefix form.</summary>
        private void OpenSettingsOne(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The pathology prefix window is built with no arguments and shown with both flags
            // true.
            var form = new PathologyPrefixForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the result audit details form.</summary>
        private void OpenSettingsTwo(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The audit details window follows the standard construct, close and show order.
            var form = new ResultAuditDetailsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the additional fee form.</summary>
        private void OpenDashboard(object sender, ItemClickEventArgs e)
        {
            // Passes a second splash text id of its own, unlike the settings handlers above.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110969), false, false, ParentFormState.Unlocked);
            // AdditionalFeeForm is a different class from AdditionalFeesForm in OpenImportTwo. It
            // takes no arguments and is shown with the third flag true.
            var form = new AdditionalFeeForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the age selection form.</summary>
        private void OpenArchive(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111024), false, false, ParentFormState.Unlocked);
            // The age selection window is constructed with no arguments after its splash, which
            // has a second text id, appears.
            var form = new AgeSelectionForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
        /// <summary>Opens the modifier edit form.</summary>
        private void OpenHistory(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111085), false, false, ParentFormState.Unlocked);
            // The modifier edit window closes out the handlers and uses the standard sequence,
            // with its own second splash text.
            var form = new ModifierEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
    }
}
