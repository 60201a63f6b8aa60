/*
 * Bundles what a report run needs (the report proxy, its type and format, the unit of work and the
 * report settings) into one object. Its properties are set only by the constructor and are
 * read-only to callers afterwards.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.Core.Shared.Configuration;
using MIVITIX.Core.Domain.Data;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class InClassName 
    {
        /// <summary>
        /// No argument is checked, so a null is stored exactly as given.
        /// </summary>
        public InClassName(IReportProxy report, ReportTypeEnum type, ReportFormat format,
            ReportParams reportSetting, IUnitOfWork context)
        {
            Report = report;
            Type = type;
            Format = format;
            Context = context;
            Setting = reportSetting;
        }
        #region Properties
        public IReportProxy Report { get; private set; }
        public ReportTypeEnum Type { get; private set; }
        public ReportFormat Format { get; private set; }
        public IUnitOfWork Context { get; private set; }
        public ReportParams Setting { get; private set; }

        #endregion
    }
}
