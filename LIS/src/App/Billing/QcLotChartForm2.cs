/*
 * Loads the QC results for a list of result IDs, shows them in a grouped grid and plots the
 * selected results as line charts against the control limits of their lot. CreateAsync is the only
 * path that builds the form: it fetches the results on a worker thread, binds the grid and hooks
 * the grid and chart handlers before it returns, and the Load handler then selects the first row
 * and builds the charts. Each selection change runs GenerateCharts, which sorts the selected rows
 * into key groups or lot groups and passes each group through AddQCResultToTable to GenerateChart.
 * GenerateChart binds the single chart control and also caches a cloned diagram, the table and its
 * Y range, and the Print/Preview button turns these into one report entry per chart.
 * Double-clicking a row charts its group directly, and the grid can be exported to an Excel
 * workbook.
 */
namespace App.Billing
{
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.Utils.Win;
    using DevExpress.XtraCharts;
    using DevExpress.XtraCharts.Printing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Container;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.QC;
    using MIVITIX.Core.BusinessLogic.Services.QC;
    using MIVITIX.Core.BusinessLogic.Utils.Comparer;
    using MIVITIX.Core.DataTransferObjects.QC.QCResult;
    using MIVITIX.Core.DataTransferObjects.Reports;
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.Domain.Data.Entities.QC;
    using MIVITIX.Core.Shared.Utils;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.ExpressBasicForm;
    using MIVITIX.LIS.Logging.NLog;
    using MIVITIX.LIS.Reports.Express.ReportConfig;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <remarks />
    internal class QcLotChartForm2 : ScannerForm
    {
        /// <summary>
        /// Result IDs passed to CreateAsync; only GetQCResultData reads them.
        /// </summary>
        private readonly IList<int> _qcResultIdList;
        /// <summary>
        /// Created from the global provider service in the constructor and disposed in Dispose.
        /// </summary>
        private readonly IQCResultServices _qcResultServices;

        /// <summary>
        /// The Y range chosen by the most recent GenerateChart call. Each call overwrites both
        /// values. The per-table ranges used for printing are kept in _dictionaryMin and
        /// _dictionaryMax instead.
        /// </summary>
        private float minMinimum;
        private float maxMaximum;

        /// <summary>
        /// Every loaded result, set once by GetGraphData. It is the grid's data source. Every
        /// chart, double-click and print path also uses it to look up a row's full DTO by Id.
        /// </summary>
        private List<QCAnalyticResultDTO> qcAnalyticResults;
        /// <summary>
        /// One cloned XYDiagram per chart built since the last rebuild. It is stored as object, so
        /// the print handler casts each entry back with as.
        /// </summary>
        private readonly List<object> _charts;
        /// <summary>
        /// The table behind each entry of _charts, kept at the same index.
        /// </summary>
        private readonly List<DataTable> _stringLayouts;
        /// <summary>
        /// Both dictionaries are keyed by DataTable name and hold one value per GenerateChart call
        /// with that name.
        /// </summary>
        private readonly Dictionary<string, List<float>> _dictionaryMin;
        private readonly Dictionary<string, List<float>> _dictionaryMax;

        private System.ComponentModel.IContainer components;
        private PanelControl _chartControlPanel;
        private SplitContainerControl _splitContainerControl;
        private PanelControl _tableContainerPanelControl;
        private PanelControl _tableViewPanelControl;
        private PanelControl _emptyPanelControl;
        private PanelControl _graphContainerPanelControl;
        private PanelControl _emptyPanelControl1;
        private PanelControl _emptyPanelControl2;
        private PanelControl _gridAndButtonContainerControl;
        private PanelControl _tableViewTablePanelControl;
        private PanelControl topPanel;
        private GridControl _qcResultGridControl;
        private GridView _qcResultGridView;
        private GridColumn _testNameGridColumn;
        private GridColumn _instrumentNickNameGridColumn;
        private GridColumn _controlNameGridColumn;
        private GridColumn _lotNumberGridColumn;
        private GridColumn _entryDateGridColumn;
        private GridColumn _statusEntryGridColumn;
        private GridColumn _runGridColumn;
        private GridColumn _resultGridColumn;
        /// <summary>
        /// Grouping columns by FieldName: _runGridColumn reads Instrument, _resultGridColumn reads
        /// AssignedMean, _controlGridColumnGroup reads ControlName and _lotNumberGridColumnGroup
        /// reads LotNumber. InitializeComponent sorts by these four in that order with GroupCount
        /// 4, so the grid groups by them. GenerateCharts reads the same four columns to key the
        /// rows.
        /// </summary>
        private GridColumn _controlGridColumnGroup;
        private GridColumn _lotNumberGridColumnGroup;
        private GridColumn _entryDateGridColumnTable;
        private RepositoryItemTextEdit _repositoryItemTextEdit;
        private ChartControl _chartControl;
        private RangeControl rangeControl1;
        private SimpleButton _printTableButton;
        private SimpleButton _printChartButton;
        private SimpleButton _previewChartButton;
        private SimpleButton _collapseButton;
        private SimpleButton _expandButton;
        private SimpleButton exportItem;

        /// <summary>
        /// Private, so callers go through CreateAsync, which loads the data before handing the form
        /// out. InitializeComponent runs first because the later steps and GetGraphData use the
        /// designer controls.
        /// </summary>
        private QcLotChartForm2(IList<int> qcResultIdList)
        {
            InitializeComponent();
            // The service instance belongs to this form and is disposed with it.
            this._qcResultServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCResultServices>();
            this._qcResultIdList = qcResultIdList;
            _charts = new List<object>();
            _stringLayouts = new List<DataTable>();
            _dictionaryMin = new Dictionary<string, List<float>>();
            _dictionaryMax = new Dictionary<string, List<float>>();
        }

        /// <summary>
        /// The returned task completes with the form only after the results are loaded and the grid
        /// is bound, so the caller can show the form at once.
        /// </summary>
        public static Task<QcLotChartForm2> CreateAsync(IList<int> qcResultIdList)
        {
            var graphQcForm = new QcLotChartForm2(qcResultIdList);
            return graphQcForm.InitializeFormAsync();
        }

        /// <summary>
        /// GraphQcForm_Load is attached after the designer's EnableMultiSelect handler. Load
        /// handlers run in subscription order, so multi-select is already on when the first row is
        /// selected.
        /// </summary>
        private async Task<QcLotChartForm2> InitializeFormAsync()
        {
            await this.GetGraphData();

            this.Load += this.GraphQcForm_Load;

            return this;
        }

        private async Task GetGraphData()
        {
            // Task.Run puts the service call on a thread-pool thread, so a caller on the UI thread
            // is not blocked while the results load.
            var qcResults = await Task.Run(() => this.GetQCResultData());
            this.qcAnalyticResults = qcResults;

            // The data is bound before SelectionChanged is hooked, so binding does not build
            // charts. The first build comes from the Load handler.
            this._qcResultGridControl.DataSource = this.qcAnalyticResults;
            this._qcResultGridControl.Load += _qcResultGridControl_Load;
            this._chartControl.CustomDrawCrosshair += _chartControl_CustomDrawCrosshair;
            this._qcResultGridView.SelectionChanged += _qcResultGridView_SelectionChanged;
        }

        private List<QCAnalyticResultDTO> GetQCResultData()
        {
            // ToList turns the service result into a list that the form keeps and searches by Id.
            return this._qcResultServices.GetQCResultById(this._qcResultIdList).ToList();
        }

