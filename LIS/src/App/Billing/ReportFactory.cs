using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace App.Billing
{
    /// <summary>
    /// Builds a report over the given rows and returns its preview window, ready to show; the
    /// caller shows and disposes it.
    /// </summary>
    internal sealed class ReportFactory
    {
        public static ReportFactory Instance { get; } = new ReportFactory();

        public ReportPreviewForm CreateReport<T>(IEnumerable<T> items, ReportTypeEnum reportType, ReportFormat reportFormat,
            Action<IReportBuilder> configure = null, Dictionary<string, object> reportSettingsParameters = null,
            Dictionary<string, object> parameters = null)
        {
            var preview = new ReportPreviewForm();
            preview.ShowReport(items, reportType, reportFormat, configure, parameters, reportSettingsParameters);
            return preview;
        }
    }
}
