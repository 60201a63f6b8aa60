/*
 * Handles bar-item clicks (and one cancelable event) by opening windows from the main form. Most
 * handlers show a splash over the main form, with the parent locked, while the target form's
 * constructor runs, close the splash, then pass the form to WinFormsHelpers.ShowModeless with this
 * form as owner. Three handlers first look in Application.OpenForms for an already open instance
 * and reuse it, so only one copy of that window exists. One handler shows its form through
 * ShowDialogTracked inside a using block, and two start an external process from a generated
 * string.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.ExpressBasicForm;

using App.Billing;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : ExpressForm
    {
        #region Event Definitions

        /// <summary>
        /// Builds a ReportTransmitter for TestType.All under the splash. A new instance is made on
        /// every click, so repeated clicks open separate windows.
        /// </summary>
        private void OpenTestRequestView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            ReportTransmitter transmitter = new ReportTransmitter(TestType.All, false, null);
            // The splash is closed only after the constructor returns, so it covers any loading
            // the form does while it is being built.
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(transmitter, this, true, true);
        }

        /// <summary>
        /// Opens a fresh OrderSlotAssigner each time, with the same splash, construct, close and
        /// show order as the other handlers.
        /// </summary>
        private void OpenBlankView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            OrderSlotAssigner slotAssigner = new OrderSlotAssigner();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(slotAssigner, this, true, true);
        }

        /// <summary>
        /// Opens a fresh AutovalidationRuleForm; nothing checks whether one is already open.
        /// </summary>
        private void OpenSecondaryView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            AutovalidationRuleForm form = new AutovalidationRuleForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Reuses an open ReportSettingsForm if there is one, so a second click does not create a
        /// duplicate.
        /// </summary>
        private void ActivateOrOpenReportForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            string typeName = typeof(ReportSettingsForm).Name;
            // The OpenForms indexer matches on each form's Name and returns null when nothing
            // matches. A new form is built only in that case, for example on the first click.
            Form form = Application.OpenForms[typeName] ?? new ReportSettingsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Opens a new NotificationSettingsForm on every click.
        /// </summary>
        private void OpenHistoryView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            NotificationSettingsForm form = new NotificationSettingsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Opens a new TransmissionSettingsForm2 on every click.
        /// </summary>
        private void OpenArchiveView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            TransmissionSettingsForm2 form = new TransmissionSettingsForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Works like the other reuse handlers but shows no splash, and passes false as the third
        /// ShowModeless argument where most handlers here pass true.
        /// </summary>
        private void ActivateOrOpenSettingsForm(object sender, ItemClickEventArgs e)
        {
            string typeName = typeof(GeneralSettingsForm).Name;
            WinFormsHelpers.ShowModeless(Application.OpenForms[typeName] ?? new GeneralSettingsForm(), this, false, true);
        }

        /// <summary>
        /// Opens a new LicenseKeyForm under the usual splash.
        /// </summary>
        private void OpenExportView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            LicenseKeyForm form = new LicenseKeyForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Passes a second resource string to the splash where the others pass null. It constructs
        /// a TransmissionSettingsForm inline, not TransmissionSettingsForm2.
        /// </summary>
        private void OpenImportDialog(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(112221), false, false, ParentFormState.Locked);
            WinFormsHelpers.ShowModeless(new TransmissionSettingsForm(), this, false, true);
            // Here the splash closes after ShowModeless returns, so it also stays up while the
            // form is handed to the helper, unlike the other handlers.
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Opens a new DaylightTimeForm. It is the only handler that passes false for both trailing
        /// ShowModeless arguments.
        /// </summary>
        private void OpenUserListView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            DaylightTimeForm form = new DaylightTimeForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, false, false);
        }

        /// <summary>
        /// Reuses an open VerificationDialog found by its class name, otherwise creates one. The
        /// splash is shown in both cases, even when no construction happens.
        /// </summary>
        private void ActivateOrOpenAuditForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            string typeName = typeof(VerificationDialog).Name;
            Form form = Application.OpenForms[typeName] ?? new VerificationDialog();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Opens a new LicenseEditForm with false as the third ShowModeless argument.
        /// </summary>
        private void OpenBackupView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            LicenseEditForm form = new LicenseEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, false, true);
        }

        /// <summary>
        /// Opens a new WindowsServiceMonitorForm each time.
        /// </summary>
        private void OpenRoleView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            WindowsServiceMonitorForm form = new WindowsServiceMonitorForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Opens a new OnlinePaymentSettingsForm each time.
        /// </summary>
        private void OpenProfileView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            OnlinePaymentSettingsForm form = new OnlinePaymentSettingsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// ReportRulesForm is built with a null argument; whatever it accepts there is decided
        /// inside its constructor.
        /// </summary>
        private void OpenSearchView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            ReportRulesForm form = new ReportRulesForm(null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Opens a new PatientSettingsForm each time.
        /// </summary>
        private void OpenCalendarView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            PatientSettingsForm form = new PatientSettingsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Opens a new WebPortalSettingsForm each time.
        /// </summary>
        private void OpenChartView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            WebPortalSettingsForm form = new WebPortalSettingsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Opens a new WebSupplyEditForm each time.
        /// </summary>
        private void OpenGridView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            WebSupplyEditForm form = new WebSupplyEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Like the import handler, this splash carries a second resource string before a new
        /// ResultEntrySettingsForm is built.
        /// </summary>
        private void OpenConfirmDialog(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(112286), false, false, ParentFormState.Locked);
            ResultEntrySettingsForm form = new ResultEntrySettingsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Opens a new IxtevoSettingsForm2 each time.
        /// </summary>
        private void OpenLogView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            IxtevoSettingsForm2 form = new IxtevoSettingsForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Opens a new CommentExportDialog; it is passed to ShowModeless like the forms, not shown
        /// as a modal dialog.
        /// </summary>
        private void OpenStatusView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            CommentExportDialog dialog = new CommentExportDialog();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(dialog, this, true, true);
        }

        /// <summary>
        /// Shows no window or splash. It hands the string from a new ReferenceCodeGenerator
        /// straight to Process.Start.
        /// </summary>
        private void StartHelpProcess(object sender, ItemClickEventArgs e)
        {
            ReferenceCodeGenerator generator = new ReferenceCodeGenerator();
            // Process.Start throws if the string cannot be started, and nothing in this handler
            // catches that exception.
            Process.Start(generator.RandomCode);
        }

        /// <summary>
        /// Opens a new AboutForm each time.
        /// </summary>
        private void OpenPrintView(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            AboutForm form = new AboutForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Unlike the other handlers, the form is created in a using block, so it is disposed as
        /// soon as ShowDialogTracked returns.
        /// </summary>
        private void ShowModalDialogAndDispose(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (LicenseActivationForm form = new LicenseActivationForm())
            {
                // The splash is closed inside the using block before the dialog is shown, so it
                // covers only the constructor.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        /// <summary>
        /// Takes CancelEventArgs but never sets Cancel, so the close it is attached to goes ahead
        /// after the process starts.
        /// </summary>
        private void StartHelpProcessOnClosing(object sender, CancelEventArgs e)
        {
            ReferenceCodeGenerator generator = new ReferenceCodeGenerator();
            // Same call as in StartHelpProcess; an exception here would surface inside the closing
            // event.
            Process.Start(generator.RandomCode);
        }

        #endregion Event Definitions
    }
}
