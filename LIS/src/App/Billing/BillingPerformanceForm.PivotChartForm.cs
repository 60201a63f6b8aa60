using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;

namespace App.Billing
{
    /// <summary>
    /// The billing performance pivot as a chart: a dialog whose chart takes the pivot grid itself as its data
    /// source, so it shows the cells the pivot currently shows (BillingPerformanceForm's chart button).
    /// </summary>
    internal class PivotChartForm : XtraForm
    {
        public PivotChartForm(PivotGridControl pivotGrid)
        {
            var chart = new ChartControl
            {
                Dock = DockStyle.Fill,
                DataSource = pivotGrid,
                SeriesDataMember = "Series"
            };
            Controls.Add(chart);
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
