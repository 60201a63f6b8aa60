/*
 * Runs the laboratory application's main window: a DevExpress bar menu across the top and dockable
 * panels around a document area, with one static reference kept to the most recently built window.
 * The constructor builds the designer layout, records itself in that static field and sets the
 * window chrome. At run time OnLoad maximizes the window and then calls Logout. Menu clicks are
 * handled by methods such as OpenMainModule, which shows a locked splash while it builds the order
 * requisition form and then opens that form modelessly beside this one.
 */
namespace LIS.Forms.Main;

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using App.Billing;
using LIS.Properties;
using MIVITIX.LIS.ExpressBasicForm;


public partial class ExpressMainForm : ExpressForm
{
    #region 'Static Fields'

    /// <summary>
    /// Backing field for Instance. Every constructor call overwrites it, so it holds the last
    /// ExpressMainForm built, not the first; a second new ExpressMainForm() replaces the one
    /// Instance returned before.
    /// </summary>
    private static ExpressMainForm defaultInstance;

    #endregion

    #region 'Fields'

    private string laboratoryName;
    private bool forceExit;

    private IContainer components;
    /// <summary>
    /// The BarManager owns mainBar and the four BarDockControl strips along the top, bottom, left
    /// and right edges where bars can dock. The numbered menuGroup fields are BarSubItem drop-down
    /// submenus and the menuItem fields are BarButtonItem commands, so the number in a field name
    /// does not tell you which command a button runs.
    /// </summary>
    private BarManager barManager;
    private Bar mainBar;
    private BarDockControl dockTop;
    private BarDockControl dockBottom;
    private BarDockControl dockLeft;
    private BarDockControl dockRight;
    private BarSubItem menuGroup01;
    private BarButtonItem menuItem01;
    private BarButtonItem menuItem02;
    private BarButtonItem menuItem03;
    private BarButtonItem menuItem04;
    private BarSubItem menuGroup02;
    private BarSubItem menuGroup03;
    private BarSubItem menuGroup04;
    private BarSubItem menuGroup05;
    private BarSubItem menuGroup06;
    private BarSubItem menuGroup07;
    private BarSubItem menuGroup08;
    private BarSubItem menuGroup09;
    private BarSubItem menuGroup10;
    private BarSubItem menuGroup11;
    private BarSubItem menuGroup12;
    private BarSubItem menuGroup13;
    private BarSubItem menuGroup14;
    private BarSubItem menuGroup15;
    private BarButtonItem menuItem05;
    private BarButtonItem menuItem06;
    private BarButtonItem menuItem07;
    private BarButtonItem menuItem08;
    private BarButtonItem menuItem09;
    private BarButtonItem menuItem10;
    private BarButtonItem menuItem11;
    private BarButtonItem menuItem12;
    private BarButtonItem menuItem13;
    private BarButtonItem menuItem14;
    private BarButtonItem menuItem15;
    private BarButtonItem menuItem16;
    private BarButtonItem menuItem17;
    private BarButtonItem menuItem18;
    private BarButtonItem menuItem19;
    private BarButtonItem menuItem20;
    private BarButtonItem menuItem21;
    private BarButtonItem menuItem22;
    private BarButtonItem menuItem23;
    private BarButtonItem menuItem24;
    private BarButtonItem menuItem25;
    private BarButtonItem menuItem26;
    private BarButtonItem menuItem27;
    private BarButtonItem menuItem28;
    private BarButtonItem menuItem29;
    private BarButtonItem menuItem30;
    private BarButtonItem menuItem31;
    private BarButtonItem menuItem32;
    private BarButtonItem menuItem33;
    private BarButtonItem menuItem34;
    private BarButtonItem menuItem35;
    private BarButtonItem menuItem36;
    private BarButtonItem menuItem37;
    private BarButtonItem menuItem38;
    private BarButtonItem menuItem39;
    private BarButtonItem menuItem40;
    private BarButtonItem menuItem41;
    private BarButtonItem menuItem42;
    private BarButtonItem menuItem43;
    private BarButtonItem menuItem44;
    private BarButtonItem menuItem45;
    private BarButtonItem menuItem46;
    private BarButtonItem menuItem47;
    private BarButtonItem menuItem48;
    private BarButtonItem menuItem49;
    private BarButtonItem menuItem50;
    private BarButtonItem menuItem51;
    private BarButtonItem menuItem52;
    private BarButtonItem menuItem53;
    private BarButtonItem menuItem54;
    private BarButtonItem menuItem55;
    private BarButtonItem menuItem56;
    private BarButtonItem menuItem57;
    private BarButtonItem menuItem58;
    private BarButtonItem menuItem59;
    private BarSubItem menuGroup16;
    private BarButtonItem menuItem60;
    private BarButtonItem menuItem61;
    private BarButtonItem menuItem62;
    private BarButtonItem menuItem63;
    private BarButtonItem menuItem64;
    private BarButtonItem menuItem65;
    private BarButtonItem menuItem66;
    private BarButtonItem menuItem67;
    private BarButtonItem menuItem68;
    private BarButtonItem menuItem69;
    private BarButtonItem menuItem70;
    private BarButtonItem menuItem71;
    private BarButtonItem menuItem72;
    private BarButtonItem menuItem73;
    private BarButtonItem menuItem74;
    private BarButtonItem menuItem75;
    private BarButtonItem menuItem76;
    private BarButtonItem menuItem77;
    private BarButtonItem menuItem78;
    private BarButtonItem menuItem79;
    private BarButtonItem menuItem80;
    private BarButtonItem menuItem81;
    private BarButtonItem menuItem82;
    private BarButtonItem menuItem83;
    private BarSubItem menuGroup17;
    private BarButtonItem menuItem84;
    private BarButtonItem menuItem85;
    private BarButtonItem menuItem86;
    private BarButtonItem menuItem87;
    private BarButtonItem menuItem88;
    private BarButtonItem menuItem89;
    private BarButtonItem menuItem90;
    private BarButtonItem menuItem91;
    private BarButtonItem menuItem92;
    private BarButtonItem menuItem93;
    private BarButtonItem menuItem94;
    private BarButtonItem menuItem95;
    private BarButtonItem menuItem96;
    private BarButtonItem menuItem97;
    private BarButtonItem menuItem98;
    private BarButtonItem menuItem99;
    private BarButtonItem menuItem100;
    private BarButtonItem menuItem101;
    private BarButtonItem menuItem102;
    private BarButtonItem menuItem103;
    private BarButtonItem menuItem104;
    private BarButtonItem menuItem105;
    private BarButtonItem menuItem106;
    private BarButtonItem menuItem107;
    private BarButtonItem menuItem108;
    private BarButtonItem menuItem109;
    private BarButtonItem menuItem110;
    private BarButtonItem menuItem111;
    private BarButtonItem menuItem112;
    private BarButtonItem menuItem113;
    private BarSubItem menuGroup18;
    private BarButtonItem menuItem114;
    private BarButtonItem menuItem115;
    private BarButtonItem menuItem116;
    private BarSubItem menuGroup19;
    private BarButtonItem menuItem117;
    private BarButtonItem menuItem118;
    private BarButtonItem menuItem119;
    private BarButtonItem menuItem120;
    private BarSubItem menuGroup20;
    private BarButtonItem menuItem121;
    private BarButtonItem menuItem122;
    private BarButtonItem menuItem123;
    private BarButtonItem menuItem124;
    private BarSubItem menuGroup21;
    private BarButtonItem menuItem125;
    private BarButtonItem menuItem126;
    private BarButtonItem menuItem127;
    private BarButtonItem menuItem128;
    private BarButtonItem menuItem129;
    private BarButtonItem menuItem130;
    private BarButtonItem menuItem131;
    private BarSubItem menuGroup22;
    private BarButtonItem menuItem132;
    private BarButtonItem menuItem133;
    private BarButtonItem menuItem134;
    private BarButtonItem menuItem135;
    private BarButtonItem menuItem136;
    private BarButtonItem menuItem137;
    private BarButtonItem menuItem138;
    private BarButtonItem menuItem139;
    private BarSubItem menuGroup23;
    private BarButtonItem menuItem140;
    private BarButtonItem menuItem141;
    private BarButtonItem menuItem142;
    private BarButtonItem menuItem143;
    private BarButtonItem menuItem144;
    private BarButtonItem menuItem145;
    private BarSubItem menuGroup24;
    private BarButtonItem menuItem146;
    private BarButtonItem menuItem147;
    private BarButtonItem menuItem148;
    private BarButtonItem menuItem149;
    private BarSubItem menuGroup25;
    private BarButtonItem menuItem150;
    private BarButtonItem menuItem151;
    private BarButtonItem menuItem152;
    private BarButtonItem menuItem153;
    private BarButtonItem menuItem154;
    private BarButtonItem menuItem155;
    private BarButtonItem menuItem156;
    private BarButtonItem menuItem157;
    private BarButtonItem menuItem158;
    private BarSubItem menuGroup26;
    private BarButtonItem menuItem159;
    private BarButtonItem menuItem160;
    private BarButtonItem menuItem161;
    private BarButtonItem menuItem162;
    private BarButtonItem menuItem163;
    private BarButtonItem menuItem164;
    private BarButtonItem menuItem165;
    private BarButtonItem menuItem166;
    private BarButtonItem menuItem167;
    private BarButtonItem menuItem168;
    private BarButtonItem menuItem169;
    private BarButtonItem menuItem170;
    private BarButtonItem menuItem171;
    private BarButtonItem menuItem172;
    private BarButtonItem menuItem173;
    private BarButtonItem menuItem174;
    private BarButtonItem menuItem175;
    private BarButtonItem menuItem176;
    private BarButtonItem menuItem177;
    private BarButtonItem menuItem178;
    private BarButtonItem menuItem179;
    private BarButtonItem menuItem180;
    private BarButtonItem menuItem181;
    private BarButtonItem menuItem182;
    private BarButtonItem menuItem183;
    private BarSubItem menuGroup27;
    private BarButtonItem menuItem184;
    private BarButtonItem menuItem185;
    private BarButtonItem menuItem186;
    private BarButtonItem menuItem187;
    private BarButtonItem menuItem188;
    private BarButtonItem menuItem189;
    private BarButtonItem menuItem190;
    /// <summary>
    /// DockManager controls the dockable DockPanel windows, ControlContainer is the client area
    /// inside a DockPanel, and AutoHideContainer holds panels that have collapsed to an edge tab.
    /// BarAndDockingController lets the bar and docking components share one set of appearance
    /// settings.
    /// </summary>
    private DocumentPanel contentHost;
    private DockManager dockManager;
    private DockPanel dockPanel;
    private ControlContainer controlContainer;
    private BarAndDockingController barDockController;
    private AutoHideContainer autoHideContainer;
    private BarSubItem menuGroup28;
    private BarButtonItem menuItem191;
    private BarButtonItem menuItem192;
    private BarButtonItem menuItem193;
    private Panel leftPanel;
    private Panel rightPanel;
    private BarButtonItem menuItem194;
    private BarButtonItem menuItem195;
    private SeparatorControl separatorLine;
    private BarButtonItem menuItem196;
    private BarButtonItem menuItem197;
    private BarButtonItem menuItem198;
    private BarButtonItem menuItem199;
    private BarButtonItem menuItem200;
    private BarButtonItem menuItem201;
    private BarButtonItem menuItem202;
    private BarButtonItem menuItem203;
    private BarButtonItem menuItem204;
    private BarSubItem menuGroup29;
    private BarButtonItem menuItem205;
    private BarButtonItem menuItem206;
    private BarButtonItem menuItem207;
    private BarButtonItem menuItem208;
    private BarButtonItem menuItem209;
    private BarButtonItem menuItem210;

