using System.Collections.Generic;
using System.Linq;
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>
    /// The phlebotomy schedule in detail (the locator's PhlebotomyShedulerDetails): for the one config given, each
    /// phlebotomist's clients with their open requisitions, from PhlebotomistReport. The schedule and the draw list
    /// show the same rows in their own layouts.
    /// </summary>
    public class PhlebotomyShedulerDetailsBuilder : ReportBuilderExpress<PhlebotomyReportConfig>
    {
        public PhlebotomyShedulerDetailsBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override void ConfigureForGeneric(IList<PhlebotomyReportConfig> items) =>
            AddDataSource(new PhlebotomistReport(items.Single(), context).GetPhlebotomists());

        protected override XtraReport GetReport() => new DefinitionsExpress.PhlebotomyScheduleDetailed();
    }

    /// <summary>The phlebotomy schedule (the locator's PhlebotomyScheduleReport).</summary>
    public class PhlebotomyShedulerBuilder : PhlebotomyShedulerDetailsBuilder
    {
        public PhlebotomyShedulerBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override XtraReport GetReport() => new DefinitionsExpress.PhlebotomySchedule();
    }

    /// <summary>The phlebotomy draw list (the locator's PhlebotomyDrawList).</summary>
    public class PhlebotomyDrawListBuilder : PhlebotomyShedulerDetailsBuilder
    {
        public PhlebotomyDrawListBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override XtraReport GetReport() => new DefinitionsExpress.PhlebotomistDrawlist();
    }
}
