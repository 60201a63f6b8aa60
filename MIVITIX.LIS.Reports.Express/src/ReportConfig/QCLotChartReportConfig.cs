/*
 * Bundles QC result DTOs, DevExpress chart constant lines, a DataTable and a float minimum and
 * maximum, with no logic relating them.
 */
using System.Collections.Generic;
using DevExpress.XtraCharts;
using MIVITIX.Core.DataTransferObjects.Reports;

namespace MIVITIX.LIS.Reports.Express.ReportConfig
{
    public class QCLotChartReportConfig
    {
        public IEnumerable<QCReportResultDTO> QcResults { get; set; }
        public ConstantLineCollection ChartLines { get; set; }
        public System.Data.DataTable Table { get; set; }

        public float MinValue { get; set; }
        public float MaxValue { get; set; }
    }
}