    #endregion

    #region 'Constructor'
    
    /// <summary>
    /// Builds the window and registers it as the static instance, so any direct construction also
    /// changes what Instance returns.
    /// </summary>
    public ExpressMainForm()
    {
        // This must run first: it creates the bar, menu and docking components that the rest of
        // the form uses.
        InitializeComponent();

        // Arranges any MDI child windows in a cascade through the standard WinForms LayoutMdi
        // call.
        LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
        // Done in the constructor rather than in Instance, so a form built with new is still found
        // by later Instance calls.
        defaultInstance = this;

        Icon = Resources.Icon;
        // The icon is assigned but hidden from the title bar by ShowIcon being false.
        ShowIcon = false;
        // The maximize button is removed, but OnLoad still sets WindowState to Maximized in code,
        // so the window opens full size and the user can only minimize it from the caption
        // buttons.
        this.MaximizeBox = false;
        this.MinimizeBox = true;
    }

    #endregion

    #region 'Properties'

    /// <summary>
    /// Returns the stored form, or constructs one when none exists yet; the constructor itself
    /// stores the new form, so the assignment here only repeats that. Example: the first call finds
    /// null, builds a form and returns it, and the second call returns that same object.
    /// </summary>
    internal static ExpressMainForm Instance => defaultInstance ?? (defaultInstance = new ExpressMainForm());

