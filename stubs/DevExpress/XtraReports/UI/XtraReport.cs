// Stand-in for DevExpress.XtraReports.UI.XtraReport (DevExpress not served): a report keeps its bands,
// parameters, calculated fields, styles, page settings and data source as the code sets them. CreateDocument
// runs the report plainly: BeforePrint, then its bands in print order (the detail band once per data row, detail
// reports per row of their own data), each control's BeforePrint / PrintOnPage / AfterPrint, the controls' text
// as lines of one page, then AfterPrint once the page exists. Exports write that document as a minimal valid
// file (ExportToPdf a PDF); the previews show it in this stand-in's plain preview form; layouts save and load
// the report's type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public enum FieldType { None, String, DateTime, TimeSpan, Byte, Int16, Int32, Int, Float, Double, Decimal, Boolean, Guid }

    public class CalculatedField : Component
    {
        public CalculatedField() { }
        public CalculatedField(object dataSource, string dataMember) { DataSource = dataSource; DataMember = dataMember; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Expression { get; set; }
        public FieldType FieldType { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }

    public class CalculatedFieldCollection : Collection<CalculatedField>
    {
        public CalculatedField this[string name] => this.FirstOrDefault(f => f.Name == name);
        public void AddRange(CalculatedField[] fields) { foreach (var f in fields) Add(f); }
    }

    public class XRControlStyle : Component
    {
        public XRControlStyle() { }
        public XRControlStyle(Color backColor, Color foreColor) { BackColor = backColor; ForeColor = foreColor; }
        public string Name { get; set; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public BorderDashStyle BorderDashStyle { get; set; }
        public float BorderWidth { get; set; } = 1f;
        public BorderSide Borders { get; set; }
        public DXFont Font { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
    }

    public class XRControlStyleSheet : Collection<XRControlStyle>
    {
        public XRControlStyle this[string name] => this.FirstOrDefault(s => s.Name == name);
        public void AddRange(XRControlStyle[] styles) { foreach (var s in styles) Add(s); }
    }

    public class XRCrossBandControlCollection : Collection<XRCrossBandControl>
    {
        public void AddRange(XRCrossBandControl[] controls) { foreach (var c in controls) Add(c); }
    }

    public class ComponentCollection : Collection<IComponent>
    {
        public void AddRange(IComponent[] components) { foreach (var c in components) Add(c); }
    }

    public class XtraReport : XtraReportBase, ISupportInitialize, IPrintingSystemOwner
    {
        private PrintingSystemBase printingSystem;

        public XtraReport() { }

        public override BandKind BandKind => BandKind.DetailReport;
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        public CalculatedFieldCollection CalculatedFields { get; } = new CalculatedFieldCollection();
        public XRControlStyleSheet StyleSheet { get; } = new XRControlStyleSheet();
        public ComponentCollection ComponentStorage { get; } = new ComponentCollection();
        /// <summary>Boxes and lines drawn across bands; they print no text, so the plain document leaves them out.</summary>
        public XRCrossBandControlCollection CrossBandControls { get; } = new XRCrossBandControlCollection();
        public DXMargins Margins { get; set; } = new DXMargins(100, 100, 100, 100);
        public bool Landscape { get; set; }
        public int PageWidth { get; set; } = 850;
        public int PageHeight { get; set; } = 1100;
        public DevExpress.Drawing.Printing.DXPaperKind PaperKind { get; set; } = DevExpress.Drawing.Printing.DXPaperKind.Letter;
        public Color PageColor { get; set; } = Color.White;
        public ReportUnit ReportUnit { get; set; }
        public bool DrawGrid { get; set; } = true;
        public float SnapGridSize { get; set; }
        public string Version { get; set; }
        public string ScriptsSource { get; set; }
        public string DisplayName { get; set; }
        public bool RequestParameters { get; set; } = true;
        public bool ShowPreviewMarginLines { get; set; } = true;
        public bool ShowPrintMarginsWarning { get => PrintingSystem.ShowMarginsWarning; set => PrintingSystem.ShowMarginsWarning = value; }
        public bool ShowPrintStatusDialog { get => PrintingSystem.ShowPrintStatusDialog; set => PrintingSystem.ShowPrintStatusDialog = value; }
        public XtraPrinting.Drawing.Watermark Watermark => PrintingSystem.Watermark;

        public PrintingSystemBase PrintingSystem => printingSystem ?? (printingSystem = new XtraPrinting.PrintingSystem());
        PrintingSystemBase IPrintingSystemOwner.PrintingSystemOfDocument { get { EnsureDocument(); return PrintingSystem; } }


        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>Builds the document: one page with the printed text of the bands.</summary>
        public void CreateDocument() => CreateDocument(false);
        public void CreateDocument(bool buildPagesInBackground)
        {
            var ps = PrintingSystem;
            ps.PageSettings.Landscape = Landscape;
            ps.PageSettings.PaperWidth = PageWidth;
            ps.PageSettings.PaperHeight = PageHeight;
            try
            {
                if (!OnBeforePrint()) { ps.Pages.Clear(); ps.EndDocument(); return; }
                var page = ps.BeginDocument();
                page.Lines.AddRange(new ReportRenderer(this).RenderReport(this).ToList());
                ps.Document.IsEmpty = page.Lines.Count == 0;
                ps.EndDocument();
                OnAfterPrint();
            }
            catch (Exception ex)
            {
                ps.OnCreateDocumentException(ex);
            }
        }

        private void EnsureDocument() { if (PrintingSystem.Pages.Count == 0) CreateDocument(); }

        public Page[] Pages { get { EnsureDocument(); return PrintingSystem.Pages.ToArray(); } }

        public void ExportToPdf(Stream stream) { EnsureDocument(); PrintingSystem.ExportToPdf(stream); }
        public void ExportToPdf(Stream stream, PdfExportOptions options) { EnsureDocument(); PrintingSystem.ExportToPdf(stream, options); }
        public void ExportToPdf(string path) { EnsureDocument(); PrintingSystem.ExportToPdf(path); }
        public void ExportToPdf(string path, PdfExportOptions options) { EnsureDocument(); PrintingSystem.ExportToPdf(path, options); }
        public void ExportToXlsx(Stream stream) { EnsureDocument(); PrintingSystem.ExportToXlsx(stream); }
        public void ExportToXlsx(Stream stream, XlsxExportOptions options) { EnsureDocument(); PrintingSystem.ExportToXlsx(stream, options); }
        public void ExportToXlsx(string path) { EnsureDocument(); PrintingSystem.ExportToXlsx(path); }
        public void ExportToXlsx(string path, XlsxExportOptions options) { EnsureDocument(); PrintingSystem.ExportToXlsx(path, options); }
        public void ExportToXls(Stream stream) { EnsureDocument(); PrintingSystem.ExportToXls(stream); }
        public void ExportToXls(string path) { EnsureDocument(); PrintingSystem.ExportToXls(path); }
        public void ExportToCsv(Stream stream) { EnsureDocument(); PrintingSystem.ExportToCsv(stream); }
        public void ExportToCsv(string path) { EnsureDocument(); PrintingSystem.ExportToCsv(path); }
        public void ExportToRtf(Stream stream) { EnsureDocument(); PrintingSystem.ExportToRtf(stream); }
        public void ExportToRtf(string path) { EnsureDocument(); PrintingSystem.ExportToRtf(path); }
        public void ExportToHtml(Stream stream) { EnsureDocument(); PrintingSystem.ExportToHtml(stream); }
        public void ExportToHtml(string path) { EnsureDocument(); PrintingSystem.ExportToHtml(path); }

        public void ShowPreview() { EnsureDocument(); PrintPreviewFormEx.ShowFor(PrintingSystem, false); }
        public void ShowPreview(UserLookAndFeel lookAndFeel) => ShowPreview();
        public void ShowPreviewDialog() { EnsureDocument(); PrintPreviewFormEx.ShowFor(PrintingSystem, true); }
        public void ShowPreviewDialog(UserLookAndFeel lookAndFeel) => ShowPreviewDialog();
        public void ShowRibbonPreview() => ShowPreview();
        public void ShowRibbonPreview(UserLookAndFeel lookAndFeel) => ShowPreview();
        public void ShowRibbonPreviewDialog() => ShowPreviewDialog();
        public void ShowRibbonPreviewDialog(UserLookAndFeel lookAndFeel) => ShowPreviewDialog();

        /// <summary>Saves the layout: the report's type and name (this stand-in keeps no designer layout).</summary>
        public void SaveLayoutToXml(Stream stream) => LayoutDocument().Save(stream);
        public void SaveLayoutToXml(string path) => LayoutDocument().Save(path);
        public void SaveLayout(Stream stream) => SaveLayoutToXml(stream);
        public void SaveLayout(string path) => SaveLayoutToXml(path);

        private XDocument LayoutDocument() =>
            new XDocument(new XElement("XtraReportsLayoutSerializer",
                new XAttribute("ControlType", GetType().AssemblyQualifiedName),
                new XAttribute("Name", Name ?? string.Empty)));

        /// <summary>Loads a saved layout: a new report of the saved type.</summary>
        public static XtraReport FromStream(Stream stream, bool loadState) => FromLayout(XDocument.Load(stream));
        public static XtraReport FromStream(Stream stream) => FromStream(stream, true);
        public static XtraReport FromFile(string path, bool loadState) => FromLayout(XDocument.Load(path));
        public static XtraReport FromFile(string path) => FromFile(path, true);

        private static XtraReport FromLayout(XDocument layout)
        {
            var root = layout.Root;
            var type = Type.GetType((string)root.Attribute("ControlType") ?? string.Empty, false) ?? typeof(XtraReport);
            var report = (XtraReport)Activator.CreateInstance(type);
            report.Name = (string)root.Attribute("Name");
            return report;
        }

        public void LoadLayoutFromXml(Stream stream) { var root = XDocument.Load(stream).Root; Name = (string)root.Attribute("Name"); }
        public void LoadLayout(Stream stream) => LoadLayoutFromXml(stream);
    }

    /// <summary>Runs a report's bands over its data and gathers the text lines they print.</summary>
    internal class ReportRenderer
    {
        [ThreadStatic] internal static ReportRenderer Current;
        private readonly XtraReport root;

        public ReportRenderer(XtraReport root) { this.root = root; }
        public int PageIndex => 0;
        public int PageCount => 1;

        public IEnumerable<string> RenderReport(XtraReportBase report)
        {
            var previous = Current;
            Current = this;
            try { return RenderBands(report).ToList(); }
            finally { Current = previous; }
        }

        private IEnumerable<string> RenderBands(XtraReportBase report)
        {
            var rows = report.GetRows();
            bool nested = report is DetailReportBand;
            if (rows != null && rows.Count == 0 && !report.ReportPrintOptions.PrintOnEmptyDataSource) yield break;
            if (nested && !report.OnBeforePrint()) yield break;
            var bands = report.Bands.ToList();
            IEnumerable<Band> Of(BandKind kind) => bands.Where(b => b.BandKind == kind);
            var before = new[] { BandKind.TopMargin, BandKind.ReportHeader, BandKind.PageHeader }.SelectMany(Of)
                .Concat(Of(BandKind.GroupHeader).OrderByDescending(b => ((GroupBand)b).Level));
            var after = Of(BandKind.GroupFooter).OrderBy(b => ((GroupBand)b).Level)
                .Concat(new[] { BandKind.ReportFooter, BandKind.PageFooter, BandKind.BottomMargin }.SelectMany(Of));
            var perRow = bands.Where(b => b.BandKind == BandKind.Detail || b.BandKind == BandKind.DetailReport)
                .OrderBy(b => b is DetailReportBand d ? d.Level + 1 : 0).ToList();

            report.RowCount = rows?.Count ?? 0;
            SetRow(report, rows, 0);
            foreach (var band in before) foreach (var line in band.Render(this)) yield return line;
            int count = rows == null ? 1 : rows.Count;
            if (rows != null && rows.Count == 0) count = report.ReportPrintOptions.DetailCountOnEmptyDataSource;
            for (int i = 0; i < count; i++)
            {
                SetRow(report, rows, i);
                foreach (var band in perRow) foreach (var line in band.Render(this)) yield return line;
            }
            SetRow(report, rows, count - 1);
            foreach (var band in after) foreach (var line in band.Render(this)) yield return line;
            report.HasCurrentRow = false;
            report.CurrentRowIndex = -1;
            if (nested) report.OnAfterPrint();
        }

        private static void SetRow(XtraReportBase report, IList rows, int index)
        {
            report.HasCurrentRow = rows != null && index >= 0 && index < rows.Count;
            report.CurrentRowObject = report.HasCurrentRow ? rows[index] : null;
            report.CurrentRowIndex = report.HasCurrentRow ? index : -1;
        }

        /// <summary>Evaluates, for the report the control prints in, the simple expressions a binding can hold: [Field] (or [Field.Member]), ?Parameter,
        /// [Parameters.Name], a quoted string or a number. Anything else is left to the control's own text.</summary>
        public bool TryEvaluate(string expression, XtraReportBase report, out object value)
        {
            value = null;
            var text = (expression ?? string.Empty).Trim();
            if (text.Length == 0) return false;
            var owner = report?.RootReport ?? root;
            if (text.StartsWith("?", StringComparison.Ordinal)) return TryParameter(owner, text.Substring(1), out value);
            if (text.StartsWith("[Parameters.", StringComparison.Ordinal) && text.EndsWith("]", StringComparison.Ordinal))
                return TryParameter(owner, text.Substring(12, text.Length - 13), out value);
            if (text.Length > 1 && text[0] == '\'' && text[text.Length - 1] == '\'') { value = text.Substring(1, text.Length - 2).Replace("''", "'"); return true; }
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var number)) { value = number; return true; }
            if (text[0] == '[' && text[text.Length - 1] == ']' && text.IndexOf(']') == text.Length - 1)
            {
                var field = text.Substring(1, text.Length - 2);
                var calculated = owner.CalculatedFields[field];
                if (calculated != null) return TryEvaluate(calculated.Expression, report, out value);
                value = report?.GetCurrentColumnValue(field);
                return true;
            }
            return false;
        }

        private static bool TryParameter(XtraReport owner, string name, out object value)
        {
            var parameter = owner.Parameters[name];
            value = parameter?.Value;
            return parameter != null;
        }

        /// <summary>A field of a row, by name or dotted path; rows may be objects, DataRowViews or dictionaries.</summary>
        internal static object GetFieldValue(object row, string path)
        {
            object current = row;
            foreach (var part in (path ?? string.Empty).Split('.'))
            {
                if (current == null || current is DBNull) return null;
                if (current is IDictionary dictionary) { current = dictionary.Contains(part) ? dictionary[part] : null; continue; }
                var property = TypeDescriptor.GetProperties(current).Find(part, true);
                if (property == null) return null;
                current = property.GetValue(current);
            }
            return current;
        }
    }
}

namespace DevExpress.XtraReports.UI
{
    /// <summary>Exports a report to PDF page by page; in this stand-in it builds the report's plain document and
    /// writes it as ExportToPdf does.</summary>
    public class PdfStreamingExporter
    {
        private readonly XtraReport report;
        public PdfStreamingExporter(XtraReport report, bool useFileStorage) { this.report = report; }
        public void Export(string path) { report.CreateDocument(); report.ExportToPdf(path); }
        public void Export(System.IO.Stream stream) { report.CreateDocument(); report.ExportToPdf(stream); }
    }
}
