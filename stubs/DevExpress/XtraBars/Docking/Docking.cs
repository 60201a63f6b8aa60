// Stand-in for DevExpress.XtraBars.Docking (DevExpress not served): a DockPanel is a captioned Panel docked to a side
// of its form; panels put into another panel show as its tabs; a hidden or auto-hidden panel is not shown.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockingPropertiesOptions
    {
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
    }

    public class DockPanelOptions
    {
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
    }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) : this() { container?.Add(this); }
        public Control Form { get; set; }
        public List<DockPanel> Panels { get; } = new List<DockPanel>();
        public List<DockPanel> RootPanels => Panels.Where(p => !(p.Parent is DockPanel)).ToList();
        /// <summary>Full type names of the form's controls that stay above the dock panels.</summary>
        public System.Collections.Specialized.StringCollection TopZIndexControls { get; } = new System.Collections.Specialized.StringCollection();
        public BarAndDockingController Controller { get; set; }
        public DockingPropertiesOptions DockingOptions { get; } = new DockingPropertiesOptions();
        public void BeginInit() { }
        public void EndInit() => BringTopZIndexControlsToFront();
        public DockPanel AddPanel(DockingStyle dock)
        {
            var panel = new DockPanel { Dock = dock };
            Panels.Add(panel);
            Form?.Controls.Add(panel);
            BringTopZIndexControlsToFront();
            return panel;
        }
        private void BringTopZIndexControlsToFront()
        {
            if (Form == null || TopZIndexControls.Count == 0) return;
            foreach (var control in Form.Controls.Cast<Control>().Where(c => TopZIndexControls.Contains(c.GetType().FullName)).ToList())
                control.BringToFront();
        }
    }

    /// <summary>The panel inside a dock panel that holds the user's controls.</summary>
    public class ControlContainer : Panel { }

    /// <summary>The strip at a side of the form where auto-hidden panels would show their buttons.</summary>
    public class AutoHideContainer : Panel { }

    public class DockPanel : Panel
    {
        private readonly Label caption = new Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
        private TabControl tabs;
        private DockingStyle dock = DockingStyle.Float;
        private DockVisibility visibility;
        private DockPanel activeChild;
        private bool tabbed;

        public DockPanel()
        {
            Controls.Add(caption);
            ControlContainer = new ControlContainer { Dock = System.Windows.Forms.DockStyle.Fill };
        }

        public Guid ID { get; set; }
        public DockManager DockManager { get; set; }
        public ControlContainer ControlContainer { get; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Size OriginalSize { get; set; }
        public Size FloatSize { get; set; }
        public Point FloatLocation { get; set; }
        public int SavedIndex { get; set; }
        public DockingStyle SavedDock { get; set; }
        public DockVisibility SavedVisibility { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public bool TabsScroll { get; set; }
        public TabsPosition TabsPosition { get; set; }

        public override string Text { get => base.Text; set { base.Text = value; caption.Text = value; } }

        public new DockingStyle Dock
        {
            get => dock;
            set
            {
                dock = value;
                base.Dock = value == DockingStyle.Top ? System.Windows.Forms.DockStyle.Top : value == DockingStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom
                    : value == DockingStyle.Left ? System.Windows.Forms.DockStyle.Left : value == DockingStyle.Right ? System.Windows.Forms.DockStyle.Right
                    : value == DockingStyle.Fill ? System.Windows.Forms.DockStyle.Fill : System.Windows.Forms.DockStyle.None;
            }
        }

        /// <summary>Hidden and auto-hidden panels are not shown.</summary>
        public DockVisibility Visibility
        {
            get => visibility;
            set { visibility = value; base.Visible = value == DockVisibility.Visible; VisibilityChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler VisibilityChanged;
        public event EventHandler ClosingPanel;
        public event EventHandler ClosedPanel;

        public bool Tabbed { get => tabbed; set { tabbed = value; LayoutChildren(); } }

        /// <summary>Child dock panels (tabs of this one).</summary>
        public IEnumerable<DockPanel> ChildPanels => tabs == null ? Controls.OfType<DockPanel>() : tabs.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<DockPanel>());
        public int Count => ChildPanels.Count();
        public DockPanel this[int index] => ChildPanels.ElementAt(index);

        public DockPanel ActiveChild
        {
            get => activeChild;
            set { activeChild = value; if (tabs != null) foreach (TabPage page in tabs.TabPages) if (page.Controls.Contains(value)) tabs.SelectedTab = page; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DockPanel child)
            {
                child.Dock = DockingStyle.Fill;
                LayoutChildren();
            }
            else if (e.Control is ControlContainer) e.Control.BringToFront();
        }

        /// <summary>Two or more child panels show as tabs.</summary>
        private void LayoutChildren()
        {
            var children = Controls.OfType<DockPanel>().ToList();
            if (children.Count < 2 && !tabbed) return;
            if (tabs == null)
            {
                tabs = new TabControl { Dock = System.Windows.Forms.DockStyle.Fill };
                tabs.SelectedIndexChanged += (s, e) => activeChild = tabs.SelectedTab?.Controls.OfType<DockPanel>().FirstOrDefault();
                Controls.Add(tabs);
                tabs.BringToFront();
            }
            foreach (var child in children)
            {
                Controls.Remove(child);
                var page = new TabPage(child.Text);
                child.caption.Visible = false;
                page.Controls.Add(child);
                tabs.TabPages.Add(page);
            }
        }

        public void Show() => Visibility = DockVisibility.Visible;
        public new void Hide() => Visibility = DockVisibility.Hidden;
        public void Close() { ClosingPanel?.Invoke(this, EventArgs.Empty); Visibility = DockVisibility.Hidden; ClosedPanel?.Invoke(this, EventArgs.Empty); }
        public void ShowSliding() { if (visibility == DockVisibility.AutoHide) base.Visible = true; }
        public void HideSliding() { if (visibility == DockVisibility.AutoHide) base.Visible = false; }
        public void HideImmediately() => HideSliding();
    }

    public enum TabsPosition { Bottom, Top, Left, Right }
}
