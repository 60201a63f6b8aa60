/*
 * Menu click handlers on the main window, each opening one screen as a modeless window next to
 * this form. Every handler follows the same order: show a splash with a shared caption resource
 * and an optional second text resource, construct the target form while the splash is visible,
 * close the splash, then pass the new form and this form to WinFormsHelpers.ShowModeless. The
 * handlers share no fields and keep no reference to what they create, so each click constructs a
 * new instance here. Between handlers, only the type built, its constructor arguments, the second
 * splash text and one flag differ.
 */
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.ExpressBasicForm;

#nullable disable

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : ExpressForm
    {
        /// <summary>
        /// The signature matches the XtraBars ItemClick event. Neither sender nor e is read, so the
        /// handler behaves the same whichever bar item raised it.
        /// </summary>
        private void OpenFirstReportMenuItem(object sender, ItemClickEventArgs e)
        {
        // Resource 14725 is the first splash text in every handler in this file. The second
        // argument here is a resource used by no other handler; handlers that pass null there
        // supply no second text.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110244), false, false, ParentFormState.Unlocked);
            // Construction sits between ShowSplashForm and CloseSplash, so any loading done in the
            // constructor runs while the splash is on screen.
            RequisitionScanForm p = new RequisitionScanForm();
            // The splash is closed after construction and before ShowModeless. Moving this call
            // below ShowModeless would keep the splash up for as long as that call takes.
            SplashHelper.CloseSplash(true);
            // The new form is passed first and this main form second. The two trailing flags are
            // true here, as in every handler except the one opening ExpressOrderRequisitionForm.
            WinFormsHelpers.ShowModeless(p, this, true, true);
        }

        private void OpenSecondReportMenuItem(object sender, ItemClickEventArgs e)
        {
        // A null second text means this handler supplies only the shared caption resource, as do
        // the other handlers that pass null.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            OrderAuditForm m = new OrderAuditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenThirdReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // OrderEntrySortHelpers goes through the same splash and ShowModeless steps as the
            // forms, so it must be a type that ShowModeless accepts.
            OrderEntrySortHelpers m = new OrderEntrySortHelpers();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenFourthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            StandingOrderAuditView m = new StandingOrderAuditView();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenFifthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        // Resource 110291 appears only in this handler.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110291), false, false, ParentFormState.Unlocked);
            ExpressOrderRequisitionForm m = new ExpressOrderRequisitionForm();
            SplashHelper.CloseSplash(true);
            // The third argument is false here, while every other handler passes true. Apart from
            // the form itself, this is the only difference in the call.
            WinFormsHelpers.ShowModeless(m, this, false, true);
        }

        private void OpenSixthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            RequisitionForm m = new RequisitionForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenSeventhReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            RequisitionSearchForm m = new RequisitionSearchForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenEighthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // This is the only constructor in the file that is given a null argument. The empty
            // initializer sets no properties.
            ReportSelectionForm m = new ReportSelectionForm(null) {};
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenNinthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            RequisitionAuditPage m = new RequisitionAuditPage();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenTenthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110340), false, false, ParentFormState.Unlocked);
            // SelectionOptions.None also goes to the MicrobiologyResultsGrid and
            // AlphaMicrobiologyResultEntry constructors. All three handlers use resource 110340 as
            // the second splash text.
            ResultEntryForm p = new ResultEntryForm(SelectionOptions.None);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(p, this, true, true);
        }

        private void OpenEleventhReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110387), false, false, ParentFormState.Unlocked);
            // ResultEntryForm2 takes no constructor arguments, unlike ResultEntryForm in the
            // handler above.
            ResultEntryForm2 p = new ResultEntryForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(p, this, true, true);
        }

        private void OpenTwelfthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        // Resource 110444 is shared by the handlers for ResultReleaseForm, MicrobiologyResultForm
        // and ResultReleaseForm2.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110444), false, false, ParentFormState.Unlocked);
            ResultReleaseForm p = new ResultReleaseForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(p, this, true, true);
        }

        private void OpenTestTypeMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // OrderResultGridConfigurator is opened from three handlers with different arguments.
            // This one passes LoadState.Idle, TestType.General and false. The microbiology handler
            // changes only the test type, and the titled one uses LoadState.Active, true and a
            // custom caption. The last argument is a null int? in all three.
            OrderResultGridConfigurator u = new OrderResultGridConfigurator(OrderResultGridConfigurator.LoadState.Idle, TestType.General, false, default(int?));
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(u, this, true, true);
        }

        private void OpenThirteenthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110503), false, false, ParentFormState.Unlocked);
            // CallOrderForm receives its launch mode through the constructor, and ShowMainForm is
            // the value chosen here. The handler for CallOrdersForm below builds a different type
            // with no arguments.
            CallOrderForm p = new CallOrderForm(CallOrderForm.LaunchMode.ShowMainForm);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(p, this, true, true);
        }

        private void OpenFourteenthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110550), false, false, ParentFormState.Unlocked);
            CallOrdersForm m = new CallOrdersForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenFifteenthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // AutovalidationRuleStandardForm is built with no arguments and no second splash text.
            AutovalidationRuleStandardForm m = new AutovalidationRuleStandardForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenSixteenthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            ResultOrderAuditForm2 m = new ResultOrderAuditForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenSeventeenthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // ReviewReleaseForm follows the same pattern, with a null second text.
            ReviewReleaseForm m = new ReviewReleaseForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenEighteenthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110340), false, false, ParentFormState.Unlocked);
            // MicrobiologyResultsGrid gets the same SelectionOptions.None argument and the same
            // 110340 splash text as ResultEntryForm.
            MicrobiologyResultsGrid p = new MicrobiologyResultsGrid(SelectionOptions.None);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(p, this, true, true);
        }

        private void OpenNineteenthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // MicrobiologyResultsForm2 takes no constructor arguments and gets a null second
            // splash text.
            MicrobiologyResultsForm2 m = new MicrobiologyResultsForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenTwentiethReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110444), false, false, ParentFormState.Unlocked);
            MicrobiologyResultForm p = new MicrobiologyResultForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(p, this, true, true);
        }

        private void OpenTwentyFirstReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110340), false, false, ParentFormState.Unlocked);
            // This is the third handler that passes SelectionOptions.None together with resource
            // 110340.
            AlphaMicrobiologyResultEntry m = new AlphaMicrobiologyResultEntry(SelectionOptions.None);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(m, this, true, true);
        }

        private void OpenTwentySecondReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110444), false, false, ParentFormState.Unlocked);
            ResultReleaseForm2 p = new ResultReleaseForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(p, this, true, true);
        }

        private void OpenTwentyThirdReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Unlocked);
            // The arguments match the general configurator handler except for
            // TestType.Microbiology. Unlike that handler, this one supplies a second splash text,
            // 110591.
            OrderResultGridConfigurator x = new OrderResultGridConfigurator(OrderResultGridConfigurator.LoadState.Idle, TestType.Microbiology, false, default(int?));
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(x, this, true, true);
        }

        private void OpenTitledTestTypeMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110614), false, false, ParentFormState.Unlocked);
            // LoadState.Active and true set this apart from the other two configurator handlers.
            // Its splash text 110614 is shared with the ResultHistoryForm2 handler.
            OrderResultGridConfigurator x = new OrderResultGridConfigurator(OrderResultGridConfigurator.LoadState.Active, TestType.Microbiology, true, default(int?));
            // Text is assigned after the constructor returns, so it replaces any caption the
            // constructor set. It is assigned before ShowModeless, so the window is shown with
            // this caption.
            x.Text = ResourceStrings.GetString2(110665);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(x, this, true, true);
        }

        /// <summary>
        /// This handler uses the same second splash resource as the titled configurator handler,
        /// but opens ResultHistoryForm2 with no constructor arguments.
        /// </summary>
        private void OpenTwentyFourthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110614), false, false, ParentFormState.Unlocked);
            ResultHistoryForm2 p = new ResultHistoryForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(p, this, true, true);
        }

        private void OpenTwentyFifthReportMenuItem(object sender, ItemClickEventArgs e)
        {
        // Resource 110720 appears only in this handler.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110720), false, false, ParentFormState.Unlocked);
            OrganismEditForm p = new OrganismEditForm();
            SplashHelper.CloseSplash(true);
            // As in every handler, the form is handed off without a stored reference. Any later
            // access to it has to go through what ShowModeless does with it.
            WinFormsHelpers.ShowModeless(p, this, true, true);
        }
    }
}