        /// <summary>
        /// Builds the horizontal limit lines for one result's lot. A result with no lot gets no
        /// lines. Without SD the lines are the fixed minimum, assigned mean and maximum. With SD it
        /// is one line per whole SD step around the mean.
        /// </summary>
        private IEnumerable<ConstantLine> CreateLines(QCAnalyticResultDTO result)
        {
            if (result.QcLotDto == null)
            {
                return Enumerable.Empty<ConstantLine>().ToList();
            }

            var lines = new List<ConstantLine>();
            // These AxisValue assignments take the nullable MinValue, AssignedMean and MaxValue as
            // they are. A null value leaves its line without a value, and GenerateChart skips such
            // lines.
            if (!result.IsRangeCalculatedWithSD)
            {
                var minimumLine = new ConstantLine("Minimum") { AxisValue = result.MinValue, Visible = true, ShowInLegend = false };
                minimumLine.Title.Alignment = ConstantLineTitleAlignment.Far;
                minimumLine.ShowBehind = false;
                minimumLine.Color = Color.Red;
                minimumLine.LineStyle.DashStyle = DashStyle.Solid;
                minimumLine.LineStyle.Thickness = 2;

                lines.Add(minimumLine);

                var meanLine = new ConstantLine("Mean");
                meanLine.AxisValue = result.AssignedMean;
                meanLine.Visible = true;
                meanLine.ShowInLegend = false;
                meanLine.Title.Alignment = ConstantLineTitleAlignment.Far;
                meanLine.ShowBehind = false;
                meanLine.Color = Color.Black;
                meanLine.LineStyle.DashStyle = DashStyle.Solid;
                meanLine.LineStyle.Thickness = 2;

                lines.Add(meanLine);

                var maximumLine = new ConstantLine("Maximum") { AxisValue = result.MaxValue, Visible = true, ShowInLegend = false };
                maximumLine.Title.Alignment = ConstantLineTitleAlignment.Far;
                maximumLine.ShowBehind = false;
                maximumLine.Color = Color.Red;
                maximumLine.LineStyle.DashStyle = DashStyle.Solid;
                maximumLine.LineStyle.Thickness = 2;

                lines.Add(maximumLine);

                return lines;
            }

            // The SD branch draws two steps past the limit on each side, so points a little
            // outside the limit still fall inside the plotted range. For example, NTimesSD = 3
            // gives lines from -5SD to +5SD, 11 in all. When NTimesSD is null, 8 is used, which
            // gives -10SD to +10SD.
            var nTimesSd = result.NTimesSD ?? 8;
            // The loop runs from -nTimesSd to +nTimesSd inclusive, so it makes 2 * nTimesSd + 1
            // lines. For example, NTimesSD = 2 becomes 4 here and gives 9 lines.
            nTimesSd += 2;

            for (int i = -nTimesSd; i <= nTimesSd; i++)
            {
                // The name is i followed by SD, for example -2SD; the 0 line is renamed Mean
                // below.
                var constantLine = new ConstantLine(string.Format("{0}SD", i));
                // Each line sits at mean + i * SD. With mean 5.0, SD 0.2 and i = -3, the line is
                // at 4.4. If either value is null, the line falls back to 0.
                constantLine.AxisValue = (result.AssignedMean + (i * result.StandardDeviation)).GetValueOrDefault();
                constantLine.Visible = true;
                constantLine.ShowInLegend = false;

                constantLine.Title.Alignment = ConstantLineTitleAlignment.Far;
                constantLine.ShowBehind = false;

                // The comparisons below use the nullable NTimesSD. When it is null, every such
                // comparison is false, so only the 0 line gets a style and all other lines keep
                // the chart default.
                if (i == 0)
                {
                    constantLine.Name = "Mean";
                    constantLine.Color = Color.Black;
                    constantLine.LineStyle.DashStyle = DashStyle.Solid;
                    constantLine.LineStyle.Thickness = 2;
                }
                else if (i < 0)
                {
                    // Lines inside the limit are thin dashed black, and the line at the limit
                    // itself is thick red. Lines beyond the limit keep the chart's default style.
                    if (i > -result.NTimesSD)
                    {
                        // For NTimesSD = 3, -2SD and -1SD take this dashed style and -3SD becomes
                        // the red limit. -4SD and -5SD match neither test.
                        constantLine.Color = Color.Black;
                        constantLine.LineStyle.DashStyle = DashStyle.Dash;
                        constantLine.LineStyle.Thickness = 1;
                    }
                    else if (i == -result.NTimesSD)
                    {
                        constantLine.Color = Color.Red;
                        constantLine.LineStyle.DashStyle = DashStyle.Solid;
                        constantLine.LineStyle.Thickness = 2;
                    }
                }
                else
                {
                    if (i < result.NTimesSD)
                    {
                        // Mirror of the negative side: for NTimesSD = 3, 1SD and 2SD are dashed,
                        // 3SD is red, and 4SD and 5SD keep the default style.
                        constantLine.Color = Color.Black;
                        constantLine.LineStyle.DashStyle = DashStyle.Dash;
                        constantLine.LineStyle.Thickness = 1;
                    }
                    else if (i == result.NTimesSD)
                    {
                        constantLine.Color = Color.Red;
                        constantLine.LineStyle.DashStyle = DashStyle.Solid;
                        constantLine.LineStyle.Thickness = 2;
                    }
                }

                lines.Add(constantLine);
            }
            return lines;
        }

        /// <summary>
        /// Binds one result table to the chart and sets the Y range, the limit lines and the caches
        /// used for printing. The first row's Id picks the result whose lot supplies the lines, so
        /// every row in the table is expected to share that lot.
        /// </summary>
        private void GenerateChart(DataTable newTable, float minimum, float maximum, string testName)
        {

            // An empty table leaves the chart as it was and adds nothing to the print caches.
            if (newTable.Rows.Count == 0)
            {
                return;
            }

            // Both table builders store Id in an int column, so this unboxing cast matches. Single
            // throws unless exactly one loaded result has that Id.
            var testId = (int)newTable.Rows[0]["Id"];
            var result = this.qcAnalyticResults.Single(x => x.Id == testId);
            // The seeds are the smallest and largest plotted results. Each line value is added
            // next, so the Y range always covers both the data and every limit line. For example,
            // results 4.8 to 5.6 with lines from 4.0 to 6.0 give a range of 4.0 to 6.0.
            var listMinMaxValues = new List<float> { minimum, maximum };

            // Binding the table makes the chart generate its series from SeriesTemplate, using the
            // data members set below.
            this._chartControl.DataSource = newTable;

            // Titles are cleared first so that repeated calls leave only one title.
            this._chartControl.Titles.Clear();
            var chartTitle = new ChartTitle
            {
                Text = testName,
                Alignment = StringAlignment.Center,
                Dock = ChartTitleDockStyle.Top,
                WordWrap = true,
                Font = new Font("Tahoma", 8, FontStyle.Bold),
                MaxLineCount = 1

            };

            this._chartControl.Titles.Add(chartTitle);
            // One series is generated for each distinct value in the table's Instrument column,
            // with X taken from EntryDate and Y from Result.
            this._chartControl.SeriesDataMember = "Instrument";
            this._chartControl.SeriesTemplate.ArgumentDataMember = "EntryDate";
            this._chartControl.SeriesTemplate.ValueDataMembers.AddRange(new string[] { "Result" });
            // Replaces the bar view set by InitializeComponent with a line view that shows a
            // marker at each point.
            this._chartControl.SeriesTemplate.View = new LineSeriesView();
            ((LineSeriesView)this._chartControl.SeriesTemplate.View).MarkerVisibility = DefaultBoolean.True;
            this._chartControl.SeriesNameTemplate.BeginText = "Instrument: ";
            // The lines below expect the chart's diagram to be an XYDiagram.
            var diagram = this._chartControl.Diagram as XYDiagram;
            // Crowded date labels may be rotated, staggered or hidden instead of overlapping.
            diagram.AxisX.Label.ResolveOverlappingOptions.AllowRotate = true;
            diagram.AxisX.Label.ResolveOverlappingOptions.AllowStagger = true;
            diagram.AxisX.Label.ResolveOverlappingOptions.AllowHide = true;

            // Dates are placed on a day scale with no aggregation, so entries on the same day are
            // not combined into one value.
            diagram.AxisX.DateTimeScaleOptions.MeasureUnit = DateTimeMeasureUnit.Day;
            diagram.AxisX.DateTimeScaleOptions.AggregateFunction = AggregateFunction.None;

            // Scrolling on both axes and zooming on Y let the user move within the fixed whole
            // range set at the end.
            diagram.EnableAxisXScrolling = true;
            diagram.EnableAxisYScrolling = true;
            diagram.EnableAxisYZooming = true;
            diagram.AxisY.VisualRange.Auto = true;
            diagram.AxisY.VisualRange.AutoSideMargins = true;
            // Zero is not forced into the range, so results far from 0 are not squeezed into a
            // thin band.
            diagram.AxisY.WholeRange.AlwaysShowZeroLevel = false;

            diagram.AxisX.Title.Visibility = DefaultBoolean.True;
            diagram.AxisY.Title.Visibility = DefaultBoolean.True;

            diagram.AxisX.Title.Alignment = StringAlignment.Center;
            diagram.AxisY.Title.Text = "Result";
            diagram.AxisY.Title.Alignment = StringAlignment.Center;
            diagram.AxisX.Title.Text = "Date";
            diagram.AxisX.Title.Font = new Font("Tahoma", 8, FontStyle.Bold);
            diagram.AxisY.Title.Font = new Font("Tahoma", 8, FontStyle.Bold);

            var legend = this._chartControl.Legend;
            // The legend is hidden; the settings below only take effect if it is shown again.
            legend.Visibility = DefaultBoolean.False;
            legend.Margins.All = 8;
            legend.AlignmentHorizontal = LegendAlignmentHorizontal.Center;
            legend.AlignmentVertical = LegendAlignmentVertical.BottomOutside;
            legend.Direction = LegendDirection.LeftToRight;
            legend.EquallySpacedItems = true;
            legend.MaxHorizontalPercentage = 50;
            legend.MaxVerticalPercentage = 50;

            // An extra Y axis with no labels or tick marks, used only to show the blue Lot title.
            // The collection is cleared before it is added, so repeated calls leave a single such
            // axis.
            var secondDiagramAxis = new SecondaryAxisY("secondDiagramAxis");
            secondDiagramAxis.Title.Text = "Lot";
            secondDiagramAxis.Title.Font = new Font("Tahoma", 8, FontStyle.Bold);
            secondDiagramAxis.Title.Visibility = DefaultBoolean.True;
            secondDiagramAxis.Title.TextColor = Color.Blue;
            secondDiagramAxis.Label.Visible = false;
            secondDiagramAxis.Tickmarks.MinorVisible = false;
            secondDiagramAxis.Tickmarks.Visible = false;

            diagram.SecondaryAxesY.Clear();
            diagram.SecondaryAxesY.Add(secondDiagramAxis);

            var lines = CreateLines(result);

            // Lines from the previous chart are removed before this result's lines are added.
            diagram.AxisY.ConstantLines.Clear();
            foreach (var line in lines)
            {
                // A line with no value, such as a missing minimum in the non-SD branch, is neither
                // drawn nor counted in the range.
                if (line.AxisValue == null)
                {
                    continue;
                }

                listMinMaxValues.Add((float)line.AxisValue);
                var index = diagram.AxisY.ConstantLines.Add(line);
            }

            // Min and Max never see an empty list, because the two seeds are always present.
            minMinimum = listMinMaxValues.Min();
            maxMaximum = listMinMaxValues.Max();

            // Fixing the whole range keeps every limit line inside the plot even where no result
            // comes near it.
            diagram.AxisY.WholeRange.SetMinMaxValues(minMinimum, maxMaximum);

            // Each entry in _charts has a matching entry at the same index in _stringLayouts. The
            // print handler walks the two lists together, so they must always be added to and
            // cleared together.
            this._charts.Add(diagram.Clone());
            this._stringLayouts.Add(newTable);

            // The dictionaries are keyed by table name. Repeat calls for the same name add to the
            // lists, and printing then uses the lowest minimum and the highest maximum among them.
            if (_dictionaryMin.ContainsKey(newTable.TableName))
            {
                if (_dictionaryMax.ContainsKey(newTable.TableName))
                {
                    _dictionaryMin[newTable.TableName].Add(minMinimum);
                    _dictionaryMax[newTable.TableName].Add(maxMaximum);
                }
            }
            else
            {
                _dictionaryMin.Add(newTable.TableName, new List<float> { minMinimum });
                _dictionaryMax.Add(newTable.TableName, new List<float> { maxMaximum });
            }

        }

