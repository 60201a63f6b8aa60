// Stand-in for DevExpress.XtraPrinting links (DevExpress not served): a link builds its area of a document in
// the printing system it is given; its CreateDetailArea handlers draw text bricks through a BrickGraphics, and a
// printable-component link puts its component's text. The preview is the plain preview form of this stand-in.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting.Preview;

namespace DevExpress.XtraPrinting
{
    public class Brick
    {
        public RectangleF Rect { get; set; }
        public object Value { get; set; }
        public BorderSide Sides { get; set; }
    }

    public class TextBrick : Brick
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public BrickStringFormat StringFormat { get; set; }
    }

    public class BrickStringFormat
    {
        public BrickStringFormat(StringAlignment alignment) { Alignment = alignment; }
        public StringAlignment Alignment { get; set; }
    }

    /// <summary>Draws bricks onto the page being built; a string brick adds its text as a line of the page.</summary>
    public class BrickGraphics
    {
        private readonly Page page;
        internal BrickGraphics(Page page) { this.page = page; }
        public float BorderWidth { get; set; } = 1f;
        public Color BorderColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Transparent;
        public Color ForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = SystemFonts.DefaultFont;
        public BrickStringFormat StringFormat { get; set; } = new BrickStringFormat(StringAlignment.Near);

        public TextBrick DrawString(string text, RectangleF rect) => DrawString(text, ForeColor, rect, BorderSide.None);
        public TextBrick DrawString(string text, Color foreColor, RectangleF rect, BorderSide sides)
        {
            page?.Lines.Add(text ?? string.Empty);
            return new TextBrick { Text = text, Value = text, Rect = rect, Sides = sides, Font = Font, ForeColor = foreColor, BackColor = BackColor, StringFormat = StringFormat };
        }
    }

    public class CreateAreaEventArgs : EventArgs
    {
        public CreateAreaEventArgs(BrickGraphics graph) { Graph = graph; }
        public BrickGraphics Graph { get; }
    }
    public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);

    public class LinkBase : Component
    {
        public LinkBase() { }
        public LinkBase(PrintingSystemBase printingSystem) { PrintingSystemBase = printingSystem; }
        public PrintingSystemBase PrintingSystemBase { get; set; }
        public PrintingSystemBase PrintingSystem { get => PrintingSystemBase; set => PrintingSystemBase = value; }
        public bool Landscape { get; set; }
        public System.Drawing.Printing.Margins Margins { get; set; } = new System.Drawing.Printing.Margins(100, 100, 100, 100);

        /// <summary>Builds a document of this link alone in its printing system.</summary>
        public void CreateDocument() => CreateDocument(PrintingSystemBase ?? (PrintingSystemBase = new PrintingSystem()));
        public virtual void CreateDocument(PrintingSystemBase ps)
        {
            PrintingSystemBase = ps;
            ps.PageSettings.Landscape = Landscape;
            var page = ps.BeginDocument();
            AddTo(page);
            ps.EndDocument();
        }

        /// <summary>Puts this link's content on a page being built.</summary>
        internal virtual void AddTo(Page page) { }

        public void ShowPreview() => ShowPreview(null);
        public void ShowPreview(UserLookAndFeel lookAndFeel) { EnsureDocument(); PrintPreviewFormEx.ShowFor(PrintingSystemBase, false); }
        public void ShowPreviewDialog() => ShowPreviewDialog(null);
        public void ShowPreviewDialog(UserLookAndFeel lookAndFeel) { EnsureDocument(); PrintPreviewFormEx.ShowFor(PrintingSystemBase, true); }
        public void ShowRibbonPreview(UserLookAndFeel lookAndFeel) => ShowPreview(lookAndFeel);
        public void ShowRibbonPreviewDialog(UserLookAndFeel lookAndFeel) => ShowPreviewDialog(lookAndFeel);
        public void ExportToPdf(string path) { EnsureDocument(); PrintingSystemBase.ExportToPdf(path); }
        public void ExportToPdf(System.IO.Stream stream) { EnsureDocument(); PrintingSystemBase.ExportToPdf(stream); }
        public void ExportToXlsx(string path) { EnsureDocument(); PrintingSystemBase.ExportToXlsx(path); }
        public void ExportToXlsx(string path, XlsxExportOptions options) { EnsureDocument(); PrintingSystemBase.ExportToXlsx(path, options); }

        private void EnsureDocument() { if (PrintingSystemBase == null || PrintingSystemBase.Pages.Count == 0) CreateDocument(); }
    }

    public class Link : LinkBase
    {
        public Link() { }
        public Link(PrintingSystemBase printingSystem) : base(printingSystem) { }
        public event CreateAreaEventHandler CreateDetailArea;
        public event CreateAreaEventHandler CreateReportHeaderArea;
        public event CreateAreaEventHandler CreateMarginalHeaderArea;

        internal override void AddTo(Page page)
        {
            var graph = new BrickGraphics(page);
            CreateMarginalHeaderArea?.Invoke(this, new CreateAreaEventArgs(graph));
            CreateReportHeaderArea?.Invoke(this, new CreateAreaEventArgs(graph));
            CreateDetailArea?.Invoke(this, new CreateAreaEventArgs(graph));
        }
    }

    public class PrintableComponentLink : Link
    {
        public PrintableComponentLink() { }
        public PrintableComponentLink(PrintingSystemBase printingSystem) : base(printingSystem) { }
        public object Component { get; set; }

        internal override void AddTo(Page page)
        {
            base.AddTo(page);
            if (Component is System.Windows.Forms.Control control && !string.IsNullOrEmpty(control.Text)) page.Lines.Add(control.Text);
        }
    }

    public class LinkCollection : List<LinkBase>
    {
        public new int Add(LinkBase link) { base.Add(link); return Count - 1; }
    }
}
