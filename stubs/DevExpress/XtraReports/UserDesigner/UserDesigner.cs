// Stand-in for DevExpress.XtraReports.UserDesigner (DevExpress not served): the end-user report designer. Its
// bar manager, dock manager, dock panels, bars and command items are the XtraBars ones and keep what the code
// sets. The MDI controller opens a report in a plain design panel (the report's document in a viewer) inside its
// form; a command item clicked there runs its command through the panel's command handlers (Save goes to the
// handler the code adds); the stand-in does not edit layouts.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.UserDesigner
{
    public enum ReportCommand
    {
        None, AlignBottom, AlignHorizontalCenters, AlignLeft, AlignRight, AlignToGrid, AlignTop, AlignVerticalCenters,
        BackColor, BringToFront, CenterHorizontally, CenterVertically, Close, Copy, Cut, Delete, Exit, FontBold,
        FontItalic, FontUnderline, ForeColor, HorizSpaceConcatenate, HorizSpaceDecrease, HorizSpaceIncrease,
        HorizSpaceMakeEqual, JustifyCenter, JustifyJustify, JustifyLeft, JustifyRight, MdiCascade, MdiTileHorizontal,
        MdiTileVertical, NewReport, NewReportWizard, OpenFile, Paste, Redo, SaveAll, SaveFile, SaveFileAs, SelectAll,
        SendToBack, ShowTabbedInterface, ShowWindowInterface, SizeToControl, SizeToControlHeight, SizeToControlWidth,
        SizeToGrid, Undo, VertSpaceConcatenate, VertSpaceDecrease, VertSpaceIncrease, VertSpaceMakeEqual, ZoomIn, ZoomOut
    }

    public enum ReportState { None, Opening, Opened, Changed, Saved }
    public enum ToolboxType { Standard, Custom }

    public interface ICommandHandler
    {
        void HandleCommand(ReportCommand command, object[] args);
        bool CanHandleCommand(ReportCommand command, ref bool useNextHandler);
    }

    public class DesignerLoadedEventArgs : EventArgs
    {
        public DesignerLoadedEventArgs(System.ComponentModel.Design.IDesignerHost designerHost) { DesignerHost = designerHost; }
        public System.ComponentModel.Design.IDesignerHost DesignerHost { get; }
    }
    public delegate void DesignerLoadedEventHandler(object sender, DesignerLoadedEventArgs e);

    /// <summary>Shows an opened report and runs commands through its handlers.</summary>
    public class XRDesignPanel : Panel
    {
        private readonly List<ICommandHandler> handlers = new List<ICommandHandler>();
        private readonly DocumentViewer viewer = new DocumentViewer { Dock = DockStyle.Fill };

        public XRDesignPanel() { Controls.Add(viewer); }

        public XtraReport Report { get; private set; }
        public ReportState ReportState { get; set; }

        public void OpenReport(XtraReport report)
        {
            ReportState = ReportState.Opening;
            Report = report;
            viewer.DocumentSource = report;
            ReportState = ReportState.Opened;
        }

        public void CloseReport()
        {
            Report = null;
            ReportState = ReportState.None;
        }

        public void AddCommandHandler(ICommandHandler handler) => handlers.Add(handler);
        public void RemoveCommandHandler(ICommandHandler handler) => handlers.Remove(handler);

        /// <summary>Runs a command through the handlers, last added first, until one keeps it.</summary>
        public void ExecCommand(ReportCommand command, object[] args)
        {
            for (int i = handlers.Count - 1; i >= 0; i--)
            {
                bool useNextHandler = true;
                if (handlers[i].CanHandleCommand(command, ref useNextHandler)) handlers[i].HandleCommand(command, args);
                if (!useNextHandler) return;
            }
            if (command == ReportCommand.Close || command == ReportCommand.Exit) FindForm()?.Close();
        }

        public void ExecCommand(ReportCommand command) => ExecCommand(command, new object[0]);
    }

    public class XRDesignPanelListener
    {
        public XRDesignPanelListener() { }
        public XRDesignPanelListener(Component designControl) { DesignControl = designControl; }
        public Component DesignControl { get; set; }
    }

    public class XRDesignPanelListenersCollection : Collection<XRDesignPanelListener>
    {
        public void AddRange(XRDesignPanelListener[] listeners) { foreach (var l in listeners) Add(l); }
    }

    public class XRDesignMdiController : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public XRDesignMdiController() { }
        public XRDesignMdiController(IContainer container) { container?.Add(this); }

        public Form Form { get; set; }
        public Control ContainerControl { get; set; }
        public XRDesignPanelListenersCollection DesignPanelListeners { get; } = new XRDesignPanelListenersCollection();
        public XRDesignPanel ActiveDesignPanel { get; private set; }
        public event DesignerLoadedEventHandler DesignPanelLoaded;

        /// <summary>Opens the report in a design panel in the controller's form and ties the listening bar managers'
        /// command items to it.</summary>
        public void OpenReport(XtraReport report)
        {
            var panel = new XRDesignPanel { Dock = DockStyle.Fill };
            (ContainerControl ?? Form)?.Controls.Add(panel);
            panel.BringToFront();
            panel.OpenReport(report);
            ActiveDesignPanel = panel;
            foreach (var manager in DesignPanelListeners.Select(l => l.DesignControl).OfType<BarManager>())
                foreach (var item in manager.Items.OfType<CommandBarItem>())
                    item.Panel = panel;
            DesignPanelLoaded?.Invoke(panel, new DesignerLoadedEventArgs(null));
        }
    }

    public class BarInfo
    {
        public Bar Bar { get; set; }
        public ToolboxType ToolboxType { get; set; }
    }

    public class BarInfoCollection : Collection<BarInfo>
    {
        public void AddRange(BarInfo[] infos) { foreach (var i in infos) Add(i); }
    }

    public class XRDesignBarManager : BarManager
    {
        public XRDesignBarManager() { }
        public XRDesignBarManager(IContainer container) : base(container) { }
        public BarInfoCollection BarInfos { get; } = new BarInfoCollection();
        public RecentlyUsedItemsComboBox FontNameBox { get; set; }
        public BarEditItem FontNameEdit { get; set; }
        public DesignRepositoryItemComboBox FontSizeBox { get; set; }
        public BarEditItem FontSizeEdit { get; set; }
        public Bar FormattingToolbar { get; set; }
        public Bar LayoutToolbar { get; set; }
        public Bar Toolbar { get; set; }
        public BarStaticItem HintStaticItem { get; set; }
        public XRZoomBarEditItem ZoomItem { get; set; }
        public ImageCollectionStreamer ImageStream { get; set; }
        public DefaultBoolean TransparentEditorsMode { get; set; }
        public List<string> Updates { get; } = new List<string>();
    }

    public class XRDesignDockManager : DockManager
    {
        public XRDesignDockManager() { }
        public XRDesignDockManager(IContainer container) : base(container) { }
        public ImageCollectionStreamer ImageStream { get; set; }
        public BarManager MenuManager { get; set; }
    }

    public class DesignBar : Bar { }

    public class DesignControlContainer : ControlContainer { }

    public class DesignDockPanel : DockPanel { }
    public class ErrorListDockPanel : DesignDockPanel { }
    public class FieldListDockPanel : DesignDockPanel { }
    public class GroupAndSortDockPanel : DesignDockPanel { }
    public class PropertyGridDockPanel : DesignDockPanel { }
    public class ReportExplorerDockPanel : DesignDockPanel { }
    public class ReportGalleryDockPanel : DesignDockPanel { }

    public class DesignRepositoryItemComboBox : RepositoryItemComboBox { }
    public class RecentlyUsedItemsComboBox : RepositoryItemComboBox { }

    /// <summary>A designer item that runs its command on the open design panel when clicked.</summary>
    public class CommandBarItem : BarButtonItem
    {
        public CommandBarItem() { ItemClick += (s, e) => Panel?.ExecCommand(Command); }
        public ReportCommand Command { get; set; }
        internal XRDesignPanel Panel { get; set; }
    }

    public class CommandColorBarItem : CommandBarItem
    {
        public DefaultBoolean CloseSubMenuOnClickMode { get; set; }
    }

    public class CommandBarCheckItem : BarCheckItem
    {
        public ReportCommand CheckedCommand { get; set; }
        public ReportCommand UncheckedCommand { get; set; }
        public bool BindableChecked { get => Checked; set => Checked = value; }
    }

    public class XRZoomBarEditItem : BarEditItem { }
    public class XRBarToolbarsListItem : BarItem { }
    public class BarReportTabButtonsListItem : BarItem { }

    public class BarDockPanelsListItem : BarItem
    {
        public DockManager DockManager { get; set; }
        public bool ShowCustomizationItem { get; set; } = true;
        public bool ShowDockPanels { get; set; } = true;
        public bool ShowToolbars { get; set; } = true;
    }
}
