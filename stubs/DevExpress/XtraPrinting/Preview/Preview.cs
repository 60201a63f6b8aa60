// Stand-in for DevExpress.XtraPrinting.Preview (DevExpress not served): the document viewer is a plain control
// listing the text of the built pages of its document source; the preview form shows one docked in a window.
// The ribbon preview items and commands keep what the code sets.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting.Preview
{
    public enum PrintingSystemCommand
    {
        None, ClosePreview, Customize, DocumentMap, EditPageHF, ExportFile, FillBackground, Find, HandTool, Magnifier,
        MultiplePages, Open, PageMargins, PageOrientation, PageSetup, PaperSize, Parameters, Pointer, Print, PrintDirect,
        Save, Scale, SendFile, ShowFirstPage, ShowLastPage, ShowNextPage, ShowPrevPage, StopPageBuilding, Watermark,
        Zoom, ZoomIn, ZoomOut, ExportPdf, ExportXlsx, ExportXls, ExportCsv, ExportRtf, ExportHtm, ExportTxt, ExportGraphic,
        ExportMht, ExportDocx, SendPdf, SendXlsx, SendXls, SendCsv, SendRtf, SendTxt, SendGraphic, SendMht, SendDocx, Thumbnails, Background, Exit, Copy
    }

    public class DocumentViewer : System.Windows.Forms.Control
    {
        private readonly TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false, BackColor = SystemColors.Window };
        private object documentSource;

        public DocumentViewer() { Controls.Add(text); }

        public bool IsMetric { get; set; }
        public bool ShowPageMargins { get; set; }
        public PrintingSystemBase PrintingSystem { get; set; } = new PrintingSystem();

        /// <summary>A report or printing system (or link) whose built pages the viewer lists.</summary>
        public object DocumentSource
        {
            get => documentSource;
            set
            {
                documentSource = value;
                if (value is PrintingSystemBase ps) PrintingSystem = ps;
                else if (value is IPrintingSystemOwner owner) PrintingSystem = owner.PrintingSystemOfDocument;
                else if (value is LinkBase link) { if (link.PrintingSystemBase == null) link.CreateDocument(); PrintingSystem = link.PrintingSystemBase; }
                ShowDocument();
            }
        }

        internal void ShowDocument()
        {
            var sb = new StringBuilder();
            foreach (var page in PrintingSystem.Pages)
            {
                sb.AppendLine("--- " + (page.Index + 1) + " / " + PrintingSystem.Pages.Count + " ---");
                foreach (var line in page.Lines) sb.AppendLine(line);
            }
            text.Text = sb.ToString();
        }
    }

    /// <summary>A document source that owns a printing system holding its built pages (a report).</summary>
    public interface IPrintingSystemOwner
    {
        PrintingSystemBase PrintingSystemOfDocument { get; }
    }

    public class PrintPreviewFormEx : Form
    {
        public PrintPreviewFormEx()
        {
            Text = "Preview";
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterScreen;
            Viewer = new DocumentViewer { Dock = DockStyle.Fill };
            Controls.Add(Viewer);
        }

        public DocumentViewer Viewer { get; }
        public PrintingSystemBase PrintingSystem { get => Viewer.PrintingSystem; set { Viewer.PrintingSystem = value; Viewer.ShowDocument(); } }

        internal static void ShowFor(PrintingSystemBase ps, bool modal)
        {
            var form = new PrintPreviewFormEx();
            form.PrintingSystem = ps;
            if (modal) { using (form) form.ShowDialog(); }
            else form.Show();
        }
    }

    public class PrintPreviewRibbonFormEx : PrintPreviewFormEx { }
}