        /// <summary>
        /// Adds a placeholder line series named "QCEntries" only when none exists, so calling this
        /// again does not add a duplicate.
        /// </summary>
        private void AddEmptySeries()
        {
            // The Series indexer returns null when no series has that name, and that is how an
            // existing placeholder is detected.
            var series1 = this._chartControl.Series["QCEntries"];
            if (series1 != null)
                return;

            series1 = new Series("QCEntries", DevExpress.XtraCharts.ViewType.Line)
            {
                ShowInLegend = false

            };

            this._chartControl.Series.Add(series1);
        }

        /// <summary>
        /// Resets the chart to an empty state, with an X range of 0 to 20, no secondary axes and no
        /// limit lines. It is used when the selection spans more than one chart, since this control
        /// can show only one.
        /// </summary>
        private void GenerateBlankChart()
        {
            this._chartControl.Series.Clear();
            // Series.Clear removes every series, so the placeholder is added again afterwards.
            AddEmptySeries();

            var diagram = this._chartControl.Diagram as XYDiagram;
            if (diagram == null)
            {
                return;
            }
            // A fixed 0 to 20 X range gives the empty chart a plain axis.
            diagram.AxisX.WholeRange.MinValue = 0;
            diagram.AxisX.WholeRange.MaxValue = 20;

            diagram.SecondaryAxesY.Clear();

            diagram.SecondaryAxesY.Clear();

            // The last chart's limit lines are removed, so no lot limits show on the blank chart.
            diagram.AxisY.ConstantLines.Clear();
        }

        /// <summary>
        /// Collects the given grid rows into a new DataTable and charts it. The table name is
        /// "newTable" plus the group key, and GenerateChart uses that name to key the min/max
        /// caches. Group rows and invalid handles are skipped.
        /// </summary>
        private void AddQCResultToTable(IEnumerable<int> selectedRows, QCAnalyticResultDTO firstQcResult, QCResultDTOComparer comparer, float minimum, float maximum, bool shouldChangeFirst, string gridFilter)
        {
            var table = new DataTable("newTable" + gridFilter);
            var columns = table.Columns;
            // Column names come from the QCResult property names through
            // TypeUtils.GetPropertyName. The Result column is typed float rather than string
            // because it holds the parsed value.
            var idColumn = columns.Add(TypeUtils.GetPropertyName<QCResult, int>(x => x.Id), typeof(int));
            var testColumn = columns.Add(TypeUtils.GetPropertyName<QCResult, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test>(x => x.Test), typeof(string));
            var entryColumn = columns.Add(TypeUtils.GetPropertyName<QCResult, DateTime>(x => x.EntryDate), typeof(DateTime));
            var runColumn = columns.Add(TypeUtils.GetPropertyName<QCResult, int>(x => x.Run), typeof(int));
            var resultColumn = columns.Add(TypeUtils.GetPropertyName<QCResult, string>(x => x.Result), typeof(float));
            var flagColumn = columns.Add(TypeUtils.GetPropertyName<QCResult, MIVITIX.Core.Shared.Enums.ResultFlagAlpha>(x => x.Flag), typeof(string));
            // The rows are copied into a list once so they can be indexed in the loop.
            var rows = selectedRows.ToList();
            for (var i = 0; i < rows.Count(); i++)
            {
                // Invalid handles and group rows carry no result, so they are skipped without
                // ending the table.
                if (!this._qcResultGridView.IsValidRowHandle(rows[i]))
                    continue;

                if (this._qcResultGridView.IsGroupRow(rows[i]))
                    continue;

                // The Id is read from the grid as text and parsed to find the full DTO in
                // qcAnalyticResults.
                var idStr = this._qcResultGridView.GetRowCellValue(rows[i], nameof(QCResult.Id))?.ToString();

                // First throws when no loaded result has this Id, and int.Parse throws when the
                // text is not a number.
                var secondQcResult = this.qcAnalyticResults.First(x => x.Id == int.Parse(idStr));
                // With shouldChangeFirst set, the first usable row becomes the reference that
                // every later row is compared against.
                if (shouldChangeFirst)
                {
                    firstQcResult = secondQcResult;
                    shouldChangeFirst = false;
                }

                // All rows in one chart must match under QCResultDTOComparer. On the first
                // mismatch, the chart control shows an error and nothing is charted for this
                // table.
                var comparerResult = comparer.Compare(firstQcResult, secondQcResult);
                if (comparerResult != 0)
                {
                    SetFieldError(this._chartControl, ReviewStage.Submitted, "", ErrorIconAlignment.TopRight);
                    return;
                }

                var testAbbreviatedName = secondQcResult.TestAbbreviatedName;
                var entryDate = secondQcResult.EntryDate;
                var run = secondQcResult.Run;
                var resultStr = secondQcResult.Result;
                var flag = secondQcResult.ResultFlag;
                // The Result column is a float. A result that is not numeric stops the whole table
                // with the same error rather than charting a partial set.
                if (!float.TryParse(resultStr, out var resultFloat))
                {
                    SetFieldError(this._chartControl, ReviewStage.Submitted, "", ErrorIconAlignment.TopRight);
                    return;
                }

                // minimum and maximum are passed by value, so each table starts from the caller's
                // seeds and does not see other tables' values.
                minimum = resultFloat < minimum ? resultFloat : minimum;
                maximum = resultFloat > maximum ? resultFloat : maximum;
                // Values are given in column order: Id, test, entry date, run, result and flag.
                // The DataTable converts the Id text to the int column type.
                var newRow = table.Rows.Add(idStr, testAbbreviatedName, entryDate, run, resultFloat, flag);
            }

            // The title joins the test, instrument, control and lot number of the reference
            // result, each followed by a space.
            GenerateChart(table, minimum, maximum, firstQcResult.TestName + " " + firstQcResult.InstrumentName + " " + firstQcResult.ControlName + " " + firstQcResult.QcLotDto.LotNumber + " ");
        }

        /// <summary>
        /// The splash screen stays up while the report form is built and is closed before the
        /// dialog opens, so it does not sit on top of the modal report.
        /// </summary>
        private void CreateCharts(IEnumerable<QCLotChartReportConfig> qcLotCharts)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Loading...", null, false, false, ParentFormState.Locked);
            // The report factory builds an Express QCGraph report from the configs. The using
            // block disposes the report form once its dialog closes.
            using (var chartsForm = ReportFactory.Instance.CreateReport<QCLotChartReportConfig>(qcLotCharts, MIVITIX.Core.Shared.Enums.ReportTypeEnum.QCGraph, MIVITIX.Core.Shared.Enums.ReportFormat.Express, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(chartsForm, this);
            }
        }

        /// <summary>
        /// Only results whose lot type is Routine go into the report. Missing numeric values become
        /// 0.
        /// </summary>
        private IEnumerable<QCReportResultDTO> ToReportResults(IEnumerable<QCAnalyticResultDTO> qcResults)
        {
            // QcLotDto is read for every result, so each result passed here is expected to have a
            // lot.
            return qcResults
                .Where(x => x.QcLotDto.QCLotType == MIVITIX.Core.Shared.Enums.QCLotType.Routine)
                .Select(x => new QCReportResultDTO
                {
                    TestName = x.TestName,
                    InstrumentName = x.InstrumentName,
                    ControlName = x.ControlName,
                    LotNumber = x.QcLotDto.LotNumber,
                    AssignedMean = x.AssignedMean.GetValueOrDefault(),
                    CalculatedMean = x.CalculatedMean.GetValueOrDefault(),
                    StandardDeviation = x.StandardDeviation.GetValueOrDefault(),
                    NTimesSD = x.NTimesSD.GetValueOrDefault(),
                    MinValue = x.MinValue.GetValueOrDefault(),
                    MaxValue = x.MaxValue.GetValueOrDefault(),
                    Unit = x.MeasuringUnitName,
                    DefaultResult = x.ExpectedResult,
                    Run = x.Run,
                    ResultDb = x.Result,
                    FlagDb = x.Flag,
                    EntryDate = x.EntryDate
                })
                .ToList();
        }

