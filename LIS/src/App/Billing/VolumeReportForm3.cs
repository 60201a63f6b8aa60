/*
 * Builds a test-volume pivot report over a server-mode LINQ source and keeps its date range
 * limited to 90 days. The private constructor gets the report service, sets default dates and
 * gives the server-mode source its projected query. CreateAsync then wires the layout combo's
 * events, builds the combo with the grid's current layout as default, and calls Filter, which
 * applies the date criteria before binding the grid. After that, the button handlers reapply the
 * filter, export to Excel or print with a filter caption, or open a chart dialog. Saved layouts
 * travel as byte arrays through the combo's ApplyLayout and GetLayout events.
 */
namespace App.Billing
{
    using DevExpress.Data.Linq;
    using DevExpress.Export;
    using DevExpress.Printing.ExportHelpers;
    using DevExpress.XtraEditors;
    using DevExpress.XtraPivotGrid;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.Control;
    using DevExpress.XtraPrintingLinks;
    using LIS.Express.Controls.ExpressCustomLayoutComBox;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Services.Reports;
    using MIVITIX.Core.DataTransferObjects.Reports.Volume;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraLayout;
    using LayoutEventArgs = LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs;

    [Area(typeof(ResourceEntry10))]
    internal partial class VolumeReportForm3 : ScannerForm
    {
        #region Variables

        /// <summary>
        /// Created in the constructor, it supplies the queryable behind the pivot source and is
        /// disposed in Dispose.
        /// </summary>
        private readonly VolumeReportService oService;
        private IContainer components;
        #endregion

        #region private constructor
        /// <summary>
        /// InitializeComponent has to run first, because the steps after it use expressFilter and
        /// volumeLinqServerModeSource. Callers get instances through CreateAsync.
        /// </summary>
        private VolumeReportForm3()
        {
            InitializeComponent();
            oService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<VolumeReportService>();
            SetDefaultDates();
            SetPivotDataSource();
        }

        private void SetDefaultDates()
        {
            // The start is midnight 90 days before today.
            expressFilter.StartDate = DateTime.Now.Date.AddDays(-90);
            // The end is today at 23:59, which is tomorrow's midnight minus one minute.
            expressFilter.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
        }

        /// <summary>
        /// The criteria are set before the source is attached, so the grid's first query already
        /// has the date range. The null check keeps a second call from rebinding the grid.
        /// </summary>
        private void Filter()
        {
            SetDefaultDates();
            GetPivotCustomLayout();
            if (pvVolume.DataSource == null)
            {
                pvVolume.DataSource = volumeLinqServerModeSource;
            }
        }
        #endregion


        #region public static caller function

        /// <summary>
        /// Builds the layout combo first and filters after, so the data load runs with whatever
        /// layout the combo has set up.
        /// </summary>
        public static async Task<VolumeReportForm3> CreateAsync()
        {
            var volumeReport = new VolumeReportForm3();
            await volumeReport.InitialLoad();
            volumeReport.Filter();
            return volumeReport;
        }

        private async Task InitialLoad()
        {
            cbCustomLayout.ApplyLayout += ApplyLayout;
            cbCustomLayout.GetLayout += GetLayout;

            // The default layout is the grid as InitializeComponent left it, serialized to bytes.
            await cbCustomLayout.Build(FormEnum.VolumeReportForm, GetDefaultLayoutAsync());
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The service is owned by this form, since the constructor created it.
                oService.Dispose();
            }

            base.Dispose(disposing);
        }


        #region Report Control Data Source

        /// <summary>
        /// Any move of the field whose FieldName is "Se" is refused, so it stays in the row area
        /// where it starts.
        /// </summary>
        private void TestPivotGrid_FieldAreaChanging(object sender, PivotAreaChangingEventArgs e)
        {
            if (e.Field.FieldName == "Se")
            {
                e.Allow = false;
            }
        }


        #endregion

        #region Layouts

        private void ApplyLayout(object sender, LayoutEventArgs e)
        {
            using (var memoryStream = new System.IO.MemoryStream())
            {
                memoryStream.Write(e.Layout, 0, e.Layout.Length);
                // Write leaves the position at the end, so the stream is rewound before the grid
                // reads it.
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                pvVolume.RestoreLayoutFromStream(memoryStream);
                // The date criteria are reapplied from the selector after the layout is restored.
                GetPivotCustomLayout();
            }
        }

        /// <summary>
        /// Answers the combo's request with the grid's current layout bytes.
        /// </summary>
        private void GetLayout(object sender, LayoutEventArgs e) => e.Layout = GetDefaultLayoutAsync();

        private byte[] GetDefaultLayoutAsync()
        {
            var layout = new System.IO.MemoryStream();
            pvVolume.SaveLayoutToStream(layout);
            return layout.ToArray();
        }
        #endregion


        #region Report Control Methods

        private void ExcelBtn_Click(object sender, EventArgs e)
        {
            using (var sfd = new SaveFileDialog())
            {
                sfd.Filter = LIS.Properties.Resources.ExcelFilter;

                // Cancelling the dialog returns before anything is exported.
                if (sfd.ShowDialog() == DialogResult.Cancel) return;

                var file = sfd.FileName;


                var opts = new XlsxExportOptionsEx
                {
                    UnboundExpressionExportMode = UnboundExpressionExportMode.AsFormula
                };

                // The header row is added only when at least one date is set.
                if (expressFilter.StartDate != null || expressFilter.EndDate != null)
                {
                    opts.CustomizeSheetHeader += Opts_CustomizeSheetHeader;
                }

                pvVolume.ExportToXlsx(file, opts);
            }
        }

