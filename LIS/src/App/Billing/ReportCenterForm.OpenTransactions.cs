/*
 * Opens one of two transaction dialogs: each shows a splash, loads its form, passes on the report
 * type, format and extra values, closes the splash, shows the form modally and disposes it.
 */
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class ReportCenterForm : ScannerForm
    {
        private async void OpenBillingTransactions()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // Loads only transactions whose BillTo, as an int, is 2 and whose Type is 0.
            using (BillingTransactionsForm form = await BillingTransactionsForm.OpenAsync(true, t => (int)t.BillTo == 2 && t.Type == 0, true))
            {
                form.Text = GetReportTitle();
                form.ReportKind = reportType;
                form.OutputFormat = reportFormat;
                form.ApplyReportParams(ExtraValues);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        private async void OpenPerDiemTransactions()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (PerDiemTransactionsForm form = new PerDiemTransactionsForm())
            {
                form.ReportType = reportType;
                // ReportType is set before this reload, so loading runs with it already assigned.
                await form.ReloadAsync(true);
                form.SetReportFormat(reportFormat);
                form.SetReportParams(ExtraValues);
                // The splash is closed before ShowDialogTracked, so it is gone before the modal
                // form appears.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }
    }
}
