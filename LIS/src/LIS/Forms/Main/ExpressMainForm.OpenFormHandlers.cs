/*
 * Opens other windows from bar item clicks on the main form, with one handler per target form.
 * Each handler follows the same order: it shows a splash screen that locks this form, constructs
 * the target form while the splash is visible, closes the splash, and then shows the new form with
 * this form as owner. Four handlers pass null as the second splash text, and two pass an extra
 * resource string. Dispose releases the container of designer-created components and then lets the
 * base class dispose the form.
 */
using MIVITIX.LIS.ExpressBasicForm;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Interfaces;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.WebServices.RealTimeFeedback.Client;
using System.ServiceProcess;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using MIVITIX.LIS.Interfaces.ABSciex;
using MIVITIX.LIS.Messaging;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using App.Billing;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : ExpressForm
    {
        private void OpenGridForm(object sender, ItemClickEventArgs e)
        {
            // Load form.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The form is built while the splash is up, so any loading its constructor does runs
            // with this form locked.
            PatientPaymentForm frm = new PatientPaymentForm(false);

            // The splash is closed before the new form is shown, so it does not cover the window
            // that just appeared.
            SplashHelper.CloseSplash(true);

            // Passing this as owner ties the new window to the main form.
            WinFormsHelpers.ShowModeless(frm, this, true, true);
        }
        private void OpenSearchForm(object sender, ItemClickEventArgs e)
        {
            // Load form.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            AlphaResultsForm frm = new AlphaResultsForm();

            SplashHelper.CloseSplash(true);

            WinFormsHelpers.ShowModeless(frm, this, true, true);
        }
        private void OpenEntryForm(object sender, ItemClickEventArgs e)
        {
            // Load form.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            ToxicologyTestForm frm = new ToxicologyTestForm();

            SplashHelper.CloseSplash(true);

            WinFormsHelpers.ShowModeless(frm, this, true, true);
        }
        private void OpenReportForm(object sender, ItemClickEventArgs e)
        {
            // Load form.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(112341), false, false, ParentFormState.Locked);

            // Unlike the grid, search and entry handlers, this handler's splash call also passes a
            // second resource string.
            BillingGridSorter frm = new BillingGridSorter();

            SplashHelper.CloseSplash(true);

            WinFormsHelpers.ShowModeless(frm, this, true, true);
        }
        private void OpenExportForm(object sender, ItemClickEventArgs e)
        {
            // Load form.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(112408), false, false, ParentFormState.Locked);

            AdjustmentGroupCodeForm frm = new AdjustmentGroupCodeForm();

            SplashHelper.CloseSplash(true);

            WinFormsHelpers.ShowModeless(frm, this, true, true);
        }
        private void OpenArchiveForm(object sender, ItemClickEventArgs e)
        {
            // Load form.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            AnnouncementSettingsForm frm = new AnnouncementSettingsForm();

            SplashHelper.CloseSplash(true);

            WinFormsHelpers.ShowModeless(frm, this, true, true);
        }
        protected override void Dispose(bool disposing)
        {
            // The components container can be null, and it is disposed only on explicit disposal,
            // not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base call runs in both cases so the form's own resources are released as well.
            base.Dispose(disposing);
        }
    }
}