        /// <summary>
        /// Adds one row with a "FILTER" cell and then "start - end", using "N/A" for a missing
        /// date.
        /// </summary>
        private void Opts_CustomizeSheetHeader(ContextEventArgs e)
        {
            
            ISheetHeaderFooterExportContext headerContext = e.ExportContext;
            headerContext.AddRow(
                new[]
                {
                    new CellObject() { Value = "FILTER" },
                    new CellObject
                    {
                        Value = $"{(expressFilter.StartDate == null ? "N/A" : expressFilter.StartDate.ToString())}"
                                + " - "
                                + (expressFilter.EndDate == null ? "N/A" : expressFilter.EndDate.ToString())
                    },
                });

        }


        private void PrintBtn_Click(object sender, EventArgs e)
        {
            var printableComponentLink2 = new PrintableComponentLink
            {
                Component = pvVolume
            };

            // Links print in the order they are added, so the filter caption link comes before the
            // grid.
            var composite = new CompositeLink(new PrintingSystem());

            if (expressFilter.StartDate != null || expressFilter.EndDate != null)
            {
                var rowsPH1 = new Link();
                rowsPH1.CreateDetailArea += RowsPH1_CreateDetailArea;
                composite.Links.Add(rowsPH1);
            }

            composite.Links.Add(printableComponentLink2);
            composite.ShowRibbonPreviewDialog(DevExpress.LookAndFeel.UserLookAndFeel.Default);
        }

        /// <summary>
        /// Draws the filter text without a border in a 400 by 20 area at the page's top-left.
        /// </summary>
        private void RowsPH1_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            e.Graph.BorderWidth = 0F;

            TextBrick textBrick =
                e.Graph.DrawString(
                "FILTER: "
                + (expressFilter.StartDate == null ? "N/A" : expressFilter.StartDate.ToString())
                + " - "
                + (expressFilter.EndDate == null ? "N/A" : expressFilter.EndDate.ToString()),
                new System.Drawing.RectangleF(0F, 0F, 400F, 20F));
        }


        /// <summary>
        /// Opens a modal chart window for the live pivot grid, owned by this form.
        /// </summary>
        private void AdvancedFilterBtn_Click(object sender, System.EventArgs e)
        {
            var form = new PivotChartForm(pvVolume);
            form.ShowDialog(this);
        }


        /// <summary>
        /// Checks and clamps the selector's dates, then sets them as the grid's filter criteria.
        /// </summary>
        private void GetPivotCustomLayout()
        {
            var (dateFrom, dateTo) = UpdateAndGetDates();
            string dateFromStr = FormatDatePrefilter(dateFrom, true);
            string dateToStr = FormatDatePrefilter(dateTo, false);

            // If one side is empty, concatenation leaves just the other condition.
            if (!string.IsNullOrEmpty(dateFromStr) && !string.IsNullOrEmpty(dateToStr))
            {
                pvVolume.ActiveFilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse(
                    $"{dateFromStr} And {dateToStr}");
            }
            else
            {
                pvVolume.ActiveFilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse(dateFromStr + dateToStr);
            }
        }

        /// <summary>
        /// Returns an empty string for DateTime.MinValue. Otherwise it returns a condition such as
        /// "column &gt;= 'date'" for the start or "column &lt; 'date'" for the end, formatted in
        /// the invariant culture.
        /// </summary>
        private string FormatDatePrefilter(DateTime date, bool isDateFrom)
        {
            return date == DateTime.MinValue ? "" :
                $"{piSe.PrefilterColumnName} {(isDateFrom ? ">= " : "< ")}'{Convert.ToString(date, CultureInfo.InvariantCulture)}'";
        }


        private (DateTime from, DateTime to) UpdateAndGetDates()
        {
            DateTime newDateFrom = DateTime.Now.Date.AddDays(-90); // Default date

            DateTime newDateTo = DateTime.Now.Date; // Default date

            DateTime dateFrom = expressFilter.StartDate ?? newDateFrom;
            DateTime dateTo = expressFilter.EndDate ?? newDateTo;

            // The check uses calendar days. A start of day 0 and an end of day 120 give 120, so
            // the end becomes day 90, keeping the start's time of day. A reversed range gives a
            // negative count and is not clamped.
            if ((dateTo.Date - dateFrom.Date).TotalDays > 90)
            {
                dateTo = dateFrom.AddDays(90);
            }

            // The values are written back so the selector shows the range that was actually used.
            expressFilter.StartDate = dateFrom;
            expressFilter.EndDate = dateTo;

            return (dateFrom, dateTo);
        }
        #endregion

        #region Linq Data Source

        /// <summary>
        /// Nothing is fetched here. The entities are mapped to DTOs as a deferred query, and the
        /// server-mode source runs it only once the grid is bound in Filter.
        /// </summary>
        private void SetPivotDataSource()
        {
            IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest> allTests = oService.GetValidPivotTests();
            IQueryable<TestVolumePivotDTO> mappedTests = oService.Projection().Invoke(allTests);
            volumeLinqServerModeSource.QueryableSource = mappedTests;

        }
        #endregion

        /// <summary>
        /// Shows the loading panel while the date criteria are reapplied.
        /// </summary>
        private void LoadBtn_Click(object sender, EventArgs e)
        {
            pvVolume.LoadingPanelVisible = true;
            GetPivotCustomLayout();
            pvVolume.LoadingPanelVisible = false;
        }
    }
}
