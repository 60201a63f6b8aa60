/*
 * Loads, saves and opens billing reports for the current user on the report center form.
 * LoadDefaultReports reads the user's saved settings on a background thread, merges them into the
 * built-in default report list and binds the result to the grid. The two save methods send the
 * form's custom or default report settings back through a service while a locked splash screen
 * covers the form. OpenReportForm opens a filtered transactions form as a modal report view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Reports.DefaultReport;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.LIS.Environment;
using DefaultReportList = MIVITIX.LIS.Reports.Express.ViewModels.ReportCenter.DefaultReports;

namespace App.Billing
{
    internal partial class ReportCenterForm : ScannerForm
    {
        private async void LoadDefaultReports()
        {
            DefaultUserSettingsLoader loader = new DefaultUserSettingsLoader();
            loader.ReportId = UserAuthenticator.CurrentUserId.GetValueOrDefault();
            List<ReportUserSettingDTO> settings;
            // The service is assigned inside the using, so it is disposed once the awaited
            // background call finishes or throws.
            using (loader.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DefaultReportService>())
            {
                // Task.Run keeps the read off the UI thread, and the await returns to the UI
                // context so the grid can be touched afterwards.
                settings = await Task.Run<List<ReportUserSettingDTO>>(new Func<List<ReportUserSettingDTO>>(loader.LoadUserSettings));
            }

            // GroupJoin matches each built-in report with the saved settings for it, SelectMany
            // flattens each group into report copies, and the result is sorted by category and
            // then by position within it.
            List<DefaultReportDTO> reports = DefaultReportList.GetList()
                .GroupJoin(settings, DelegateCache.Instance.GetReport, DelegateCache.Instance.GetUserSettingReport, DelegateCache.Instance.CreateGroup)
                .SelectMany(DelegateCache.Instance.GetSettingsOrDefault, DelegateCache.Instance.CreateDefaultReportCopy)
                .OrderBy(DelegateCache.Instance.GetCategory)
                .ThenBy(DelegateCache.Instance.GetPosition)
                .ToList();
            SetDefaultReports(reports);
            // BeginUpdate and EndUpdate batch the data source swap into a single grid refresh.
            defaultReportGrid.BeginUpdate();
            defaultReportGrid.DataSource = reports;
            defaultReportGrid.EndUpdate();
        }

        private async void SaveCustomReportSettings()
        {
            CustomReportsLoader2 saver = new CustomReportsLoader2();
            saver.ReportId = UserAuthenticator.CurrentUserId.GetValueOrDefault();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(395128), false, true, ParentFormState.Locked);
            // Only custom reports passing the display-name check are saved, and ToArray takes a
            // fixed copy before the background thread runs.
            saver.Settings = CustomReports.Where(DelegateCache.Instance.HasCustomDisplayName).ToArray();
            using (saver.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CustomReportService>())
            {
                await Task.Run(new Action(saver.SaveSettings));
            }

            SplashHelper.CloseSplash(true);
        }

        private async void SaveDefaultReportSettings()
        {
            DefaultReportsLoader saver = new DefaultReportsLoader();
            saver.ReportId = UserAuthenticator.CurrentUserId.GetValueOrDefault();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(395128), false, true, ParentFormState.Locked);
            saver.Settings = DefaultReports;
            using (saver.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DefaultReportService>())
            {
                await Task.Run(new Action(saver.SaveSettings));
            }

            SplashHelper.CloseSplash(true);
        }

        private async void OpenReportForm()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Passed as an expression tree rather than a delegate so the transactions query can
            // apply the filter itself.
            Expression<Func<vwTransactions, bool>> filter = q => (int)q.BillTo == 1 && q.Type == 0;
            using (BillingTransactionsForm form = await BillingTransactionsForm.OpenAsync(true, filter, true))
            {
                form.Text = GetReportTitle();
                form.OutputFormat = reportFormat;
                form.ApplyReportParams(ExtraValues);
                // The splash closes only after the form is set up, just before the modal dialog
                // blocks; the using disposes the form when the dialog closes.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }
    }
}
