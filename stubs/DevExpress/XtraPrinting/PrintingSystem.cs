// Stand-in for DevExpress.XtraPrinting (DevExpress not served): the printing system of a report or link, its
// pages and the export of a built document. The stand-in renders plainly: a built document is one page per
// CreateDocument holding the text lines the report or link put on it, and the exports write that as a minimal
// valid file (PDF, or plain text for the other formats).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraPrinting
{
    [Flags]
    public enum BorderSide { None = 0, Left = 1, Top = 2, Right = 4, Bottom = 8, All = 15 }
    public enum BorderDashStyle { Solid, Dash, Dot, DashDot, DashDotDot, Double }
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, TopJustify, MiddleJustify, BottomJustify }
    public enum ImageSizeMode { Normal, StretchImage, AutoSize, CenterImage, ZoomImage, Squeeze, Cover, Tile }
    public enum ImageAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum ColumnLayout { DownThenAcross, AcrossThenDown }
    public enum HorizontalAlignment { Left, Center, Right }
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }
    public enum PageOrientation { Default, Portrait, Landscape }
    public enum PageInfo { None, Number, NumberOfTotal, RomNumber, RomNumberOfTotal, DateTime, UserName, RomLowNumber, RomLowNumberOfTotal }

    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi) { Left = left; Right = right; Top = top; Bottom = bottom; Dpi = dpi; }
        public PaddingInfo(int left, int right, int top, int bottom) : this(left, right, top, bottom, 100f) { }
        public PaddingInfo(int all) : this(all, all, all, all, 100f) { }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public float Dpi { get; set; }
        public int All { get => Left; set { Left = Right = Top = Bottom = value; } }
    }

    /// <summary>One page of a built document: the text lines put on it and its watermark.</summary>
    public class Page
    {
        internal Page(int index, SizeF pageSize) { Index = index; PageSize = pageSize; }
        public int Index { get; internal set; }
        public SizeF PageSize { get; }
        internal List<string> Lines { get; } = new List<string>();
        public PageWatermark Watermark { get; private set; } = new PageWatermark();
        public void AssignWatermark(Watermark watermark)
        {
            var copy = new PageWatermark();
            if (watermark != null) copy.CopyFrom(watermark);
            Watermark = copy;
        }
    }

    public class PageList : IEnumerable<Page>
    {
        private readonly List<Page> pages = new List<Page>();
        public int Count => pages.Count;
        public Page this[int index] => pages[index];
        public Page First => pages.Count > 0 ? pages[0] : null;
        public Page Last => pages.Count > 0 ? pages[pages.Count - 1] : null;
        public void Add(Page page) { page.Index = pages.Count; pages.Add(page); }
        public void AddRange(IEnumerable<Page> items) { foreach (var p in items) Add(p); }
        public void Clear() => pages.Clear();
        public void Remove(Page page) { pages.Remove(page); for (int i = 0; i < pages.Count; i++) pages[i].Index = i; }
        public IEnumerator<Page> GetEnumerator() => pages.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => pages.GetEnumerator();
    }

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }
    public delegate void ExceptionEventHandler(object sender, ExceptionEventArgs e);

    public class PrintingSystemBase : Component, IEnumerable
    {
        public PageList Pages { get; } = new PageList();
        public Watermark Watermark { get; } = new Watermark();
        public PageSettings PageSettings { get; } = new PageSettings();
        public ExportOptions ExportOptions { get; } = new ExportOptions();
        public bool ShowPrintStatusDialog { get; set; } = true;
        public bool ShowMarginsWarning { get; set; } = true;
        public Document Document { get; } = new Document();
        public event EventHandler DocumentChanged;
        public event EventHandler AfterBuildPages;
        public event ExceptionEventHandler CreateDocumentException;

        /// <summary>Starts a new document of one blank page of the page settings' size.</summary>
        internal Page BeginDocument()
        {
            Pages.Clear();
            var size = PageSettings.Landscape
                ? new SizeF(PageSettings.PaperHeight, PageSettings.PaperWidth)
                : new SizeF(PageSettings.PaperWidth, PageSettings.PaperHeight);
            var page = new Page(0, size);
            Pages.Add(page);
            page.AssignWatermark(Watermark);
            return page;
        }

        internal void EndDocument()
        {
            AfterBuildPages?.Invoke(this, EventArgs.Empty);
            DocumentChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Hands an exception raised while building to CreateDocumentException; rethrows it when nobody handled it.</summary>
        internal void OnCreateDocumentException(Exception exception)
        {
            var args = new ExceptionEventArgs(exception);
            CreateDocumentException?.Invoke(this, args);
            if (!args.Handled) throw exception;
        }

        public void ExportToPdf(Stream stream) => ExportToPdf(stream, null);
        public void ExportToPdf(Stream stream, PdfExportOptions options) => PlainExport.WritePdf(Pages, stream);
        public void ExportToPdf(string path) { using (var fs = File.Create(path)) ExportToPdf(fs); }
        public void ExportToPdf(string path, PdfExportOptions options) => ExportToPdf(path);
        public void ExportToXlsx(Stream stream) => PlainExport.WriteText(Pages, stream);
        public void ExportToXlsx(Stream stream, XlsxExportOptions options) => ExportToXlsx(stream);
        public void ExportToXlsx(string path) { using (var fs = File.Create(path)) ExportToXlsx(fs); }
        public void ExportToXlsx(string path, XlsxExportOptions options) => ExportToXlsx(path);
        public void ExportToXls(Stream stream) => PlainExport.WriteText(Pages, stream);
        public void ExportToXls(string path) { using (var fs = File.Create(path)) ExportToXls(fs); }
        public void ExportToCsv(Stream stream) => PlainExport.WriteText(Pages, stream);
        public void ExportToCsv(string path) { using (var fs = File.Create(path)) ExportToCsv(fs); }
        public void ExportToRtf(Stream stream) => PlainExport.WriteText(Pages, stream);
        public void ExportToRtf(string path) { using (var fs = File.Create(path)) ExportToRtf(fs); }
        public void ExportToHtml(Stream stream) => PlainExport.WriteText(Pages, stream);
        public void ExportToHtml(string path) { using (var fs = File.Create(path)) ExportToHtml(fs); }

        public IEnumerator GetEnumerator() => Pages.GetEnumerator();
    }

    public class PrintingSystem : PrintingSystemBase
    {
        public PrintingSystem() { }
        public PrintingSystem(IContainer container) { container?.Add(this); }
        public LinkCollection Links { get; } = new LinkCollection();
    }

    public class Document
    {
        public string Name { get; set; }
        public bool IsCreating { get; internal set; }
        public bool IsEmpty { get; internal set; } = true;
    }

    public class PageSettings
    {
        public bool Landscape { get; set; }
        public float PaperWidth { get; set; } = 850f;
        public float PaperHeight { get; set; } = 1100f;
        public System.Drawing.Printing.Margins Margins { get; set; } = new System.Drawing.Printing.Margins(100, 100, 100, 100);
    }

    public class ExportOptions
    {
        public PdfExportOptions Pdf { get; } = new PdfExportOptions();
        public XlsxExportOptions Xlsx { get; } = new XlsxExportOptions();
    }

    public class PdfExportOptions
    {
        public bool ConvertImagesToJpeg { get; set; }
        public string PageRange { get; set; }
        public bool ShowPrintDialogOnOpen { get; set; }
    }

    public enum TextExportMode { Value, Text }
    public enum XlsxExportMode { SingleFile, SingleFilePageByPage, DifferentFiles }

    public class XlsxExportOptions
    {
        public XlsxExportOptions() { }
        public XlsxExportOptions(TextExportMode textExportMode) { TextExportMode = textExportMode; }
        public TextExportMode TextExportMode { get; set; }
        public XlsxExportMode ExportMode { get; set; }
        public string SheetName { get; set; }
        public bool ShowGridLines { get; set; }
        public bool ExportHyperlinks { get; set; } = true;
    }

    /// <summary>XLSX options of a data-aware export (grid, pivot grid): its handlers customise cells and add rows
    /// above the data; the exporting control raises them.</summary>
    public class XlsxExportOptionsEx : XlsxExportOptions
    {
        public XlsxExportOptionsEx() { }
        public XlsxExportOptionsEx(TextExportMode textExportMode) : base(textExportMode) { }
        public DevExpress.Export.UnboundExpressionExportMode UnboundExpressionExportMode { get; set; }
        public event DevExpress.Export.CustomizeCellEventHandler CustomizeCell;
        public event DevExpress.Export.CustomizeSheetHeaderEventHandler CustomizeSheetHeader;

        internal void RaiseCustomizeCell(DevExpress.Export.CustomizeCellEventArgs e) => CustomizeCell?.Invoke(e);
        internal void RaiseCustomizeSheetHeader(DevExpress.Printing.ExportHelpers.ISheetHeaderFooterExportContext context) =>
            CustomizeSheetHeader?.Invoke(new DevExpress.Export.ContextEventArgs(context));
    }

    /// <summary>Writes a built document: a minimal valid PDF with the pages' text, or the text itself.</summary>
    internal static class PlainExport
    {
        public static void WriteText(PageList pages, Stream stream)
        {
            var bytes = Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, AllLines(pages)));
            stream.Write(bytes, 0, bytes.Length);
        }

        private static IEnumerable<string> AllLines(PageList pages)
        {
            foreach (var page in pages) foreach (var line in page.Lines) yield return line;
        }

        public static void WritePdf(PageList pages, Stream stream)
        {
            var list = new List<Page>(pages);
            if (list.Count == 0) list.Add(new Page(0, new SizeF(850f, 1100f)));
            var objects = new List<string>();
            // 1: catalog, 2: pages, 3: font, then per page: page object and content stream.
            var kids = new StringBuilder();
            for (int i = 0; i < list.Count; i++) kids.Append(4 + i * 2).Append(" 0 R ");
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + kids.ToString().TrimEnd() + "] /Count " + list.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
            foreach (var page in list)
            {
                // Report units are hundredths of an inch; PDF points are seventy-seconds.
                float w = page.PageSize.Width * 0.72f, h = page.PageSize.Height * 0.72f;
                var content = new StringBuilder("BT /F1 9 Tf 36 " + F(h - 36) + " Td 11 TL\n");
                foreach (var line in page.Lines) content.Append('(').Append(Escape(line)).Append(") '\n");
                content.Append("ET");
                int contentId = objects.Count + 2;
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + F(w) + " " + F(h) + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + contentId + " 0 R >>");
                var data = content.ToString();
                objects.Add("<< /Length " + Encoding.ASCII.GetByteCount(data) + " >>\nstream\n" + data + "\nendstream");
            }
            var output = new MemoryStream();
            var offsets = new List<long>();
            Write(output, "%PDF-1.4\n");
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(output.Length);
                Write(output, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = output.Length;
            var table = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (var offset in offsets) table.Append(offset.ToString("D10")).Append(" 00000 n \n");
            table.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            Write(output, table.ToString());
            output.Position = 0;
            output.CopyTo(stream);
        }

        private static string F(float value) => value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);

        private static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (var c in text ?? string.Empty)
            {
                if (c == '(' || c == ')' || c == '\\') sb.Append('\\').Append(c);
                else if (c >= 32 && c < 127) sb.Append(c);
                else if (c == '\t') sb.Append(' ');
                else if (c != '\r' && c != '\n') sb.Append('?');
            }
            return sb.ToString();
        }

        private static void Write(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
