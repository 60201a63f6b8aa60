/*
 * Shows a pivot grid over a server-mode queryable of sales order data, filtered by a date range,
 * with saved layouts, print preview, Excel export and a chart dialog. The private constructor
 * resolves the report service, sets today's range and hands the service's queryable to
 * linqServerModeSource1; CreateAsync then builds the layout combo box and resets the dates, so
 * instances come from CreateAsync. The grid is bound to that source only on the first
 * ApplyDateFilter call, which the search button, RangeDate_Changed and an applied layout all
 * reach. The date range lives in ActiveFilterCriteria as a criteria string over fieldFecha's
 * prefilter column.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using LIS.Express.Forms.Tools.Reports;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry10))]
    internal partial class SalesCommissionReportForm : ScannerForm
    {
        #region fields
        /// <summary>
        /// Owned by the form and released in Dispose.
        /// </summary>
        private readonly SalesComissionReportServices salesComissionReportServices;
        #endregion

        #region constructor - destructor
        private SalesCommissionReportForm()
        {
            InitializeComponent();
            // Must run before LoadDataSource, which asks this service for the queryable.
            this.salesComissionReportServices = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SalesComissionReportServices>();
            SetDefaultDates();
            // Only sets the queryable; the grid stays unbound until ApplyDateFilter.
            LoadDataSource();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                salesComissionReportServices?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region private methods
        private void SetDefaultDates()
        {
            rangeDateControl.StartDate = DateTime.Now.Date;
            // One minute before the next midnight, so the default range covers today from 00:00 to
            // 23:59.
            rangeDateControl.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
        }
        #endregion

        #region private methods
        private void ResetDates()
        {
            SetDefaultDates();
        }

        public async static Task<SalesCommissionReportForm> CreateAsync()
        {
            SalesCommissionReportForm form = new SalesCommissionReportForm();
            // The combo box is built with the grid's current layout bytes before the dates are set
            // again.
            await form.BuildLayoutAsync();
            form.ResetDates();
            return form;
        }

        private async Task BuildLayoutAsync()
        {
            // Handlers are attached before Build so any layout request raised while building
            // reaches them.
            this.expressCustomLayoutComBox1.ApplyLayout += LayoutComboBox_ApplyLayout;
            this.expressCustomLayoutComBox1.GetLayout += LayoutComboBox_GetLayout;
            await this.expressCustomLayoutComBox1.Build(FormEnum.SalesCommission, GetCurrentLayout());
        }

        private void LayoutComboBox_GetLayout(object sender, LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs e)
        {
            e.Layout = GetCurrentLayout();
        }

        private void LayoutComboBox_ApplyLayout(object sender, LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs e)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The stream is rewound after writing; restoring from the end would read no
                // layout.
                stream.Write(e.Layout, 0, e.Layout.Length);
                stream.Seek(0, SeekOrigin.Begin);
                pivotGridControl1.RestoreLayoutFromStream(stream);
                // Any filter saved in the layout is replaced by the range currently shown in the
                // date selector.
                ApplyDateFilter();
            }
        }

        private byte[] GetCurrentLayout()
        {
            // The live criteria are kept so the save below can use patched criteria without
            // changing what the user sees.
            var liveCriteria = pivotGridControl1.ActiveFilterCriteria;
            // A null prefilter column name is passed as an empty string.
            pivotGridControl1.ActiveFilterCriteria = CriteriaPatcherSkipProperties.Patch(pivotGridControl1.ActiveFilterCriteria, fieldFecha.PrefilterColumnName ?? "");
            MemoryStream stream = new MemoryStream();
            pivotGridControl1.SaveLayoutToStream(stream);
            pivotGridControl1.ActiveFilterCriteria = liveCriteria;
            // ToArray copies the whole buffer whatever the stream position.
            return stream.ToArray();
        }
        #endregion

        #region

        private void LoadDataSource()
        {
            var source = salesComissionReportServices.GetQueryableSalesOrderVolumen();
            linqServerModeSource1.QueryableSource = source;
        }
        #endregion

        #region
        private void RangeDate_Changed(object sender, EventArgs e)
        {
            ApplyDateFilter();
        }
        #endregion

        #region
        private void btnPrint_Click(object sender, EventArgs e)
        {
            CompositeLink compositeLink = new CompositeLink(new DevExpress.XtraPrinting.PrintingSystem());
            PrintableComponentLink pivotLink = new PrintableComponentLink() { Component = pivotGridControl1 };
            Link headerLink = new Link();
            // The header band is added only when at least one bound is set; the pivot link always
            // follows it.
            if (rangeDateControl.StartDate.HasValue || rangeDateControl.EndDate.HasValue)
            {
                headerLink.CreateDetailArea += HeaderLink_CreateDetailArea;
                compositeLink.Links.Add(headerLink);
            }
            compositeLink.Links.Add(pivotLink);
            compositeLink.ShowRibbonPreviewDialog(DevExpress.LookAndFeel.UserLookAndFeel.Default);
        }

        private void HeaderLink_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            e.Graph.BorderWidth = 0f;
            var graph = e.Graph;
            string from = rangeDateControl.StartDate?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "Todo";
            string to = rangeDateControl.EndDate?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "Todo";
            TextBrick brick = graph.DrawString($"Desde: {from} Hasta: {to}", new RectangleF(0, 0, 400, 20));
        }
        #endregion

        #region
        private void btnDashBoard_Click(object sender, EventArgs e)
        {
            DialogResult result = new PivotChartForm(pivotGridControl1).ShowDialog(this);
        }
        #endregion

        #region
        private void ApplyDateFilter()
        {
            // First call binds the grid to the server-mode source; later calls only change the
            // filter.
            if (pivotGridControl1.DataSource == null)
            {
                pivotGridControl1.DataSource = this.linqServerModeSource1;
            }
            var startDate = rangeDateControl.StartDate;
            var endDate = rangeDateControl.EndDate;
            // A missing bound contributes an empty condition.
            string startCondition = (!startDate.HasValue) ? string.Empty : BuildDateCondition(startDate.Value, true);
            string endCondition = (!endDate.HasValue) ? string.Empty : BuildDateCondition(endDate.Value, false);
            // Both bounds give "start AND end"; with one, that condition alone is parsed; with
            // none, the empty string is parsed.
            if (!String.IsNullOrEmpty(startCondition) && !String.IsNullOrEmpty(endCondition))
            {
                pivotGridControl1.ActiveFilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse(startCondition + " AND " + endCondition);
                return;
            }

            pivotGridControl1.ActiveFilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse(startCondition + endCondition);
        }

        private string BuildDateCondition(DateTime date, bool isStart)
        {
            // A default DateTime counts as no bound and yields an empty condition, as a null does
            // above.
            if (date != new DateTime())
            {
                // For a start bound this gives "<column> >= DateTime'<date>'", using the invariant
                // format so Parse reads it back regardless of the user's culture.
                return String.Concat(fieldFecha.PrefilterColumnName, " ", isStart ? ">=" : "<=", " DateTime'", Convert.ToString(date, System.Globalization.CultureInfo.InvariantCulture), "'");
            }

            return "";
        }
        #endregion

        #region
        private void btnSearch_Click(object sender, EventArgs e)
        {
            ApplyDateFilter();
        }
        #endregion

        #region
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                Filter = "Excel Files(.xlsx) | *.xlsx"
            })
            {
                // Only Cancel aborts; any other dialog result goes on to export.
                if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                    return;

                string fileName = saveFileDialog.FileName;
                // Unbound pivot expressions are written as Excel formulas rather than computed
                // values.
                var options = new XlsxExportOptionsEx() { UnboundExpressionExportMode = DevExpress.Export.UnboundExpressionExportMode.AsFormula };
                // The sheet header row is added under the same rule as the print header: at least
                // one bound set.
                if (rangeDateControl.StartDate.HasValue || rangeDateControl.EndDate.HasValue)
                    options.CustomizeSheetHeader += Options_CustomizeSheetHeader;
                pivotGridControl1.ExportToXlsx(fileName, options);

            }
        }

        private void Options_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {
            var context = e.ExportContext;
            context.AddRow(new DevExpress.Printing.ExportHelpers.CellObject { Value = "Desde: " }, new DevExpress.Printing.ExportHelpers.CellObject { Value = (rangeDateControl.StartDate?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "Todo") + " Hasta: " + (rangeDateControl.EndDate?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "Todo") });
        }
        #endregion
    }
}
