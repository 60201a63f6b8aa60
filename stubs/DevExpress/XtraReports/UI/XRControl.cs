// Stand-in for DevExpress.XtraReports.UI controls (DevExpress not served): report controls keep what the code
// sets on them (place, size, text, borders, font, padding, styles, expression bindings, child controls) and raise
// BeforePrint / AfterPrint / PrintOnPage when their report builds its document. A control's printed text is its
// Text, or what a "Text" expression binding gives ([Field], ?parameter or a literal) for the current data row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Shape;

namespace DevExpress.XtraReports.UI
{
    public delegate void BeforePrintEventHandler(object sender, CancelEventArgs e);

    public class PrintOnPageEventArgs : CancelEventArgs
    {
        public PrintOnPageEventArgs(int pageIndex, int pageCount) { PageIndex = pageIndex; PageCount = pageCount; }
        public int PageIndex { get; }
        public int PageCount { get; }
    }
    public delegate void PrintOnPageEventHandler(object sender, PrintOnPageEventArgs e);

    public enum VerticalAnchorStyles { None, Top, Bottom, Both }
    public enum HorizontalAnchorStyles { None, Left, Right, Both }
    public enum ProcessDuplicatesMode { Leave, Merge, Suppress, SuppressAndShrink }
    public enum XRColumnSortOrder { None, Ascending, Descending }
    public enum LineDirection { Horizontal, Vertical, Slant, BackSlant }
    public enum SummaryRunning { None, Group, Page, Report }
    public enum SummaryFunc { Sum, Avg, Count, Min, Max, Median, Var, VarP, StdDev, StdDevP, DCount, RecordNumber, Percentage, Custom }

