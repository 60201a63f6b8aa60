/*
 * Shows sales amounts in a DevExpress pivot grid that reads, through a server-mode LINQ source,
 * the query returned by the report service, narrowed to the dates in the period selector. The
 * constructor builds the controls, creates the service, sets today's dates and gives the query to
 * the LINQ source. The grid is only bound to that source on the first RefreshDataSources call,
 * which also rebuilds the date filter. RefreshDataSources runs when a saved layout is applied or
 * Search is pressed. Preview, chart and Excel export all work from the grid's current state, and
 * add a period header when either date is set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission;
using MIVITIX.Core.Shared.Enums;
using DevExpress.Data.Linq;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using LIS.Express.Controls.ExpressCustomLayoutComBox;
using LIS.Express.Forms.Tools.Reports;
using System.Windows.Forms;
using DevExpress.Printing.ExportHelpers;
using DevExpress.XtraPrinting.Export;
using System.Globalization;
using DevExpress.Export;
using MIVITIX.Core.Shared.Languages;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(ResourceEntry10))]
    internal partial class SalesCommissionReportForm2 : ScannerForm
    {
        #region Private Members

        private readonly SalesComissionReportServices _reportServices;

        #endregion

        #region Constructor

        /// <summary>
        /// Code outside the class can reach this only through CreateAsync, which adds the awaited
        /// layout-combo setup that a constructor cannot await.
        /// </summary>
        private SalesCommissionReportForm2()
        {
            InitializeComponent();

            // The form owns this service instance and disposes it in Dispose.
            _reportServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SalesComissionReportServices>();

            SetDefaultDates();
            LoadGraphData();
        }

        public static async Task<SalesCommissionReportForm2> CreateAsync()
        {
            var form = new SalesCommissionReportForm2();
            // The layout combo is built before ResetDates, which sets the same default dates the
            // constructor already set.
            await form.BuildLayoutAsync();
            form.ResetDates();
            return form;
        }

        #endregion Constructor

        #region Private Methods

        private async Task BuildLayoutAsync()
        {
            // Both handlers are attached before Build is awaited, so layout events raised while it
            // runs reach this form.
            this.cboLayouts.ApplyLayout += new System.EventHandler<LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs>(this.ApplyLayout_ApplyLayout);
            this.cboLayouts.GetLayout += new System.EventHandler<LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs>(this.GetLayout_GetLayout);
            await this.cboLayouts.Build(FormEnum.SalesComissionReportForm, this.GetLayout());
        }

        private void ApplyLayout_ApplyLayout(object sender, LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs e)
        {
            var ms = new MemoryStream();

            try
            {
                ms.Write(e.Layout, 0, e.Layout.Length);

                // Write leaves the position at the end of the stream, so it is moved back to the
                // start before the grid reads the layout from it.
                long currentPos = ms.Seek(0, SeekOrigin.Begin);

                pivotGrid.RestoreLayoutFromStream(ms);

                // The restored layout may carry its own filter; RefreshDataSources overwrites
                // ActiveFilterCriteria with the current date filter and binds the grid if it is
                // still unbound.
                RefreshDataSources();
            }
            finally
            {
                ms?.Dispose();
            }
        }

        private byte[] GetLayout()
        {
            var activeFilter = pivotGrid.ActiveFilterCriteria;
            // The live filter is swapped for a patched copy keyed on the period column (an empty
            // name when that is null) only while saving, then put back, so saving a layout leaves
            // the on-screen filter unchanged.
            pivotGrid.ActiveFilterCriteria = CriteriaPatcherSkipProperties.Patch(activeFilter, fdtPeriod.PrefilterColumnName ?? "");
            var ms = new MemoryStream();
            pivotGrid.SaveLayoutToStream(ms);
            pivotGrid.ActiveFilterCriteria = activeFilter;
            return ms.ToArray();
        }

        private void GetLayout_GetLayout(object sender, LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs e)
        {
            e.Layout = this.GetLayout();
        }

        private void LoadGraphData()
        {
            // Only the query is stored here; rows are fetched by the server-mode source once the
            // grid is bound to it.
            var salesOrdersVolumen = _reportServices.GetQueryableSalesOrderVolumen();
            linqServerModeSource.QueryableSource = salesOrdersVolumen;
        }

        private void BtnPreview_Click(object sender, EventArgs eventArg)
        {
            var composite = new CompositeLink(new PrintingSystem());

            var link = new PrintableComponentLink
            {
                Component = pivotGrid
            };

            var headerLink = new Link();

            // The period header link is added only when at least one bound is set, and it is added
            // before the grid link so it prints above the grid.
            if (dtePeriod.StartDate.HasValue || dtePeriod.EndDate.HasValue)
            {
                headerLink.CreateDetailArea += new CreateAreaEventHandler(CreateHeaderLink_CreateDetailArea);
                composite.Links.Add(headerLink);
            }

            composite.Links.Add(link);

            composite.ShowRibbonPreviewDialog(UserLookAndFeel.Default);
        }

        private void CreateHeaderLink_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            e.Graph.BorderWidth = 0;
            // A missing bound prints the translated Empty text; set bounds use invariant-culture
            // date and time formatting.
            e.Graph.DrawString(DevExpressDateTranslatorForm.ReportPeriod + " " +
                               (dtePeriod.StartDate.HasValue ? dtePeriod.StartDate.Value.ToString(CultureInfo.InvariantCulture) : DevExpressDateTranslatorForm.Empty) +
                               " " + DevExpressDateTranslatorForm.Through + " " +
                               (dtePeriod.EndDate.HasValue ? dtePeriod.EndDate.Value.ToString(CultureInfo.InvariantCulture) : DevExpressDateTranslatorForm.Empty),
                new RectangleF(0, 0, 400, 20));
        }

        private void BtnGraph_Click(object sender, EventArgs eventArg)
        {
            DialogResult result = new PivotChartForm(pivotGrid).ShowDialog(this);
        }

        private void RefreshDataSources()
        {
            // Binds the grid on the first refresh only; later calls just replace the filter.
            if (pivotGrid.DataSource == null)
                pivotGrid.DataSource = linqServerModeSource;

            DateTime? startDate = dtePeriod.StartDate;
            DateTime? endDate = dtePeriod.EndDate;
            // Each set bound becomes one comparison on the period column, such as a ">=" start and
            // a "<=" end, each date wrapped in # signs.
            string beginStrValue = startDate.HasValue ? FormatDateInteval(startDate.Value, true) : string.Empty;
            string endStrValue = endDate.HasValue ? FormatDateInteval(endDate.Value, false) : string.Empty;
            // With both bounds the result reads "start-comparison AND end-comparison"; with one
            // bound the concatenation below yields just that comparison, and with none it is an
            // empty string.
            if (!string.IsNullOrEmpty(beginStrValue) && !string.IsNullOrEmpty(endStrValue))
            {
                pivotGrid.ActiveFilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse(beginStrValue + " AND " + endStrValue);
            }
            else
            {
                pivotGrid.ActiveFilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse(beginStrValue + endStrValue);
            }
        }

        private string FormatDateInteval(DateTime dateTime, bool bigger)
        {
            // Zero ticks is DateTime.MinValue; that bound becomes an empty string and is then left
            // out of the filter.
            if (dateTime.Ticks != 0)
            {
                // The bigger flag picks the operator: true gives ">=" for the start bound, false
                // gives "<=" for the end bound.
                string result = fdtPeriod.PrefilterColumnName + (bigger ? ">=" : "<=") + "#" + Convert.ToString(dateTime, CultureInfo.InvariantCulture) + "#";
                return result;
            }
            else
                return "";
        }

        private void DtePeriod_EditValueChanged(object sender, EventArgs e)
        {
            RefreshDataSources();
        }

        private void BtnApply_Click(object sender, EventArgs eventArg)
        {
            RefreshDataSources();
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = DevExpressConfigurationsTranslatorForm.ExcelFilter;
            using (saveFileDialog)
            {
                if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                string filename = saveFileDialog.FileName;

                XlsxExportOptionsEx exportOptions = new XlsxExportOptionsEx
                {
                    UnboundExpressionExportMode = UnboundExpressionExportMode.AsFormula
                };
                // Same rule as the print preview: the header row is added only when a start or end
                // date exists.
                if (dtePeriod.StartDate.HasValue || dtePeriod.EndDate.HasValue)
                {
                    exportOptions.CustomizeSheetHeader += OnCustomizeHeader;
                }

                pivotGrid.ExportToXlsx(filename, exportOptions);
            }
        }

        void OnCustomizeHeader(ContextEventArgs e)
        {
            ISheetHeaderFooterExportContext exportContext = e.ExportContext;
            // Adds one header row of two cells: the translated report-period label, then "start
            // Through end" with Empty text for a missing bound.
            exportContext.AddRow(
                new CellObject
                {
                    Value = DevExpressDateTranslatorForm.ReportPeriod
                },
                new CellObject
                {
                    Value = (dtePeriod.StartDate.HasValue ? dtePeriod.StartDate.Value.ToString(CultureInfo.InvariantCulture) : DevExpressDateTranslatorForm.Empty) + " " + DevExpressDateTranslatorForm.Through + " " + (dtePeriod.EndDate.HasValue ? dtePeriod.EndDate.Value.ToString(CultureInfo.InvariantCulture) : DevExpressDateTranslatorForm.Empty)
                }); // a row with header cells
        }

        private void SetDefaultDates()
        {
            dtePeriod.StartDate = DateTime.Now.Date;
            // The end is 23:59 of today, so with the "<=" filter the default range runs from
            // midnight to that minute.
            dtePeriod.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
        }

        private void ResetDates()
        {
            SetDefaultDates();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // Releases the service created in the constructor, alongside the designer
                // components.
                _reportServices?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
