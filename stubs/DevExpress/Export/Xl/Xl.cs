// Stand-in for DevExpress.Export.Xl (DevExpress not served): the spreadsheet exporter API. XlExport makes an
// exporter that writes a real XLSX package (System.IO.Compression) into the given stream: one worksheet per
// CreateSheet, rows and cells in order, strings inline, numbers as numbers, dates as text in the cell's
// NetFormatString. Cell formatting (fonts, fills, alignment) is kept on the cells but not written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;

namespace DevExpress.Export.Xl
{
    public enum XlDocumentFormat { Xlsx, Xls, Csv }
    public enum XlFontSchemeStyles { None, Major, Minor }
    public enum XlHorizontalAlignment { General, Left, Center, Right, Fill, Justify, CenterContinuous, Distributed }
    public enum XlVerticalAlignment { Bottom, Center, Top, Justify, Distributed }
    public enum XlThemeColor { None, Dark1, Light1, Dark2, Light2, Accent1, Accent2, Accent3, Accent4, Accent5, Accent6, Hyperlink, FollowedHyperlink }

    public class XlColor
    {
        public System.Drawing.Color Rgb { get; private set; }
        public XlThemeColor ThemeColor { get; private set; }
        public double Tint { get; private set; }
        public static XlColor FromTheme(XlThemeColor themeColor, double tint) => new XlColor { ThemeColor = themeColor, Tint = tint };
        public static XlColor FromArgb(System.Drawing.Color color) => new XlColor { Rgb = color };
        public static implicit operator XlColor(System.Drawing.Color color) => FromArgb(color);
    }

    public class XlFill
    {
        public XlColor ForeColor { get; set; }
        public static XlFill SolidFill(XlColor color) => new XlFill { ForeColor = color };
    }

    public class XlFont
    {
        public string Name { get; set; }
        public double Size { get; set; } = 11;
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public XlColor Color { get; set; }
        public XlFontSchemeStyles SchemeStyle { get; set; }
        public XlFont Clone() => (XlFont)MemberwiseClone();
    }

    public class XlCellAlignment
    {
        public XlHorizontalAlignment HorizontalAlignment { get; set; }
        public XlVerticalAlignment VerticalAlignment { get; set; }
        public bool WrapText { get; set; }
        public XlCellAlignment Clone() => (XlCellAlignment)MemberwiseClone();
    }

    public class XlFormattingObject
    {
        public XlFont Font { get; set; }
        public XlFill Fill { get; set; }
        public XlCellAlignment Alignment { get; set; }
        public string NetFormatString { get; set; }
        public bool IsDateTimeFormatString { get; set; }
    }

    public class XlCellFormatting : XlFormattingObject
    {
        public XlCellFormatting() { Font = new XlFont(); Alignment = new XlCellAlignment(); }

        public void CopyFrom(XlCellFormatting source)
        {
            Font = source.Font?.Clone() ?? new XlFont();
            Alignment = source.Alignment?.Clone() ?? new XlCellAlignment();
            Fill = source.Fill;
            NetFormatString = source.NetFormatString;
            IsDateTimeFormatString = source.IsDateTimeFormatString;
        }
    }

    public struct XlCellPosition
    {
        public XlCellPosition(int column, int row) { Column = column; Row = row; }
        public int Column { get; }
        public int Row { get; }
    }

    public class XlCellRange
    {
        public XlCellRange(XlCellPosition topLeft, XlCellPosition bottomRight) { TopLeft = topLeft; BottomRight = bottomRight; }
        public XlCellPosition TopLeft { get; }
        public XlCellPosition BottomRight { get; }
        internal string Reference => XlWriter.CellReference(TopLeft.Column, TopLeft.Row) + ":" + XlWriter.CellReference(BottomRight.Column, BottomRight.Row);
    }

    public struct XlVariantValue
    {
        private XlVariantValue(object value) { Value = value; }
        internal object Value { get; }
        public bool IsEmpty => Value == null;
        public static implicit operator XlVariantValue(string value) => new XlVariantValue(value);
        public static implicit operator XlVariantValue(DateTime value) => new XlVariantValue(value);
        public static implicit operator XlVariantValue(double value) => new XlVariantValue(value);
        public static implicit operator XlVariantValue(int value) => new XlVariantValue((double)value);
        public static implicit operator XlVariantValue(decimal value) => new XlVariantValue((double)value);
        public static implicit operator XlVariantValue(bool value) => new XlVariantValue(value);
        public override string ToString() => Value?.ToString() ?? string.Empty;
    }