        /// <summary>
        /// The groups must be expanded and the grid initialized before row handle 0 can be
        /// selected. The charts are then built from that selection.
        /// </summary>
        private void GraphQcForm_Load(object sender, EventArgs e)
        {
            // With no row selected yet, the expand handler expands every group rather than only
            // the selected ones.
            this._expandButton_Click(null, EventArgs.Empty);
            this._qcResultGridControl.ForceInitialize();
            // Row handle 0 is a data row, because group rows have negative handles. The explicit
            // GenerateCharts call below then builds the charts from this selection.
            this._qcResultGridView.SelectRow(0);
            this._qcResultGridView.FocusedRowHandle = 0;
            this.GenerateCharts(null, EventArgs.Empty);
        }

        /// <summary>
        /// A selected data row whose parent group is also selected is drawn lighter than a row
        /// selected on its own. This lets the user see which rows came in with a group.
        /// </summary>
        private void _qcResultGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            var view = sender as GridView;
            if (view != null && view.IsRowSelected(e.RowHandle))
            {
                var parentRowHandle = view.GetParentRowHandle(e.RowHandle);
                var isInSelectedGroup = !view.IsGroupRow(e.RowHandle)
                    && view.IsGroupRow(parentRowHandle)
                    && view.IsRowSelected(parentRowHandle);

                // A row selected together with its group gets light sky blue, and a row selected
                // on its own gets a darker blue. Both use white text.
                e.Appearance.BackColor = isInSelectedGroup ? Color.LightSkyBlue : Color.FromArgb(1, 129, 196);
                e.Appearance.ForeColor = Color.White;
                // HighPriority lets these colors take precedence over the even and odd row
                // appearances enabled in the designer.
                e.HighPriority = true;
                return;
            }

            if (this._qcResultGridView.IsGroupRow(e.RowHandle))
            {
                e.Appearance.ForeColor = Color.Black;
            }
            // Unselected rows get white at alpha 150, so they are partly see-through. Group rows
            // also get black text.
            e.Appearance.BackColor = Color.FromArgb(150, Color.White);
        }

        /// <summary>
        /// InitializeComponent wires this to Load, so multi-row selection is on from the first
        /// display.
        /// </summary>
        private void EnableMultiSelect(object sender, EventArgs e)
        {
            this._qcResultGridView.OptionsSelection.MultiSelect = true;
        }

        /// <summary>
        /// Builds one chart per group of the current selection. A data row's group is the
        /// combination of lot, control, assigned mean and instrument, which are the grid's four
        /// grouping columns.
        /// </summary>
        private void GenerateCharts(object sender, EventArgs e)
        {
            // The cached charts, tables and limits are cleared before the rebuild, so printing
            // reflects only the current selection.
            this._charts.Clear();
            this._stringLayouts.Clear();
            this._dictionaryMin.Clear();
            this._dictionaryMax.Clear();
            // Stays false unless more than one chart is built in this pass.
            var shouldClearChart = false;
            // GetSelectedRows returns group rows as well as data rows; group rows have negative
            // handles.
            var selectedRows = this._qcResultGridView.GetSelectedRows().ToList();
            // groupKeys lists lot group handles in the order they are first seen, and filterKeys
            // lists data-row keys the same way. Together they set the order in which charts are
            // built and cached.
            var groupKeys = new List<int>();
            var filterKeys = new List<string>();
            // With nothing selected, the caches stay empty and the chart keeps what it showed.
            if (selectedRows.Count == 0)
            {
                return;
            }

            // A selected group row counts as a lot group when its display text contains "Lot".
            // Each such group is charted from all of its child rows.
            var lotGroupRows = selectedRows
                .Where(x => this._qcResultGridView.IsGroupRow(x))
                .Where(x => this._qcResultGridView.GetGroupRowDisplayText(x).Contains("Lot"))
                .ToList();
            // These four lists take values from every selected group row. selectedGroupValues
            // holds each group row's own value, and the other three read the ControlName,
            // AssignedMean and Instrument group values through the named columns. A data row
            // counts as inside a selected group only when its lot, control, mean and instrument
            // are all found in them.
            var selectedGroupValues = selectedRows
                .Where(x => this._qcResultGridView.IsGroupRow(x))
                .Select(x => this._qcResultGridView.GetGroupRowValue(x))
                .ToList();
            var selectedControls = selectedRows
                .Where(x => this._qcResultGridView.IsGroupRow(x))
                .Select(x => this._qcResultGridView.GetGroupRowValue(x, this._controlGridColumnGroup))
                .ToList();
            var selectedMeans = selectedRows
                .Where(x => this._qcResultGridView.IsGroupRow(x))
                .Select(x => this._qcResultGridView.GetGroupRowValue(x, this._resultGridColumn))
                .ToList();
            var selectedInstruments = selectedRows
                .Where(x => this._qcResultGridView.IsGroupRow(x))
                .Select(x => this._qcResultGridView.GetGroupRowValue(x, this._runGridColumn))
                .ToList();

            // When groups and lot groups are both selected, a data row that lies in a selected
            // group is unselected. The method then returns; unselecting raises SelectionChanged
            // again, which rebuilds the charts.
            if (selectedGroupValues.Any() && lotGroupRows.Any())
            {
                for (var i = 0; i < selectedRows.Count(); i++)
                {
                    if (!this._qcResultGridView.IsDataRow(selectedRows[i]))
                        continue;

                    var lot = this._qcResultGridView.GetGroupRowValue(selectedRows[i], this._lotNumberGridColumnGroup).ToString();
                    var control = this._qcResultGridView.GetGroupRowValue(selectedRows[i], this._controlGridColumnGroup).ToString();
                    var mean = this._qcResultGridView.GetGroupRowValue(selectedRows[i], this._resultGridColumn).ToString();
                    var instrument = this._qcResultGridView.GetGroupRowValue(selectedRows[i], this._runGridColumn).ToString();

                    if (selectedGroupValues.Contains(lot) && selectedControls.Contains(control) && selectedMeans.Contains(mean) && selectedInstruments.Contains(instrument))
                    {
                        // Only the first matching row is unselected per pass. Each resulting
                        // SelectionChanged repeats the check until no such row is left.
                        this._qcResultGridView.UnselectRow(selectedRows[i]);
                        return;
                    }
                }
            }

            // Row handles of 0 or more are data rows. With no data rows and no lot groups
            // selected, there is nothing to chart.
            if (!selectedRows.Any(x => x >= 0) && !lotGroupRows.Any())
            {
                return;
            }

            // Maps each selected lot group's handle to the handles of its child rows.
            var lotGroupChildRows = new Dictionary<int, List<int>>();
            if (lotGroupRows.Any() || groupKeys.Count() > 1)
            {
                for (var i = 0; i < lotGroupRows.Count(); i++)
                {
                    // With the designer's grouping, lot is the innermost level, so the children of
                    // a lot group are its data rows.
                    for (var j = 0; j < this._qcResultGridView.GetChildRowCount(lotGroupRows[i]); j++)
                    {
                        var groupRow = lotGroupRows[i];
                        if (lotGroupChildRows.ContainsKey(groupRow))
                        {
                            lotGroupChildRows[groupRow].Add(this._qcResultGridView.GetChildRowHandle(lotGroupRows[i], j));
                        }
                        else
                        {
                            // A group with no children never gets an entry here, so it produces no
                            // chart.
                            groupKeys.Add(groupRow);
                            lotGroupChildRows.Add(groupRow, new List<int> { this._qcResultGridView.GetChildRowHandle(lotGroupRows[i], j) });
                        }
                    }
                }
            }

            // Maps each combined key to the handles of the selected data rows that share it.
            var filteredRows = new Dictionary<string, List<int>>();
            for (var i = 0; i < selectedRows.Count(); i++)
            {
                if (!this._qcResultGridView.IsDataRow(selectedRows[i]))
                    continue;

                string lot, control, mean, instrument;
                // With no grouping, the four key values come from the row's cells. Otherwise they
                // are read as group values.
                if (this._qcResultGridView.GroupCount <= 0)
                {
                    lot = this._qcResultGridView.GetRowCellValue(selectedRows[i], this._lotNumberGridColumnGroup).ToString();
                    control = this._qcResultGridView.GetRowCellValue(selectedRows[i], this._controlGridColumnGroup).ToString();
                    mean = this._qcResultGridView.GetRowCellValue(selectedRows[i], this._resultGridColumn).ToString();
                    instrument = this._qcResultGridView.GetRowCellValue(selectedRows[i], this._runGridColumn).ToString();
                }
                else
                {
                    lot = this._qcResultGridView.GetGroupRowValue(selectedRows[i], this._lotNumberGridColumnGroup).ToString();
                    control = this._qcResultGridView.GetGroupRowValue(selectedRows[i], this._controlGridColumnGroup).ToString();
                    mean = this._qcResultGridView.GetGroupRowValue(selectedRows[i], this._resultGridColumn).ToString();
                    instrument = this._qcResultGridView.GetGroupRowValue(selectedRows[i], this._runGridColumn).ToString();
                }

                // The key joins lot, control, mean and instrument with "_". Selected data rows
                // that share all four values are charted together.
                var key = lot + "_" + control + "_" + mean + "_" + instrument;
                if (!selectedGroupValues.Contains(lot) || !selectedControls.Contains(control) || !selectedMeans.Contains(mean) || !selectedInstruments.Contains(instrument))
                {
                    // The first row with a new key starts that key's list and moves on to the next
                    // row.
                    if (!filteredRows.ContainsKey(key))
                    {
                        filterKeys.Add(key);
                        filteredRows.Add(key, new List<int> { selectedRows[i] });
                        continue;
                    }
                }

                // A row whose key already has a list is appended to it.
                filteredRows[key].Add(selectedRows[i]);
            }

            // A blank DTO is only a placeholder. AddQCResultToTable replaces it with the first
            // usable row because shouldChangeFirst is passed as true.
            var firstQcResult = new QCAnalyticResultDTO();
            var comparer = new QCResultDTOComparer();
            // The seeds are set to extreme values so that the first parsed result becomes both the
            // minimum and the maximum.
            var minimum = float.MaxValue;
            var maximum = float.MinValue;
            if (filteredRows.Any())
            {
                for (var i = 0; i < filterKeys.Count(); i++)
                {
                    AddQCResultToTable(filteredRows[filterKeys[i]], firstQcResult, comparer, minimum, maximum, true, filterKeys[i]);
                }
            }

            if (lotGroupRows.Any())
            {
                for (var i = 0; i < groupKeys.Count(); i++)
                {
                    // Lot group tables are named after the group's row handle, for example
                    // "newTable-3" for handle -3.
                    AddQCResultToTable(lotGroupChildRows[groupKeys[i]], firstQcResult, comparer, minimum, maximum, true, groupKeys[i].ToString());
                }
            }

            // When more than one chart was built, the single chart control is blanked. The charts
            // are still cached in _charts for printing.
            if (filteredRows.Any() && lotGroupRows.Count >= 1 || lotGroupRows.Count > 1 || filteredRows.Count > 1)
            {
                // For example, one key group plus one lot group, or two key groups, blank the
                // control, while a single chart of either kind stays shown.
                shouldClearChart = true;
            }

            if (shouldClearChart)
            {
                GenerateBlankChart();
            }
        }

