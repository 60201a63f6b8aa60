/*
 * Resolves report builders through a new locator object on each call. Rendered bytes come from the
 * report proxy itself, and can be written to a uniquely named file in the system temp folder,
 * whose path is returned. A lazily created shared instance is exposed through Default, which
 * callers may also replace.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express;
using MIVITIX.LIS.Reports.Local;
using System;
using System.IO;

namespace MIVITIX.LIS.Reports
{
    public class ReportManager
    {
        private const string DEFAULT_FORMAT = "PDF";
        private static ReportManager _default;
        public ReportManager()
        {
        }

        /// <summary>
        /// Creates an instance on the first read when none is set. Assigning null makes the next
        /// read create a fresh one.
        /// </summary>
        public static ReportManager Default
        {
            get
            {
                ReportManager instance = _default;
                if ((Equals(instance, null)))
                {
                    instance = new ReportManager();
                    _default = instance;
                }

                return instance;
            }
            set => _default = value;
        }

        public IReportBuilderExpress GetBuilderExpress<T>(ReportTypeEnum reportType, ReportFormat reportFormat)
        {
            var locator = new ReportBuilderExpressLocator();

            return locator.Resolve<T>(reportType, reportFormat);
        }

        /// <summary>
        /// The arguments are forwarded to the locator in a different order, with the format passed
        /// last.
        /// </summary>
        public IReportBuilder GetBuilder<T>(IReportProxy report, ReportTypeEnum reportType,
            ReportFormat reportFormat,
            ReportParams reportSetting, IUnitOfWork context)
        {
            var locator = GetBuilderLocator(reportType);

            return locator.Resolve<T>(report, reportType, reportSetting, context, reportFormat);
        }

        public byte[] Export(IReportProxy report, string format = DEFAULT_FORMAT)
        {
            return report.Render(format);
        }

        public string ExportFile(IReportProxy report, string format = DEFAULT_FORMAT)
        {
            // Any unrecognised format, including the default "PDF", maps to a .pdf extension.
            // Path.ChangeExtension adds the missing dot, so "XLS" yields report-<guid>.XLS.
            var extension = format switch
            {
                "Excel" or "XLS" => "XLS",
                "DOC" or "Word" => "DOC",
                _ => ".pdf",
            };

            var fileName = Path.ChangeExtension(Path.Combine(Path.GetTempPath(), $"report-{Guid.NewGuid()}"), extension);
            var ind = 2;
            while (File.Exists(fileName))
                fileName = Path.GetFileNameWithoutExtension(fileName) + "-" + (ind++) + Path.GetExtension(fileName);
            // Rendering receives the caller's format string, not the mapped extension.
            File.WriteAllBytes(fileName, Export(report, format));

            return fileName;
        }

        private static IReportBuilderLocator GetBuilderLocator(ReportTypeEnum reportType)
        {
            return new ReportBuilderLocator();
        }
    }
}