    public interface IXlCell : IDisposable
    {
        XlVariantValue Value { get; set; }
        XlCellFormatting Formatting { get; set; }
        void ApplyFormatting(XlCellFormatting formatting);
    }

    public interface IXlRow : IDisposable
    {
        int RowIndex { get; }
        IXlCell CreateCell();
    }

    public interface IXlColumn : IDisposable
    {
        int WidthInPixels { get; set; }
    }

    public interface IXlSheet : IDisposable
    {
        string Name { get; set; }
        XlCellPosition SplitPosition { get; set; }
        XlCellRange AutoFilterRange { get; set; }
        XlCellRange DataRange { get; }
        IXlColumn CreateColumn();
        IXlRow CreateRow();
    }

    public interface IXlDocument : IDisposable
    {
        IXlSheet CreateSheet();
    }

    public interface IXlExporter
    {
        IXlDocument CreateDocument(Stream stream);
    }

    public static class XlExport
    {
        public static IXlExporter CreateExporter(XlDocumentFormat format) => new XlWriter.Exporter();
    }

    /// <summary>The XLSX writer behind the exporter.</summary>
    internal static class XlWriter
    {
        internal class Exporter : IXlExporter
        {
            public IXlDocument CreateDocument(Stream stream) => new Document(stream);
        }

        internal class Cell : IXlCell
        {
            public XlVariantValue Value { get; set; }
            public XlCellFormatting Formatting { get; set; }
            public void ApplyFormatting(XlCellFormatting formatting) => Formatting = formatting;
            public void Dispose() { }
        }

        internal class Row : IXlRow
        {
            public Row(int index) { RowIndex = index; }
            public int RowIndex { get; }
            public List<Cell> Cells { get; } = new List<Cell>();
            public IXlCell CreateCell() { var cell = new Cell(); Cells.Add(cell); return cell; }
            public void Dispose() { }
        }

        internal class Column : IXlColumn
        {
            public int WidthInPixels { get; set; } = 64;
            public void Dispose() { }
        }

        internal class Sheet : IXlSheet
        {
            public Sheet(int number) { Name = "Sheet" + number; }
            public string Name { get; set; }
            public XlCellPosition SplitPosition { get; set; }
            public XlCellRange AutoFilterRange { get; set; }
            public List<Column> Columns { get; } = new List<Column>();
            public List<Row> Rows { get; } = new List<Row>();
            public XlCellRange DataRange => new XlCellRange(new XlCellPosition(0, 0),
                new XlCellPosition(Math.Max(0, Math.Max(Columns.Count, Rows.Select(r => r.Cells.Count).DefaultIfEmpty(0).Max()) - 1), Math.Max(0, Rows.Count - 1)));
            public IXlColumn CreateColumn() { var column = new Column(); Columns.Add(column); return column; }
            public IXlRow CreateRow() { var row = new Row(Rows.Count); Rows.Add(row); return row; }
            public void Dispose() { }
        }

        internal class Document : IXlDocument
        {
            private readonly Stream stream;
            private readonly List<Sheet> sheets = new List<Sheet>();
            public Document(Stream stream) { this.stream = stream; }
            public IXlSheet CreateSheet() { var sheet = new Sheet(sheets.Count + 1); sheets.Add(sheet); return sheet; }
            public void Dispose() => Write(stream, sheets);
        }

        internal static string CellReference(int column, int row)
        {
            var letters = string.Empty;
            for (int c = column + 1; c > 0; c = (c - 1) / 26) letters = (char)('A' + (c - 1) % 26) + letters;
            return letters + (row + 1);
        }

