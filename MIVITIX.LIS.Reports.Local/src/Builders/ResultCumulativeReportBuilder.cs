/*
 * Builds the cumulative results report from CummulativeDataViewModel items. The constructor
 * accepts the same three cumulative types as the details builder. ConfigureForGeneric reads a
 * column count and an optional date range from the owner's parameters. It passes these with the
 * items and context to CummulativeReportHelper.GetResults and registers the resulting rows under
 * the cumulative data source name.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Builders;
using MIVITIX.LIS.Reports.Local.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.LIS.Reports.Local.Builders
{

    public class ResultCumulativeReportBuilder : ReportBuilder<CummulativeDataViewModel>
    {
        private const string CUMULATIVE = Constants.CUMULATIVE_REPORT_PARAM_NAMES;
        private const string N_COLUMNS_PARAMETER = "N_Columns";
        private const int N_COLUMNS = 7;
       

        public ResultCumulativeReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format) : base(report, type, format)
        {
            if (type != ReportTypeEnum.ResultsCumulative
                 && type != ReportTypeEnum.ResultsCumulativeDetails
                    && type != ReportTypeEnum.ResultsCumulativeHistory)
                throw new InvalidOperationException();
        }

        public override void ConfigureForGeneric(IList<CummulativeDataViewModel> items, IUnitOfWork context)
        {
            // With no N_Columns parameter on the owner this is 7; an owner value of 5 gives 5.
            var n_columns = GetNColumnsFromOwner();
            var results = CummulativeReportHelper.GetResults(items, n_columns, context, GetDateFrom(), GetDateTo()).ToList();
            var report = AddDataSource(CUMULATIVE, results);
        }

        private int GetNColumnsFromOwner()
        {
            var n = GetOwnerParameter(N_COLUMNS_PARAMETER);
            // The unboxing cast throws if the owner stored N_Columns as anything other than an
            // int.
            return n != null ? (int)n : N_COLUMNS;
        }
        
        private DateTime? GetDateFrom()
        {
            // Null when the owner has no such parameter; the cast throws if a value of another
            // type was stored.
            return (DateTime?)GetOwnerParameter(Constants.CUMULATIVE_REPORT_PARAM_NAME_DATE_FROM);
        }

        private DateTime? GetDateTo()
        {
            return (DateTime?)GetOwnerParameter(Constants.CUMULATIVE_REPORT_PARAM_NAME_DATE_TO);
        }

        public override IEnumerable<CummulativeDataViewModel> FilterReportDataGeneric(IEnumerable<CummulativeDataViewModel> items)
        {
            // No filtering for this builder: every item passes through to ConfigureForGeneric.
            return items;
        }
    }
}