    #endregion
    #region Overrides of Form

    /// <summary>
    /// Load-time setup: the base class raises Load first, and then the runtime-only steps run.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
      
        // The designer also loads the form, so this early return keeps the designer from
        // maximizing the window or calling Logout.
        if (WinFormsHelpers.IsInDesignMode(this))
        {
            return;
        }
      
        // Set at load rather than in the constructor, so the window is maximized once it is really
        // being shown.
        WindowState = System.Windows.Forms.FormWindowState.Maximized;
            
        // Logout runs last, after the window is already maximized, so anything it displays appears
        // over the full-size main window.
        Logout();

    }

    #endregion
    #region 'General'
    /// <summary>
    /// Menu click handler with the BarManager ItemClick signature. It covers the slow construction
    /// of OrderRequisitionForm2 with a splash screen and then shows that form.
    /// </summary>
    private void OpenMainModule(object sender, ItemClickEventArgs e)
    {
        // Shows a splash with this form as parent, and the ParentFormState.Locked argument locks
        // this form while the splash is up. Its two texts come from ResourceStrings by numeric id.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211), false, false, ParentFormState.Locked);

        // Declared outside the try so the instance built inside it can still be used after the
        // finally block.
        OrderRequisitionForm2 p;
        try
        {
            // Construction happens while the splash is visible, so any delay from building the
            // form appears behind the splash. If it throws, the exception leaves this method once
            // the finally block has run, and no form is shown.
            p = new OrderRequisitionForm2();
        }
        finally
        {
            // The splash is closed before showing the new form, so the splash does not stay on top of
            // it. If the constructor throws, the splash is still closed and this form unlocked.
            SplashHelper.CloseSplash(true);
        }
        // Opens the new form without blocking, with this window passed as its owner, so this
        // window stays usable and several order requisition forms can be open at once.
        WinFormsHelpers.ShowModeless(p, this, false, true);
    }

    #endregion
}
