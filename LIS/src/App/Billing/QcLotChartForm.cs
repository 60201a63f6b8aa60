/*
 * Loads a set of QC results on a background task, shows them in a grid grouped by test,
 * instrument, control and lot, and draws the selected rows as a line chart of result against entry
 * date. The chart has constant lines at the mean and at whole standard-deviation steps, or at
 * fixed low and high limits. Each selection change clears the cached state and runs Grid1_Load
 * again. Grid1_Load buckets the selected rows into sets and sends each set through
 * CalculateCompleteRange into addChartValues. addChartValues fills four shared collections:
 * indicators, tables, minYValues and maxYValues. The print handler reads them back, index by index
 * and by table name, to build the report. The form must be built through CreateAsync so that the
 * results exist before its Load handler runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.BusinessLogic.Utils.Comparer;
using MIVITIX.Core.DataTransferObjects.Reports;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using Color = System.Drawing.Color;

namespace App.Billing
{
    partial class QcLotChartForm : ScannerForm
    {
        /// <summary>
        /// Y range of the most recent chart, set in addChartValues from the data values and line
        /// values, then appended to the per-table lists below.
        /// </summary>
        private float minYValue;
        private float maxYValue;

        private bool isFirst;

        /// <summary>
        /// Every loaded result; this is the grid's data source and also the lookup used to map a
        /// charted row's Id back to its entity. addChartValues uses Single on it, so Ids are
        /// expected to be unique.
        /// </summary>
        private List<QCResult> _qcResults;
        /// <summary>
        /// Cloned chart diagrams, one per charted table, kept at the same index as the matching
        /// entry in tables.
        /// </summary>
        private List<object> indicators;
        private List<DataTable> tables;
        /// <summary>
        /// Per table name, the Y minimums recorded for it; a list because the same name can be
        /// charted more than once between clears, and printing takes the lowest.
        /// </summary>
        private Dictionary<string, List<float>> minYValues;
        private Dictionary<string, List<float>> maxYValues;
        /// <summary>
        /// Result ids given by the caller; read only once, by LoadResultsAsync.
        /// </summary>
        private readonly IList<int> qcResultIds;
        private readonly QCResultService _service;

        /// <summary>
        /// The constructor only builds controls and empty caches; it loads no data, so callers go
        /// through CreateAsync.
        /// </summary>
        public QcLotChartForm(IList<int> qcResultIds)
        {
            InitializeComponent();
            // The service is resolved from the global provider and is owned by this form; Dispose
            // releases it.
            _service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCResultService>();
            this.qcResultIds = qcResultIds;
            indicators = new List<object>();
            tables = new List<DataTable>();
            minYValues = new Dictionary<string, List<float>>();
            maxYValues = new Dictionary<string, List<float>>();
        }

        /// <summary>
        /// Factory that returns the form only after its results are loaded, so the caller awaits it
        /// before showing the form.
        /// </summary>
        public static Task<QcLotChartForm> CreateAsync(IList<int> qcResultIds)
        {
            var ret = new QcLotChartForm(qcResultIds);
            // InitializeAsync returns this same instance as its task result.
            return ret.InitializeAsync();
        }

        private async Task<QcLotChartForm> InitializeAsync()
        {
            await LoadResultsAsync();

            // Load is attached only after the results have loaded, so the first chart build always
            // sees filled data.
            Load += QcLotChartForm_Load;

            return this;
        }

        /// <summary>
        /// Startup sequence run on Load. It expands the groups, selects the first data row and
        /// charts it. EnableMultiSelect is subscribed to Load in InitializeComponent, before this
        /// handler, so multi-select is already on here.
        /// </summary>
        private void QcLotChartForm_Load(object sender, EventArgs e)
        {
            // Groups are expanded first, so row handle 0 exists as a selectable row before it is
            // selected and charted.
            simpleButton1_Click(null, EventArgs.Empty);
            // Forces the grid view to be created so row handles are valid before a row is
            // selected.
            gridControl2.ForceInitialize();
            // SelectionChanged is already subscribed by LoadResultsAsync, so this selection can
            // itself trigger a chart rebuild through GridView2_SelectionChanged.
            gridView2.SelectRow(0);
            gridView2.FocusedRowHandle = 0;
            // Builds the chart directly for the initial selection of handle 0.
            Grid1_Load(null, EventArgs.Empty);
        }

        private async Task LoadResultsAsync()
        {
            // The query and ToList run inside Task.Run, off the calling thread. When this is
            // awaited from the UI thread, the continuation resumes there, so the grid and chart
            // below are touched on that thread.
            _qcResults = await Task.Run(()
                => _service.GetEntitiesByIds(qcResultIds).ToList());
            gridControl2.DataSource = _qcResults;
            // When the grid loads, GridControl2_Load best-fits its columns.
            gridControl2.Load += GridControl2_Load;

            // Replaces crosshair labels with the point's date, run, result and flag.
            chartControl1.CustomDrawCrosshair += ChartControl1_CustomDrawCrosshair;
            gridView2.SelectionChanged += GridView2_SelectionChanged;
        }

        /// <summary>
        /// Builds the constant lines for one result's lot, either three fixed lines (low, mean,
        /// high) or a symmetric ladder of SD lines. Callers skip any line whose AxisValue ends up
        /// null.
        /// </summary>
        private IEnumerable<ConstantLine> generateRangeLines(QCResult first)
        {
            // A result with no lot gets no mean or limit lines.
            if (first.QCLot is null)
            {
                return Enumerable.Empty<ConstantLine>().ToList();
            }

            var ret = new List<ConstantLine>();
            // When ranges are not SD based, only fixed low, mean and high lines are drawn from the
            // result's min and max values.
            if (first.IsRangeCalculatedWithSD() is false)
            {
                // MinValue, AssignedMean and MaxValue are nullable, so any of these lines can
                // carry a null AxisValue; addChartValues drops such lines.
                var limit_min = new ConstantLine(Resources.LowRange) {AxisValue = first.MinValue()};
                limit_min.Visible = true;
                limit_min.ShowInLegend = false;
                limit_min.Title.Alignment = ConstantLineTitleAlignment.Far;
                limit_min.ShowBehind = false;
                limit_min.Color = Color.Red;
                limit_min.LineStyle.DashStyle = DashStyle.Solid;
                limit_min.LineStyle.Thickness = 2;
                ret.Add(limit_min);

                var mean = new ConstantLine(Resources.AssignedMean) {AxisValue = first.AssignedMean()};
                mean.Visible = true;
                mean.ShowInLegend = false;
                mean.Title.Alignment = ConstantLineTitleAlignment.Far;
                mean.ShowBehind = false;
                mean.Color = Color.Black;
                mean.LineStyle.DashStyle = DashStyle.Solid;
                mean.LineStyle.Thickness = 2;
                ret.Add(mean);

                var limit_max = new ConstantLine(Resources.HighRange) {AxisValue = first.MaxValue()};
                limit_max.Visible = true;
                limit_max.ShowInLegend = false;
                limit_max.Title.Alignment = ConstantLineTitleAlignment.Far;
                limit_max.ShowBehind = false;
                limit_max.Color = Color.Red;
                limit_max.LineStyle.DashStyle = DashStyle.Solid;
                limit_max.LineStyle.Thickness = 2;
                ret.Add(limit_max);
                return ret;
            }

            // With no count of SDs set on the result, 8 is assumed. Two extra lines are added on
            // each side so the outermost limit is not drawn on the chart edge. For example,
            // NTimesSD 3 gives lines from -5 SD to +5 SD.
            int max = first.NTimesSD() ?? 8; //DEFAULT 8 SD
            max += 2; //MARGIN TO MAKE THE CHART NICER

            // One line is drawn per whole SD step from -max to +max. Line i sits at AssignedMean +
            // i * StandardDeviation. With a mean of 10 and an SD of 0.5, the -2 line sits at 9.
            for (int i = -max; i <= max; i++)
            {
                // Each line is named after its step, for example "-3 SD" or "2 SD".
                ConstantLine sd = new ConstantLine($"{i} SD");
                // If AssignedMean or StandardDeviation is null, the lifted arithmetic yields null
                // and the line is later skipped. With a mean of 10 and an SD of 0.5, step 3 sits
                // at 11.5.
                sd.AxisValue = first.AssignedMean() + i * first.StandardDeviation();
                sd.Visible = true;
                sd.ShowInLegend = false;
                sd.Title.Alignment = ConstantLineTitleAlignment.Far;
                sd.ShowBehind = false;

                if (i == 0)
                {
                    // The zero step keeps its position at the mean but takes the assigned-mean
                    // name instead of "0 SD".
                    sd.Name = Resources.AssignedMean;
                    sd.Color = Color.Black;
                    sd.LineStyle.DashStyle = DashStyle.Solid;
                    sd.LineStyle.Thickness = 2;
                }
                else if (i < 0)
                {
                    // Lines strictly inside the limit are thin dashed black, and the line at
                    // exactly ±NTimesSD is solid red. Lines in the margin beyond the limit match
                    // neither branch and keep the default style. When NTimesSD is null, both
                    // lifted comparisons are false, so every line except the mean keeps the
                    // default style.
                    if (i > -first.NTimesSD())
                    {
                        sd.Color = Color.Black;
                        sd.LineStyle.DashStyle = DashStyle.Dash;
                        sd.LineStyle.Thickness = 1;
                    }
                    else if (i == -first.NTimesSD())
                    {
                        sd.Color = Color.Red;
                        sd.LineStyle.DashStyle = DashStyle.Solid;
                        sd.LineStyle.Thickness = 2;
                    }
                }
                else
                {
                    if (i < first.NTimesSD())
                    {
                        sd.Color = Color.Black;
                        sd.LineStyle.DashStyle = DashStyle.Dash;
                        sd.LineStyle.Thickness = 1;
                    }
                    else if (i == first.NTimesSD())
                    {
                        sd.Color = Color.Red;
                        sd.LineStyle.DashStyle = DashStyle.Solid;
                        sd.LineStyle.Thickness = 2;
                    }
                }

                ret.Add(sd);
            }

            return ret;
        }

        /// <summary>
        /// Paints grid rows: selected rows get a blue background with white text, and unselected
        /// rows get a half-transparent white.
        /// </summary>
        private void GridView2_RowStyle(object sender, RowStyleEventArgs e)
        {
            var view = sender as GridView;
            if (view != null)
            {
                if (view.IsRowSelected(e.RowHandle))
                {
                    // For a data row, this is the handle of the group row directly above it.
                    var parentRowHandle = view.GetParentRowHandle(e.RowHandle);
                    var style = e.Appearance;

                    // A data row whose parent group is also selected gets a lighter blue than a
                    // row selected alone.
                    if (view.IsGroupRow(e.RowHandle) == false && view.IsGroupRow(parentRowHandle))
                    {
                        // Light sky blue marks a row that is selected because its whole group is
                        // selected; a row whose parent group is not selected gets the same blue as
                        // a row selected alone.
                        style.BackColor = view.IsRowSelected(parentRowHandle) ? Color.LightSkyBlue : Color.FromArgb(1, 129, 196);
                    }
                    else
                    {
                        style.BackColor = Color.FromArgb(1, 129, 196);
                    }

                    e.Appearance.ForeColor = Color.White;
                    // HighPriority makes this appearance win over the even and odd row appearances
                    // enabled in InitializeComponent.
                    e.HighPriority = true;
                    return;
                }
            }

            // Unselected group rows get black text.
            if (gridView2.IsGroupRow(e.RowHandle))
            {
                e.Appearance.ForeColor = Color.Black;
            }

            // Unselected rows get a half-transparent white background (alpha 150).
            e.Appearance.BackColor = Color.FromArgb(150, Color.White);
        }

        /// <summary>
        /// Binds one table to the chart, sets up the series template, axes, title and constant
        /// lines, and fixes the Y range to cover both the data and the lines. It then records the
        /// diagram, the table and the range for printing.
        /// </summary>
        private void addChartValues(DataTable dataSource, float minYValue, float maxYValue, string columnText)
        {
            // An empty table charts nothing and records nothing, so printing gets no entry for it;
            // this happens when every handle in the set was a group row or invalid.
            if (dataSource.Rows.Count == 0)
            {
                return;
            }

            // Range lines and the title are taken from the result of the first row. All rows in
            // the table were already checked to match it.
            var testId = (int) dataSource.Rows[0]["Id"];
            // Single throws when no result or more than one result has this Id.
            var qcResult = _qcResults.Single(result => result.Id == testId);

            // Starts from the data range passed in; the line values are added below.
            var closureValues = new List<float> {minYValue, maxYValue};

            // Rebinding the data source replaces the chart's series with ones generated from the
            // template.
            chartControl1.DataSource = dataSource;

            var chartTitle = new ChartTitle();
            chartTitle.Text = columnText;
            chartTitle.Alignment = StringAlignment.Center;
            chartTitle.Dock = ChartTitleDockStyle.Top;
            chartTitle.WordWrap = true;
            chartTitle.Font = new Font("Tahoma", 8, FontStyle.Bold);
            chartTitle.MaxLineCount = 1;
            // Titles are cleared first, so the chart always shows exactly one title.
            chartControl1.Titles.Clear();
            var index = chartControl1.Titles.Add(chartTitle);
            // One series is generated per distinct value in the Test column, which holds
            // abbreviated test names.
            chartControl1.SeriesDataMember = "Test";
            chartControl1.SeriesTemplate.ArgumentDataMember = "EntryDate";
            chartControl1.SeriesTemplate.ValueDataMembers.AddRange("Result");
            // The line view replaces the side-by-side bar template set in InitializeComponent.
            chartControl1.SeriesTemplate.View = new LineSeriesView();
            ((LineSeriesView) chartControl1.SeriesTemplate.View).MarkerVisibility = DefaultBoolean.True;
            chartControl1.SeriesNameTemplate.BeginText = "Series ";
            var diagram = (chartControl1.Diagram as XYDiagram);
            {
                diagram.AxisX.Label.ResolveOverlappingOptions.AllowRotate = true;
                diagram.AxisX.Label.ResolveOverlappingOptions.AllowStagger = true;
                diagram.AxisX.Label.ResolveOverlappingOptions.AllowHide = true;
                // Dates are scaled in days and not aggregated, so each row stays its own point.
                diagram.AxisX.DateTimeScaleOptions.MeasureUnit = DateTimeMeasureUnit.Day;
                diagram.AxisX.DateTimeScaleOptions.AggregateFunction = AggregateFunction.None;
                diagram.AxisY.VisualRange.Auto = true;
                diagram.EnableAxisXScrolling = true;
                diagram.EnableAxisYScrolling = true;
                diagram.EnableAxisYZooming = true;
                diagram.AxisY.VisualRange.AutoSideMargins = true;
                // Without this, the auto range would stretch down to zero, far below typical QC
                // values.
                diagram.AxisY.WholeRange.AlwaysShowZeroLevel = false;
                diagram.AxisX.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
                diagram.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
                diagram.AxisX.Title.Alignment = StringAlignment.Center;
                diagram.AxisY.Title.Text = "Result";
                diagram.AxisY.Title.Alignment = StringAlignment.Center;
                diagram.AxisX.Title.Text = "Date";
                diagram.AxisX.Title.Font = new Font("Tahoma", 8, FontStyle.Bold);
                diagram.AxisY.Title.Font = new Font("Tahoma", 8, FontStyle.Bold);
                var legend = chartControl1.Legend;
                legend.Visibility = DefaultBoolean.False;
                legend.Margins.All = 8;
                legend.AlignmentHorizontal = LegendAlignmentHorizontal.Center;
                legend.AlignmentVertical = LegendAlignmentVertical.BottomOutside;
                legend.Direction = LegendDirection.LeftToRight;
                legend.EquallySpacedItems = true;
                legend.MaxHorizontalPercentage = 50.0;
                legend.MaxVerticalPercentage = 50.0;
                // The secondary axis shows only the "Mean" title; labels and tick marks are
                // hidden. The collection is cleared before adding, so repeated builds do not stack
                // axes.
                var secondaryAxisY = new SecondaryAxisY("SecondaryY");
                secondaryAxisY.Title.Text = "Mean";
                secondaryAxisY.Title.Font = new Font("Tahoma", 8, FontStyle.Bold);
                secondaryAxisY.Title.Visibility = DefaultBoolean.True;
                secondaryAxisY.Title.TextColor = Color.Blue;
                secondaryAxisY.Label.Visible = false;
                secondaryAxisY.Tickmarks.MinorVisible = false;
                secondaryAxisY.Tickmarks.Visible = false;
                diagram.SecondaryAxesY.Clear();
                var index2 = diagram.SecondaryAxesY.Add(secondaryAxisY);
                var constants = generateRangeLines(qcResult);
                // Lines from the previously charted set are removed before this set's lines are
                // added.
                diagram.AxisY.ConstantLines.Clear();
                foreach (var constantLine in constants)
                {
                    if (constantLine.AxisValue == null)
                    {
                        continue;
                    }

                    // Each limit and mean line value joins the data min and max, so the fixed Y
                    // range covers both the points and every line. For example, data from 4 to 6
                    // with lines from 2 to 9 gives a range of 2 to 9.
                    closureValues.Add((float) constantLine.AxisValue);
                    diagram.AxisY.ConstantLines.Add(constantLine);
                }

                this.minYValue = closureValues.Min();
                this.maxYValue = closureValues.Max();
                // The whole Y range is set explicitly from these values, so limit lines far from
                // the data stay inside the visible range.
                diagram.AxisY.WholeRange.SetMinMaxValues(this.minYValue, this.maxYValue);
            }

            // indicators and tables grow in step with each other. The print handler reads them by
            // the same index, so both must always be appended together.
            indicators.Add(diagram.Clone());
            tables.Add(dataSource);

            // Min and max lists are kept per table name, and the table name comes from the group
            // key. Charting the same group again appends to the existing list instead of adding a
            // duplicate key, which would throw.
            if (minYValues.ContainsKey(dataSource.TableName))
            {
                if (maxYValues.ContainsKey(dataSource.TableName))
                {
                    minYValues[dataSource.TableName].Add(this.minYValue);
                    maxYValues[dataSource.TableName].Add(this.maxYValue);
                    return;
                }
            }

            // First chart for this table name: both lists start with one entry.
            minYValues.Add(dataSource.TableName, new List<float> {this.minYValue});

            maxYValues.Add(dataSource.TableName, new List<float> {this.maxYValue});
        }

        /// <summary>
        /// Ensures the chart keeps a single placeholder line series after its series are cleared,
        /// hidden from the legend.
        /// </summary>
        private void CleanChart()
        {
            // A placeholder series is added only when none with this name exists, so repeated
            // resets do not stack series.
            if (ReferenceEquals(chartControl1.Series["Shaded3DLine"], null))
            {
                Series series2 = new DevExpress.XtraCharts.Series("Shaded3DLine", ViewType.Line);
                series2.ShowInLegend = false;
                chartControl1.Series.Add(series2);
            }
        }

        /// <summary>
        /// Turns on multi-row selection when the form loads; the initial row selection and
        /// whole-group charting depend on it.
        /// </summary>
        private void EnableMultiSelect(object sender, EventArgs e)
        {
            gridView2.OptionsSelection.MultiSelect = true;
        }

        /// <summary>
        /// Rebuilds charts from the current grid selection. It splits the selected handles into lot
        /// group rows and data rows, buckets the data rows by their four grouping values, and
        /// collects the child rows of each selected lot group. Each set then goes through
        /// CalculateCompleteRange. The chart is left showing a set only when exactly one set was
        /// charted.
        /// </summary>
        private void Grid1_Load(object sender, EventArgs e)
        {
            bool chartsSeveralGroups = false;
            // Handles include both data rows (0 and up) and group rows (negative).
            List<int> ints = gridView2.GetSelectedRows().ToList();

            List<int> filteredInts = new List<int>();
            List<string> groupKeys = new List<string>();

            if (ints.Count == 0)
            {
                return;
            }

            // Group rows have negative handles. Only group rows whose display text contains "Lot"
            // are treated as whole-group selections, and their child rows are charted as one set.
            var headers = ints.Where(row => gridView2.IsGroupRow(row)).Where(row => gridView2.GetGroupRowDisplayText(row).Contains("Lot")).ToList();

            // For each selected group row, this is the value of that row's own grouping column,
            // whatever level it is.
            List<object> lots = ints.Where(row => gridView2.IsGroupRow(row)).Select(row => gridView2.GetGroupRowValue(row)).ToList();

            // For each selected group row, these read the control, instrument and test values of
            // its group path, so each list stays aligned with lots.
            List<object> controls = ints.Where(row => gridView2.IsGroupRow(row)).Select(row => gridView2.GetGroupRowValue(row, gridColumn12)).ToList();

            List<object> instruments = ints.Where(row => gridView2.IsGroupRow(row)).Select(row => gridView2.GetGroupRowValue(row, gridColumn11)).ToList();

            List<object> tests = ints.Where(row => gridView2.IsGroupRow(row)).Select(row => gridView2.GetGroupRowValue(row, gridColumn10)).ToList();
            if (lots.Any())
            {
                if (headers.Any())
                {
                    for (int i = 0; i < ints.Count(); i++)
                    {
                        if (gridView2.IsDataRow(ints[i]))
                        {
                            // For a data row, GetGroupRowValue with a column gives the value of
                            // that grouping column for the row's group path.
                            string lot = gridView2.GetGroupRowValue(ints[i], gridColumn13).ToString();
                            string control = gridView2.GetGroupRowValue(ints[i], gridColumn12).ToString();
                            string instrument = gridView2.GetGroupRowValue(ints[i], gridColumn11).ToString();
                            string test = gridView2.GetGroupRowValue(ints[i], gridColumn10).ToString();

                            // A data row that is selected together with its own group row is
                            // unselected, and the method returns. The unselect is expected to
                            // raise SelectionChanged, which runs this method again on the reduced
                            // selection.
                            if (lots.Contains(lot) && controls.Contains(control))
                            {
                                if (instruments.Contains(instrument))
                                {
                                    if (tests.Contains(test))
                                    {
                                        gridView2.UnselectRow(ints[i]);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Nothing is charted when no data row is selected and no lot group row is selected.
            if (ints.Any(x => x >= 0) == false)
                if (headers.Any() == false)
                    return;

            // Maps each selected lot group handle to the handles of its child rows.
            var orders = new Dictionary<int, List<int>>();

            if (headers.Any() || ints.Count() > 1)
            {
                for (int i = 0; i < headers.Count(); i++)
                {
                    // The grid groups by test, instrument, control and lot, in that order
                    // (GroupCount 4), so lot is the innermost level and its children are data
                    // rows.
                    for (int j = 0; j < gridView2.GetChildRowCount(headers[i]); j++)
                    {
                        var k = headers[i];
                        if (orders.ContainsKey(k))
                        {
                            orders[k].Add(gridView2.GetChildRowHandle(headers[i], j));
                        }
                        else
                        {
                            // filteredInts keeps the lot headers in selection order. A header with
                            // no child rows never enters orders or filteredInts and is not
                            // charted.
                            filteredInts.Add(k);
                            orders.Add(k, new List<int> {gridView2.GetChildRowHandle(headers[i], j)});
                        }
                    }
                }
            }

            var groups = new Dictionary<string, List<int>>();

            for (int i = 0; i < ints.Count(); i++)
            {
                if (gridView2.IsDataRow(ints[i]))
                {
                    string lot = gridView2.GetGroupRowValue(ints[i], gridColumn13).ToString();
                    string control = gridView2.GetGroupRowValue(ints[i], gridColumn12).ToString();
                    string instrument = gridView2.GetGroupRowValue(ints[i], gridColumn11).ToString();
                    string test = gridView2.GetGroupRowValue(ints[i], gridColumn10).ToString();
                    // Selected data rows are bucketed by the key "lot,control,instrument,test".
                    // groupKeys keeps the order in which each key was first seen, so charts are
                    // built in selection order.
                    if ((!lots.Contains(lot) || !controls.Contains(control) || !instruments.Contains(instrument) || !tests.Contains(test)) && !groups.ContainsKey(lot + "," + control + "," + instrument + "," + test))
                    {
                        groupKeys.Add(lot + "," + control + "," + instrument + "," + test);
                        groups.Add(lot + "," + control + "," + instrument + "," + test, new List<int> {ints[i]});
                    }
                    else
                    {
                        groups[lot + "," + control + "," + instrument + "," + test].Add(ints[i]);
                    }
                }
            }

            // The empty result and the float sentinels are passed by value. Each call picks its
            // own reference row and starts its own range, because the callee reassigns only its
            // local copies.
            QCResult result = new QCResult();
            var comparer = new QCResultComparer();
            float minOfValues = float.MaxValue;
            float maxOfValues = float.MinValue;

            if (groups.Any())
            {
                for (int i = 0; i < groupKeys.Count(); i++)
                {
                    // The key becomes part of the table name, for example "test" followed by
                    // "L1,C1,I1,T1".
                    CalculateCompleteRange(groups[groupKeys[i]], result, comparer, minOfValues, maxOfValues, true, groupKeys[i]);
                }
            }

            if (headers.Any())
            {
                for (int i = 0; i < filteredInts.Count(); i++)
                {
                    // Header sets are named by the group row handle, so handle -3 gives the table
                    // name "test-3".
                    CalculateCompleteRange(orders[filteredInts[i]], result, comparer, minOfValues, maxOfValues, true, filteredInts[i].ToString());
                }
            }

            // When more than one group is charted in total, the chart is reset to empty. Each
            // group's data still stays in indicators and tables for printing.
            if (groups.Any() && headers.Count() >= 1 || (headers.Count() > 1 || groups.Count() > 1))
            {
                // For example, one lot header plus one separately selected data row, or two
                // data-row buckets, or two lot headers each counts as several groups. Only a
                // single set leaves its chart on screen.
                chartsSeveralGroups = true;
            }

            if (chartsSeveralGroups)
            {
                // The reset leaves the recorded diagrams, tables and ranges untouched, so printing
                // still covers every set.
                CreateIndicator();
            }
        }

        /// <summary>
        /// Clears all series, adds back the placeholder, fixes the X range and removes the Y
        /// constant lines, leaving an empty chart frame.
        /// </summary>
        private void CreateIndicator()
        {
            chartControl1.Series.Clear();
            CleanChart();

            if (chartControl1.Diagram is XYDiagram diagram)
            {
                // After a reset, the X range is fixed at 0 to 20.
                diagram.AxisX.WholeRange.MinValue = 0;
                diagram.AxisX.WholeRange.MaxValue = 20;
                diagram.SecondaryAxesY.Clear();
                diagram.SecondaryAxesY.Clear();
                diagram.AxisY.ConstantLines.Clear();
            }
        }

        /// <summary>
        /// minOfValues and maxOfValues are passed by value. Updates made here stay local and reach
        /// only addChartValues, never the caller's variables.
        /// </summary>
        private void CalculateCompleteRange(IEnumerable<int> rows, QCResult result, QCResultComparer comparer, float minOfValues, float maxOfValues, bool cal, string columnText)
        {
            // The table name "test" plus the key is the lookup key for the min and max lists used
            // when printing.
            DataTable table = new DataTable("test" + columnText);
            DataColumnCollection columns = table.Columns;
            // Column names come from the QCResult property names. The chart and crosshair read
            // these names as Id, Test, EntryDate, Run, Result and Flag. The Result column holds
            // the parsed float, not the stored string.
            columns.Add(TypeUtils.GetPropertyName<QCResult, int>(c => c.Id), typeof(int));
            columns.Add(TypeUtils.GetPropertyName<QCResult, Test>(c => c.Test), typeof(string));
            columns.Add(TypeUtils.GetPropertyName<QCResult, DateTime>(c => c.EntryDate), typeof(DateTime));
            columns.Add(TypeUtils.GetPropertyName<QCResult, int>(c => c.Run), typeof(int));
            columns.Add(TypeUtils.GetPropertyName<QCResult, string>(c => c.Result), typeof(float));
            columns.Add(TypeUtils.GetPropertyName<QCResult, ResultFlagAlpha>(c => c.Flag), typeof(string));
            List<int> rowsd = rows.ToList();
            for (int i = 0; i < rowsd.Count(); i++)
            {
                // Handles that are no longer valid are skipped without error.
                if (gridView2.IsValidRowHandle(rowsd[i]))
                {
                    if (gridView2.IsGroupRow(rowsd[i]) == false)
                    {
                        string ids = gridView2.GetRowCellValue(rowsd[i], "Id").ToString();
                        // The Id is read from the grid cell as text and parsed back; First throws
                        // if no loaded result has it.
                        QCResult qcResult = _qcResults.First(r => r.Id == int.Parse(ids));
                        // cal marks the first valid data row. That row becomes the reference, and
                        // every other row must compare equal to it.
                        if (cal)
                        {
                            result = qcResult;
                            cal = false;
                        }

                        // A row that does not compare equal to the first row shows an error and
                        // stops, so nothing is charted for that set.
                        if (comparer.Compare(result, qcResult) == 0)
                        {
                            // The Test column gets the abbreviated name, while the chart title
                            // uses the full test name.
                            string testName = qcResult.Test.AbbreviatedName;
                            DateTime entryDate = qcResult.EntryDate;
                            int run = qcResult.Run;
                            string resultText = qcResult.Result;
                            string resultFlag = qcResult.ResultFlag();
                            // A result that cannot be parsed as a float stops the whole set with
                            // an error, so the chart never receives a partial series. For values
                            // 4.2 and 5.1, the min becomes 4.2 and the max becomes 5.1.
                            if (float.TryParse(resultText, out float value))
                            {
                                minOfValues = value < minOfValues ? value : minOfValues;
                                maxOfValues = value > maxOfValues ? value : maxOfValues;
                                // The Id string is converted by the DataTable into the int column.
                                table.Rows.Add(ids, testName, entryDate, run, value, resultFlag);
                            }
                            else
                            {
                                // Returning here skips addChartValues, so the chart keeps whatever
                                // it showed before and nothing is recorded for printing.
                                SetFieldError(chartControl1, ReviewStage.Submitted, "The selection contains a result that is not numeric.", ErrorIconAlignment.TopRight);
                                return;
                            }
                        }
                        else
                        {
                            SetFieldError(chartControl1, ReviewStage.Submitted, "The selection mixes results of different tests, instruments, controls or lots.", ErrorIconAlignment.TopRight);
                            return;
                        }
                    }
                }
            }

            // The title joins the reference row's test, instrument, control and lot number,
            // separated by slashes.
            addChartValues(table, minOfValues, maxOfValues, result.Test.Name + " / " + result.Instrument.Name + " / " + result.QCControl.Name + " / " + result.QCLot.LotNumber);
        }

        private void chartFullscreenButton_Click(object sender, EventArgs e)
        {
            // Opens a modal full-screen view of a clone of the current chart.
            DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(new QualityResultsForm(chartControl1.Clone() as ChartControl), this);
        }

        private void fullscreenButton_Click(object sender, EventArgs e)
        {
            // Opens a modal full-screen view built from all loaded results, not only the
            // selection.
            DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(new QualityResultsForm(_qcResults), this);
        }

        private void GridControl2_Load(object sender, EventArgs e)
        {
            gridView2.BestFitColumns();
        }

        private void GridView2_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // BeginSelection and EndSelection batch the unselects below into one selection update.
            gridView2.BeginSelection();
            // Only data rows (handle >= 0) are checked. A row whose Result is not numeric is
            // unselected so it can never be charted.
            foreach (var row in gridView2.GetSelectedRows().Where(x => x >= 0))
            {
                if (!float.TryParse(gridView2.GetRowCellValue(row, "Result").ToString(), out _))
                {
                    gridView2.UnselectRow(row);
                }
            }

            gridView2.EndSelection();
            // The cached diagrams, tables and ranges are cleared before the rebuild. Printing then
            // reflects only the current selection.
            indicators.Clear();
            tables.Clear();
            minYValues.Clear();
            maxYValues.Clear();
            // Rebuilds charts and caches from the reduced selection.
            Grid1_Load(null, EventArgs.Empty);
        }

        /// <summary>
        /// Expand button: with nothing selected it expands every group; otherwise it expands each
        /// selected group row together with its nested groups.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            int[] selectedRows = gridView2.GetSelectedRows();
            if (!selectedRows.Any())
            {
                gridView2.ExpandAllGroups();
                return;
            }

            foreach (int row in selectedRows)
            {
                if (gridView2.IsGroupRow(row))
                {
                    gridView2.ExpandGroupRow(row, true);
                }
            }
        }

        /// <summary>
        /// Rewrites each crosshair label from the bound row instead of showing the default series
        /// text.
        /// </summary>
        private void ChartControl1_CustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
        {
            foreach (var crosshair in e.CrosshairElements)
            {
                var curPoint = crosshair.SeriesPoint;
                // The chart is bound to a DataTable, so the tag of each point is its DataRowView.
                // The label is rebuilt from that row's columns.
                if (curPoint.Tag.GetType() == typeof(DataRowView))
                {
                    var curtrTable = (DataRowView) curPoint.Tag;
                    var text = Resources.Date + ": " + curtrTable["EntryDate"].ToString() + Environment.NewLine + Resources.Category + ": " + curtrTable["Run"].ToString() + Environment.NewLine +
                               Resources.Result + ": " + curtrTable["Result"].ToString() + Environment.NewLine + Resources.Flag + ": " + curtrTable["Flag"];
                    crosshair.LabelElement.Text = text;
                }
            }
        }
    }

    partial class QcLotChartForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private PanelControl panelControl7;
        private PanelControl panelControl2;
        private PanelControl panelControl9;
        private PanelControl panelControl4;
        private PanelControl panelControl6;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl11;
        private DevExpress.XtraEditors.PanelControl topPanel;

        private GridControl gridControl2;
        private GridView gridView2;
        private GridColumn gridColumn7;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn gridColumn4;
        private GridColumn gridColumn8;
        private GridColumn gridColumn9;
        /// <summary>
        /// gridColumn10 to gridColumn13 are the Test, Instrument, Control and Lot grouping columns
        /// that Grid1_Load reads for its keys.
        /// </summary>
        private GridColumn gridColumn10;
        private GridColumn gridColumn11;
        private GridColumn gridColumn12;
        private GridColumn gridColumn13;
        private GridColumn gridColumn14;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit resultTextBox;
        private ChartControl chartControl1;
        /// <summary>
        /// The range control's client is chartControl1, so it shows an overview of the chart below
        /// the grid and chart panes.
        /// </summary>
        private RangeControl rangeControl1;
        private DevExpress.XtraEditors.SimpleButton fullscreenButton;
        private DevExpress.XtraEditors.SimpleButton simpleButton12;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton collapseButton;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton exportItem;

        /// <summary>
        /// Clean any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The service is created in the constructor and disposed together with the form.
            _service.Dispose();

            // The base form disposes its own controls after the service is released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Print button: builds one report config per recorded table and shows the report. Each
        /// config carries the constant lines from the matching cloned diagram, the report rows, and
        /// the widest Y range recorded for that table name.
        /// </summary>
        private void simpleButton12_Click(object sender, EventArgs e)
        {
            List<QCLotChartReportConfig> configs = new List<QCLotChartReportConfig>();
            // The diagram at index i belongs to the table at index i. The report gets the lowest
            // min and highest max recorded for that table name.
            for (int i = 0; i < indicators.Count(); i++)
            {
                DataTable dataTable = tables[i];
                // The Ids stored in the table's rows select which loaded results go into this
                // config.
                var intList = dataTable.Rows.Cast<DataRow>().Select(x => (int) x["Id"]).ToList();
                var r_results = _qcResults.Where(result => intList.Contains(result.Id)).ToList();
                // A table whose Ids match no loaded result adds no config.
                if (r_results.Any())
                {
                    var results = generateDTOs(r_results).ToList();
                    // If the stored diagram is not an XYDiagram, ChartLines is null.
                    ConstantLineCollection constantLines = (indicators[i] as XYDiagram)?.AxisY.ConstantLines;
                    QCLotChartReportConfig data = new QCLotChartReportConfig
                    {
                        ChartLines = constantLines, QcResults = results, Table = dataTable, MinValue = minYValues[dataTable.TableName].Min(), MaxValue = maxYValues[dataTable.TableName].Max()
                    };
                    configs.Add(data);
                }
            }

            // The report is shown even when configs is empty.
            ShowReport(configs);
        }

        private void ShowReport(IEnumerable<QCLotChartReportConfig> configs)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Loading results...", null, false, false, ParentFormState.Unlocked);
            // The using block disposes the report form once its modal dialog closes.
            using (ScannerForm report = ReportFactory.Instance.CreateReport<QCLotChartReportConfig>(configs, ReportTypeEnum.QCLotChartReport, ReportFormat.Html, null, null, null))
            {
                // The splash closes once the report has been created and before it is shown
                // modally.
                SplashHelper.CloseSplash(true);
                DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(report, this);
            }
        }

        /// <summary>
        /// Collapses every group and clears the selection.
        /// </summary>
        private void collapseButton_Click(object sender, EventArgs e)
        {
            gridView2.CollapseAllGroups();
            gridView2.ClearSelection();
        }

        /// <summary>
        /// Maps results to report rows, copying names, statistics and the raw result, flag, run and
        /// date for each.
        /// </summary>
        private IEnumerable<QCReportResultDTO> generateDTOs(IEnumerable<QCResult> results)
        {
            // Only results whose lot type is N are turned into report rows. Null statistics become
            // 0 in the report.
            return results.Where(result => result.QCLot.QcLotType == QCLotType.N).Select(result => new QCReportResultDTO
            {
                TestName = result.Test.ShortName, InstrumentName = result.Instrument.Name, ControlName = result.QCControl.ShortName, LotNumber = result.QCLot.LotNumber, AssignedMean = result.AssignedMean() ?? 0,CalculatedMean = result.CalculatedMean() ?? 0, StandardDeviation = result.StandardDeviation() ?? 0, NTimesSD = result.NTimesSD() ?? 0, MinValue = result.MinValue() ?? 0, MaxValue = result.MaxValue() ?? 0, Unit = result.MeasuringUnit().ShortName, DefaultResult = result.ExpectedResult(), Run = result.Run, ResultDb = result.Result, FlagDb = result.Flag, EntryDate = result.EntryDate
            }).ToList();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            try
            {
                // The resource string supplies the first filter entry, and an .xls entry is
                // appended after it.
                saveFileDialog1.Filter =
                    Resources.ExcelFilesFormat +
                    "| Excel 97-2003 files(*.xls)|*.xls";

                // Any outcome other than Cancel goes ahead with the export.
                if (saveFileDialog1.ShowDialog() != DialogResult.Cancel)
                {
                    // When any rows are selected, only those rows are exported. Otherwise all rows
                    // are exported.
                    gridView2.OptionsPrint.PrintSelectedRowsOnly = gridView2.SelectedRowsCount > 0;
                    string fileName = saveFileDialog1.FileName;
                    // ExportToXlsx is used for whichever file name is chosen. Unbound expression
                    // columns are written as formulas, not as values.
                    XlsxExportOptionsEx xlsxExportOptionsEx = new XlsxExportOptionsEx();
                    xlsxExportOptionsEx.UnboundExpressionExportMode = DevExpress.Export.UnboundExpressionExportMode.AsFormula;
                    try
                    {
                        gridControl2.ExportToXlsx(fileName, xlsxExportOptionsEx);
                    }
                    catch (IOException err)
                    {
                        // A file error is logged and shown to the user. Any other export error is
                        // only logged.
                        LISLogger.WriteErrorLog(err);
                        MessageDialogs.ShowMessage(Resources.OpenFileError, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm);
                    }
                    catch (Exception err)
                    {
                        LISLogger.WriteErrorLog(err);
                    }
                }
            }
            finally
            {
                // The dialog is disposed whether or not the export ran or threw.
                if (saveFileDialog1 != null)
                    saveFileDialog1.Dispose();
            }
        }

        /// <summary>
        /// Designer layout. A split container holds the grid with its expand, collapse, full-screen
        /// and export buttons on the left, and the chart with its full-screen and print buttons on
        /// the right. A range control bound to the chart is docked at the bottom. The grid view is
        /// grouped and sorted by test, instrument, control and lot, and every column is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.rangeControl1 = new DevExpress.XtraEditors.RangeControl();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.resultTextBox = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panelControl11 = new DevExpress.XtraEditors.PanelControl();
            this.collapseButton = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this.exportItem = new DevExpress.XtraEditors.SimpleButton();
            this.fullscreenButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton12 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize) (this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.rangeControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (sideBySideBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.resultTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl11)).BeginInit();
            this.panelControl11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl9)).BeginInit();
            this.panelControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl10)).BeginInit();
            this.panelControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.topPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1186, 4);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.rangeControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 523);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1186, 76);
            this.panelControl1.TabIndex = 1;
            // 
            // rangeControl1
            // 
            this.rangeControl1.Client = this.chartControl1;
            this.rangeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rangeControl1.Location = new System.Drawing.Point(0, 0);
            this.rangeControl1.Name = "rangeControl1";
            this.rangeControl1.Size = new System.Drawing.Size(1186, 76);
            this.rangeControl1.TabIndex = 0;
            this.rangeControl1.Text = "rangeControl1";
            // 
            // chartControl1
            // 
            this.chartControl1.AnimationStartMode = DevExpress.XtraCharts.ChartAnimationMode.OnLoad;
            this.chartControl1.BorderOptions.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.chartControl1.Legend.Name = "Default Legend";
            this.chartControl1.Location = new System.Drawing.Point(0, 5);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            sideBySideBarSeriesView1.RangeControlOptions.ViewType = DevExpress.XtraCharts.RangeControlViewType.Area;
            this.chartControl1.SeriesTemplate.View = sideBySideBarSeriesView1;
            this.chartControl1.Size = new System.Drawing.Size(584, 437);
            this.chartControl1.TabIndex = 2;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 4);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.panelControl7);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.panelControl4);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1186, 494);
            this.splitContainerControl1.SplitterPosition = 590;
            this.splitContainerControl1.TabIndex = 0;
            // 
            // panelControl7
            // 
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.panelControl2);
            this.panelControl7.Controls.Add(this.panelControl9);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl7.Location = new System.Drawing.Point(0, 0);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(590, 494);
            this.panelControl7.TabIndex = 0;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panelControl5);
            this.panelControl2.Controls.Add(this.panelControl11);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(590, 442);
            this.panelControl2.TabIndex = 0;
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.gridControl2);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelControl5.Size = new System.Drawing.Size(548, 442);
            this.panelControl5.TabIndex = 1;
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.Location = new System.Drawing.Point(0, 5);
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
            {this.resultTextBox});
            this.gridControl2.Size = new System.Drawing.Size(548, 437);
            this.gridControl2.TabIndex = 0;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
            {this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.gridView2.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView2.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.gridView2.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView2.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.gridView2.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView2.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gridView2.Appearance.RowSeparator.BorderColor = System.Drawing.Color.White;
            this.gridView2.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView2.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]
            {
                this.gridColumn7, this.gridColumn5, this.gridColumn6, this.gridColumn4, this.gridColumn8, this.gridColumn9, this.gridColumn10, this.gridColumn11, this.gridColumn12, this.gridColumn13, this.gridColumn14
            });
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.GroupCount = 4;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.EnableAppearanceOddRow = true;
            this.gridView2.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsView.ShowIndicator = false;
            this.gridView2.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[]
            {
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn10, DevExpress.Data.ColumnSortOrder.Ascending), new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn11, DevExpress.Data.ColumnSortOrder.Ascending), new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn12, DevExpress.Data.ColumnSortOrder.Ascending),
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn13, DevExpress.Data.ColumnSortOrder.Ascending)
            });
            this.gridView2.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.GridView2_RowStyle);
            // 
            // gridColumn7
            // 
            this.gridColumn7.FieldName = "Id";
            this.gridColumn7.Name = "gridColumn16";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.OptionsColumn.ReadOnly = true;
            this.gridColumn7.Width = 104;
            // 
            // gridColumn5
            // 
            this.gridColumn5.FieldName = "Result";
            this.gridColumn5.Name = "gridColumn17";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.OptionsColumn.ReadOnly = true;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 1;
            this.gridColumn5.Width = 104;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Flag";
            this.gridColumn6.FieldName = "CountOrLot";
            this.gridColumn6.Name = "gridColumn18";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.OptionsColumn.ReadOnly = true;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 2;
            this.gridColumn6.Width = 73;
            // 
            // gridColumn4
            // 
            this.gridColumn4.FieldName = "Remark";
            this.gridColumn4.Name = "gridColumn20";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            this.gridColumn4.Width = 77;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Date";
            this.gridColumn8.FieldName = "EntryDate";
            this.gridColumn8.Name = "gridColumn21";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.OptionsColumn.ReadOnly = true;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 3;
            // 
            // gridColumn9
            // 
            this.gridColumn9.FieldName = "EntryType";
            this.gridColumn9.Name = "gridColumn22";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            this.gridColumn9.OptionsColumn.ReadOnly = true;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 4;
            this.gridColumn9.Width = 99;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "Test";
            this.gridColumn10.FieldName = "Test.Name";
            this.gridColumn10.Name = "gridColumn23";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn10.OptionsColumn.AllowMove = false;
            this.gridColumn10.OptionsColumn.ReadOnly = true;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 2;
            this.gridColumn10.Width = 74;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Instrument";
            this.gridColumn11.FieldName = "Instrument.Name";
            this.gridColumn11.Name = "gridColumn24";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            this.gridColumn11.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn11.OptionsColumn.AllowMove = false;
            this.gridColumn11.OptionsColumn.ReadOnly = true;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 3;
            this.gridColumn11.Width = 78;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Control";
            this.gridColumn12.FieldName = "QCControl.Name";
            this.gridColumn12.Name = "gridColumn25";
            this.gridColumn12.OptionsColumn.AllowEdit = false;
            this.gridColumn12.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn12.OptionsColumn.AllowMove = false;
            this.gridColumn12.OptionsColumn.ReadOnly = true;
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 4;
            this.gridColumn12.Width = 73;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "Lot";
            this.gridColumn13.FieldName = "QCLot.LotNumber";
            this.gridColumn13.Name = "gridColumn26";
            this.gridColumn13.OptionsColumn.AllowEdit = false;
            this.gridColumn13.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn13.OptionsColumn.AllowMove = false;
            this.gridColumn13.OptionsColumn.ReadOnly = true;
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 5;
            this.gridColumn13.Width = 73;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "Run";
            this.gridColumn14.FieldName = "Run";
            this.gridColumn14.Name = "gridColumn27";
            this.gridColumn14.OptionsColumn.AllowEdit = false;
            this.gridColumn14.OptionsColumn.ReadOnly = true;
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 0;
            this.gridColumn14.Width = 104;
            // 
            // resultTextBox
            // 
            this.resultTextBox.AutoHeight = false;
            this.resultTextBox.Name = "repositoryItemTextEdit1";
            // 
            // panelControl11
            // 
            this.panelControl11.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl11.Controls.Add(this.collapseButton);
            this.panelControl11.Controls.Add(this.simpleButton1);
            this.panelControl11.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl11.Location = new System.Drawing.Point(548, 0);
            this.panelControl11.Name = "panelControl11";
            this.panelControl11.Size = new System.Drawing.Size(42, 442);
            this.panelControl11.TabIndex = 0;
            // 
            // collapseButton
            // 
            this.collapseButton.ImageOptions.Image = global::LIS.Properties.Resources.Collapse;
            this.collapseButton.Location = new System.Drawing.Point(8, 413);
            this.collapseButton.Name = "collapseButton";
            this.collapseButton.Size = new System.Drawing.Size(25, 23);
            this.collapseButton.TabIndex = 3;
            this.collapseButton.Click += new System.EventHandler(this.collapseButton_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.ImageOptions.Image = global::LIS.Properties.Resources.Expand;
            this.simpleButton1.Location = new System.Drawing.Point(8, 384);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(25, 23);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // panelControl9
            // 
            this.panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl9.Controls.Add(this.exportItem);
            this.panelControl9.Controls.Add(this.fullscreenButton);
            this.panelControl9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl9.Location = new System.Drawing.Point(0, 442);
            this.panelControl9.Name = "panelControl9";
            this.panelControl9.Size = new System.Drawing.Size(590, 52);
            this.panelControl9.TabIndex = 1;
            // 
            // exportItem
            // 
            this.exportItem.ImageOptions.Image = global::LIS.Properties.Resources.Excel;
            this.exportItem.Location = new System.Drawing.Point(133, 16);
            this.exportItem.Name = "simpleButton3";
            this.exportItem.Size = new System.Drawing.Size(115, 23);
            this.exportItem.TabIndex = 2;
            this.exportItem.Text = "Export";
            this.exportItem.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // fullscreenButton
            // 
            this.fullscreenButton.ImageOptions.Image = global::LIS.Properties.Resources.FullScreen;
            this.fullscreenButton.Location = new System.Drawing.Point(12, 16);
            this.fullscreenButton.Name = "fullscreenButton";
            this.fullscreenButton.Size = new System.Drawing.Size(115, 23);
            this.fullscreenButton.TabIndex = 0;
            this.fullscreenButton.Text = "Full screen";
            this.fullscreenButton.Click += new System.EventHandler(this.fullscreenButton_Click);
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.panelControl6);
            this.panelControl4.Controls.Add(this.panelControl10);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(584, 494);
            this.panelControl4.TabIndex = 1;
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.chartControl1);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(0, 0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelControl6.Size = new System.Drawing.Size(584, 442);
            this.panelControl6.TabIndex = 3;
            // 
            // panelControl10
            // 
            this.panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl10.Controls.Add(this.simpleButton12);
            this.panelControl10.Controls.Add(this.simpleButton2);
            this.panelControl10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl10.Location = new System.Drawing.Point(0, 442);
            this.panelControl10.Name = "panelControl10";
            this.panelControl10.Size = new System.Drawing.Size(584, 52);
            this.panelControl10.TabIndex = 0;
            // 
            // simpleButton12
            // 
            this.simpleButton12.ImageOptions.Image = global::LIS.Properties.Resources.print_oclimg16;
            this.simpleButton12.Location = new System.Drawing.Point(136, 16);
            this.simpleButton12.Name = "simpleButton12";
            this.simpleButton12.Size = new System.Drawing.Size(115, 23);
            this.simpleButton12.TabIndex = 3;
            this.simpleButton12.Text = "Print";
            this.simpleButton12.Click += new System.EventHandler(this.simpleButton12_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.ImageOptions.Image = global::LIS.Properties.Resources.FullScreen;
            this.simpleButton2.Location = new System.Drawing.Point(15, 16);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(115, 23);
            this.simpleButton2.TabIndex = 2;
            this.simpleButton2.Text = "Full screen";
            this.simpleButton2.Click += new System.EventHandler(this.chartFullscreenButton_Click);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.topPanel.Location = new System.Drawing.Point(0, 498);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(1186, 25);
            this.topPanel.TabIndex = 1;
            // 
            // QcLotChartForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1186, 599);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.panelControl1);
            this.Name = "QcLotChartForm";
            this.Text = "Quality Control";
            this.Load += new System.EventHandler(this.EnableMultiSelect);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.splitContainerControl1, 0);
            ((System.ComponentModel.ISupportInitialize) (this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.rangeControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (sideBySideBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.chartControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.resultTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl11)).EndInit();
            this.panelControl11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl10)).EndInit();
            this.panelControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.topPanel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