        /// <summary>
        /// Opens the current chart in a separate window. The chart is cloned so that the dialog
        /// does not change this form's chart.
        /// </summary>
        private void _allInOneChartButton_Click(object sender, EventArgs e)
        {
            using (var analyticsForm = new QcAnalyticsForm(this._chartControl.Clone() as ChartControl))
            {
                var dialogResult = WinFormsHelpers.ShowDialogTracked(analyticsForm, this);
            }
        }

        private void _printAllButton_Click(object sender, EventArgs e)
        {
            // Opens the analytics form with every loaded result, not only the selected ones.
            using (var analyticsForm = new QcAnalyticsForm(this.qcAnalyticResults))
            {
                WinFormsHelpers.ShowDialogTracked(analyticsForm, this);
            }
        }

        private void _qcResultGridControl_Load(object sender, EventArgs e)
        {
            // Column widths are fitted to their content once the grid control has loaded.
            this._qcResultGridView.BestFitColumns();
        }

        /// <summary>
        /// Charts the innermost group that holds the clicked row, or the clicked group itself. The
        /// method stops without charting if that group holds further groups, if a row differs from
        /// the first under the comparer, or if a result is not numeric.
        /// </summary>
        private void _qcResultGridView_DoubleClick(object sender, EventArgs e)
        {
            // The grid passes DoubleClick arguments as DXMouseEventArgs, which carry the click
            // location used for the hit test.
            var mouseArgs = e as DXMouseEventArgs;
            var view = sender as GridView;
            var hitInfo = view.CalcHitInfo(mouseArgs.Location);

            var table = new DataTable("selectedGroupTable");
            var idColumn = table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Instrument", typeof(string));
            var entryColumn = table.Columns.Add("EntryDate", typeof(DateTime));
            table.Columns.Add("Run", typeof(int));
            var resultColumn = table.Columns.Add("Result", typeof(float));
            var flagColumn = table.Columns.Add("Flag", typeof(string));

            // A double-click outside a row, such as on a column header, charts nothing.
            if (!hitInfo.InRow)
            {
                return;
            }

            // For a data row this is its parent group; with the designer's grouping, that is the
            // lot group holding it.
            var groupRowHandle = view.IsGroupRow(hitInfo.RowHandle) ? hitInfo.RowHandle : view.GetParentRowHandle(hitInfo.RowHandle);
            var firstQcResult = new QCAnalyticResultDTO();
            var comparer = new QCResultDTOComparer();
            var minimum = float.MaxValue;
            var maximum = float.MinValue;

            for (var i = 0; i < view.GetChildRowCount(groupRowHandle); i++)
            {
                var childRowHandle = view.GetChildRowHandle(groupRowHandle, i);
                if (view.IsGroupRow(childRowHandle))
                {
                    return;
                }

                var idText = view.GetRowCellValue(childRowHandle, "Id").ToString();
                var qcResult = this.qcAnalyticResults.Single(x => x.Id == int.Parse(idText));
                if (i == 0)
                {
                    firstQcResult = qcResult;
                }

                if (comparer.Compare(firstQcResult, qcResult) != 0)
                {
                    return;
                }

                var testAbbreviatedName = qcResult.TestAbbreviatedName;
                var entryDate = qcResult.EntryDate;
                var resultStr = qcResult.Result;
                var flag = qcResult.ResultFlag;
                var run = qcResult.Run;
                if (!float.TryParse(resultStr, out var resultFloat))
                {
                    return;
                }

                minimum = resultFloat < minimum ? resultFloat : minimum;
                maximum = resultFloat > maximum ? resultFloat : maximum;
                // The Instrument column receives the test's abbreviated name, so the chart makes
                // one series per abbreviated name.
                table.Rows.Add(idText, testAbbreviatedName, entryDate, run, resultFloat, flag);
            }

            // The caches are not cleared here, and every double-clicked table is named
            // "selectedGroupTable". Each double-click therefore adds another cached chart, and
            // printing uses the widest range across all of them since the last rebuild.
            GenerateChart(table, minimum, maximum, firstQcResult.TestName + " " + firstQcResult.InstrumentName + " " + firstQcResult.ControlName + " " + firstQcResult.QcLotDto.LotNumber + " ");
        }

