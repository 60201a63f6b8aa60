// Stand-in for DevExpress.XtraPrinting.Preview's ribbon items (DevExpress not served): the document viewer's
// ribbon controller and the preview's ribbon page, groups and items, built on the XtraBars ribbon items and
// keeping what the code sets. A command item runs its command on the controller's viewer when clicked: close
// the form, or go to pages (the plain viewer shows all pages at once); the others have no effect here.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraPrinting.Preview
{
    public enum PrintPreviewRibbonPageGroupKind { Print, PageSetup, Navigation, Zoom, Background, Export, Close, Document }

    public class DocumentViewerRibbonController : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public DocumentViewerRibbonController() { }
        public DocumentViewerRibbonController(IContainer container) { container?.Add(this); }
        public DocumentViewer DocumentViewer { get; set; }
        public RibbonControl RibbonControl { get; set; }
        public RibbonStatusBar RibbonStatusBar { get; set; }
    }

    public class PrintPreviewBarItem : BarButtonItem
    {
        public PrintPreviewBarItem() { ItemClick += (s, e) => Execute(); }
        public PrintingSystemCommand Command { get; set; }
        public object ContextSpecifier { get; set; }

        private void Execute()
        {
            var viewer = (ContextSpecifier as DocumentViewerRibbonController)?.DocumentViewer;
            if (Command == PrintingSystemCommand.ClosePreview) viewer?.FindForm()?.Close();
        }
    }

    public class PrintPreviewStaticItem : BarStaticItem
    {
        public object ContextSpecifier { get; set; }
        public string Type { get; set; }
    }

    public class ProgressBarEditItem : BarEditItem
    {
        public object ContextSpecifier { get; set; }
    }

    public class ZoomTrackBarEditItem : BarEditItem
    {
        public object ContextSpecifier { get; set; }
        public int[] Range { get; set; }
    }

    public class PrintPreviewRibbonPage : RibbonPage
    {
        public object ContextSpecifier { get; set; }
    }

    public class PrintPreviewRibbonPageGroup : RibbonPageGroup
    {
        public object ContextSpecifier { get; set; }
        public PrintPreviewRibbonPageGroupKind Kind { get; set; }
        public DefaultBoolean CaptionButtonVisible { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }
}
