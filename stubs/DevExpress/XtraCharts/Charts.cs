// Stand-in for DevExpress.XtraCharts (DevExpress not served; a renderer, so a plain stand-in): the chart, series,
// diagram, axes and titles keep what the code sets. Series take their points from the added points or from the data
// source (argument and value members, one series per SeriesDataMember value, or per series' own data source), and
// the ChartControl draws titles and each series as a polyline over its value range, with the constant lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar, StackedBar, Line, Point, Pie, Area, Spline, StepLine }
    public enum AggregateFunction { None, Average, Sum, Minimum, Maximum, Count }
    public enum DateTimeMeasureUnit { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }
    public enum ChartAnimationMode { OnLoad, OnDataChanged, OnPointsAdded }
    public enum ConstantLineTitleAlignment { Near, Far }
    public enum DashStyle { Empty, Solid, Dash, Dot, DashDot, DashDotDot }
    public enum DataFilterCondition { Equal, NotEqual, GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual }
    public enum ConjunctionTypes { And, Or }
    public enum FillMode { Empty, Solid, Gradient, Hatch }
    public enum LegendAlignmentHorizontal { Left, LeftOutside, Center, Right, RightOutside }
    public enum LegendAlignmentVertical { Top, TopOutside, Center, Bottom, BottomOutside }
    public enum LegendDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }
    public enum PaneLayoutDirection { Vertical, Horizontal }
    public enum RangeControlViewType { Line, Area }
    public enum ChartTitleDockStyle { Top, Bottom, Left, Right }
    public enum ResolveOverlappingMode { None, Default, HideOverlapped, JustifyAroundPoint, JustifyAllAroundPoint }
    public enum MarkerKind { Square, Diamond, Triangle, InvertedTriangle, Circle, Plus, Cross, Star, Pentagon, Hexagon }
    public enum ScaleType { Auto, Qualitative, Numerical, DateTime }

    public class LineStyle
    {
        public int Thickness { get; set; } = 2;
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
    }

    public class FillStyle
    {
        public FillMode FillMode { get; set; }
    }

    public class MarkerBase
    {
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public bool BorderVisible { get; set; } = true;
        public int Size { get; set; } = 8;
        public MarkerKind Kind { get; set; }
        public FillStyle FillStyle { get; } = new FillStyle();
    }
    public class Marker : MarkerBase { }
    public class SimpleMarker : MarkerBase { }

    public class RectangularBorder
    {
        public DefaultBoolean Visibility { get; set; }
        public Color Color { get; set; }
        public int Thickness { get; set; } = 1;
    }

    public class Title
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public DefaultBoolean Visibility { get; set; }
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
        public bool WordWrap { get; set; }
        public int MaxLineCount { get; set; }
    }

    public class AxisTitle : Title { }
    public class ConstantLineTitle : Title { public new ConstantLineTitleAlignment Alignment { get; set; } public bool ShowBelowLine { get; set; } }

    public class ChartTitle : Title
    {
        public ChartTitleDockStyle Dock { get; set; }
    }

    public class ChartTitleCollection : Collection<ChartTitle>
    {
        /// <summary>Adds the title and returns its index.</summary>
        public new int Add(ChartTitle title) { base.Add(title); return Count - 1; }
        public void AddRange(ChartTitle[] titles) { foreach (var t in titles) Add(t); }
    }

    public class ResolveOverlappingOptions
    {
        public bool AllowHide { get; set; } = true;
        public bool AllowRotate { get; set; } = true;
        public bool AllowStagger { get; set; } = true;
    }

    public class AxisLabel
    {
        public bool Visible { get; set; } = true;
        public RectangularBorder Border { get; } = new RectangularBorder();
        public DevExpress.Drawing.DXFont DXFont { get; set; }
        public Font Font { get; set; }
        public string TextPattern { get; set; }
        public int Angle { get; set; }
        public ResolveOverlappingOptions ResolveOverlappingOptions { get; } = new ResolveOverlappingOptions();
    }

    public class Tickmarks
    {
        public bool Visible { get; set; } = true;
        public bool MinorVisible { get; set; } = true;
    }

    public class WholeRange
    {
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public bool Auto { get; set; } = true;
        public bool AutoSideMargins { get; set; } = true;
        public bool AlwaysShowZeroLevel { get; set; } = true;
        public void SetMinMaxValues(object min, object max) { MinValue = min; MaxValue = max; Auto = false; }
    }
    public class VisualRange : WholeRange { }

    public class DateTimeScaleOptions
    {
        public AggregateFunction AggregateFunction { get; set; } = AggregateFunction.Average;
        public DateTimeMeasureUnit MeasureUnit { get; set; } = DateTimeMeasureUnit.Day;
        public DateTimeMeasureUnit GridAlignment { get; set; } = DateTimeMeasureUnit.Day;
    }

    public class QualitativeScaleOptions
    {
        public bool AutoGrid { get; set; } = true;
    }

    public class ConstantLine
    {
        public ConstantLine() { }
        public ConstantLine(string name) { Name = name; }
        public ConstantLine(string name, object axisValue) : this(name) { AxisValue = axisValue; }
        public string Name { get; set; }
        public object AxisValue { get; set; }
        public Color Color { get; set; } = Color.Gray;
        public LineStyle LineStyle { get; } = new LineStyle();
        public bool ShowBehind { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public bool Visible { get; set; } = true;
        public ConstantLineTitle Title { get; } = new ConstantLineTitle();
        public string LegendText { get; set; }
    }

    public class ConstantLineCollection : Collection<ConstantLine>
    {
        /// <summary>Adds the line and returns its index.</summary>
        public new int Add(ConstantLine line) { base.Add(line); return Count - 1; }
        public void AddRange(ConstantLine[] lines) { foreach (var l in lines) Add(l); }
    }

    public class Axis2D
    {
        public AxisTitle Title { get; } = new AxisTitle();
        public AxisLabel Label { get; } = new AxisLabel();
        public Tickmarks Tickmarks { get; } = new Tickmarks();
        public WholeRange WholeRange { get; } = new WholeRange();
        public VisualRange VisualRange { get; } = new VisualRange();
        public ConstantLineCollection ConstantLines { get; } = new ConstantLineCollection();
        public DateTimeScaleOptions DateTimeScaleOptions { get; } = new DateTimeScaleOptions();
        public QualitativeScaleOptions QualitativeScaleOptions { get; } = new QualitativeScaleOptions();
        public bool Reverse { get; set; }
        public bool Interlaced { get; set; }
        public Color InterlacedColor { get; set; }
        public Color Color { get; set; }
        public int MinorCount { get; set; } = 2;
        public DefaultBoolean Visibility { get; set; }
        public bool Visible { get => Visibility != DefaultBoolean.False; set => Visibility = value ? DefaultBoolean.True : DefaultBoolean.False; }
        public string VisibleInPanesSerializable { get; set; }
        public string Name { get; set; }
    }

    public class AxisBase : Axis2D { }
    public class Axis : AxisBase { }
    public class AxisX : Axis { }
    public class AxisY : Axis { }

    public class SecondaryAxisY : AxisY, ISupportInitialize
    {
        private static int nextId;
        public SecondaryAxisY() { AxisID = nextId++; }
        public SecondaryAxisY(string name) : this() { Name = name; }
        public int AxisID { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class SecondaryAxisX : AxisX { public SecondaryAxisX() { } public SecondaryAxisX(string name) { Name = name; } }

    public class SecondaryAxisYCollection : Collection<SecondaryAxisY>
    {
        /// <summary>Adds the axis and returns its index.</summary>
        public new int Add(SecondaryAxisY axis) { base.Add(axis); return Count - 1; }
        public void AddRange(SecondaryAxisY[] axes) { foreach (var a in axes) Add(a); }
    }
    public class SecondaryAxisXCollection : Collection<SecondaryAxisX>
    {
        public void AddRange(SecondaryAxisX[] axes) { foreach (var a in axes) Add(a); }
    }

    public class StackedBarTotalLabel
    {
        public RectangularBorder Border { get; } = new RectangularBorder();
        public bool Visible { get; set; }
    }

    public class SelectionRectangle
    {
        public bool BorderVisible { get; set; } = true;
    }

    public class XYDiagramPane
    {
        public bool BorderVisible { get; set; } = true;
        public DefaultBoolean EnableAxisXScrolling { get; set; }
        public DefaultBoolean EnableAxisXZooming { get; set; }
        public DefaultBoolean EnableAxisYScrolling { get; set; }
        public DefaultBoolean EnableAxisYZooming { get; set; }
        public SelectionRectangle SelectionRectangle { get; } = new SelectionRectangle();
        public StackedBarTotalLabel StackedBarTotalLabel { get; } = new StackedBarTotalLabel();
    }

    public class PaneLayout
    {
        public PaneLayoutDirection Direction { get; set; }
    }

    public abstract class Diagram : ICloneable
    {
        public virtual object Clone() => MemberwiseClone();
    }

    public class XYDiagram : Diagram, ISupportInitialize
    {
        public AxisX AxisX { get; private set; } = new AxisX();
        public AxisY AxisY { get; private set; } = new AxisY();
        public SecondaryAxisXCollection SecondaryAxesX { get; private set; } = new SecondaryAxisXCollection();
        public SecondaryAxisYCollection SecondaryAxesY { get; private set; } = new SecondaryAxisYCollection();
        public XYDiagramPane DefaultPane { get; } = new XYDiagramPane();
        public PaneLayout PaneLayout { get; } = new PaneLayout();
        public bool Rotated { get; set; }
        public bool EnableAxisXScrolling { get; set; }
        public bool EnableAxisYScrolling { get; set; }
        public bool EnableAxisXZooming { get; set; }
        public bool EnableAxisYZooming { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SeriesViewBase : ISupportInitialize
    {
        public Color Color { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        internal virtual bool IsLine => false;
    }

    public class RangeControlOptions
    {
        public RangeControlViewType ViewType { get; set; }
    }

    public class LineSeriesView : SeriesViewBase
    {
        public LineStyle LineStyle { get; } = new LineStyle();
        public Marker LineMarkerOptions { get; } = new Marker();
        public DefaultBoolean MarkerVisibility { get; set; }
        public RangeControlOptions RangeControlOptions { get; } = new RangeControlOptions();
        internal override bool IsLine => true;
    }
    public class PointSeriesView : SeriesViewBase
    {
        public SimpleMarker PointMarkerOptions { get; } = new SimpleMarker();
    }
    public class SideBySideBarSeriesView : SeriesViewBase
    {
        public RangeControlOptions RangeControlOptions { get; } = new RangeControlOptions();
        public double BarWidth { get; set; } = 0.6;
    }
    public class PieSeriesView : SeriesViewBase { }

    public class SeriesLabelBase : ISupportInitialize
    {
        public bool Visible { get; set; }
        public string TextPattern { get; set; }
        public ResolveOverlappingMode ResolveOverlappingMode { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class PointSeriesLabel : SeriesLabelBase { }

    public class SeriesPoint
    {
        public SeriesPoint() { }
        public SeriesPoint(object argument, params double[] values) { Argument = argument; Values = values; }
        public object Argument { get; set; }
        public double[] Values { get; set; } = new double[0];
        public object Tag { get; set; }
        public Color Color { get; set; }
    }

    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        public void AddRange(SeriesPoint[] points) { foreach (var p in points) Add(p); }
        public void AddPoint(object argument, double value) => Add(new SeriesPoint(argument, value));
    }

    public class DataFilter
    {
        public DataFilter() { }
        public DataFilter(string columnName, string dataType, DataFilterCondition condition, object value) { ColumnName = columnName; DataType = dataType; Condition = condition; Value = value; }
        public string ColumnName { get; set; }
        public string DataType { get; set; }
        public DataFilterCondition Condition { get; set; }
        public object Value { get; set; }

        internal bool Passes(object record)
        {
            var v = ChartData.Value(record, ColumnName);
            int c = v == null ? (Value == null ? 0 : -1) : Value == null ? 1 : v is IComparable cmp && v.GetType() == Value.GetType() ? cmp.CompareTo(Value) : string.CompareOrdinal(v.ToString(), Value.ToString());
            switch (Condition)
            {
                case DataFilterCondition.Equal: return c == 0;
                case DataFilterCondition.NotEqual: return c != 0;
                case DataFilterCondition.GreaterThan: return c > 0;
                case DataFilterCondition.GreaterThanOrEqual: return c >= 0;
                case DataFilterCondition.LessThan: return c < 0;
                default: return c <= 0;
            }
        }
    }

    public class DataFilterCollection : Collection<DataFilter>
    {
        public ConjunctionTypes ConjunctionMode { get; set; }
        public void AddRange(DataFilter[] filters) { foreach (var f in filters) Add(f); }
        public void ClearAndAddRange(DataFilter[] filters) { Clear(); AddRange(filters); }
    }

    public class ValueDataMemberCollection : Collection<string>
    {
        public void AddRange(params string[] members) { foreach (var m in members) Add(m); }
    }

    public class SeriesBase
    {
        public string ArgumentDataMember { get; set; }
        public string ColorDataMember { get; set; }
        public ValueDataMemberCollection ValueDataMembers { get; } = new ValueDataMemberCollection();
        public string ValueDataMembersSerializable { get => string.Join(";", ValueDataMembers); set { ValueDataMembers.Clear(); foreach (var m in (value ?? string.Empty).Split(';').Where(m => m.Length > 0)) ValueDataMembers.Add(m); } }
        public SeriesViewBase View { get; set; } = new LineSeriesView();
        public SeriesLabelBase Label { get; set; } = new PointSeriesLabel();
        public DefaultBoolean LabelsVisibility { get; set; }
        public string LegendTextPattern { get; set; }
        public DataFilterCollection DataFilters { get; } = new DataFilterCollection();
        public string FilterString { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public ScaleType ArgumentScaleType { get; set; }
        public ScaleType ValueScaleType { get; set; }
    }

    public class Series : SeriesBase, ISupportInitialize
    {
        public Series() { }
        public Series(string name, ViewType viewType) { Name = name; View = viewType == ViewType.Bar ? new SideBySideBarSeriesView() : viewType == ViewType.Pie ? (SeriesViewBase)new PieSeriesView() : viewType == ViewType.Point ? new PointSeriesView() : new LineSeriesView(); }
        public string Name { get; set; }
        public object DataSource { get; set; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SeriesCollection : Collection<Series>
    {
        /// <summary>The series with this name, or null when none has it.</summary>
        public Series this[string name] => this.FirstOrDefault(s => s.Name == name);
        public void AddRange(Series[] series) { foreach (var s in series) Add(s); }
    }

    public class SeriesNameTemplate
    {
        public string BeginText { get; set; }
        public string EndText { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
        public LegendAlignmentVertical AlignmentVertical { get; set; }
        public LegendDirection Direction { get; set; }
        public bool EquallySpacedItems { get; set; } = true;
        public double MaxHorizontalPercentage { get; set; } = 100;
        public double MaxVerticalPercentage { get; set; } = 100;
        public DefaultBoolean Visibility { get; set; }
        public RectangleIndents Margins { get; } = new RectangleIndents();
    }

    /// <summary>Space around an element; All reads the common value (-1 when the sides differ) and sets every side.</summary>
    public class RectangleIndents
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
        public int All
        {
            get => Left == Top && Top == Right && Right == Bottom ? Left : -1;
            set { Left = Top = Right = Bottom = value; }
        }
    }

    public class BorderOptions
    {
        public DefaultBoolean Visibility { get; set; }
    }

    public class LineDrawOptions
    {
        public Color Color { get; set; }
        public MarkerBase Marker { get; } = new Marker();
    }
    public class DrawOptions : LineDrawOptions { }

    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        public CustomDrawSeriesPointEventArgs(Series series, SeriesPoint point, LineDrawOptions options) { Series = series; SeriesPoint = point; SeriesDrawOptions = options; }
        public Series Series { get; }
        public SeriesPoint SeriesPoint { get; }
        public LineDrawOptions SeriesDrawOptions { get; }
        public string LabelText { get; set; }
    }
    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public class CrosshairLabelElement
    {
        public string Text { get; set; }
        public Color TextColor { get; set; }
    }

    public class CrosshairElement
    {
        public CrosshairElement(Series series, SeriesPoint point) { Series = series; SeriesPoint = point; LabelElement.Text = Convert.ToString(point?.Values.FirstOrDefault()); }
        public Series Series { get; }
        public SeriesPoint SeriesPoint { get; }
        public CrosshairLabelElement LabelElement { get; } = new CrosshairLabelElement();
        public bool Visible { get; set; } = true;
    }

    public class CrosshairElementGroup
    {
        public List<CrosshairElement> CrosshairElements { get; } = new List<CrosshairElement>();
    }

    public class CustomDrawCrosshairEventArgs : EventArgs
    {
        public CustomDrawCrosshairEventArgs(List<CrosshairElementGroup> groups) { CrosshairElementGroups = groups; }
        public List<CrosshairElementGroup> CrosshairElementGroups { get; }
        public IEnumerable<CrosshairElement> CrosshairElements => CrosshairElementGroups.SelectMany(g => g.CrosshairElements);
    }
    public delegate void CustomDrawCrosshairEventHandler(object sender, CustomDrawCrosshairEventArgs e);

    internal static class ChartData
    {
        public static object Value(object record, string member)
        {
            if (record == null || string.IsNullOrEmpty(member)) return null;
            if (record is System.Data.DataRowView view) return view.Row.Table.Columns.Contains(member) ? view[member] : null;
            if (record is System.Data.DataRow row) return row.Table.Columns.Contains(member) ? row[member] : null;
            return TypeDescriptor.GetProperties(record).Find(member, true)?.GetValue(record);
        }

        public static IEnumerable<object> Records(object source)
        {
            if (source is System.Data.DataTable table) return table.DefaultView.Cast<object>();
            if (source is IListSource listSource) source = listSource.GetList();
            return source is IEnumerable e && !(source is string) ? e.Cast<object>() : Enumerable.Empty<object>();
        }

        /// <summary>Points of a series bound to data: argument and first value member of each record that passes its filters.</summary>
        public static List<SeriesPoint> Points(SeriesBase series, IEnumerable<object> records)
        {
            var points = new List<SeriesPoint>();
            foreach (var record in records)
            {
                if (series.DataFilters.Count > 0)
                {
                    bool pass = series.DataFilters.ConjunctionMode == ConjunctionTypes.And ? series.DataFilters.All(f => f.Passes(record)) : series.DataFilters.Any(f => f.Passes(record));
                    if (!pass) continue;
                }
                var values = series.ValueDataMembers.Select(m => Value(record, m)).Select(v => v == null || v is DBNull ? double.NaN : Convert.ToDouble(v)).ToArray();
                points.Add(new SeriesPoint(Value(record, series.ArgumentDataMember), values) { Tag = record });
            }
            return points;
        }
    }

    public class ChartControl : Control, ISupportInitialize, ICloneable
    {
        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public SeriesCollection Series { get; private set; } = new SeriesCollection();
        public SeriesBase SeriesTemplate { get; private set; } = new SeriesBase();
        public SeriesNameTemplate SeriesNameTemplate { get; private set; } = new SeriesNameTemplate();
        public string SeriesDataMember { get; set; }
        public Series[] SeriesSerializable { get => Series.ToArray(); set { Series.Clear(); foreach (var s in value ?? new Series[0]) Series.Add(s); } }
        public ChartTitleCollection Titles { get; private set; } = new ChartTitleCollection();
        public Legend Legend { get; private set; } = new Legend();
        public BorderOptions BorderOptions { get; private set; } = new BorderOptions();
        public Diagram Diagram { get; set; } = new XYDiagram();
        public object DataSource { get => dataSource; set { dataSource = value; Invalidate(); } }
        private object dataSource;
        public ChartAnimationMode AnimationStartMode { get; set; }
        public bool RuntimeHitTesting { get; set; }
        public DefaultBoolean CrosshairEnabled { get; set; }

        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
        public event CustomDrawCrosshairEventHandler CustomDrawCrosshair;

        public void BeginInit() { }
        public void EndInit() => Invalidate();
        public void RefreshData() => Invalidate();

        public object Clone()
        {
            var copy = new ChartControl
            {
                Series = Series, SeriesTemplate = SeriesTemplate, SeriesNameTemplate = SeriesNameTemplate, SeriesDataMember = SeriesDataMember,
                Titles = Titles, Legend = Legend, BorderOptions = BorderOptions, Diagram = (Diagram)Diagram?.Clone(), DataSource = DataSource, Size = Size,
            };
            copy.CustomDrawSeriesPoint = CustomDrawSeriesPoint;
            copy.CustomDrawCrosshair = CustomDrawCrosshair;
            return copy;
        }

        /// <summary>The series shown: the added ones (bound to their own or the chart's data source) and those the template makes.</summary>
        internal List<(SeriesBase series, string name, List<SeriesPoint> points)> ShownSeries()
        {
            var list = new List<(SeriesBase, string, List<SeriesPoint>)>();
            foreach (var s in Series.Where(s => s.Visible))
            {
                var points = s.Points.Count > 0 || (s.DataSource == null && dataSource == null) ? s.Points.ToList() : ChartData.Points(s, ChartData.Records(s.DataSource ?? dataSource));
                list.Add((s, s.Name, points));
            }
            if (!string.IsNullOrEmpty(SeriesDataMember) && SeriesTemplate.ValueDataMembers.Count > 0)
                foreach (var group in ChartData.Records(dataSource).GroupBy(r => Convert.ToString(ChartData.Value(r, SeriesDataMember))))
                    list.Add((SeriesTemplate, SeriesNameTemplate.BeginText + group.Key + SeriesNameTemplate.EndText, ChartData.Points(SeriesTemplate, group)));
            return list;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (CustomDrawCrosshair == null) return;
            var nearest = points.OrderBy(p => Math.Abs(p.location.X - e.X)).FirstOrDefault();
            if (nearest.point == null || Math.Abs(nearest.location.X - e.X) > 10) return;
            var group = new CrosshairElementGroup();
            group.CrosshairElements.Add(new CrosshairElement(nearest.series as Series, nearest.point));
            CustomDrawCrosshair(this, new CustomDrawCrosshairEventArgs(new List<CrosshairElementGroup> { group }));
        }

        private readonly List<(SeriesBase series, SeriesPoint point, PointF location)> points = new List<(SeriesBase, SeriesPoint, PointF)>();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            points.Clear();
            var area = ClientRectangle;
            area.Inflate(-10, -10);
            foreach (var title in Titles.Where(t => t.Visibility != DefaultBoolean.False && !string.IsNullOrEmpty(t.Text)))
            {
                var font = title.Font ?? Font;
                var height = (int)g.MeasureString(title.Text, font).Height;
                var box = new Rectangle(area.X, title.Dock == ChartTitleDockStyle.Bottom ? area.Bottom - height : area.Y, area.Width, height);
                using (var brush = new SolidBrush(title.TextColor.IsEmpty ? ForeColor : title.TextColor))
                    g.DrawString(title.Text, font, brush, box, new StringFormat { Alignment = title.Alignment });
                if (title.Dock == ChartTitleDockStyle.Bottom) area.Height -= height; else { area.Y += height; area.Height -= height; }
            }
            var shown = ShownSeries();
            var values = shown.SelectMany(s => s.points).SelectMany(p => p.Values).Where(v => !double.IsNaN(v)).ToList();
            var axisY = (Diagram as XYDiagram)?.AxisY;
            var lines = axisY?.ConstantLines.Where(c => c.Visible && c.AxisValue != null).ToList() ?? new List<ConstantLine>();
            values.AddRange(lines.Select(c => Convert.ToDouble(c.AxisValue)));
            if (axisY != null && !axisY.WholeRange.Auto && axisY.WholeRange.MinValue != null) { values.Add(Convert.ToDouble(axisY.WholeRange.MinValue)); values.Add(Convert.ToDouble(axisY.WholeRange.MaxValue)); }
            if (values.Count == 0 || area.Width <= 0 || area.Height <= 0) return;
            double min = values.Min(), max = values.Max();
            if (max - min < 1e-9) { max += 1; min -= 1; }
            float Y(double v) => (float)(area.Bottom - (v - min) / (max - min) * area.Height);
            g.DrawRectangle(Pens.LightGray, area);
            foreach (var line in lines)
                using (var pen = new Pen(line.Color, Math.Max(1, line.LineStyle.Thickness)) { DashStyle = line.LineStyle.DashStyle == DashStyle.Dash ? System.Drawing.Drawing2D.DashStyle.Dash : System.Drawing.Drawing2D.DashStyle.Solid })
                    g.DrawLine(pen, area.Left, Y(Convert.ToDouble(line.AxisValue)), area.Right, Y(Convert.ToDouble(line.AxisValue)));
            var palette = new[] { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.DarkOrange, Color.MediumPurple, Color.Goldenrod };
            int index = 0;
            foreach (var (series, name, seriesPoints) in shown)
            {
                var color = series.View.Color.IsEmpty ? palette[index++ % palette.Length] : series.View.Color;
                var located = seriesPoints.Where(p => p.Values.Length > 0 && !double.IsNaN(p.Values[0]))
                    .Select((p, i) => (p, new PointF(area.Left + (seriesPoints.Count <= 1 ? area.Width / 2f : i * area.Width / (float)(seriesPoints.Count - 1)), Y(p.Values[0])))).ToList();
                using (var pen = new Pen(color, (series.View as LineSeriesView)?.LineStyle.Thickness ?? 2))
                    if (located.Count > 1) g.DrawLines(pen, located.Select(l => l.Item2).ToArray());
                foreach (var (p, location) in located)
                {
                    var options = new LineDrawOptions { Color = color };
                    options.Marker.Color = color;
                    CustomDrawSeriesPoint?.Invoke(this, new CustomDrawSeriesPointEventArgs(series as Series, p, options));
                    using (var brush = new SolidBrush(options.Marker.Color.IsEmpty ? color : options.Marker.Color)) g.FillEllipse(brush, location.X - 3, location.Y - 3, 6, 6);
                    points.Add((series, p, location));
                }
            }
        }
    }
}

// Named by a using directive only.
namespace DevExpress.XtraCharts.Printing
{
    /// <summary>Placeholder of the namespace (named by a using directive only).</summary>
    internal static class NamespaceMarker { }
}