    public class StylePriority
    {
        public bool UseBackColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorderDashStyle { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UsePadding { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    public class ExpressionBinding
    {
        public ExpressionBinding() { }
        public ExpressionBinding(string propertyName, string expression) : this("BeforePrint", propertyName, expression) { }
        public ExpressionBinding(string eventName, string propertyName, string expression) { EventName = eventName; PropertyName = propertyName; Expression = expression; }
        public string EventName { get; set; }
        public string PropertyName { get; set; }
        public string Expression { get; set; }
    }

    public class ExpressionBindingCollection : Collection<ExpressionBinding>
    {
        public void AddRange(ExpressionBinding[] bindings) { foreach (var b in bindings) Add(b); }
    }

    public class XRSummary
    {
        public XRSummary() { }
        public XRSummary(SummaryRunning running) { Running = running; }
        public XRSummary(SummaryRunning running, SummaryFunc func, string formatString) { Running = running; Func = func; FormatString = formatString; }
        public SummaryRunning Running { get; set; }
        public SummaryFunc Func { get; set; }
        public string FormatString { get; set; }
        public bool IgnoreNullValues { get; set; }
    }

    public class XRControlCollection : Collection<XRControl>
    {
        private readonly XRControl owner;
        public XRControlCollection(XRControl owner) { this.owner = owner; }
        public XRControl this[string name] => this.FirstOrDefault(c => c.Name == name);
        public void AddRange(XRControl[] controls) { foreach (var c in controls) Add(c); }
        protected override void InsertItem(int index, XRControl item) { item.Parent = owner; base.InsertItem(index, item); }
        protected override void SetItem(int index, XRControl item) { item.Parent = owner; base.SetItem(index, item); }
    }

    public class XRControl : Component
    {
        private string text = string.Empty;
        private SizeF size = new SizeF(100f, 23f);

        public XRControl() { Controls = new XRControlCollection(this); }

        public string Name { get; set; }
        public virtual string Text { get => text; set => text = value ?? string.Empty; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public PointFloat LocationFloat { get; set; }
        public Point Location { get => new Point((int)LocationFloat.X, (int)LocationFloat.Y); set => LocationFloat = new PointFloat(value.X, value.Y); }
        public virtual SizeF SizeF { get => size; set => size = value; }
        public float WidthF { get => SizeF.Width; set => SizeF = new SizeF(value, SizeF.Height); }
        public virtual float HeightF { get => SizeF.Height; set => SizeF = new SizeF(SizeF.Width, value); }
        public float LeftF { get => LocationFloat.X; set => LocationFloat = new PointFloat(value, LocationFloat.Y); }
        public float TopF { get => LocationFloat.Y; set => LocationFloat = new PointFloat(LocationFloat.X, value); }
        public float RightF => LeftF + WidthF;
        public float BottomF => TopF + HeightF;
        public RectangleF BoundsF { get => new RectangleF(LeftF, TopF, WidthF, HeightF); set { LocationFloat = new PointFloat(value.X, value.Y); SizeF = value.Size; } }
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public float BorderWidth { get; set; } = 1f;
        public BorderSide Borders { get; set; }
        public BorderDashStyle BorderDashStyle { get; set; }
        public DXFont Font { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; } = TextAlignment.TopLeft;
        public string StyleName { get; set; }
        public string EvenStyleName { get; set; }
        public string OddStyleName { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public ExpressionBindingCollection ExpressionBindings { get; } = new ExpressionBindingCollection();
        public XRControlCollection Controls { get; }
        public XRControl Parent { get; internal set; }
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;
        public virtual bool KeepTogether { get; set; }
        public VerticalAnchorStyles AnchorVertical { get; set; }
        public HorizontalAnchorStyles AnchorHorizontal { get; set; }
        public string TextFormatString { get; set; }
        public float Dpi { get; set; } = 100f;

        public event BeforePrintEventHandler BeforePrint;
        public event EventHandler AfterPrint;
        public event PrintOnPageEventHandler PrintOnPage;

        /// <summary>The band holding this control.</summary>
        public Band Band { get { for (var c = this; c != null; c = c.Parent) if (c is Band band) return band; return null; } }

        /// <summary>The report (or detail report) whose data this control prints.</summary>
        public XtraReportBase Report { get { for (var c = Parent; c != null; c = c.Parent) if (c is XtraReportBase report) return report; return this as XtraReportBase; } }

        public XtraReport RootReport { get { XtraReport root = this as XtraReport; for (var c = Parent; c != null; c = c.Parent) if (c is XtraReport r) root = r; return root; } }

        public IEnumerable<T> AllControls<T>() where T : XRControl
        {
            foreach (var child in Controls)
            {
                if (child is T match) yield return match;
                foreach (var inner in child.AllControls<T>()) yield return inner;
            }
        }

        public XRControl FindControl(string name, bool ignoreCase) =>
            AllControls<XRControl>().FirstOrDefault(c => string.Equals(c.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));

        public override string ToString() => Name ?? GetType().Name;

        /// <summary>Runs BeforePrint; false when a handler cancelled the printing of this control.</summary>
        protected internal bool OnBeforePrint()
        {
            var args = new CancelEventArgs();
            BeforePrint?.Invoke(this, args);
            return !args.Cancel;
        }

        protected internal void OnAfterPrint() => AfterPrint?.Invoke(this, EventArgs.Empty);

        protected internal bool OnPrintOnPage(int pageIndex, int pageCount)
        {
            var args = new PrintOnPageEventArgs(pageIndex, pageCount);
            PrintOnPage?.Invoke(this, args);
            return !args.Cancel;
        }

        /// <summary>Prints this control and its children for the current row: applies the Text binding, runs the
        /// print events and hands back the text it puts on the page.</summary>
        internal virtual IEnumerable<string> Render(ReportRenderer renderer)
        {
            ApplyBindings(renderer);
            if (!OnBeforePrint() || !Visible) yield break;
            if (!OnPrintOnPage(renderer.PageIndex, renderer.PageCount)) yield break;
            var own = PrintedText();
            if (!string.IsNullOrEmpty(own)) yield return own;
            foreach (var child in Controls.ToList())
                foreach (var line in child.Render(renderer)) yield return line;
            OnAfterPrint();
        }

        internal virtual string PrintedText() => Text;

        private void ApplyBindings(ReportRenderer renderer)
        {
            foreach (var binding in ExpressionBindings)
            {
                if (!renderer.TryEvaluate(binding.Expression, Report, out var value)) continue;
                switch (binding.PropertyName)
                {
                    case "Text":
                        Text = string.IsNullOrEmpty(TextFormatString) ? Convert.ToString(value, CultureInfo.CurrentCulture)
                            : string.Format(CultureInfo.CurrentCulture, TextFormatString, value);
                        break;
                    case "Visible": if (value is bool visible) Visible = visible; break;
                    case "Tag": Tag = value; break;
                }
            }
        }
    }

    public class XRLabel : XRControl
    {
        public bool AutoWidth { get; set; }
        public XRSummary Summary { get; set; } = new XRSummary();
        public ProcessDuplicatesMode ProcessDuplicatesMode { get; set; }
        public float Angle { get; set; }
    }

    public class SortingOptions
    {
        public string FieldName { get; set; }
        public Band TargetBand { get; set; }
    }

    public class XRTableCell : XRLabel
    {
        public double Weight { get; set; } = 1d;
        public int RowSpan { get; set; } = 1;
        public SortingOptions InteractiveSorting { get; } = new SortingOptions();
        public XRTableRow Row => Parent as XRTableRow;
    }

    public class XRTableCellCollection : Collection<XRTableCell>
    {
        private readonly XRTableRow owner;
        internal XRTableCellCollection(XRTableRow owner) { this.owner = owner; }
        public XRTableCell this[string name] => this.FirstOrDefault(c => c.Name == name);
        public void AddRange(XRTableCell[] cells) { foreach (var c in cells) Add(c); }
        protected override void InsertItem(int index, XRTableCell item) { base.InsertItem(index, item); owner.Controls.Insert(index, item); }
        protected override void RemoveItem(int index) { owner.Controls.Remove(this[index]); base.RemoveItem(index); }
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow() { Cells = new XRTableCellCollection(this); }
        public XRTableCellCollection Cells { get; }
        public double Weight { get; set; } = 1d;
        public XRTable Table => Parent as XRTable;

        /// <summary>A row prints as one line, its cells' texts separated by tabs.</summary>
        internal override IEnumerable<string> Render(ReportRenderer renderer)
        {
            var cells = base.Render(renderer).ToList();
            if (cells.Count > 0) yield return string.Join("\t", cells);
        }
    }

    public class XRTableRowCollection : Collection<XRTableRow>
    {
        private readonly XRTable owner;
        internal XRTableRowCollection(XRTable owner) { this.owner = owner; }
        public XRTableRow FirstRow => Count > 0 ? this[0] : null;
        public XRTableRow LastRow => Count > 0 ? this[Count - 1] : null;
        public void AddRange(XRTableRow[] rows) { foreach (var r in rows) Add(r); }
        protected override void InsertItem(int index, XRTableRow item) { base.InsertItem(index, item); owner.Controls.Insert(index, item); }
        protected override void RemoveItem(int index) { owner.Controls.Remove(this[index]); base.RemoveItem(index); }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTable() { Rows = new XRTableRowCollection(this); }
        public XRTableRowCollection Rows { get; }
        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class XRLine : XRControl
    {
        public float LineWidth { get; set; } = 1f;
        public LineDirection LineDirection { get; set; }
        public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }
    }

    public class XRPanel : XRControl { }

    public class XRPageInfo : XRLabel
    {
        public PageInfo PageInfo { get; set; } = PageInfo.NumberOfTotal;
        public string Format { get => TextFormatString; set => TextFormatString = value; }
        public Band RunningBand { get; set; }
        public int StartPageNumber { get; set; } = 1;

        internal override string PrintedText()
        {
            var renderer = ReportRenderer.Current;
            int number = (renderer?.PageIndex ?? 0) + StartPageNumber, total = renderer?.PageCount ?? 1;
            switch (PageInfo)
            {
                case PageInfo.Number: return Formatted(number);
                case PageInfo.NumberOfTotal: return string.IsNullOrEmpty(TextFormatString) ? number + " / " + total : string.Format(CultureInfo.CurrentCulture, TextFormatString, number, total);
                case PageInfo.DateTime: return Formatted(DateTime.Now);
                case PageInfo.UserName: return Environment.UserName;
                default: return Text;
            }
        }

        private string Formatted(object value) => string.IsNullOrEmpty(TextFormatString) ? Convert.ToString(value, CultureInfo.CurrentCulture) : string.Format(CultureInfo.CurrentCulture, TextFormatString, value);
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get => ImageSource?.Image; set => ImageSource = value == null ? null : new ImageSource(value); }
        public ImageSource ImageSource { get; set; }
        public string ImageUrl { get; set; }
        public ImageSizeMode Sizing { get; set; }
        public ImageAlignment ImageAlignment { get; set; }
        internal override string PrintedText() => null;
    }

    public class XRRichText : XRControl
    {
        public string Rtf { get; set; }
        public string Html { get; set; }
        public string SerializableRtfString { get => Rtf; set => Rtf = value; }

        /// <summary>Prints the text without its RTF markup.</summary>
        internal override string PrintedText()
        {
            if (string.IsNullOrEmpty(Rtf)) return Text;
            using (var box = new System.Windows.Forms.RichTextBox())
            {
                try { box.Rtf = Rtf; return box.Text; } catch (ArgumentException) { return Text; }
            }
        }
    }

    public class XRShape : XRControl
    {
        public ShapeBase Shape { get; set; } = new ShapeRectangle();
        public Color FillColor { get; set; } = Color.Empty;
        public int LineWidth { get; set; } = 1;
        internal override string PrintedText() => null;
    }

    public class XRBarCode : XRControl
    {
        public bool AutoModule { get; set; }
        public float Module { get; set; } = 2f;
        public bool ShowText { get; set; } = true;
        public BarCodeGeneratorBase Symbology { get; set; } = new Code128Generator();
        internal override string PrintedText() => ShowText ? Text : null;
    }

    public class XRCrossBandControl : XRControl
    {
        public Band StartBand { get; set; }
        public Band EndBand { get; set; }
        public PointFloat StartPointFloat { get; set; }
        public PointFloat EndPointFloat { get; set; }
        internal override string PrintedText() => null;
    }

    public class XRCrossBandBox : XRCrossBandControl { }

    public class ParameterBinding
    {
        public ParameterBinding() { }
        public ParameterBinding(string parameterName, Parameters.Parameter parameter) { ParameterName = parameterName; Parameter = parameter; }
        public ParameterBinding(string parameterName, object dataSource, string dataMember) { ParameterName = parameterName; DataSource = dataSource; DataMember = dataMember; }
        public string ParameterName { get; set; }
        public Parameters.Parameter Parameter { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }

    public class ParameterBindingCollection : Collection<ParameterBinding>
    {
        public void AddRange(ParameterBinding[] bindings) { foreach (var b in bindings) Add(b); }
    }

    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }
        public string ReportSourceUrl { get; set; }
        public bool GenerateOwnPages { get; set; }
        public ParameterBindingCollection ParameterBindings { get; } = new ParameterBindingCollection();

        /// <summary>Prints the source report inline, its parameters bound first.</summary>
        internal override IEnumerable<string> Render(ReportRenderer renderer)
        {
            if (!OnBeforePrint() || !Visible || ReportSource == null) yield break;
            foreach (var binding in ParameterBindings)
            {
                var target = ReportSource.Parameters[binding.ParameterName];
                if (target == null) continue;
                if (binding.Parameter != null) target.Value = binding.Parameter.Value;
                else if (binding.DataMember != null && renderer.TryEvaluate("[" + binding.DataMember + "]", Report, out var value)) target.Value = value;
            }
            foreach (var line in renderer.RenderReport(ReportSource)) yield return line;
            OnAfterPrint();
        }
    }
}