        private static void Write(Stream stream, List<Sheet> sheets)
        {
            if (sheets.Count == 0) sheets.Add(new Sheet(1));
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                var overrides = new StringBuilder();
                var workbookSheets = new StringBuilder();
                var relationships = new StringBuilder();
                for (int i = 0; i < sheets.Count; i++)
                {
                    int n = i + 1;
                    overrides.Append("<Override PartName=\"/xl/worksheets/sheet" + n + ".xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>");
                    workbookSheets.Append("<sheet name=\"" + Escape(UniqueName(sheets, i)) + "\" sheetId=\"" + n + "\" r:id=\"rId" + n + "\"/>");
                    relationships.Append("<Relationship Id=\"rId" + n + "\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet" + n + ".xml\"/>");
                    Entry(zip, "xl/worksheets/sheet" + n + ".xml", SheetXml(sheets[i]));
                }
                Entry(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" + overrides + "</Types>");
                Entry(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Entry(zip, "xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets>" + workbookSheets + "</sheets></workbook>");
                Entry(zip, "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" + relationships + "</Relationships>");
            }
        }

        private static string UniqueName(List<Sheet> sheets, int index)
        {
            var name = string.IsNullOrEmpty(sheets[index].Name) ? "Sheet" + (index + 1) : sheets[index].Name;
            int same = sheets.Take(index).Count(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
            return same == 0 ? name : name + " (" + (same + 1) + ")";
        }

        private static string SheetXml(Sheet sheet)
        {
            var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">");
            if (sheet.SplitPosition.Row > 0 || sheet.SplitPosition.Column > 0)
                xml.Append("<sheetViews><sheetView workbookViewId=\"0\"><pane" + (sheet.SplitPosition.Column > 0 ? " xSplit=\"" + sheet.SplitPosition.Column + "\"" : "")
                    + (sheet.SplitPosition.Row > 0 ? " ySplit=\"" + sheet.SplitPosition.Row + "\"" : "") + " topLeftCell=\"" + CellReference(sheet.SplitPosition.Column, sheet.SplitPosition.Row) + "\" state=\"frozen\"/></sheetView></sheetViews>");
            if (sheet.Columns.Count > 0)
            {
                xml.Append("<cols>");
                for (int i = 0; i < sheet.Columns.Count; i++)
                    xml.Append("<col min=\"" + (i + 1) + "\" max=\"" + (i + 1) + "\" width=\"" + (sheet.Columns[i].WidthInPixels / 7.0).ToString("0.##", CultureInfo.InvariantCulture) + "\" customWidth=\"1\"/>");
                xml.Append("</cols>");
            }
            xml.Append("<sheetData>");
            foreach (var row in sheet.Rows)
            {
                xml.Append("<row r=\"" + (row.RowIndex + 1) + "\">");
                for (int c = 0; c < row.Cells.Count; c++)
                {
                    var value = row.Cells[c].Value.Value;
                    var reference = CellReference(c, row.RowIndex);
                    if (value == null) continue;
                    if (value is double number) xml.Append("<c r=\"" + reference + "\"><v>" + number.ToString("R", CultureInfo.InvariantCulture) + "</v></c>");
                    else if (value is bool flag) xml.Append("<c r=\"" + reference + "\" t=\"b\"><v>" + (flag ? 1 : 0) + "</v></c>");
                    else
                    {
                        var format = row.Cells[c].Formatting?.NetFormatString;
                        var text = !(value is DateTime date) ? value.ToString() : string.IsNullOrEmpty(format) ? date.ToString(CultureInfo.CurrentCulture)
                            : format.Contains("{0") ? string.Format(CultureInfo.CurrentCulture, format, date) : date.ToString(format, CultureInfo.CurrentCulture);
                        xml.Append("<c r=\"" + reference + "\" t=\"inlineStr\"><is><t xml:space=\"preserve\">" + Escape(text) + "</t></is></c>");
                    }
                }
                xml.Append("</row>");
            }
            xml.Append("</sheetData>");
            if (sheet.AutoFilterRange != null) xml.Append("<autoFilter ref=\"" + sheet.AutoFilterRange.Reference + "\"/>");
            xml.Append("</worksheet>");
            return xml.ToString();
        }

        private static string Escape(string text) => SecurityElement.Escape(text ?? string.Empty);

        private static void Entry(ZipArchive zip, string name, string content)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false))) writer.Write(content);
        }
    }
}