        /// <summary>
        /// Rows whose Result is not numeric cannot be plotted, so they are dropped from the
        /// selection. BeginSelection/EndSelection batch the unselects, so they raise this event
        /// once more at most instead of once per row.
        /// </summary>
        private void _qcResultGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this._qcResultGridView.BeginSelection();
            foreach (var rowHandle in this._qcResultGridView.GetSelectedRows().Where(x => x >= 0))
            {
                // The cell value is read as text and tested with float.TryParse, the same test the
                // chart builders use.
                if (!float.TryParse(this._qcResultGridView.GetRowCellValue(rowHandle, "Result").ToString(), out _))
                {
                    this._qcResultGridView.UnselectRow(rowHandle);
                }
            }
            this._qcResultGridView.EndSelection();
            // The rebuild runs after EndSelection, so it sees only the rows that remain selected.
            this.GenerateCharts(null, EventArgs.Empty);
        }

        /// <summary>
        /// With nothing selected, every group is expanded. Otherwise only the selected groups are
        /// expanded, along with their nested groups.
        /// </summary>
        private void _expandButton_Click(object sender, EventArgs e)
        {
            var selectedRows = this._qcResultGridView.GetSelectedRows();
            if (!selectedRows.Any())
            {
                this._qcResultGridView.ExpandAllGroups();
                return;
            }

            foreach (var rowHandle in selectedRows)
            {
                if (this._qcResultGridView.IsGroupRow(rowHandle))
                {
                    this._qcResultGridView.ExpandGroupRow(rowHandle, true);
                }
            }
        }

        private void _collapseButton_Click(object sender, EventArgs e)
        {
            // Clearing the selection leaves GenerateCharts nothing to chart the next time it runs,
            // so it empties the caches and returns.
            this._qcResultGridView.CollapseAllGroups();
            this._qcResultGridView.ClearSelection();
        }

        /// <summary>
        /// The crosshair label for a point shows its table row's date, run, result and flag. Points
        /// not bound to a DataRowView keep the default label.
        /// </summary>
        private void _chartControl_CustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
        {
            foreach (var element in e.CrosshairElementGroups.SelectMany(group => group.CrosshairElements))
            {
                var point = element.SeriesPoint;
                // Points of a data-bound series carry their source row in Tag, which is a
                // DataRowView when the chart is bound to a DataTable.
                if (point.Tag.GetType() != typeof(DataRowView))
                {
                    continue;
                }

                var row = (DataRowView)point.Tag;
                // Each field is read from the row by column name, so these four columns must exist
                // in every charted table.
                var text = "Date: " + row["EntryDate"]?.ToString()
                    + "\nRun: " + row["Run"]?.ToString()
                    + "\nResult: " + row["Result"]?.ToString()
                    + "\nFlag: " + row["Flag"]?.ToString();
                element.LabelElement.Text = text;
            }
        }

        /// <summary>
        /// Builds one report config per cached chart, using the limit lines of the cloned diagram
        /// and the widest cached Y range for that table's name. A table whose Ids match no loaded
        /// result is left out.
        /// </summary>
        private void _printChartButton_Click(object sender, EventArgs e)
        {
            var qcLotCharts = new List<QCLotChartReportConfig>();
            // The index i walks _charts and _stringLayouts together, relying on GenerateChart
            // adding to both at once.
            for (var i = 0; i < this._charts.Count(); i++)
            {
                var table = this._stringLayouts[i];
                var tableIds = table.Rows.Cast<DataRow>().Select(row => (int)row["Id"]).ToList();
                var tableResults = this.qcAnalyticResults.Where(x => tableIds.Contains(x.Id)).ToList();
                if (tableResults.Any())
                {
                    var reportResults = ToReportResults(tableResults).ToList();
                    // The lines come from the cloned diagram, so they are the limits that were in
                    // place when that chart was built.
                    var chartLines = (this._charts[i] as XYDiagram)?.AxisY.ConstantLines;
                    qcLotCharts.Add(new QCLotChartReportConfig
                    {
                        ChartLines = chartLines,
                        QcResults = reportResults,
                        Table = table,
                        MinValue = this._dictionaryMin[table.TableName].Min(),
                        MaxValue = this._dictionaryMax[table.TableName].Max()
                    });
                }
            }

            CreateCharts(qcLotCharts);
        }

        private void _saveMenuButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sf = new SaveFileDialog())
            {
                // The filter shows only .xlsx files.
                sf.Filter = "Excel Workbook | *.xlsx";
                if (sf.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                // When rows are selected, only those rows are exported; otherwise the whole grid
                // is exported.
                this._qcResultGridView.OptionsPrint.PrintSelectedRowsOnly = this._qcResultGridView.SelectedRowsCount > 0;

                var fileName = sf.FileName;
                // Unbound column expressions are written as Excel formulas rather than as their
                // values.
                var xlsxExportOptions = new DevExpress.XtraPrinting.XlsxExportOptionsEx { UnboundExpressionExportMode = DevExpress.Export.UnboundExpressionExportMode.AsFormula };

                // An IOException, such as a file held open elsewhere, is logged and shown to the
                // user. Any other exception is only logged, and neither is rethrown.
                try
                {
                    this._qcResultGridControl.ExportToXlsx(fileName, xlsxExportOptions);
                }
                catch (IOException ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    MessageDialogs.ShowMessage(LIS.Properties.Resources.OpenFileError, ReviewStage.Submitted, MessageBoxButtons.OK, "", this.ParentForm);
                    return;
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    return;
                }
            }
        }

        /// <remarks />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components holds the designer-created components; the null-conditional call
                // handles the case where none were created.
                this.components?.Dispose();
            }
            // The service is disposed on every Dispose call, whatever the value of disposing.
            this._qcResultServices.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a split container holds the grid with its expand, collapse, View Table
        /// and Save to Excel buttons on the left, and the chart with View Chart and Print/Preview
        /// on the right. A range control bound to the chart sits at the bottom. It wires the grid's
        /// RowStyle and DoubleClick, each button's Click, and the form's Load to EnableMultiSelect,
        /// and sets GroupCount 4 over the four sorted columns.
        /// </summary>
        private void InitializeComponent()
        {
            global::DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView = new global::DevExpress.XtraCharts.SideBySideBarSeriesView();
            this._chartControlPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.rangeControl1 = new global::DevExpress.XtraEditors.RangeControl();
            this._chartControl = new global::DevExpress.XtraCharts.ChartControl();
            this._splitContainerControl = new global::DevExpress.XtraEditors.SplitContainerControl();
            this._tableContainerPanelControl = new global::DevExpress.XtraEditors.PanelControl();
            this._tableViewPanelControl = new global::DevExpress.XtraEditors.PanelControl();
            this._gridAndButtonContainerControl = new global::DevExpress.XtraEditors.PanelControl();
            this._qcResultGridControl = new global::DevExpress.XtraGrid.GridControl();
            this._qcResultGridView = new global::DevExpress.XtraGrid.Views.Grid.GridView();
            this._testNameGridColumn = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this._instrumentNickNameGridColumn = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this._controlNameGridColumn = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this._lotNumberGridColumn = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this._entryDateGridColumn = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this._statusEntryGridColumn = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this._runGridColumn = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this._resultGridColumn = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this._controlGridColumnGroup = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this._lotNumberGridColumnGroup = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this._entryDateGridColumnTable = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this._repositoryItemTextEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._tableViewTablePanelControl = new global::DevExpress.XtraEditors.PanelControl();
            this._collapseButton = new global::DevExpress.XtraEditors.SimpleButton();
            this._expandButton = new global::DevExpress.XtraEditors.SimpleButton();
            this._emptyPanelControl = new global::DevExpress.XtraEditors.PanelControl();
            this.exportItem = new global::DevExpress.XtraEditors.SimpleButton();
            this._printTableButton = new global::DevExpress.XtraEditors.SimpleButton();
            this._graphContainerPanelControl = new global::DevExpress.XtraEditors.PanelControl();
            this._emptyPanelControl1 = new global::DevExpress.XtraEditors.PanelControl();
            this._emptyPanelControl2 = new global::DevExpress.XtraEditors.PanelControl();
            this._printChartButton = new global::DevExpress.XtraEditors.SimpleButton();
            this._previewChartButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.topPanel = new global::DevExpress.XtraEditors.PanelControl();
            ((global::System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this._chartControlPanel).BeginInit();
            this._chartControlPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.rangeControl1).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this._chartControl).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)sideBySideBarSeriesView).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this._splitContainerControl).BeginInit();
            this._splitContainerControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this._tableContainerPanelControl).BeginInit();
            this._tableContainerPanelControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this._tableViewPanelControl).BeginInit();
            this._tableViewPanelControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this._gridAndButtonContainerControl).BeginInit();
            this._gridAndButtonContainerControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this._qcResultGridControl).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this._qcResultGridView).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this._repositoryItemTextEdit).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this._tableViewTablePanelControl).BeginInit();
            this._tableViewTablePanelControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this._emptyPanelControl).BeginInit();
            this._emptyPanelControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this._graphContainerPanelControl).BeginInit();
            this._graphContainerPanelControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this._emptyPanelControl1).BeginInit();
            this._emptyPanelControl1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this._emptyPanelControl2).BeginInit();
            this._emptyPanelControl2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.topPanel).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new global::System.Drawing.Size(1186, 4);
            // 
            // _chartControlPanel
            // 
            this._chartControlPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._chartControlPanel.Controls.Add(this.rangeControl1);
            this._chartControlPanel.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this._chartControlPanel.Location = new global::System.Drawing.Point(0, 523);
            this._chartControlPanel.Name = "_chartControlPanel";
            this._chartControlPanel.Size = new global::System.Drawing.Size(1186, 76);
            this._chartControlPanel.TabIndex = 1;
            // 
            // rangeControl1
            // 
            this.rangeControl1.Client = this._chartControl;
            this.rangeControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.rangeControl1.Location = new global::System.Drawing.Point(0, 0);
            this.rangeControl1.Name = "rangeControl1";
            this.rangeControl1.Size = new global::System.Drawing.Size(1186, 76);
            this.rangeControl1.TabIndex = 0;
            this.rangeControl1.Text = "rangeControl1";
            // 
            // _chartControl
            // 
            this._chartControl.AnimationStartMode = global::DevExpress.XtraCharts.ChartAnimationMode.OnLoad;
            this._chartControl.BorderOptions.Visibility = DefaultBoolean.False;
            this._chartControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this._chartControl.Legend.Name = "Legend";
            this._chartControl.Location = new global::System.Drawing.Point(0, 5);
            this._chartControl.Name = "_chartControl";
            this._chartControl.SeriesSerializable = new global::DevExpress.XtraCharts.Series[0];
            sideBySideBarSeriesView.RangeControlOptions.ViewType = global::DevExpress.XtraCharts.RangeControlViewType.Area;
            this._chartControl.SeriesTemplate.View = sideBySideBarSeriesView;
            this._chartControl.Size = new global::System.Drawing.Size(584, 437);
            this._chartControl.TabIndex = 2;
            // 
            // _splitContainerControl
            // 
            this._splitContainerControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this._splitContainerControl.Location = new global::System.Drawing.Point(0, 4);
            this._splitContainerControl.Name = "_splitContainerControl";
            this._splitContainerControl.Panel1.Controls.Add(this._tableContainerPanelControl);
            this._splitContainerControl.Panel1.Text = "Panel1";
            this._splitContainerControl.Panel2.Controls.Add(this._graphContainerPanelControl);
            this._splitContainerControl.Panel2.Text = "Panel2";
            this._splitContainerControl.Size = new global::System.Drawing.Size(1186, 494);
            this._splitContainerControl.SplitterPosition = 590;
            this._splitContainerControl.TabIndex = 0;
            // 
            // _tableContainerPanelControl
            // 
            this._tableContainerPanelControl.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._tableContainerPanelControl.Controls.Add(this._tableViewPanelControl);
            this._tableContainerPanelControl.Controls.Add(this._emptyPanelControl);
            this._tableContainerPanelControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this._tableContainerPanelControl.Location = new global::System.Drawing.Point(0, 0);
            this._tableContainerPanelControl.Name = "_tableContainerPanelControl";
            this._tableContainerPanelControl.Size = new global::System.Drawing.Size(590, 494);
            this._tableContainerPanelControl.TabIndex = 0;
            // 
            // _tableViewPanelControl
            // 
            this._tableViewPanelControl.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._tableViewPanelControl.Controls.Add(this._gridAndButtonContainerControl);
            this._tableViewPanelControl.Controls.Add(this._tableViewTablePanelControl);
            this._tableViewPanelControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this._tableViewPanelControl.Location = new global::System.Drawing.Point(0, 0);
            this._tableViewPanelControl.Name = "_tableViewPanelControl";
            this._tableViewPanelControl.Size = new global::System.Drawing.Size(590, 442);
            this._tableViewPanelControl.TabIndex = 0;
            // 
            // _gridAndButtonContainerControl
            // 
            this._gridAndButtonContainerControl.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._gridAndButtonContainerControl.Controls.Add(this._qcResultGridControl);
            this._gridAndButtonContainerControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this._gridAndButtonContainerControl.Location = new global::System.Drawing.Point(0, 0);
            this._gridAndButtonContainerControl.Name = "_gridAndButtonContainerControl";
            this._gridAndButtonContainerControl.Padding = new global::System.Windows.Forms.Padding(0, 5, 0, 0);
            this._gridAndButtonContainerControl.Size = new global::System.Drawing.Size(548, 442);
            this._gridAndButtonContainerControl.TabIndex = 1;
            // 
            // _qcResultGridControl
            // 
            this._qcResultGridControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this._qcResultGridControl.Location = new global::System.Drawing.Point(0, 5);
            this._qcResultGridControl.MainView = this._qcResultGridView;
            this._qcResultGridControl.Name = "_qcResultGridControl";
            this._qcResultGridControl.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._repositoryItemTextEdit});
            this._qcResultGridControl.Size = new global::System.Drawing.Size(548, 437);
            this._qcResultGridControl.TabIndex = 0;
            this._qcResultGridControl.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._qcResultGridView});
            // 
            // _qcResultGridView
            // 
            this._qcResultGridView.Appearance.FocusedRow.BackColor = global::System.Drawing.SystemColors.Highlight;
            this._qcResultGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this._qcResultGridView.Appearance.HeaderPanel.BackColor = global::System.Drawing.Color.White;
            this._qcResultGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this._qcResultGridView.Appearance.HideSelectionRow.BackColor = global::System.Drawing.SystemColors.Highlight;
            this._qcResultGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this._qcResultGridView.Appearance.RowSeparator.BackColor = global::System.Drawing.Color.White;
            this._qcResultGridView.Appearance.RowSeparator.BorderColor = global::System.Drawing.Color.White;
            this._qcResultGridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this._qcResultGridView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this._qcResultGridView.Columns.AddRange(new global::DevExpress.XtraGrid.Columns.GridColumn[] {
            this._testNameGridColumn,
            this._instrumentNickNameGridColumn,
            this._controlNameGridColumn,
            this._lotNumberGridColumn,
            this._entryDateGridColumn,
            this._statusEntryGridColumn,
            this._runGridColumn,
            this._resultGridColumn,
            this._controlGridColumnGroup,
            this._lotNumberGridColumnGroup,
            this._entryDateGridColumnTable});
            this._qcResultGridView.GridControl = this._qcResultGridControl;
            this._qcResultGridView.GroupCount = 4;
            this._qcResultGridView.Name = "_qcResultGridView";
            this._qcResultGridView.OptionsPrint.EnableAppearanceEvenRow = true;
            this._qcResultGridView.OptionsView.EnableAppearanceEvenRow = true;
            this._qcResultGridView.OptionsView.EnableAppearanceOddRow = true;
            this._qcResultGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this._qcResultGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this._qcResultGridView.OptionsView.ShowIndicator = false;
            this._qcResultGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this._qcResultGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._runGridColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._resultGridColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._controlGridColumnGroup, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._lotNumberGridColumnGroup, DevExpress.Data.ColumnSortOrder.Ascending)});
            this._qcResultGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this._qcResultGridView_RowStyle);
            this._qcResultGridView.DoubleClick += new global::System.EventHandler(this._qcResultGridView_DoubleClick);
            // 
            // _testNameGridColumn
            // 
            this._testNameGridColumn.FieldName = "Id";
            this._testNameGridColumn.Name = "_testNameGridColumn";
            this._testNameGridColumn.OptionsColumn.AllowEdit = false;
            this._testNameGridColumn.OptionsColumn.ReadOnly = true;
            this._testNameGridColumn.Width = 104;
            // 
            // _instrumentNickNameGridColumn
            // 
            this._instrumentNickNameGridColumn.FieldName = "Result";
            this._instrumentNickNameGridColumn.Name = "_instrumentNickNameGridColumn";
            this._instrumentNickNameGridColumn.OptionsColumn.AllowEdit = false;
            this._instrumentNickNameGridColumn.OptionsColumn.ReadOnly = true;
            this._instrumentNickNameGridColumn.Visible = true;
            this._instrumentNickNameGridColumn.VisibleIndex = 1;
            this._instrumentNickNameGridColumn.Width = 104;
            // 
            // _controlNameGridColumn
            // 
            this._controlNameGridColumn.Caption = "Status";
            this._controlNameGridColumn.FieldName = "Flag";
            this._controlNameGridColumn.Name = "_controlNameGridColumn";
            this._controlNameGridColumn.OptionsColumn.AllowEdit = false;
            this._controlNameGridColumn.OptionsColumn.ReadOnly = true;
            this._controlNameGridColumn.Visible = true;
            this._controlNameGridColumn.VisibleIndex = 2;
            this._controlNameGridColumn.Width = 73;
            // 
            // _lotNumberGridColumn
            // 
            this._lotNumberGridColumn.FieldName = "Control";
            this._lotNumberGridColumn.Name = "_lotNumberGridColumn";
            this._lotNumberGridColumn.OptionsColumn.AllowEdit = false;
            this._lotNumberGridColumn.OptionsColumn.ReadOnly = true;
            this._lotNumberGridColumn.Width = 77;
            // 
            // _entryDateGridColumn
            // 
            this._entryDateGridColumn.Caption = "Date";
            this._entryDateGridColumn.FieldName = "EntryDate";
            this._entryDateGridColumn.Name = "_entryDateGridColumn";
            this._entryDateGridColumn.OptionsColumn.AllowEdit = false;
            this._entryDateGridColumn.OptionsColumn.ReadOnly = true;
            this._entryDateGridColumn.Visible = true;
            this._entryDateGridColumn.VisibleIndex = 3;
            // 
            // _statusEntryGridColumn
            // 
            this._statusEntryGridColumn.FieldName = "LotNumber";
            this._statusEntryGridColumn.Name = "_statusEntryGridColumn";
            this._statusEntryGridColumn.OptionsColumn.AllowEdit = false;
            this._statusEntryGridColumn.OptionsColumn.ReadOnly = true;
            this._statusEntryGridColumn.Visible = true;
            this._statusEntryGridColumn.VisibleIndex = 4;
            this._statusEntryGridColumn.Width = 99;
            // 
            // _runGridColumn
            // 
            this._runGridColumn.Caption = "Instrument";
            this._runGridColumn.FieldName = "Instrument";
            this._runGridColumn.Name = "_runGridColumn";
            this._runGridColumn.OptionsColumn.AllowEdit = false;
            this._runGridColumn.OptionsColumn.AllowGroup = DefaultBoolean.True;
            this._runGridColumn.OptionsColumn.AllowMove = false;
            this._runGridColumn.OptionsColumn.ReadOnly = true;
            this._runGridColumn.Visible = true;
            this._runGridColumn.VisibleIndex = 2;
            this._runGridColumn.Width = 74;
            // 
            // _resultGridColumn
            // 
            this._resultGridColumn.Caption = "Assigned Mean";
            this._resultGridColumn.FieldName = "AssignedMean";
            this._resultGridColumn.Name = "_resultGridColumn";
            this._resultGridColumn.OptionsColumn.AllowEdit = false;
            this._resultGridColumn.OptionsColumn.AllowGroup = DefaultBoolean.True;
            this._resultGridColumn.OptionsColumn.AllowMove = false;
            this._resultGridColumn.OptionsColumn.ReadOnly = true;
            this._resultGridColumn.Visible = true;
            this._resultGridColumn.VisibleIndex = 3;
            this._resultGridColumn.Width = 78;
            // 
            // _controlGridColumnGroup
            // 
            this._controlGridColumnGroup.Caption = "Control";
            this._controlGridColumnGroup.FieldName = "ControlName";
            this._controlGridColumnGroup.Name = "_controlGridColumnGroup";
            this._controlGridColumnGroup.OptionsColumn.AllowEdit = false;
            this._controlGridColumnGroup.OptionsColumn.AllowGroup = DefaultBoolean.True;
            this._controlGridColumnGroup.OptionsColumn.AllowMove = false;
            this._controlGridColumnGroup.OptionsColumn.ReadOnly = true;
            this._controlGridColumnGroup.Visible = true;
            this._controlGridColumnGroup.VisibleIndex = 4;
            this._controlGridColumnGroup.Width = 73;
            // 
            // _lotNumberGridColumnGroup
            // 
            this._lotNumberGridColumnGroup.Caption = "Lot";
            this._lotNumberGridColumnGroup.FieldName = "LotNumber";
            this._lotNumberGridColumnGroup.Name = "_lotNumberGridColumnGroup";
            this._lotNumberGridColumnGroup.OptionsColumn.AllowEdit = false;
            this._lotNumberGridColumnGroup.OptionsColumn.AllowGroup = DefaultBoolean.True;
            this._lotNumberGridColumnGroup.OptionsColumn.AllowMove = false;
            this._lotNumberGridColumnGroup.OptionsColumn.ReadOnly = true;
            this._lotNumberGridColumnGroup.Visible = true;
            this._lotNumberGridColumnGroup.VisibleIndex = 5;
            this._lotNumberGridColumnGroup.Width = 73;
            // 
            // _entryDateGridColumnTable
            // 
            this._entryDateGridColumnTable.Caption = "Run";
            this._entryDateGridColumnTable.FieldName = "Run";
            this._entryDateGridColumnTable.Name = "_entryDateGridColumnTable";
            this._entryDateGridColumnTable.OptionsColumn.AllowEdit = false;
            this._entryDateGridColumnTable.OptionsColumn.ReadOnly = true;
            this._entryDateGridColumnTable.Visible = true;
            this._entryDateGridColumnTable.VisibleIndex = 0;
            this._entryDateGridColumnTable.Width = 104;
            // 
            // _repositoryItemTextEdit
            // 
            this._repositoryItemTextEdit.AutoHeight = false;
            this._repositoryItemTextEdit.Name = "_repositoryItemTextEdit";
            // 
            // _tableViewTablePanelControl
            // 
            this._tableViewTablePanelControl.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._tableViewTablePanelControl.Controls.Add(this._collapseButton);
            this._tableViewTablePanelControl.Controls.Add(this._expandButton);
            this._tableViewTablePanelControl.Dock = global::System.Windows.Forms.DockStyle.Right;
            this._tableViewTablePanelControl.Location = new global::System.Drawing.Point(548, 0);
            this._tableViewTablePanelControl.Name = "_tableViewTablePanelControl";
            this._tableViewTablePanelControl.Size = new global::System.Drawing.Size(42, 442);
            this._tableViewTablePanelControl.TabIndex = 0;
            // 
            // _collapseButton
            // 
            this._collapseButton.ImageOptions.Image = global::LIS.Properties.Resources.Collapse;
            this._collapseButton.Location = new global::System.Drawing.Point(8, 413);
            this._collapseButton.Name = "_collapseButton";
            this._collapseButton.Size = new global::System.Drawing.Size(25, 23);
            this._collapseButton.TabIndex = 3;
            this._collapseButton.Click += new System.EventHandler(this._collapseButton_Click);
            // 
            // _expandButton
            // 
            this._expandButton.ImageOptions.Image = global::LIS.Properties.Resources.Expand;
            this._expandButton.Location = new global::System.Drawing.Point(8, 384);
            this._expandButton.Name = "_expandButton";
            this._expandButton.Size = new global::System.Drawing.Size(25, 23);
            this._expandButton.TabIndex = 2;
            this._expandButton.Click += new System.EventHandler(this._expandButton_Click);
            // 
            // _emptyPanelControl
            // 
            this._emptyPanelControl.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._emptyPanelControl.Controls.Add(this.exportItem);
            this._emptyPanelControl.Controls.Add(this._printTableButton);
            this._emptyPanelControl.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this._emptyPanelControl.Location = new global::System.Drawing.Point(0, 442);
            this._emptyPanelControl.Name = "_emptyPanelControl";
            this._emptyPanelControl.Size = new global::System.Drawing.Size(590, 52);
            this._emptyPanelControl.TabIndex = 1;
            // 
            // exportItem
            // 
            this.exportItem.ImageOptions.Image = global::LIS.Properties.Resources.Excel;
            this.exportItem.Location = new global::System.Drawing.Point(133, 16);
            this.exportItem.Name = "exportItem";
            this.exportItem.Size = new global::System.Drawing.Size(115, 23);
            this.exportItem.TabIndex = 2;
            this.exportItem.Text = "Save to Excel";
            this.exportItem.Click += new System.EventHandler(this._saveMenuButton_Click);
            // 
            // _printTableButton
            // 
            this._printTableButton.ImageOptions.Image = global::LIS.Properties.Resources.FullScreen;
            this._printTableButton.Location = new global::System.Drawing.Point(12, 16);
            this._printTableButton.Name = "_printTableButton";
            this._printTableButton.Size = new global::System.Drawing.Size(115, 23);
            this._printTableButton.TabIndex = 0;
            this._printTableButton.Text = "View Table";
            this._printTableButton.Click += new System.EventHandler(this._printAllButton_Click);
            // 
            // _graphContainerPanelControl
            // 
            this._graphContainerPanelControl.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._graphContainerPanelControl.Controls.Add(this._emptyPanelControl1);
            this._graphContainerPanelControl.Controls.Add(this._emptyPanelControl2);
            this._graphContainerPanelControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this._graphContainerPanelControl.Location = new global::System.Drawing.Point(0, 0);
            this._graphContainerPanelControl.Name = "_graphContainerPanelControl";
            this._graphContainerPanelControl.Size = new global::System.Drawing.Size(584, 494);
            this._graphContainerPanelControl.TabIndex = 1;
            // 
            // _emptyPanelControl1
            // 
            this._emptyPanelControl1.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._emptyPanelControl1.Controls.Add(this._chartControl);
            this._emptyPanelControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this._emptyPanelControl1.Location = new global::System.Drawing.Point(0, 0);
            this._emptyPanelControl1.Name = "_emptyPanelControl1";
            this._emptyPanelControl1.Padding = new global::System.Windows.Forms.Padding(0, 5, 0, 0);
            this._emptyPanelControl1.Size = new global::System.Drawing.Size(584, 442);
            this._emptyPanelControl1.TabIndex = 3;
            // 
            // _emptyPanelControl2
            // 
            this._emptyPanelControl2.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._emptyPanelControl2.Controls.Add(this._printChartButton);
            this._emptyPanelControl2.Controls.Add(this._previewChartButton);
            this._emptyPanelControl2.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this._emptyPanelControl2.Location = new global::System.Drawing.Point(0, 442);
            this._emptyPanelControl2.Name = "_emptyPanelControl2";
            this._emptyPanelControl2.Size = new global::System.Drawing.Size(584, 52);
            this._emptyPanelControl2.TabIndex = 0;
            // 
            // _printChartButton
            // 
            this._printChartButton.ImageOptions.Image = global::LIS.Properties.Resources.print_oclimg16;
            this._printChartButton.Location = new global::System.Drawing.Point(136, 16);
            this._printChartButton.Name = "_printChartButton";
            this._printChartButton.Size = new global::System.Drawing.Size(115, 23);
            this._printChartButton.TabIndex = 3;
            this._printChartButton.Text = "Print/Preview";
            this._printChartButton.Click += new System.EventHandler(this._printChartButton_Click);
            // 
            // _previewChartButton
            // 
            this._previewChartButton.ImageOptions.Image = global::LIS.Properties.Resources.FullScreen;
            this._previewChartButton.Location = new global::System.Drawing.Point(15, 16);
            this._previewChartButton.Name = "_previewChartButton";
            this._previewChartButton.Size = new global::System.Drawing.Size(115, 23);
            this._previewChartButton.TabIndex = 2;
            this._previewChartButton.Text = "View Chart";
            this._previewChartButton.Click += new System.EventHandler(this._allInOneChartButton_Click);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.topPanel.Location = new global::System.Drawing.Point(0, 498);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new global::System.Drawing.Size(1186, 25);
            this.topPanel.TabIndex = 1;
            // 
            // GraphQcForm
            // 
            this.Appearance.BackColor = global::System.Drawing.Color.White;
            this.Appearance.ForeColor = global::System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(1186, 599);
            this.Controls.Add(this._splitContainerControl);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this._chartControlPanel);
            this.Name = "GraphQcForm";
            this.Text = "Graph";
            this.Load += new global::System.EventHandler(this.EnableMultiSelect);
            this.Controls.SetChildIndex(this._chartControlPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this._splitContainerControl, 0);
            ((global::System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this._chartControlPanel).EndInit();
            this._chartControlPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.rangeControl1).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)sideBySideBarSeriesView).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this._chartControl).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this._splitContainerControl).EndInit();
            this._splitContainerControl.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this._tableContainerPanelControl).EndInit();
            this._tableContainerPanelControl.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this._tableViewPanelControl).EndInit();
            this._tableViewPanelControl.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this._gridAndButtonContainerControl).EndInit();
            this._gridAndButtonContainerControl.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this._qcResultGridControl).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this._qcResultGridView).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this._repositoryItemTextEdit).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this._tableViewTablePanelControl).EndInit();
            this._tableViewTablePanelControl.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this._emptyPanelControl).EndInit();
            this._emptyPanelControl.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this._graphContainerPanelControl).EndInit();
            this._graphContainerPanelControl.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this._emptyPanelControl1).EndInit();
            this._emptyPanelControl1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this._emptyPanelControl2).EndInit();
            this._emptyPanelControl2.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.topPanel).EndInit();
            this.ResumeLayout(false);
        }
    }
}
