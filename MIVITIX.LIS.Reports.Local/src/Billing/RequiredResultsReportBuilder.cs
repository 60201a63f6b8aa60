/*
 * Builds the required-results report from a list of RequiredResult rows. The constructor accepts
 * the two required-results report types and records whether the client variant was asked for.
 * ConfigureForGeneric registers a subreport chosen by output format, the domain-restricted rows,
 * the client flag and a subreport handler. ProcessingSubReports then gives each Excel subreport
 * instance the rows whose Code matches its code parameter.
 */
using MIVITIX.LIS.Reports.Local.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local;

namespace Billing
{
    internal class RequiredResultsReportBuilder : ReportBuilder<RequiredResult>
    {
        /// <summary>
        /// True only when the builder was constructed with RequiredResultsClient;
        /// ConfigureForGeneric sends it to the report as the report-type parameter.
        /// </summary>
        private readonly bool _isClient;
        private string _RequiredField = Resources.OrderEntryReports.RequiredFieldName;
        private string _reportTypeParameterName = Resources.OrderEntryReports.ParameterReportTypeName;

        /// <summary>
        /// Any type other than RequiredResults or RequiredResultsClient throws
        /// InvalidOperationException. The base always receives RequiredResults, so both variants
        /// share one report type and differ only through _isClient.
        /// </summary>
        public RequiredResultsReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, ReportTypeEnum.RequiredResults, format)
        {
            if (type != ReportTypeEnum.RequiredResults && type != ReportTypeEnum.RequiredResultsClient)
            {
                throw new InvalidOperationException();
            }

            _isClient = type == ReportTypeEnum.RequiredResultsClient;
        }

        public override void ConfigureForGeneric(IList<RequiredResult> items, IUnitOfWork context)
        {
            // An incoming List is reused as is; any other IList is copied into a new List.
            var reportItems = items as List<RequiredResult> ?? items.ToList();

            var subReportName = Format == ReportFormat.Excel
                ? Resources.OrderEntryReports.ReportList_PatientListExcel
                : Resources.OrderEntryReports.ReportList_PatientListPdf;

            AddSubReport(subReportName);
            AddDataSource(ApplyDomainRestrinctions(reportItems).ToList());
            AddParameter(_reportTypeParameterName, _isClient);
            // The handler reads back the data source added above, so subreports only ever see the
            // domain-restricted rows.
            AddSubreportProcessing(ProcessingSubReports);
        }

        private void ProcessingSubReports(object sender, IReportSubprocessingEventArgs e)
        {
            // A subreport with no parameters has no code to filter by, so it gets no data.
            if (e.ParametersCount <= 0)
            {
                return;
            }
            var code = e.GetParameterValue(Resources.OrderEntryReports.CodeFieldName, 0);
            var items = GetDataSource<RequiredResult>();
            if (items == null)
                return;
            // Subreports whose ReportType parameter is anything other than RequiredResultsExcel
            // get no data source from this handler.
            if (e.GetParameterValue("ReportType", 0) != "RequiredResultsExcel")
            {
                return;
            }
            var source = items.Where(r => r.Code == code);
            // For the code ALL the matching rows are discarded and replaced by one row that
            // carries only the localized required-field name.
            if (code == "ALL")
            {
                source = new List<RequiredResult> { new RequiredResult { RequiredField = _RequiredField } };
            }
            e.AddDataSource(Resources.OrderEntryReports.ReportList_PatientListExcelSubReport, source);
        }

        /// <summary>
        /// Items pass through unchanged; restriction is applied in ConfigureForGeneric instead.
        /// </summary>
        public override IEnumerable<RequiredResult> FilterReportDataGeneric(IEnumerable<RequiredResult> items)
        {
            return items;
        }
    }
}
