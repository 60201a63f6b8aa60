/*
 * Feeds already-built microbiology result view models straight into a report as the
 * LaboratoryResults data source, without filtering them. It also adds lab name, address and phone
 * parameters from settings. The constructor accepts six micro result types, covering cumulative,
 * grouped, statistics and plain reports, and passes the chosen type through to the base. For the
 * cumulative Pdf report only, grouping and worksheet values read from the owner's parameters are
 * forwarded as report parameters before the data source is added.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.LaboratoryResult;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class MicrobiologyResultsReportBuilder : ReportBuilder<MicrobiologyResultViewModel>
    {
        private IUnitOfWork _context;

        private readonly bool excludeResultVerification;

        /// <summary>
        /// Unlike the other builders, this one passes the requested type through to the base.
        /// excludeResultVerification is set to true only for
        /// MicroResultsVerificationCumulativeGrouped.
        /// </summary>
        public MicrobiologyResultsReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
            if (type != ReportTypeEnum.MicrobiologyResultsCumulativeReport && type != ReportTypeEnum.MicrobiologyResultsCumulativeReportLabelPrinter && 
                type != ReportTypeEnum.MicroResultsCumulativeGrouped && type != ReportTypeEnum.MicroResultsVerificationCumulativeGrouped && type != ReportTypeEnum.MicroResultsWithStatistics &&
                type != ReportTypeEnum.MicroResults)
            {
                throw new InvalidOperationException();
            }
            excludeResultVerification = type == ReportTypeEnum.MicroResultsVerificationCumulativeGrouped;
        }

        /// <summary>
        /// Configures the report for tests of type 'CultureAndSensitivity' or 'Antibiogram'
        /// </summary>
        /// <param name="items"></param>
        /// <param name="context"></param>
        public override void ConfigureForGeneric(IList<MicrobiologyResultViewModel> items, IUnitOfWork context)
        {
            // Runs before AddDataSource, so the grouping and worksheet parameters, when they
            // apply, are added ahead of the lab parameters.
            ConfigureReportType();

            // The datasource must be the custom class <MicrobiologyResultViewModel>
            AddDataSource("LaboratoryResults", items.ToList());

            //  Parameters
            AddParameter(ReportParameters.LabName, Setting.GetValue(Settings.Keys.LabName));
            AddParameter(ReportParameters.LabAddress, Setting.GetValue(Settings.Keys.LabAddress));
            IReportBuilder p2 = AddParameter(ReportParameters.LabPhone, Setting.GetValue(Settings.Keys.LabPhone));
        }

        public override IEnumerable<MicrobiologyResultViewModel> FilterReportDataGeneric(IEnumerable<MicrobiologyResultViewModel> items)
        {
            return items;
        }

        private void ConfigureReportType()
        {
            // Any other report type or output format gets neither extra parameter. For example,
            // the cumulative report in a non-Pdf format returns here.
            if (Type != ReportTypeEnum.MicrobiologyResultsCumulativeReport || Format != ReportFormat.Pdf)
                return;

            // We need to get the Grouping type
            if (!string.IsNullOrEmpty(GroupingType))
            {
                AddParameter("GroupingType", GroupingType);
            }

            if (!string.IsNullOrEmpty(WorkSheetPath))
            {
                AddParameter("WorkSheetPath", WorkSheetPath);
            }
        }

        /// <summary>
        /// Both values are read from the owner's parameters on each access and cast to string. A
        /// null or empty value means the matching report parameter is not added.
        /// </summary>
        private string GroupingType => (string)GetOwnerParameter("GroupingType");
        private string WorkSheetPath => (string)GetOwnerParameter("WorkSheetPath");

        /// <summary>
        /// Disposes the held unit of work only when one is set and then clears the field, so a
        /// second Dispose call does not dispose it again. The base cleanup runs afterwards.
        /// </summary>
        public override void Dispose()
        {
            if (_context != null)
            {
                _context.Dispose();
                _context = null;
            }
            base.Dispose();
        }

        public override string Path
        {
            get
            {
                return Setting.GetLaboratoryResultDefault()
                       + (this.Format == ReportFormat.Pdf ? MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(ReportFormat.Pdf, false) : string.Empty);
            }
        }
    }
}
