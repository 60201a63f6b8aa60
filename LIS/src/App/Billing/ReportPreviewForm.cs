/*
 * Shows a report in a ribbon-driven document viewer, either one already built and passed to the
 * constructor or one assembled by ShowReport from view models through a report builder. Both paths
 * assign the report to the viewer, call SetReportRestriction, and log document-creation errors
 * instead of letting them surface. Reports whose area needs a license that the stored license
 * setting does not enable get a watermark on their pages. The builder used by ShowReport stays in
 * a field so the form's Dispose can release it.
 */
namespace App.Billing
{
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.Preview;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Reports;
    using MIVITIX.LIS.Reports.Core;
    using MIVITIX.LIS.Reports.Express.Attributes;
    using MIVITIX.LIS.Reports.Express.Enums;
    using LIS.Services.Setting;
    using DevExpress.XtraReports.UI;
    using LIS.Properties;
    using MIVITIX.LIS.Environment;

    internal partial class ReportPreviewForm : ScannerForm
    {
        /// <summary>
        /// Set only by ShowReport; it stays null for forms built from a prepared report. Dispose
        /// disposes it when it implements IDisposable.
        /// </summary>
        IReportBuilderExpress _reportBuilderExpress;
        public ReportPreviewForm()
        {
            InitializeComponent();
        }
        public ReportPreviewForm(XtraReport preparedReport) : this()
        {
            // The viewer displays the report as given, without rebuilding it, and the watermark
            // check uses the Preview format.
            DcoumnetViewer.DocumentSource = preparedReport;
            SetReportRestriction(preparedReport);
            if (!IsGeneralReport(preparedReport))
            {
                ApplyWatermark(preparedReport, ReportFormat.Preview);
            }
            // Exceptions thrown while the printing system creates the document are marked handled
            // and written to the error log.
            DcoumnetViewer.PrintingSystem.CreateDocumentException += (object _, ExceptionEventArgs ea) =>
            {
                ea.Handled = true;
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ea.Exception);
            };
        }
        /// <summary>
        /// Both parameter dictionaries are optional and are skipped when null. Owner parameters
        /// from reportSettingsParameters are added before ordinary parameters, and both are added
        /// before the builder is configured with the view models and the SQL provider service and
        /// built.
        /// </summary>
        public void ShowReport<TViewModel>(IEnumerable<TViewModel> viewModels, ReportTypeEnum reportType, ReportFormat reportFormat,
            Action<IReportBuilder> configureReportAction = default(Action<IReportBuilder>), Dictionary<string, object> parameters = null,
            Dictionary<string, object> reportSettingsParameters = default(Dictionary<string, object>))
        {
            var sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();
            _reportBuilderExpress = ReportManager.Default.GetBuilderExpress<TViewModel>(reportType, reportFormat);

            if (reportSettingsParameters != null)
            {
                foreach (var item in reportSettingsParameters)
                {
                    var sss = _reportBuilderExpress.AddOwnerParameter(item.Key, item.Value);
                }
            }

            if (parameters != null)
            {
                foreach (var item in parameters)
                {
                    var sss = _reportBuilderExpress.AddParameter(item.Key, item.Value);
                }
            }

            _reportBuilderExpress.ConfigureFor(viewModels, sqlProviderService);
            _reportBuilderExpress.Build();

            XtraReport report = _reportBuilderExpress.Report;

            // True when the report needs no license or its feature is licensed. False leads to the
            // watermark below.
            var hasLicense = IsGeneralReport(report);

            DcoumnetViewer.DocumentSource = report;
            DcoumnetViewer.PrintingSystem.CreateDocumentException += (object _, DevExpress.XtraPrinting.ExceptionEventArgs ea) =>
            {
                ea.Handled = true;
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ea.Exception);
            };
            SetReportRestriction(report);

            if (!hasLicense)
            {
                ApplyWatermark(report, reportFormat);
            }
            // The window title is the report type's enum string passed through EmptyReportName.
            // The splash screen is closed only after the report is in place.
            Text = EmptyReportName(EnumHelper.ValueToString(reportType));
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Builds a single 65-point diagonal watermark that carries the trial message, with partial
        /// transparency, drawn in front of the content. It is gray for the Image format and red
        /// otherwise, and is assigned to pages of the report's printing system.
        /// </summary>
        private void ApplyWatermark(XtraReport preparedReport, ReportFormat reportFormat)
        {
            DevExpress.XtraPrinting.Drawing.Watermark watermark = new DevExpress.XtraPrinting.Drawing.Watermark();

            watermark.Text = string.Format(Resources.TrialMessage, ResourceStrings.GetString2(92990));
            watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
            watermark.Font = new System.Drawing.Font(watermark.Font.Name, 65);
            watermark.ForeColor = reportFormat == ReportFormat.Image ? Color.Gray : Color.Red;
            watermark.TextTransparency = 150;
            watermark.ShowBehind = false;
            var pages = preparedReport.PrintingSystem.Pages;
            int index = 0;
            foreach (DevExpress.XtraPrinting.Page page in pages)
            {
                if (reportFormat != ReportFormat.Image || index != 0)
                {
                    page.AssignWatermark(watermark);
                    index++;
                }
            }
        }

        /// <summary>
        /// Returns true when the report class has no ReportAreaAttribute or that attribute does not
        /// require a license. Otherwise the stored LicenseSetting decides. Only the Billing area
        /// maps to a module, and any other area is checked as LicenseModule.None.
        /// </summary>
        private bool IsGeneralReport(XtraReport preparedReport)
        {
            ReportAreaAttribute reportArea = (ReportAreaAttribute)preparedReport.GetType().GetCustomAttribute(typeof(ReportAreaAttribute));
            if (reportArea == null || !reportArea.NeedLicense)
            {
                return true;
            }
            LIS.Enums.LicenseModule licenseModule = LIS.Enums.LicenseModule.None;
            if (reportArea.Area == ReportArea.Billing)
            {
                licenseModule = LIS.Enums.LicenseModule.Billing;
            }

            return SettingsStore.LoadSetting<LicenseSetting>().IsFeatureEnabled(licenseModule);
        }

        private string GetReportAreaName(XtraReport preparedReport)
        {
            ReportAreaAttribute reportArea = (ReportAreaAttribute)preparedReport.GetType().GetCustomAttribute(typeof(ReportAreaAttribute));
            return reportArea.Text;
        }

        /// <summary>
        /// When the name ends with the resource suffix, exactly one trailing character is removed,
        /// so a 10-character name becomes its first 9. Otherwise the name is returned unchanged.
        /// </summary>
        private string EmptyReportName(string reportName)
        {
            if (reportName.EndsWith(ResourceStrings.GetString2(93005)))
            {
                return reportName.Substring(0, reportName.Length - 1);
            }
            return reportName;
        }
    }
}
