/*
 * Builds the cumulative details report from individual order tests. The constructor accepts only
 * the three cumulative report types. Each test that passes the filter is wrapped in a
 * CummulativeViewModel, and the list is registered under the cumulative data source name.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{

    public class ResultCumulativeDetailsReportBuilder : ReportBuilder<M2MOrderTest>
    {
        /// <summary>
        /// Same data source name that ResultCumulativeReportBuilder registers its rows under.
        /// </summary>
        private const string CUMULATIVE = Constants.CUMULATIVE_REPORT_PARAM_NAMES;
        private const string N_COLUMNS_PARAMETER = "N_Columns";
        private const int N_COLUMNS = 7;


        public ResultCumulativeDetailsReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format) : base(report, type, format)
        {
            if (type != ReportTypeEnum.ResultsCumulative
                 && type != ReportTypeEnum.ResultsCumulativeDetails
                    && type != ReportTypeEnum.ResultsCumulativeHistory)
                throw new InvalidOperationException();
        }

        public override void ConfigureForGeneric(IList<M2MOrderTest> items, IUnitOfWork context)
        {
            var result = items.Select(f => new CummulativeViewModel(f)).ToList();
            var report = AddDataSource(CUMULATIVE, result);
        }

        /// <summary>
        /// Reads the owner's N_Columns parameter and unboxes it to int, falling back to 7 when it
        /// is null.
        /// </summary>
        private int GetNColumnsFromOwner()
        {
            var n = GetOwnerParameter(N_COLUMNS_PARAMETER);
            return n != null ? (int)n : N_COLUMNS;
        }
        public override IEnumerable<M2MOrderTest> FilterReportDataGeneric(IEnumerable<M2MOrderTest> items)
        {
            // Keeps only tests whose order is not InProcess; each test's Order is read, so it must
            // be loaded.
            return items.Where(f => f.Order.Status != OrderStatus.InProcess);
        }
    }
}
