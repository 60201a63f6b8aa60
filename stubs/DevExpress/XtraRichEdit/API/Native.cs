// Stand-in for DevExpress.XtraRichEdit.API.Native (DevExpress not served): a Document over a RichTextBox. Positions
// and ranges are character offsets in its text; text, RTF, HTML (as text), single lines and images go in at a position;
// a table is written as rows of tab-separated cells; search finds text and replaces it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum ParagraphAlignment { Left, Right, Center, Justify }
    public enum WidthType { None, Auto, FiftiethsOfPercent, Fixed }
    public enum TableLayoutType { Autofit, Fixed }
    [Flags] public enum SearchOptions { None = 0, CaseSensitive = 1, WholeWord = 2 }
    public enum SearchDirection { Forward, Backward }
    public enum InsertOptions { KeepSourceFormatting, MatchDestinationFormatting, KeepTextOnly, UseDestinationStyles }

    public class DocumentPosition
    {
        internal DocumentPosition(Document document, int offset) { Document = document; ToInt = offset; }
        internal Document Document { get; }
        public int ToInt { get; }
        public SubDocument BeginUpdateDocument() { Document.BeginUpdate(); return Document; }
        public void EndUpdateDocument(SubDocument document) => Document.EndUpdate();
        public override string ToString() => ToInt.ToString();
    }

    public class DocumentRange
    {
        internal DocumentRange(Document document, int start, int length) { Start = new DocumentPosition(document, start); End = new DocumentPosition(document, start + length); Length = length; }
        public DocumentPosition Start { get; }
        public DocumentPosition End { get; }
        public int Length { get; }
        public SubDocument BeginUpdateDocument() => Start.BeginUpdateDocument();
        public void EndUpdateDocument(SubDocument document) => Start.EndUpdateDocument(document);
    }

    public class Paragraph
    {
        private readonly Document document;
        internal Paragraph(Document document, int start, int length) { this.document = document; Range = new DocumentRange(document, start, length); }
        public DocumentRange Range { get; }
        public ParagraphAlignment Alignment
        {
            get => document.AlignmentAt(Range.Start.ToInt);
            set => document.SetAlignment(Range, value);
        }
    }

    public class ParagraphCollection : IEnumerable<Paragraph>
    {
        private readonly Document document;
        internal ParagraphCollection(Document document) { this.document = document; }
        private List<Paragraph> All()
        {
            var list = new List<Paragraph>();
            var text = document.Box.Text;
            int start = 0;
            for (int i = 0; i <= text.Length; i++)
                if (i == text.Length || text[i] == '\n') { list.Add(new Paragraph(document, start, i - start)); start = i + 1; }
            return list;
        }
        public int Count => All().Count;
        public Paragraph this[int index] => All()[index];
        public IEnumerator<Paragraph> GetEnumerator() => All().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DocumentImageSource
    {
        private DocumentImageSource(Image image) { Image = image; }
        internal Image Image { get; }
        public static DocumentImageSource FromImage(Image image) => new DocumentImageSource(image);
        public static DocumentImageSource FromStream(Stream stream) => new DocumentImageSource(Image.FromStream(stream));
        public static DocumentImageSource FromFile(string fileName) => new DocumentImageSource(Image.FromFile(fileName));
    }

    public class DocumentImage
    {
        internal DocumentImage(DocumentRange range, Image image) { Range = range; Image = image; Size = image.Size; }
        public DocumentRange Range { get; }
        public Image Image { get; }
        public SizeF Size { get; set; }
        public SizeF OriginalSize => Image.Size;
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
    }

    /// <summary>Images go into the document as an RTF picture (PNG data) at the position.</summary>
    public class DocumentImageCollection
    {
        private readonly Document document;
        internal DocumentImageCollection(Document document) { this.document = document; }
        public DocumentImage Insert(DocumentPosition position, DocumentImageSource source)
        {
            byte[] png;
            using (var stream = new MemoryStream()) { source.Image.Save(stream, System.Drawing.Imaging.ImageFormat.Png); png = stream.ToArray(); }
            var size = source.Image.Size;
            var rtf = @"{\rtf1{\pict\pngblip\picw" + size.Width + @"\pich" + size.Height + @"\picwgoal" + size.Width * 15 + @"\pichgoal" + size.Height * 15 + " "
                + BitConverter.ToString(png).Replace("-", string.Empty) + "}}";
            var range = document.InsertRtfText(position, rtf);
            return new DocumentImage(range, source.Image);
        }
        public DocumentImage Append(DocumentImageSource source) => Insert(document.Range.End, source);
    }

    public class TableCell
    {
        private readonly TableRow row;
        internal TableCell(TableRow row) { this.row = row; }
        public int RowIndex => row.Index;
        public int ColumnIndex => row.Cells.IndexOf(this);
        /// <summary>Where the cell's text is now.</summary>
        public DocumentRange Range => row.Table.CellRange(RowIndex, ColumnIndex);
        public float PreferredWidth { get; set; }
        public WidthType PreferredWidthType { get; set; }
        public float TopPadding { get; set; }
        public float BottomPadding { get; set; }
        public float LeftPadding { get; set; }
        public float RightPadding { get; set; }
        public Color BackgroundColor { get; set; }
    }

    public class TableCellCollection : IEnumerable<TableCell>
    {
        private readonly List<TableCell> cells;
        internal TableCellCollection(List<TableCell> cells) { this.cells = cells; }
        public int Count => cells.Count;
        public TableCell this[int index] => cells[index];
        internal int IndexOf(TableCell cell) => cells.IndexOf(cell);
        internal void RemoveAt(int index) => cells.RemoveAt(index);
        public IEnumerator<TableCell> GetEnumerator() => cells.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TableRow
    {
        internal TableRow(Table table, int columns)
        {
            Table = table;
            Cells = new TableCellCollection(Enumerable.Range(0, columns).Select(c => new TableCell(this)).ToList());
        }
        internal Table Table { get; }
        public int Index => Table.Rows.IndexOf(this);
        public TableCellCollection Cells { get; }
        public TableCell FirstCell => Cells[0];
        public TableCell LastCell => Cells[Cells.Count - 1];
        public float Height { get; set; }
    }

    public class TableRowCollection : IEnumerable<TableRow>
    {
        private readonly Table table;
        private readonly List<TableRow> rows = new List<TableRow>();
        internal TableRowCollection(Table table) { this.table = table; }
        internal void AddRow() => rows.Add(new TableRow(table, table.ColumnCount));
        public int Count => rows.Count;
        public TableRow this[int index] => rows[index];
        public TableRow First => rows.FirstOrDefault();
        public TableRow Last => rows.LastOrDefault();
        public int IndexOf(TableRow row) => rows.IndexOf(row);

        /// <summary>Adds an empty row after this one (a new line of empty cells in the text).</summary>
        public TableRow InsertAfter(int rowIndex)
        {
            var end = table.CellRange(rowIndex, table.Rows[rowIndex].Cells.Count - 1).End;
            table.Document.InsertText(end, "\n" + new string('\t', Math.Max(0, table.ColumnCount - 1)));
            var row = new TableRow(table, table.ColumnCount);
            rows.Insert(rowIndex + 1, row);
            return row;
        }
        public TableRow InsertBefore(int rowIndex) => rowIndex > 0 ? InsertAfter(rowIndex - 1) : InsertAfter(0);
        public IEnumerator<TableRow> GetEnumerator() => rows.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A table written as lines of tab-separated cells; a cell's position is found in the text when asked.</summary>
    public class Table
    {
        private readonly int start;

        internal Table(Document document, int start, int rows, int columns)
        {
            Document = document; this.start = start; ColumnCount = columns;
            Rows = new TableRowCollection(this);
            for (int r = 0; r < rows; r++) Rows.AddRow();
        }

        internal Document Document { get; }
        internal int ColumnCount { get; }
        public TableRowCollection Rows { get; }
        public TableCell this[int row, int column] => Rows[row].Cells[column];
        public TableStyle Style { get; set; }
        public DocumentRange Range => new DocumentRange(Document, start, CellRange(Rows.Count - 1, Rows.Last.Cells.Count - 1).End.ToInt - start);
        public TableLayoutType TableLayout { get; set; }
        public float PreferredWidth { get; set; }
        public WidthType PreferredWidthType { get; set; }
        public void BeginUpdate() => Document.BeginUpdate();
        public void EndUpdate() => Document.EndUpdate();
        /// <summary>Joins the cells from first to last of first's row into one cell: the tabs between them become spaces.</summary>
        public void MergeCells(TableCell first, TableCell last)
        {
            var row = Rows[first.RowIndex];
            for (int c = last.ColumnIndex; c > first.ColumnIndex; c--)
            {
                int tab = CellRange(row.Index, c).Start.ToInt - 1;
                Document.Box.Select(tab, 1);
                Document.Box.SelectedText = " ";
                row.Cells.RemoveAt(c);
            }
        }

        internal DocumentRange CellRange(int row, int column)
        {
            var text = Document.Box.Text;
            int position = Math.Min(start, text.Length);
            for (int r = 0; r < row && position < text.Length; r++) { int nl = text.IndexOf('\n', position); position = nl < 0 ? text.Length : nl + 1; }
            int lineEnd = text.IndexOf('\n', position);
            if (lineEnd < 0) lineEnd = text.Length;
            for (int c = 0; c < column && position < lineEnd; c++) { int tab = text.IndexOf('\t', position, lineEnd - position); position = tab < 0 ? lineEnd : tab + 1; }
            int end = text.IndexOf('\t', position, lineEnd - position);
            if (end < 0 || column == Rows[row].Cells.Count - 1) end = lineEnd;
            return new DocumentRange(Document, position, end - position);
        }
    }

    public class TableCollection : IEnumerable<Table>
    {
        private readonly Document document;
        private readonly List<Table> tables = new List<Table>();
        internal TableCollection(Document document) { this.document = document; }
        public int Count => tables.Count;
        public Table this[int index] => tables[index];
        public Table Create(DocumentPosition position, int rowCount, int columnCount)
        {
            var lines = string.Join("\n", Enumerable.Repeat(new string('\t', Math.Max(0, columnCount - 1)), rowCount)) + "\n";
            document.InsertText(position, lines);
            var table = new Table(document, position.ToInt, rowCount, columnCount);
            tables.Add(table);
            return table;
        }
        public IEnumerator<Table> GetEnumerator() => tables.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum TableBorderLineStyle { None, Single, Double, Dotted, Dashed, Thick }

    public class TableBorder
    {
        public TableBorderLineStyle LineStyle { get; set; }
        public float LineThickness { get; set; }
        public Color LineColor { get; set; }
    }

    public class TableBorders
    {
        public TableBorder Top { get; } = new TableBorder();
        public TableBorder Bottom { get; } = new TableBorder();
        public TableBorder Left { get; } = new TableBorder();
        public TableBorder Right { get; } = new TableBorder();
        public TableBorder InsideHorizontalBorder { get; } = new TableBorder();
        public TableBorder InsideVerticalBorder { get; } = new TableBorder();
    }

    public class TableStyle
    {
        public TableBorders TableBorders { get; } = new TableBorders();
        public string Name { get; set; }
        public ParagraphAlignment Alignment { get; set; }
        public TableLayoutType TableLayout { get; set; }
        public TableStyle Parent { get; set; }
        public float FontSize { get; set; }
        public string FontName { get; set; }
    }

    public class TableStyleCollection : IEnumerable<TableStyle>
    {
        private readonly List<TableStyle> styles = new List<TableStyle>();
        public TableStyle this[string name] => styles.FirstOrDefault(s => s.Name == name);
        public TableStyle CreateNew() => new TableStyle();
        public void Add(TableStyle style) { if (!styles.Contains(style)) styles.Add(style); }
        public int Count => styles.Count;
        public IEnumerator<TableStyle> GetEnumerator() => styles.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Field
    {
        internal Field(DocumentRange range, string code) { Range = range; Code = code; }
        public DocumentRange Range { get; }
        public string Code { get; }
        /// <summary>Fields stand in the text as their codes, so they always show codes.</summary>
        public bool ShowCodes { get; set; }
        public void Update() { }
    }

    /// <summary>Fields are written as their code in braces, the way mail merge and variable templates name them.</summary>
    public class FieldCollection : IEnumerable<Field>
    {
        private readonly Document document;
        private readonly List<Field> fields = new List<Field>();
        internal FieldCollection(Document document) { this.document = document; }
        public Field Create(DocumentPosition position, string code)
        {
            var range = document.InsertText(position, "{" + code + "}");
            var field = new Field(range, code);
            fields.Add(field);
            return field;
        }
        public Field Create(DocumentRange range, string code) => Create(range.Start, code);
        public void Update() { }
        public int Count => fields.Count;
        public IEnumerator<Field> GetEnumerator() => fields.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public interface ISearchResult
    {
        DocumentRange CurrentResult { get; }
        bool FindNext();
        void Replace(string replaceWith);
    }

    internal class SearchResult : ISearchResult
    {
        private readonly Document document;
        private readonly string text;
        private readonly StringComparison comparison;
        private readonly bool backward;
        private readonly int rangeStart;
        private int rangeEnd;
        private int next;

        public SearchResult(Document document, string text, SearchOptions options, SearchDirection direction, DocumentRange range)
        {
            this.document = document; this.text = text ?? string.Empty;
            comparison = (options & SearchOptions.CaseSensitive) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            backward = direction == SearchDirection.Backward;
            rangeStart = range.Start.ToInt; rangeEnd = range.End.ToInt;
            next = backward ? rangeEnd : rangeStart;
        }

        public DocumentRange CurrentResult { get; private set; }

        public bool FindNext()
        {
            if (text.Length == 0) return false;
            var content = document.Box.Text;
            rangeEnd = Math.Min(rangeEnd, content.Length);
            int found;
            if (backward)
            {
                int from = Math.Min(next, rangeEnd) - 1;
                found = from < rangeStart ? -1 : content.LastIndexOf(text, from, from - rangeStart + 1, comparison);
                if (found >= 0 && found + text.Length > rangeEnd) found = -1;
            }
            else found = next > rangeEnd ? -1 : content.IndexOf(text, next, rangeEnd - next, comparison);
            if (found < 0) { CurrentResult = null; return false; }
            CurrentResult = new DocumentRange(document, found, text.Length);
            next = backward ? found : found + text.Length;
            return true;
        }

        public void Replace(string replaceWith)
        {
            if (CurrentResult == null) return;
            var box = document.Box;
            box.Select(CurrentResult.Start.ToInt, CurrentResult.Length);
            box.SelectedText = replaceWith ?? string.Empty;
            int delta = (replaceWith ?? string.Empty).Length - CurrentResult.Length;
            rangeEnd += delta;
            if (!backward) next += delta;
            CurrentResult = new DocumentRange(document, CurrentResult.Start.ToInt, (replaceWith ?? string.Empty).Length);
        }
    }

    public class SubDocument
    {
        internal SubDocument(RichTextBox box) { Box = box; }
        internal RichTextBox Box { get; }
        private int updates;

        public DocumentRange Range => new DocumentRange((Document)this, 0, Box.TextLength);
        public FieldCollection Fields => fields ?? (fields = new FieldCollection((Document)this));
        private FieldCollection fields;
        public ParagraphCollection Paragraphs => new ParagraphCollection((Document)this);
        public TableCollection Tables => tables ?? (tables = new TableCollection((Document)this));
        private TableCollection tables;
        public DocumentImageCollection Images => new DocumentImageCollection((Document)this);

        public void BeginUpdate() { if (updates++ == 0 && Box.IsHandleCreated) Box.SuspendLayout(); }
        public void EndUpdate() { if (updates > 0 && --updates == 0 && Box.IsHandleCreated) Box.ResumeLayout(); }

        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            int at = Math.Min(position.ToInt, Box.TextLength);
            Box.Select(at, 0);
            Box.SelectedText = (text ?? string.Empty).Replace("\r\n", "\n");
            return new DocumentRange((Document)this, at, Box.SelectionStart - at);
        }

        public DocumentRange InsertSingleLineText(DocumentPosition position, string text) => InsertText(position, (text ?? string.Empty).Replace("\r", " ").Replace("\n", " "));

        public DocumentRange InsertRtfText(DocumentPosition position, string rtf)
        {
            if (string.IsNullOrEmpty(rtf) || !rtf.TrimStart().StartsWith(@"{\rtf")) return InsertText(position, rtf);
            int at = Math.Min(position.ToInt, Box.TextLength);
            int before = Box.TextLength;
            Box.Select(at, 0);
            Box.SelectedRtf = rtf;
            return new DocumentRange((Document)this, at, Box.TextLength - before);
        }

        public DocumentRange InsertHtmlText(DocumentPosition position, string html) => InsertText(position, DocumentIO.HtmlToText(html));
        // The HTML goes in as text, so every InsertOptions value inserts the same text.
        public DocumentRange InsertHtmlText(DocumentPosition position, string html, InsertOptions options) => InsertHtmlText(position, html);
        public DocumentRange AppendText(string text) => InsertText(Range.End, text);
        public DocumentRange AppendHtmlText(string html) => InsertHtmlText(Range.End, html);
        public DocumentRange AppendRtfText(string rtf) => InsertRtfText(Range.End, rtf);

        public void Delete(DocumentRange range)
        {
            Box.Select(range.Start.ToInt, range.Length);
            Box.SelectedText = string.Empty;
        }

        public string GetText(DocumentRange range) => Box.Text.Substring(range.Start.ToInt, Math.Min(range.Length, Box.TextLength - range.Start.ToInt));
        public DocumentPosition CreatePosition(int offset) => new DocumentPosition((Document)this, offset);
        public DocumentRange CreateRange(int start, int length) => new DocumentRange((Document)this, start, length);

        public ISearchResult StartSearch(string text, SearchOptions options, SearchDirection direction, DocumentRange range) => new SearchResult((Document)this, text, options, direction, range);
        public ISearchResult StartSearch(string text) => StartSearch(text, SearchOptions.None, SearchDirection.Forward, Range);
    }

    public class Document : SubDocument
    {
        internal Document(RichTextBox box) : base(box) { }

        public DocumentPosition CaretPosition
        {
            get => new DocumentPosition(this, Box.SelectionStart);
            set { if (value != null) Box.Select(Math.Min(value.ToInt, Box.TextLength), 0); }
        }

        public DocumentRange Selection
        {
            get => new DocumentRange(this, Box.SelectionStart, Box.SelectionLength);
            set { if (value != null) Box.Select(value.Start.ToInt, value.Length); }
        }

        public TableStyleCollection TableStyles { get; } = new TableStyleCollection();
        public string RtfText { get => Box.Rtf; set => Box.Rtf = value; }
        public string HtmlText => DocumentIO.TextToHtml(Box.Text);
        public string Text => Box.Text;

        internal ParagraphAlignment AlignmentAt(int offset)
        {
            Box.Select(offset, 0);
            return Box.SelectionAlignment == HorizontalAlignment.Center ? ParagraphAlignment.Center : Box.SelectionAlignment == HorizontalAlignment.Right ? ParagraphAlignment.Right : ParagraphAlignment.Left;
        }

        internal void SetAlignment(DocumentRange range, ParagraphAlignment alignment)
        {
            Box.Select(range.Start.ToInt, range.Length);
            Box.SelectionAlignment = alignment == ParagraphAlignment.Center ? HorizontalAlignment.Center : alignment == ParagraphAlignment.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }
}
