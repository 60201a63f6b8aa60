using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the main bar: one menu per area, each item opening the screen its caption names
        /// through one of the handlers of this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockController = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.menuGroup01 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup02 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup03 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup04 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup05 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup06 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup07 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup08 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup09 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup10 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup11 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup12 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup13 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup14 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup15 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup16 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup17 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup18 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup19 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup20 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup21 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup22 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup23 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup24 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup25 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup26 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup27 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup28 = new DevExpress.XtraBars.BarSubItem();
            this.menuGroup29 = new DevExpress.XtraBars.BarSubItem();
            this.menuItem01 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem02 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem03 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem04 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem05 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem06 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem07 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem08 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem09 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem16 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem20 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem21 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem22 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem23 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem24 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem25 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem26 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem27 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem28 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem29 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem30 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem31 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem32 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem33 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem34 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem35 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem36 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem37 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem38 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem39 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem40 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem41 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem42 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem43 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem44 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem45 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem46 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem47 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem48 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem49 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem50 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem51 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem52 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem53 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem54 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem55 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem56 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem57 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem58 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem59 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem60 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem61 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem62 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem63 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem64 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem65 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem66 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem67 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem68 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem69 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem70 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem71 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem72 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem73 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem74 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem75 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem76 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem77 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem78 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem79 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem80 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem81 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem82 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem83 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem84 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem85 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem86 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem87 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem88 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem89 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem90 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem91 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem92 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem93 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem94 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem95 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem96 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem97 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem98 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem99 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem100 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem101 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem102 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem103 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem104 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem105 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem106 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem107 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem108 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem109 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem110 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem111 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem112 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem113 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem114 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem115 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem116 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem117 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem118 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem119 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem120 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem121 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem122 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem123 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem124 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem125 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem126 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem127 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem128 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem129 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem130 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem131 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem132 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem133 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem134 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem135 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem136 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem137 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem138 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem139 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem140 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem141 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem142 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem143 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem144 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem145 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem146 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem147 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem148 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem149 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem150 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem151 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem152 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem153 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem154 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem155 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem156 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem157 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem158 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem159 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem160 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem161 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem162 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem163 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem164 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem165 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem166 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem167 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem168 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem169 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem170 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem171 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem172 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem173 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem174 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem175 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem176 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem177 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem178 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem179 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem180 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem181 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem182 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem183 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem184 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem185 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem186 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem187 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem188 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem189 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem190 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem191 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem192 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem193 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem194 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem195 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem196 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem197 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem198 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem199 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem200 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem201 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem202 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem203 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem204 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem205 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem206 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem207 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem208 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem209 = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem210 = new DevExpress.XtraBars.BarButtonItem();
            this.dockTop = new DevExpress.XtraBars.BarDockControl();
            this.dockBottom = new DevExpress.XtraBars.BarDockControl();
            this.dockLeft = new DevExpress.XtraBars.BarDockControl();
            this.dockRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            this.autoHideContainer = new DevExpress.XtraBars.Docking.AutoHideContainer();
            this.contentHost = new App.Billing.DocumentPanel();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.separatorLine = new DevExpress.XtraEditors.SeparatorControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.dockPanel.SuspendLayout();
            this.controlContainer.SuspendLayout();
            this.autoHideContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar});
            this.barManager.Controller = this.barDockController;
            this.barManager.DockControls.Add(this.dockTop);
            this.barManager.DockControls.Add(this.dockBottom);
            this.barManager.DockControls.Add(this.dockLeft);
            this.barManager.DockControls.Add(this.dockRight);
            this.barManager.DockManager = this.dockManager;
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.menuGroup01,
            this.menuGroup02,
            this.menuGroup03,
            this.menuGroup04,
            this.menuGroup05,
            this.menuGroup06,
            this.menuGroup07,
            this.menuGroup08,
            this.menuGroup09,
            this.menuGroup10,
            this.menuGroup11,
            this.menuGroup12,
            this.menuGroup13,
            this.menuGroup14,
            this.menuGroup15,
            this.menuGroup16,
            this.menuGroup17,
            this.menuGroup18,
            this.menuGroup19,
            this.menuGroup20,
            this.menuGroup21,
            this.menuGroup22,
            this.menuGroup23,
            this.menuGroup24,
            this.menuGroup25,
            this.menuGroup26,
            this.menuGroup27,
            this.menuGroup28,
            this.menuGroup29,
            this.menuItem01,
            this.menuItem02,
            this.menuItem03,
            this.menuItem04,
            this.menuItem05,
            this.menuItem06,
            this.menuItem07,
            this.menuItem08,
            this.menuItem09,
            this.menuItem10,
            this.menuItem11,
            this.menuItem12,
            this.menuItem13,
            this.menuItem14,
            this.menuItem15,
            this.menuItem16,
            this.menuItem17,
            this.menuItem18,
            this.menuItem19,
            this.menuItem20,
            this.menuItem21,
            this.menuItem22,
            this.menuItem23,
            this.menuItem24,
            this.menuItem25,
            this.menuItem26,
            this.menuItem27,
            this.menuItem28,
            this.menuItem29,
            this.menuItem30,
            this.menuItem31,
            this.menuItem32,
            this.menuItem33,
            this.menuItem34,
            this.menuItem35,
            this.menuItem36,
            this.menuItem37,
            this.menuItem38,
            this.menuItem39,
            this.menuItem40,
            this.menuItem41,
            this.menuItem42,
            this.menuItem43,
            this.menuItem44,
            this.menuItem45,
            this.menuItem46,
            this.menuItem47,
            this.menuItem48,
            this.menuItem49,
            this.menuItem50,
            this.menuItem51,
            this.menuItem52,
            this.menuItem53,
            this.menuItem54,
            this.menuItem55,
            this.menuItem56,
            this.menuItem57,
            this.menuItem58,
            this.menuItem59,
            this.menuItem60,
            this.menuItem61,
            this.menuItem62,
            this.menuItem63,
            this.menuItem64,
            this.menuItem65,
            this.menuItem66,
            this.menuItem67,
            this.menuItem68,
            this.menuItem69,
            this.menuItem70,
            this.menuItem71,
            this.menuItem72,
            this.menuItem73,
            this.menuItem74,
            this.menuItem75,
            this.menuItem76,
            this.menuItem77,
            this.menuItem78,
            this.menuItem79,
            this.menuItem80,
            this.menuItem81,
            this.menuItem82,
            this.menuItem83,
            this.menuItem84,
            this.menuItem85,
            this.menuItem86,
            this.menuItem87,
            this.menuItem88,
            this.menuItem89,
            this.menuItem90,
            this.menuItem91,
            this.menuItem92,
            this.menuItem93,
            this.menuItem94,
            this.menuItem95,
            this.menuItem96,
            this.menuItem97,
            this.menuItem98,
            this.menuItem99,
            this.menuItem100,
            this.menuItem101,
            this.menuItem102,
            this.menuItem103,
            this.menuItem104,
            this.menuItem105,
            this.menuItem106,
            this.menuItem107,
            this.menuItem108,
            this.menuItem109,
            this.menuItem110,
            this.menuItem111,
            this.menuItem112,
            this.menuItem113,
            this.menuItem114,
            this.menuItem115,
            this.menuItem116,
            this.menuItem117,
            this.menuItem118,
            this.menuItem119,
            this.menuItem120,
            this.menuItem121,
            this.menuItem122,
            this.menuItem123,
            this.menuItem124,
            this.menuItem125,
            this.menuItem126,
            this.menuItem127,
            this.menuItem128,
            this.menuItem129,
            this.menuItem130,
            this.menuItem131,
            this.menuItem132,
            this.menuItem133,
            this.menuItem134,
            this.menuItem135,
            this.menuItem136,
            this.menuItem137,
            this.menuItem138,
            this.menuItem139,
            this.menuItem140,
            this.menuItem141,
            this.menuItem142,
            this.menuItem143,
            this.menuItem144,
            this.menuItem145,
            this.menuItem146,
            this.menuItem147,
            this.menuItem148,
            this.menuItem149,
            this.menuItem150,
            this.menuItem151,
            this.menuItem152,
            this.menuItem153,
            this.menuItem154,
            this.menuItem155,
            this.menuItem156,
            this.menuItem157,
            this.menuItem158,
            this.menuItem159,
            this.menuItem160,
            this.menuItem161,
            this.menuItem162,
            this.menuItem163,
            this.menuItem164,
            this.menuItem165,
            this.menuItem166,
            this.menuItem167,
            this.menuItem168,
            this.menuItem169,
            this.menuItem170,
            this.menuItem171,
            this.menuItem172,
            this.menuItem173,
            this.menuItem174,
            this.menuItem175,
            this.menuItem176,
            this.menuItem177,
            this.menuItem178,
            this.menuItem179,
            this.menuItem180,
            this.menuItem181,
            this.menuItem182,
            this.menuItem183,
            this.menuItem184,
            this.menuItem185,
            this.menuItem186,
            this.menuItem187,
            this.menuItem188,
            this.menuItem189,
            this.menuItem190,
            this.menuItem191,
            this.menuItem192,
            this.menuItem193,
            this.menuItem194,
            this.menuItem195,
            this.menuItem196,
            this.menuItem197,
            this.menuItem198,
            this.menuItem199,
            this.menuItem200,
            this.menuItem201,
            this.menuItem202,
            this.menuItem203,
            this.menuItem204,
            this.menuItem205,
            this.menuItem206,
            this.menuItem207,
            this.menuItem208,
            this.menuItem209,
            this.menuItem210});
            this.barManager.MainMenu = this.mainBar;
            this.barManager.MaxItemId = 239;
            // Any menu click counts as activity for the session lock.
            this.barManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHomeItemClick);
            // 
            // mainBar
            // 
            this.mainBar.BarName = "Main Menu";
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup01),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup02),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup03),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup04),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup05),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup06),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup07),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup17),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup18),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup21),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup22),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup24),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup25),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup26),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup27),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup28),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup29)});
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.OptionsBar.UseWholeRow = true;
            this.mainBar.Visible = false;
            // 
            // menuGroup01
            // 
            this.menuGroup01.Caption = "Order Entry";
            this.menuGroup01.Id = 0;
            this.menuGroup01.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem01),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem02),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem03),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem04),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem05),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem06),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem07),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem08),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem09),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem10),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem11),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem12),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem13)});
            this.menuGroup01.Name = "menuGroup01";
            // 
            // menuItem01
            // 
            this.menuItem01.Caption = "Order Entry";
            this.menuItem01.Id = 29;
            this.menuItem01.Name = "menuItem01";
            this.menuItem01.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenMainModule);
            // 
            // menuItem02
            // 
            this.menuItem02.Caption = "Express Requisition Entry";
            this.menuItem02.Id = 30;
            this.menuItem02.Name = "menuItem02";
            this.menuItem02.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenFifthReportMenuItem);
            // 
            // menuItem03
            // 
            this.menuItem03.Caption = "Requisition Scan-In and Labels";
            this.menuItem03.Id = 31;
            this.menuItem03.Name = "menuItem03";
            this.menuItem03.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenFirstReportMenuItem);
            // 
            // menuItem04
            // 
            this.menuItem04.Caption = "Requisitions";
            this.menuItem04.Id = 32;
            this.menuItem04.Name = "menuItem04";
            this.menuItem04.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSixthReportMenuItem);
            // 
            // menuItem05
            // 
            this.menuItem05.Caption = "Requisition Search";
            this.menuItem05.Id = 33;
            this.menuItem05.Name = "menuItem05";
            this.menuItem05.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSeventhReportMenuItem);
            // 
            // menuItem06
            // 
            this.menuItem06.Caption = "Requisition List";
            this.menuItem06.Id = 34;
            this.menuItem06.Name = "menuItem06";
            this.menuItem06.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.requisitionRevisionsButton_Click);
            // 
            // menuItem07
            // 
            this.menuItem07.Caption = "Orders";
            this.menuItem07.Id = 35;
            this.menuItem07.Name = "menuItem07";
            this.menuItem07.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.revisionsButton_Click);
            // 
            // menuItem08
            // 
            this.menuItem08.Caption = "Standing Orders";
            this.menuItem08.Id = 36;
            this.menuItem08.Name = "menuItem08";
            this.menuItem08.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenThirdReportMenuItem);
            // 
            // menuItem09
            // 
            this.menuItem09.Caption = "Standing Orders by Patient";
            this.menuItem09.Id = 37;
            this.menuItem09.Name = "menuItem09";
            this.menuItem09.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectPatientButton_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Caption = "Blank Requisitions";
            this.menuItem10.Id = 38;
            this.menuItem10.Name = "menuItem10";
            this.menuItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenEighthReportMenuItem);
            // 
            // menuItem11
            // 
            this.menuItem11.Caption = "ABN Orders";
            this.menuItem11.Id = 39;
            this.menuItem11.Name = "menuItem11";
            this.menuItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel23);
            // 
            // menuItem12
            // 
            this.menuItem12.Caption = "ABN Requisitions";
            this.menuItem12.Id = 40;
            this.menuItem12.Name = "menuItem12";
            this.menuItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel24);
            // 
            // menuItem13
            // 
            this.menuItem13.Caption = "Specimen Storage";
            this.menuItem13.Id = 41;
            this.menuItem13.Name = "menuItem13";
            this.menuItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenBlankView);
            // 
            // menuGroup02
            // 
            this.menuGroup02.Caption = "Results";
            this.menuGroup02.Id = 1;
            this.menuGroup02.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem14),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem15),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem16),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem23),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem17),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem18),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem19),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem20),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem21),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem22),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem24),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem25),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem26),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem27),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem28)});
            this.menuGroup02.Name = "menuGroup02";
            // 
            // menuItem14
            // 
            this.menuItem14.Caption = "Result Entry";
            this.menuItem14.Id = 42;
            this.menuItem14.Name = "menuItem14";
            this.menuItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTenthReportMenuItem);
            // 
            // menuItem15
            // 
            this.menuItem15.Caption = "Result Entry by Worksheet";
            this.menuItem15.Id = 43;
            this.menuItem15.Name = "menuItem15";
            this.menuItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenEleventhReportMenuItem);
            // 
            // menuItem16
            // 
            this.menuItem16.Caption = "Result Release";
            this.menuItem16.Id = 44;
            this.menuItem16.Name = "menuItem16";
            this.menuItem16.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTwelfthReportMenuItem);
            // 
            // menuItem23
            // 
            this.menuItem23.Caption = "Mass Review and Release";
            this.menuItem23.Id = 51;
            this.menuItem23.Name = "menuItem23";
            this.menuItem23.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSeventeenthReportMenuItem);
            // 
            // menuItem17
            // 
            this.menuItem17.Caption = "General Results Worklist";
            this.menuItem17.Id = 45;
            this.menuItem17.Name = "menuItem17";
            this.menuItem17.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTestTypeMenuItem);
            // 
            // menuItem18
            // 
            this.menuItem18.Caption = "PCR Results Worklist";
            this.menuItem18.Id = 46;
            this.menuItem18.Name = "menuItem18";
            this.menuItem18.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTestForm);
            // 
            // menuItem19
            // 
            this.menuItem19.Caption = "Serology Results Worklist";
            this.menuItem19.Id = 47;
            this.menuItem19.Name = "menuItem19";
            this.menuItem19.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTestFormNoFlag);
            // 
            // menuItem20
            // 
            this.menuItem20.Caption = "Serology Results Review";
            this.menuItem20.Id = 48;
            this.menuItem20.Name = "menuItem20";
            this.menuItem20.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTestFormWithTitle);
            // 
            // menuItem21
            // 
            this.menuItem21.Caption = "Report Transmission";
            this.menuItem21.Id = 49;
            this.menuItem21.Name = "menuItem21";
            this.menuItem21.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTestRequestView);
            // 
            // menuItem22
            // 
            this.menuItem22.Caption = "Critical Value Call";
            this.menuItem22.Id = 50;
            this.menuItem22.Name = "menuItem22";
            this.menuItem22.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenThirteenthReportMenuItem);
            // 
            // menuItem24
            // 
            this.menuItem24.Caption = "Critical Value Calls";
            this.menuItem24.Id = 52;
            this.menuItem24.Name = "menuItem24";
            this.menuItem24.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenFourteenthReportMenuItem);
            // 
            // menuItem25
            // 
            this.menuItem25.Caption = "Result History";
            this.menuItem25.Id = 53;
            this.menuItem25.Name = "menuItem25";
            this.menuItem25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resultHistoryButton_Click);
            // 
            // menuItem26
            // 
            this.menuItem26.Caption = "Result History by Order";
            this.menuItem26.Id = 54;
            this.menuItem26.Name = "menuItem26";
            this.menuItem26.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTwentyFourthReportMenuItem);
            // 
            // menuItem27
            // 
            this.menuItem27.Caption = "Autovalidation Rules";
            this.menuItem27.Id = 55;
            this.menuItem27.Name = "menuItem27";
            this.menuItem27.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSecondaryView);
            // 
            // menuItem28
            // 
            this.menuItem28.Caption = "Standard Autovalidation Rules";
            this.menuItem28.Id = 56;
            this.menuItem28.Name = "menuItem28";
            this.menuItem28.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenFifteenthReportMenuItem);
            // 
            // menuGroup03
            // 
            this.menuGroup03.Caption = "Microbiology";
            this.menuGroup03.Id = 2;
            this.menuGroup03.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem29),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem30),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem31),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem32),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem33),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem34),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem35),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem36)});
            this.menuGroup03.Name = "menuGroup03";
            // 
            // menuItem29
            // 
            this.menuItem29.Caption = "Microbiology Results";
            this.menuItem29.Id = 57;
            this.menuItem29.Name = "menuItem29";
            this.menuItem29.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenEighteenthReportMenuItem);
            // 
            // menuItem30
            // 
            this.menuItem30.Caption = "Microbiology Result Entry";
            this.menuItem30.Id = 58;
            this.menuItem30.Name = "menuItem30";
            this.menuItem30.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenNineteenthReportMenuItem);
            // 
            // menuItem31
            // 
            this.menuItem31.Caption = "Microbiology Result";
            this.menuItem31.Id = 59;
            this.menuItem31.Name = "menuItem31";
            this.menuItem31.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTwentiethReportMenuItem);
            // 
            // menuItem32
            // 
            this.menuItem32.Caption = "Microbiology Quick Result Entry";
            this.menuItem32.Id = 60;
            this.menuItem32.Name = "menuItem32";
            this.menuItem32.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTwentyFirstReportMenuItem);
            // 
            // menuItem33
            // 
            this.menuItem33.Caption = "Microbiology Result Release";
            this.menuItem33.Id = 61;
            this.menuItem33.Name = "menuItem33";
            this.menuItem33.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTwentySecondReportMenuItem);
            // 
            // menuItem34
            // 
            this.menuItem34.Caption = "Microbiology Worklist";
            this.menuItem34.Id = 62;
            this.menuItem34.Name = "menuItem34";
            this.menuItem34.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTwentyThirdReportMenuItem);
            // 
            // menuItem35
            // 
            this.menuItem35.Caption = "Microbiology Review Worklist";
            this.menuItem35.Id = 63;
            this.menuItem35.Name = "menuItem35";
            this.menuItem35.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTitledTestTypeMenuItem);
            // 
            // menuItem36
            // 
            this.menuItem36.Caption = "Microbiology Autovalidation Rules";
            this.menuItem36.Id = 64;
            this.menuItem36.Name = "menuItem36";
            this.menuItem36.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenReportOne);
            // 
            // menuGroup04
            // 
            this.menuGroup04.Caption = "Toxicology";
            this.menuGroup04.Id = 3;
            this.menuGroup04.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem37),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem38),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem39),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem40),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem41),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem42),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem43),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem44),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem45)});
            this.menuGroup04.Name = "menuGroup04";
            // 
            // menuItem37
            // 
            this.menuItem37.Caption = "Toxicology Results";
            this.menuItem37.Id = 65;
            this.menuItem37.Name = "menuItem37";
            this.menuItem37.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenImport);
            // 
            // menuItem38
            // 
            this.menuItem38.Caption = "Toxicology Results View";
            this.menuItem38.Id = 66;
            this.menuItem38.Name = "menuItem38";
            this.menuItem38.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanelFour);
            // 
            // menuItem39
            // 
            this.menuItem39.Caption = "Toxicology Result Review";
            this.menuItem39.Id = 67;
            this.menuItem39.Name = "menuItem39";
            this.menuItem39.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanelFive);
            // 
            // menuItem40
            // 
            this.menuItem40.Caption = "Toxicology Result History";
            this.menuItem40.Id = 68;
            this.menuItem40.Name = "menuItem40";
            this.menuItem40.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenToxicologyResultHistory);
            // 
            // menuItem41
            // 
            this.menuItem41.Caption = "Toxicology Batches";
            this.menuItem41.Id = 69;
            this.menuItem41.Name = "menuItem41";
            this.menuItem41.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenListOne);
            // 
            // menuItem42
            // 
            this.menuItem42.Caption = "Toxicology Batch Export";
            this.menuItem42.Id = 70;
            this.menuItem42.Name = "menuItem42";
            this.menuItem42.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenListTwo);
            // 
            // menuItem43
            // 
            this.menuItem43.Caption = "Toxicology Order Filters";
            this.menuItem43.Id = 71;
            this.menuItem43.Name = "menuItem43";
            this.menuItem43.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenListFour);
            // 
            // menuItem44
            // 
            this.menuItem44.Caption = "Toxicology Rules";
            this.menuItem44.Id = 72;
            this.menuItem44.Name = "menuItem44";
            this.menuItem44.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenListThree);
            // 
            // menuItem45
            // 
            this.menuItem45.Caption = "Toxicology Tests";
            this.menuItem45.Id = 73;
            this.menuItem45.Name = "menuItem45";
            this.menuItem45.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenEntryForm);
            // 
            // menuGroup05
            // 
            this.menuGroup05.Caption = "Pathology";
            this.menuGroup05.Id = 4;
            this.menuGroup05.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem46),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem47),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem48),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem49)});
            this.menuGroup05.Name = "menuGroup05";
            // 
            // menuItem46
            // 
            this.menuItem46.Caption = "Pathology Result Release";
            this.menuItem46.Id = 74;
            this.menuItem46.Name = "menuItem46";
            this.menuItem46.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenExport);
            // 
            // menuItem47
            // 
            this.menuItem47.Caption = "Pathology Templates";
            this.menuItem47.Id = 75;
            this.menuItem47.Name = "menuItem47";
            this.menuItem47.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenAbout);
            // 
            // menuItem48
            // 
            this.menuItem48.Caption = "Pathology Prefixes";
            this.menuItem48.Id = 76;
            this.menuItem48.Name = "menuItem48";
            this.menuItem48.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSettingsOne);
            // 
            // menuItem49
            // 
            this.menuItem49.Caption = "Additional Fees on Orders";
            this.menuItem49.Id = 77;
            this.menuItem49.Name = "menuItem49";
            this.menuItem49.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenImportTwo);
            // 
            // menuGroup06
            // 
            this.menuGroup06.Caption = "Quality Control";
            this.menuGroup06.Id = 5;
            this.menuGroup06.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem50),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem51),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem52),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem53),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem54)});
            this.menuGroup06.Name = "menuGroup06";
            // 
            // menuItem50
            // 
            this.menuItem50.Caption = "QC Controls";
            this.menuItem50.Id = 78;
            this.menuItem50.Name = "menuItem50";
            this.menuItem50.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenProductForm);
            // 
            // menuItem51
            // 
            this.menuItem51.Caption = "QC Lots";
            this.menuItem51.Id = 79;
            this.menuItem51.Name = "menuItem51";
            this.menuItem51.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPriceListForm);
            // 
            // menuItem52
            // 
            this.menuItem52.Caption = "QC Result Grid";
            this.menuItem52.Id = 80;
            this.menuItem52.Name = "menuItem52";
            this.menuItem52.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenCategoryForm);
            // 
            // menuItem53
            // 
            this.menuItem53.Caption = "QC Results";
            this.menuItem53.Id = 81;
            this.menuItem53.Name = "menuItem53";
            this.menuItem53.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenReturnForm);
            // 
            // menuItem54
            // 
            this.menuItem54.Caption = "QC Quick Results";
            this.menuItem54.Id = 82;
            this.menuItem54.Name = "menuItem54";
            this.menuItem54.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSearchForm);
            // 
            // menuGroup07
            // 
            this.menuGroup07.Caption = "Billing";
            this.menuGroup07.Id = 6;
            this.menuGroup07.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup08),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup09),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup10),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup11),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup12),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup13),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup14),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup15),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup16)});
            this.menuGroup07.Name = "menuGroup07";
            // 
            // menuGroup08
            // 
            this.menuGroup08.Caption = "Client Billing";
            this.menuGroup08.Id = 7;
            this.menuGroup08.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem55),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem56),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem57)});
            this.menuGroup08.Name = "menuGroup08";
            // 
            // menuItem55
            // 
            this.menuItem55.Caption = "Client Invoices";
            this.menuItem55.Id = 83;
            this.menuItem55.Name = "menuItem55";
            this.menuItem55.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel06);
            // 
            // menuItem56
            // 
            this.menuItem56.Caption = "Client Payments";
            this.menuItem56.Id = 84;
            this.menuItem56.Name = "menuItem56";
            this.menuItem56.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel07);
            // 
            // menuItem57
            // 
            this.menuItem57.Caption = "Client Account Management";
            this.menuItem57.Id = 85;
            this.menuItem57.Name = "menuItem57";
            this.menuItem57.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel08);
            // 
            // menuGroup09
            // 
            this.menuGroup09.Caption = "Patient Billing";
            this.menuGroup09.Id = 8;
            this.menuGroup09.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem58),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem59),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem60),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem61),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem62)});
            this.menuGroup09.Name = "menuGroup09";
            // 
            // menuItem58
            // 
            this.menuItem58.Caption = "Patient Invoices";
            this.menuItem58.Id = 86;
            this.menuItem58.Name = "menuItem58";
            this.menuItem58.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel12);
            // 
            // menuItem59
            // 
            this.menuItem59.Caption = "Patient Invoice";
            this.menuItem59.Id = 87;
            this.menuItem59.Name = "menuItem59";
            this.menuItem59.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel15);
            // 
            // menuItem60
            // 
            this.menuItem60.Caption = "Patient Payment Posting";
            this.menuItem60.Id = 88;
            this.menuItem60.Name = "menuItem60";
            this.menuItem60.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel13);
            // 
            // menuItem61
            // 
            this.menuItem61.Caption = "Patient Payments";
            this.menuItem61.Id = 89;
            this.menuItem61.Name = "menuItem61";
            this.menuItem61.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenGridForm);
            // 
            // menuItem62
            // 
            this.menuItem62.Caption = "Patient Account Management";
            this.menuItem62.Id = 90;
            this.menuItem62.Name = "menuItem62";
            this.menuItem62.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel14);
            // 
            // menuGroup10
            // 
            this.menuGroup10.Caption = "Insurance";
            this.menuGroup10.Id = 9;
            this.menuGroup10.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem63),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem64),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem65),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem66),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem67)});
            this.menuGroup10.Name = "menuGroup10";
            // 
            // menuItem63
            // 
            this.menuItem63.Caption = "Insurance Claims";
            this.menuItem63.Id = 91;
            this.menuItem63.Name = "menuItem63";
            this.menuItem63.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel17);
            // 
            // menuItem64
            // 
            this.menuItem64.Caption = "Insurance Payments";
            this.menuItem64.Id = 92;
            this.menuItem64.Name = "menuItem64";
            this.menuItem64.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel18);
            // 
            // menuItem65
            // 
            this.menuItem65.Caption = "Insurance Payment Batches";
            this.menuItem65.Id = 93;
            this.menuItem65.Name = "menuItem65";
            this.menuItem65.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel19);
            // 
            // menuItem66
            // 
            this.menuItem66.Caption = "Clearing Houses";
            this.menuItem66.Id = 94;
            this.menuItem66.Name = "menuItem66";
            this.menuItem66.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel25);
            // 
            // menuItem67
            // 
            this.menuItem67.Caption = "EDI Billing Log";
            this.menuItem67.Id = 95;
            this.menuItem67.Name = "menuItem67";
            this.menuItem67.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm27);
            // 
            // menuGroup11
            // 
            this.menuGroup11.Caption = "Per Diem";
            this.menuGroup11.Id = 10;
            this.menuGroup11.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem68),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem69),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem70)});
            this.menuGroup11.Name = "menuGroup11";
            // 
            // menuItem68
            // 
            this.menuItem68.Caption = "Per Diem Invoices";
            this.menuItem68.Id = 96;
            this.menuItem68.Name = "menuItem68";
            this.menuItem68.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel09);
            // 
            // menuItem69
            // 
            this.menuItem69.Caption = "Per Diem Payments";
            this.menuItem69.Id = 97;
            this.menuItem69.Name = "menuItem69";
            this.menuItem69.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel10);
            // 
            // menuItem70
            // 
            this.menuItem70.Caption = "Per Diem Transactions";
            this.menuItem70.Id = 98;
            this.menuItem70.Name = "menuItem70";
            this.menuItem70.ItemClick += (sender, e) => this.ShowPerDiemTransactions();
            // 
            // menuGroup12
            // 
            this.menuGroup12.Caption = "Transactions";
            this.menuGroup12.Id = 11;
            this.menuGroup12.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem71),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem72),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem73),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem74),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem75),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem76)});
            this.menuGroup12.Name = "menuGroup12";
            // 
            // menuItem71
            // 
            this.menuItem71.Caption = "Account Credits";
            this.menuItem71.Id = 99;
            this.menuItem71.Name = "menuItem71";
            this.menuItem71.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel11);
            // 
            // menuItem72
            // 
            this.menuItem72.Caption = "Account Credit Entry";
            this.menuItem72.Id = 100;
            this.menuItem72.Name = "menuItem72";
            this.menuItem72.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel16);
            // 
            // menuItem73
            // 
            this.menuItem73.Caption = "Transaction Actions";
            this.menuItem73.Id = 101;
            this.menuItem73.Name = "menuItem73";
            this.menuItem73.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel20);
            // 
            // menuItem74
            // 
            this.menuItem74.Caption = "Billing Transactions";
            this.menuItem74.Id = 102;
            this.menuItem74.Name = "menuItem74";
            this.menuItem74.ItemClick += (sender, e) => this.ShowBillingTransactions();
            // 
            // menuItem75
            // 
            this.menuItem75.Caption = "Transaction Search";
            this.menuItem75.Id = 103;
            this.menuItem75.Name = "menuItem75";
            this.menuItem75.ItemClick += (sender, e) => this.OpenTransactionFilters();
            // 
            // menuItem76
            // 
            this.menuItem76.Caption = "Online Payments";
            this.menuItem76.Id = 104;
            this.menuItem76.Name = "menuItem76";
            this.menuItem76.ItemClick += (sender, e) => this.ShowOnlinePayment();
            // 
            // menuGroup13
            // 
            this.menuGroup13.Caption = "Collections";
            this.menuGroup13.Id = 12;
            this.menuGroup13.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem77),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem78)});
            this.menuGroup13.Name = "menuGroup13";
            // 
            // menuItem77
            // 
            this.menuItem77.Caption = "Collection Letters";
            this.menuItem77.Id = 105;
            this.menuItem77.Name = "menuItem77";
            this.menuItem77.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel21);
            // 
            // menuItem78
            // 
            this.menuItem78.Caption = "Invoice Collection Letters";
            this.menuItem78.Id = 106;
            this.menuItem78.Name = "menuItem78";
            this.menuItem78.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel22);
            // 
            // menuGroup14
            // 
            this.menuGroup14.Caption = "Billing Work Queue";
            this.menuGroup14.Id = 13;
            this.menuGroup14.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem79),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem80),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem81),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem82),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem83),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem84)});
            this.menuGroup14.Name = "menuGroup14";
            // 
            // menuItem79
            // 
            this.menuItem79.Caption = "Orders to Bill";
            this.menuItem79.Id = 107;
            this.menuItem79.Name = "menuItem79";
            this.menuItem79.ItemClick += (sender, e) => this.ShowOrderBilling();
            // 
            // menuItem80
            // 
            this.menuItem80.Caption = "Orders by Billing Status";
            this.menuItem80.Id = 108;
            this.menuItem80.Name = "menuItem80";
            this.menuItem80.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.labelsButton_Click);
            // 
            // menuItem81
            // 
            this.menuItem81.Caption = "Billing Order Actions";
            this.menuItem81.Id = 109;
            this.menuItem81.Name = "menuItem81";
            this.menuItem81.ItemClick += (sender, e) => this.ShowBillingOrderActions();
            // 
            // menuItem82
            // 
            this.menuItem82.Caption = "Billing Charges";
            this.menuItem82.Id = 110;
            this.menuItem82.Name = "menuItem82";
            this.menuItem82.ItemClick += (sender, e) => this.ShowBillingCharges();
            // 
            // menuItem83
            // 
            this.menuItem83.Caption = "Billing Export";
            this.menuItem83.Id = 111;
            this.menuItem83.Name = "menuItem83";
            this.menuItem83.ItemClick += (sender, e) => this.ShowBillingOrderExporter();
            // 
            // menuItem84
            // 
            this.menuItem84.Caption = "Billing Dates";
            this.menuItem84.Id = 112;
            this.menuItem84.Name = "menuItem84";
            this.menuItem84.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel05);
            // 
            // menuGroup15
            // 
            this.menuGroup15.Caption = "Billing Rules";
            this.menuGroup15.Id = 14;
            this.menuGroup15.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem85),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem86),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem87),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem88),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem89),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem90)});
            this.menuGroup15.Name = "menuGroup15";
            // 
            // menuItem85
            // 
            this.menuItem85.Caption = "Modifier Rules";
            this.menuItem85.Id = 113;
            this.menuItem85.Name = "menuItem85";
            this.menuItem85.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel01);
            // 
            // menuItem86
            // 
            this.menuItem86.Caption = "Price Rules";
            this.menuItem86.Id = 114;
            this.menuItem86.Name = "menuItem86";
            this.menuItem86.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel02);
            // 
            // menuItem87
            // 
            this.menuItem87.Caption = "Billing Rules";
            this.menuItem87.Id = 115;
            this.menuItem87.Name = "menuItem87";
            this.menuItem87.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel03);
            // 
            // menuItem88
            // 
            this.menuItem88.Caption = "Panel Billing Rules";
            this.menuItem88.Id = 116;
            this.menuItem88.Name = "menuItem88";
            this.menuItem88.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel04);
            // 
            // menuItem89
            // 
            this.menuItem89.Caption = "Permitted Diagnoses";
            this.menuItem89.Id = 117;
            this.menuItem89.Name = "menuItem89";
            this.menuItem89.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenArchive);
            // 
            // menuItem90
            // 
            this.menuItem90.Caption = "Payment Posting Rules";
            this.menuItem90.Id = 118;
            this.menuItem90.Name = "menuItem90";
            this.menuItem90.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenReportForm);
            // 
            // menuGroup16
            // 
            this.menuGroup16.Caption = "Billing Master Files";
            this.menuGroup16.Id = 15;
            this.menuGroup16.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem91),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem92),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem93),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem94),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem95),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem96),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem97),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem98),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem99),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem100),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem101),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem102),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem103)});
            this.menuGroup16.Name = "menuGroup16";
            // 
            // menuItem91
            // 
            this.menuItem91.Caption = "CPT Codes";
            this.menuItem91.Id = 119;
            this.menuItem91.Name = "menuItem91";
            this.menuItem91.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenOrderHistoryForm);
            // 
            // menuItem92
            // 
            this.menuItem92.Caption = "Billing Diagnoses";
            this.menuItem92.Id = 120;
            this.menuItem92.Name = "menuItem92";
            this.menuItem92.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenDispatchForm);
            // 
            // menuItem93
            // 
            this.menuItem93.Caption = "Modifiers";
            this.menuItem93.Id = 121;
            this.menuItem93.Name = "menuItem93";
            this.menuItem93.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenHistory);
            // 
            // menuItem94
            // 
            this.menuItem94.Caption = "Bill Types";
            this.menuItem94.Id = 122;
            this.menuItem94.Name = "menuItem94";
            this.menuItem94.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenInvoiceListForm);
            // 
            // menuItem95
            // 
            this.menuItem95.Caption = "Payers";
            this.menuItem95.Id = 123;
            this.menuItem95.Name = "menuItem95";
            this.menuItem95.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenQuoteForm);
            // 
            // menuItem96
            // 
            this.menuItem96.Caption = "Remark Codes";
            this.menuItem96.Id = 124;
            this.menuItem96.Name = "menuItem96";
            this.menuItem96.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenDiscountForm);
            // 
            // menuItem97
            // 
            this.menuItem97.Caption = "Adjustment Codes";
            this.menuItem97.Id = 125;
            this.menuItem97.Name = "menuItem97";
            this.menuItem97.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTaxForm);
            // 
            // menuItem98
            // 
            this.menuItem98.Caption = "Adjustment Group Codes";
            this.menuItem98.Id = 126;
            this.menuItem98.Name = "menuItem98";
            this.menuItem98.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenExportForm);
            // 
            // menuItem99
            // 
            this.menuItem99.Caption = "Additional Fees";
            this.menuItem99.Id = 127;
            this.menuItem99.Name = "menuItem99";
            this.menuItem99.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenDashboard);
            // 
            // menuItem100
            // 
            this.menuItem100.Caption = "Travel Fees";
            this.menuItem100.Id = 128;
            this.menuItem100.Name = "menuItem100";
            this.menuItem100.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanel26);
            // 
            // menuItem101
            // 
            this.menuItem101.Caption = "Billing Life Stages";
            this.menuItem101.Id = 129;
            this.menuItem101.Name = "menuItem101";
            this.menuItem101.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm07);
            // 
            // menuItem102
            // 
            this.menuItem102.Caption = "Billing Settings";
            this.menuItem102.Id = 130;
            this.menuItem102.Name = "menuItem102";
            this.menuItem102.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.billingSettingsButton_Click);
            // 
            // menuItem103
            // 
            this.menuItem103.Caption = "Online Payment Settings";
            this.menuItem103.Id = 131;
            this.menuItem103.Name = "menuItem103";
            this.menuItem103.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenProfileView);
            // 
            // menuGroup17
            // 
            this.menuGroup17.Caption = "Master Files";
            this.menuGroup17.Id = 16;
            this.menuGroup17.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem104),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem105),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem106),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem107),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem108),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem109),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem110),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem111),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem112),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem113),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem114),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem115),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem116, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem117),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem118),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem119),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem120)});
            this.menuGroup17.Name = "menuGroup17";
            // 
            // menuItem104
            // 
            this.menuItem104.Caption = "Clients";
            this.menuItem104.Id = 132;
            this.menuItem104.Name = "menuItem104";
            this.menuItem104.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenAccountForm);
            // 
            // menuItem105
            // 
            this.menuItem105.Caption = "Physicians";
            this.menuItem105.Id = 133;
            this.menuItem105.Name = "menuItem105";
            this.menuItem105.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenReportForm2);
            // 
            // menuItem106
            // 
            this.menuItem106.Caption = "Contacts";
            this.menuItem106.Id = 134;
            this.menuItem106.Name = "menuItem106";
            this.menuItem106.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenAuditForm);
            // 
            // menuItem107
            // 
            this.menuItem107.Caption = "Salesmen";
            this.menuItem107.Id = 135;
            this.menuItem107.Name = "menuItem107";
            this.menuItem107.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenBackupForm);
            // 
            // menuItem108
            // 
            this.menuItem108.Caption = "Attorneys";
            this.menuItem108.Id = 136;
            this.menuItem108.Name = "menuItem108";
            this.menuItem108.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSettingsForm);
            // 
            // menuItem109
            // 
            this.menuItem109.Caption = "Employers";
            this.menuItem109.Id = 137;
            this.menuItem109.Name = "menuItem109";
            this.menuItem109.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenRoleForm);
            // 
            // menuItem110
            // 
            this.menuItem110.Caption = "Collection Sites";
            this.menuItem110.Id = 138;
            this.menuItem110.Name = "menuItem110";
            this.menuItem110.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm01);
            // 
            // menuItem111
            // 
            this.menuItem111.Caption = "Reference Laboratories";
            this.menuItem111.Id = 139;
            this.menuItem111.Name = "menuItem111";
            this.menuItem111.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm03);
            // 
            // menuItem112
            // 
            this.menuItem112.Caption = "Locations";
            this.menuItem112.Id = 140;
            this.menuItem112.Name = "menuItem112";
            this.menuItem112.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm04);
            // 
            // menuItem113
            // 
            this.menuItem113.Caption = "Destinations";
            this.menuItem113.Id = 141;
            this.menuItem113.Name = "menuItem113";
            this.menuItem113.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm08);
            // 
            // menuItem114
            // 
            this.menuItem114.Caption = "Zip Codes";
            this.menuItem114.Id = 142;
            this.menuItem114.Name = "menuItem114";
            this.menuItem114.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm10);
            // 
            // menuItem115
            // 
            this.menuItem115.Caption = "Epidemiology";
            this.menuItem115.Id = 143;
            this.menuItem115.Name = "menuItem115";
            this.menuItem115.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenManagerFive);
            // 
            // menuItem116
            // 
            this.menuItem116.Caption = "Patients";
            this.menuItem116.Id = 144;
            this.menuItem116.Name = "menuItem116";
            this.menuItem116.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPaymentForm);
            // 
            // menuItem117
            // 
            this.menuItem117.Caption = "Cases";
            this.menuItem117.Id = 145;
            this.menuItem117.Name = "menuItem117";
            this.menuItem117.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm16);
            // 
            // menuItem118
            // 
            this.menuItem118.Caption = "Practice Fusion Orders";
            this.menuItem118.Id = 146;
            this.menuItem118.Name = "menuItem118";
            this.menuItem118.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm21);
            // 
            // menuItem119
            // 
            this.menuItem119.Caption = "Patient Transfer and Merge";
            this.menuItem119.Id = 147;
            this.menuItem119.Name = "menuItem119";
            this.menuItem119.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm24);
            // 
            // menuItem120
            // 
            this.menuItem120.Caption = "Documents";
            this.menuItem120.Id = 148;
            this.menuItem120.Name = "menuItem120";
            this.menuItem120.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm25);
            // 
            // menuGroup18
            // 
            this.menuGroup18.Caption = "Lab Set-up";
            this.menuGroup18.Id = 17;
            this.menuGroup18.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup19),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup20)});
            this.menuGroup18.Name = "menuGroup18";
            // 
            // menuGroup19
            // 
            this.menuGroup19.Caption = "Tests";
            this.menuGroup19.Id = 18;
            this.menuGroup19.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem121),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem122),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem123),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem124),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem125),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem126),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem127),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem128),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem129),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem130),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem131),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem132),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem133),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem134),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem135)});
            this.menuGroup19.Name = "menuGroup19";
            // 
            // menuItem121
            // 
            this.menuItem121.Caption = "Tests";
            this.menuItem121.Id = 149;
            this.menuItem121.Name = "menuItem121";
            this.menuItem121.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenLogForm);
            // 
            // menuItem122
            // 
            this.menuItem122.Caption = "Test Groups";
            this.menuItem122.Id = 150;
            this.menuItem122.Name = "menuItem122";
            this.menuItem122.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenArchiveForm2);
            // 
            // menuItem123
            // 
            this.menuItem123.Caption = "Medications";
            this.menuItem123.Id = 151;
            this.menuItem123.Name = "menuItem123";
            this.menuItem123.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenContractForm);
            // 
            // menuItem124
            // 
            this.menuItem124.Caption = "LOINC Codes";
            this.menuItem124.Id = 152;
            this.menuItem124.Name = "menuItem124";
            this.menuItem124.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenStockForm);
            // 
            // menuItem125
            // 
            this.menuItem125.Caption = "Worksheets";
            this.menuItem125.Id = 153;
            this.menuItem125.Name = "menuItem125";
            this.menuItem125.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTransferForm);
            // 
            // menuItem126
            // 
            this.menuItem126.Caption = "Units of Measure";
            this.menuItem126.Id = 154;
            this.menuItem126.Name = "menuItem126";
            this.menuItem126.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenInventoryForm);
            // 
            // menuItem127
            // 
            this.menuItem127.Caption = "Cancellation Reasons";
            this.menuItem127.Id = 155;
            this.menuItem127.Name = "menuItem127";
            this.menuItem127.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm02);
            // 
            // menuItem128
            // 
            this.menuItem128.Caption = "Departments";
            this.menuItem128.Id = 156;
            this.menuItem128.Name = "menuItem128";
            this.menuItem128.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm05);
            // 
            // menuItem129
            // 
            this.menuItem129.Caption = "Specimen Types";
            this.menuItem129.Id = 157;
            this.menuItem129.Name = "menuItem129";
            this.menuItem129.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm06);
            // 
            // menuItem130
            // 
            this.menuItem130.Caption = "Instruments";
            this.menuItem130.Id = 158;
            this.menuItem130.Name = "menuItem130";
            this.menuItem130.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm09);
            // 
            // menuItem131
            // 
            this.menuItem131.Caption = "Comments";
            this.menuItem131.Id = 159;
            this.menuItem131.Name = "menuItem131";
            this.menuItem131.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm11);
            // 
            // menuItem132
            // 
            this.menuItem132.Caption = "Questions";
            this.menuItem132.Id = 160;
            this.menuItem132.Name = "menuItem132";
            this.menuItem132.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm12);
            // 
            // menuItem133
            // 
            this.menuItem133.Caption = "Tags";
            this.menuItem133.Id = 161;
            this.menuItem133.Name = "menuItem133";
            this.menuItem133.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm13);
            // 
            // menuItem134
            // 
            this.menuItem134.Caption = "Label Test Groups";
            this.menuItem134.Id = 162;
            this.menuItem134.Name = "menuItem134";
            this.menuItem134.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm22);
            // 
            // menuItem135
            // 
            this.menuItem135.Caption = "Label Formats";
            this.menuItem135.Id = 163;
            this.menuItem135.Name = "menuItem135";
            this.menuItem135.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm23);
            // 
            // menuGroup20
            // 
            this.menuGroup20.Caption = "Microbiology";
            this.menuGroup20.Id = 19;
            this.menuGroup20.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem136),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem137),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem138),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem139),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem140),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem141),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem142),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem143),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem144)});
            this.menuGroup20.Name = "menuGroup20";
            // 
            // menuItem136
            // 
            this.menuItem136.Caption = "Organisms";
            this.menuItem136.Id = 164;
            this.menuItem136.Name = "menuItem136";
            this.menuItem136.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenTwentyFifthReportMenuItem);
            // 
            // menuItem137
            // 
            this.menuItem137.Caption = "Organism Groups";
            this.menuItem137.Id = 165;
            this.menuItem137.Name = "menuItem137";
            this.menuItem137.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanelOne);
            // 
            // menuItem138
            // 
            this.menuItem138.Caption = "Sensitivities";
            this.menuItem138.Id = 166;
            this.menuItem138.Name = "menuItem138";
            this.menuItem138.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenOrderPanel);
            // 
            // menuItem139
            // 
            this.menuItem139.Caption = "Antibiotics";
            this.menuItem139.Id = 167;
            this.menuItem139.Name = "menuItem139";
            this.menuItem139.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanelTwo);
            // 
            // menuItem140
            // 
            this.menuItem140.Caption = "Antibiotic Groups";
            this.menuItem140.Id = 168;
            this.menuItem140.Name = "menuItem140";
            this.menuItem140.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPanelThree);
            // 
            // menuItem141
            // 
            this.menuItem141.Caption = "Findings";
            this.menuItem141.Id = 169;
            this.menuItem141.Name = "menuItem141";
            this.menuItem141.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenManagerOne);
            // 
            // menuItem142
            // 
            this.menuItem142.Caption = "Culture Quantities";
            this.menuItem142.Id = 170;
            this.menuItem142.Name = "menuItem142";
            this.menuItem142.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenManagerTwo);
            // 
            // menuItem143
            // 
            this.menuItem143.Caption = "Sources";
            this.menuItem143.Id = 171;
            this.menuItem143.Name = "menuItem143";
            this.menuItem143.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenManagerThree);
            // 
            // menuItem144
            // 
            this.menuItem144.Caption = "Procedures";
            this.menuItem144.Id = 172;
            this.menuItem144.Name = "menuItem144";
            this.menuItem144.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenManagerFour);
            // 
            // menuGroup21
            // 
            this.menuGroup21.Caption = "Users";
            this.menuGroup21.Id = 20;
            this.menuGroup21.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem145),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem186, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem187),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem188),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem189)});
            this.menuGroup21.Name = "menuGroup21";
            // 
            // menuItem145
            // 
            this.menuItem145.Caption = "Users and Permissions";
            this.menuItem145.Id = 173;
            this.menuItem145.Name = "menuItem145";
            this.menuItem145.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenUserForm);
            // 
            // menuItem186
            // 
            this.menuItem186.Caption = "Locked Order Tests";
            this.menuItem186.Id = 214;
            this.menuItem186.Name = "menuItem186";
            this.menuItem186.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm28);
            // 
            // menuItem187
            // 
            this.menuItem187.Caption = "Locked Orders";
            this.menuItem187.Id = 215;
            this.menuItem187.Name = "menuItem187";
            this.menuItem187.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm29);
            // 
            // menuItem188
            // 
            this.menuItem188.Caption = "Locked Invoices";
            this.menuItem188.Id = 216;
            this.menuItem188.Name = "menuItem188";
            this.menuItem188.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenReportItemClick);
            // 
            // menuItem189
            // 
            this.menuItem189.Caption = "Locked Requisitions";
            this.menuItem189.Id = 217;
            this.menuItem189.Name = "menuItem189";
            this.menuItem189.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenOrdersItemClick);
            // 
            // menuGroup22
            // 
            this.menuGroup22.Caption = "Reports";
            this.menuGroup22.Id = 21;
            this.menuGroup22.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuGroup23),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem146),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem147),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem148)});
            this.menuGroup22.Name = "menuGroup22";
            // 
            // menuItem146
            // 
            this.menuItem146.Caption = "Report Center";
            this.menuItem146.Id = 174;
            this.menuItem146.Name = "menuItem146";
            this.menuItem146.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm17);
            // 
            // menuItem147
            // 
            this.menuItem147.Caption = "Report Settings";
            this.menuItem147.Id = 175;
            this.menuItem147.Name = "menuItem147";
            this.menuItem147.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ActivateOrOpenReportForm);
            // 
            // menuItem148
            // 
            this.menuItem148.Caption = "Report Rules";
            this.menuItem148.Id = 176;
            this.menuItem148.Name = "menuItem148";
            this.menuItem148.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSearchView);
            // 
            // menuGroup23
            // 
            this.menuGroup23.Caption = "Statistics";
            this.menuGroup23.Id = 22;
            this.menuGroup23.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem149),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem150),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem151),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem152),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem153),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem154),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem155),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem156),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem157),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem158),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem159),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem160)});
            this.menuGroup23.Name = "menuGroup23";
            // 
            // menuItem149
            // 
            this.menuItem149.Caption = "Volume Report";
            this.menuItem149.Id = 177;
            this.menuItem149.Name = "menuItem149";
            this.menuItem149.ItemClick += (sender, e) => this.OpenVolumeReportForm();
            // 
            // menuItem150
            // 
            this.menuItem150.Caption = "Volume Report by Client";
            this.menuItem150.Id = 178;
            this.menuItem150.Name = "menuItem150";
            this.menuItem150.ItemClick += (sender, e) => this.OpenVolumeReportForm2();
            // 
            // menuItem151
            // 
            this.menuItem151.Caption = "Volume Report by Test";
            this.menuItem151.Id = 179;
            this.menuItem151.Name = "menuItem151";
            this.menuItem151.ItemClick += (sender, e) => this.OpenVolumeReport();
            // 
            // menuItem152
            // 
            this.menuItem152.Caption = "Volume Report by Physician";
            this.menuItem152.Id = 180;
            this.menuItem152.Name = "menuItem152";
            this.menuItem152.ItemClick += (sender, e) => this.OpenVolumeReportForm4();
            // 
            // menuItem153
            // 
            this.menuItem153.Caption = "Volume Report by Salesman";
            this.menuItem153.Id = 181;
            this.menuItem153.Name = "menuItem153";
            this.menuItem153.ItemClick += (sender, e) => this.OpenVolumeReportForm5();
            // 
            // menuItem154
            // 
            this.menuItem154.Caption = "Volume Report by Payer";
            this.menuItem154.Id = 182;
            this.menuItem154.Name = "menuItem154";
            this.menuItem154.ItemClick += (sender, e) => this.OpenVolumeReportForm6();
            // 
            // menuItem155
            // 
            this.menuItem155.Caption = "Order Volume";
            this.menuItem155.Id = 183;
            this.menuItem155.Name = "menuItem155";
            this.menuItem155.ItemClick += (sender, e) => this.OpenOrderVolumeReportForm();
            // 
            // menuItem156
            // 
            this.menuItem156.Caption = "Payment Volume";
            this.menuItem156.Id = 184;
            this.menuItem156.Name = "menuItem156";
            this.menuItem156.ItemClick += (sender, e) => this.OpenPaymentVolumeForm();
            // 
            // menuItem157
            // 
            this.menuItem157.Caption = "Billing Performance";
            this.menuItem157.Id = 185;
            this.menuItem157.Name = "menuItem157";
            this.menuItem157.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenBillingPerformance);
            // 
            // menuItem158
            // 
            this.menuItem158.Caption = "Sales Commissions";
            this.menuItem158.Id = 186;
            this.menuItem158.Name = "menuItem158";
            this.menuItem158.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSalesCommissionReport);
            // 
            // menuItem159
            // 
            this.menuItem159.Caption = "Sales Commissions by Client";
            this.menuItem159.Id = 187;
            this.menuItem159.Name = "menuItem159";
            this.menuItem159.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSalesCommissionReport2);
            // 
            // menuItem160
            // 
            this.menuItem160.Caption = "Audit Metrics";
            this.menuItem160.Id = 188;
            this.menuItem160.Name = "menuItem160";
            this.menuItem160.ItemClick += (sender, e) => this.OpenAuditMetricsForm();
            // 
            // menuGroup24
            // 
            this.menuGroup24.Caption = "Audits";
            this.menuGroup24.Id = 23;
            this.menuGroup24.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem161),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem162),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem163),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem164),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem165),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem166),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem167),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem168),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem169),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem170),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem171),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem172, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem175),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem176),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem177),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem178)});
            this.menuGroup24.Name = "menuGroup24";
            // 
            // menuItem161
            // 
            this.menuItem161.Caption = "Order Audit";
            this.menuItem161.Id = 189;
            this.menuItem161.Name = "menuItem161";
            this.menuItem161.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSecondReportMenuItem);
            // 
            // menuItem162
            // 
            this.menuItem162.Caption = "Order Audit Trail";
            this.menuItem162.Id = 190;
            this.menuItem162.Name = "menuItem162";
            this.menuItem162.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenListFive);
            // 
            // menuItem163
            // 
            this.menuItem163.Caption = "Order Audit Search";
            this.menuItem163.Id = 191;
            this.menuItem163.Name = "menuItem163";
            this.menuItem163.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenReportThree);
            // 
            // menuItem164
            // 
            this.menuItem164.Caption = "Standing Order Audit";
            this.menuItem164.Id = 192;
            this.menuItem164.Name = "menuItem164";
            this.menuItem164.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenFourthReportMenuItem);
            // 
            // menuItem165
            // 
            this.menuItem165.Caption = "Requisition Audit";
            this.menuItem165.Id = 193;
            this.menuItem165.Name = "menuItem165";
            this.menuItem165.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenNinthReportMenuItem);
            // 
            // menuItem166
            // 
            this.menuItem166.Caption = "Patient Audit";
            this.menuItem166.Id = 194;
            this.menuItem166.Name = "menuItem166";
            this.menuItem166.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm14);
            // 
            // menuItem167
            // 
            this.menuItem167.Caption = "Result Audit by Order";
            this.menuItem167.Id = 195;
            this.menuItem167.Name = "menuItem167";
            this.menuItem167.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSixteenthReportMenuItem);
            // 
            // menuItem168
            // 
            this.menuItem168.Caption = "Result Order Audit";
            this.menuItem168.Id = 196;
            this.menuItem168.Name = "menuItem168";
            this.menuItem168.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenReportTwo);
            // 
            // menuItem169
            // 
            this.menuItem169.Caption = "Result Audit Details";
            this.menuItem169.Id = 197;
            this.menuItem169.Name = "menuItem169";
            this.menuItem169.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSettingsTwo);
            // 
            // menuItem170
            // 
            this.menuItem170.Caption = "Test Audit";
            this.menuItem170.Id = 198;
            this.menuItem170.Name = "menuItem170";
            this.menuItem170.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm15);
            // 
            // menuItem171
            // 
            this.menuItem171.Caption = "Action Log";
            this.menuItem171.Id = 199;
            this.menuItem171.Name = "menuItem171";
            this.menuItem171.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm26);
            // 
            // menuItem172
            // 
            this.menuItem172.Caption = "Modifier Rule Audit";
            this.menuItem172.Id = 200;
            this.menuItem172.Name = "menuItem172";
            this.menuItem172.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenInvoiceForm);
            // 
            // menuItem175
            // 
            this.menuItem175.Caption = "Price Rule Audit";
            this.menuItem175.Id = 203;
            this.menuItem175.Name = "menuItem175";
            this.menuItem175.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenShipmentForm);
            // 
            // menuItem176
            // 
            this.menuItem176.Caption = "Billing Rule Audit";
            this.menuItem176.Id = 204;
            this.menuItem176.Name = "menuItem176";
            this.menuItem176.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSupplierForm);
            // 
            // menuItem177
            // 
            this.menuItem177.Caption = "Panel Billing Rule Audit";
            this.menuItem177.Id = 205;
            this.menuItem177.Name = "menuItem177";
            this.menuItem177.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenWarehouseForm);
            // 
            // menuItem178
            // 
            this.menuItem178.Caption = "Permitted Diagnosis Rule Audit";
            this.menuItem178.Id = 206;
            this.menuItem178.Name = "menuItem178";
            this.menuItem178.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenCustomerForm);
            // 
            // menuGroup25
            // 
            this.menuGroup25.Caption = "Interfaces";
            this.menuGroup25.Id = 24;
            this.menuGroup25.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem180),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem181),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem182)});
            this.menuGroup25.Name = "menuGroup25";
            // 
            // menuItem180
            // 
            this.menuItem180.Caption = "Transmission Log";
            this.menuItem180.Id = 208;
            this.menuItem180.Name = "menuItem180";
            this.menuItem180.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm18);
            // 
            // menuItem181
            // 
            this.menuItem181.Caption = "Transmission Log Details";
            this.menuItem181.Id = 209;
            this.menuItem181.Name = "menuItem181";
            this.menuItem181.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm19);
            // 
            // menuItem182
            // 
            this.menuItem182.Caption = "IxteVo Publisher";
            this.menuItem182.Id = 210;
            this.menuItem182.Name = "menuItem182";
            this.menuItem182.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChildForm20);
            // 
            // menuGroup26
            // 
            this.menuGroup26.Caption = "Settings";
            this.menuGroup26.Id = 25;
            this.menuGroup26.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem183),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem184),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem185),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem190),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem194),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem195),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem196),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem197),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem198),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem199),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem200),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem201),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem202),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem203),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem205),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem206),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem207),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem173, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem174),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem179)});
            this.menuGroup26.Name = "menuGroup26";
            // 
            // menuItem183
            // 
            this.menuItem183.Caption = "General Settings";
            this.menuItem183.Id = 211;
            this.menuItem183.Name = "menuItem183";
            this.menuItem183.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ActivateOrOpenSettingsForm);
            // 
            // menuItem184
            // 
            this.menuItem184.Caption = "Notification Settings";
            this.menuItem184.Id = 212;
            this.menuItem184.Name = "menuItem184";
            this.menuItem184.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenHistoryView);
            // 
            // menuItem185
            // 
            this.menuItem185.Caption = "Transmission Settings";
            this.menuItem185.Id = 213;
            this.menuItem185.Name = "menuItem185";
            this.menuItem185.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenImportDialog);
            // 
            // menuItem190
            // 
            this.menuItem190.Caption = "Result Transmission Settings";
            this.menuItem190.Id = 218;
            this.menuItem190.Name = "menuItem190";
            this.menuItem190.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenArchiveView);
            // 
            // menuItem194
            // 
            this.menuItem194.Caption = "Order Transmission Settings";
            this.menuItem194.Id = 222;
            this.menuItem194.Name = "menuItem194";
            this.menuItem194.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.transmissionSettingsButton_Click);
            // 
            // menuItem195
            // 
            this.menuItem195.Caption = "Daylight Saving Time";
            this.menuItem195.Id = 223;
            this.menuItem195.Name = "menuItem195";
            this.menuItem195.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenUserListView);
            // 
            // menuItem196
            // 
            this.menuItem196.Caption = "Report and Result Verification";
            this.menuItem196.Id = 224;
            this.menuItem196.Name = "menuItem196";
            this.menuItem196.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ActivateOrOpenAuditForm);
            // 
            // menuItem197
            // 
            this.menuItem197.Caption = "Patient Settings";
            this.menuItem197.Id = 225;
            this.menuItem197.Name = "menuItem197";
            this.menuItem197.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenCalendarView);
            // 
            // menuItem198
            // 
            this.menuItem198.Caption = "Result Entry Settings";
            this.menuItem198.Id = 226;
            this.menuItem198.Name = "menuItem198";
            this.menuItem198.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenConfirmDialog);
            // 
            // menuItem199
            // 
            this.menuItem199.Caption = "Comment Export";
            this.menuItem199.Id = 227;
            this.menuItem199.Name = "menuItem199";
            this.menuItem199.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenStatusView);
            // 
            // menuItem200
            // 
            this.menuItem200.Caption = "Web Portal";
            this.menuItem200.Id = 228;
            this.menuItem200.Name = "menuItem200";
            this.menuItem200.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChartView);
            // 
            // menuItem201
            // 
            this.menuItem201.Caption = "Web Supplies";
            this.menuItem201.Id = 229;
            this.menuItem201.Name = "menuItem201";
            this.menuItem201.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenGridView);
            // 
            // menuItem202
            // 
            this.menuItem202.Caption = "Announcements";
            this.menuItem202.Id = 230;
            this.menuItem202.Name = "menuItem202";
            this.menuItem202.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenArchiveForm);
            // 
            // menuItem203
            // 
            this.menuItem203.Caption = "IxteVo Settings";
            this.menuItem203.Id = 231;
            this.menuItem203.Name = "menuItem203";
            this.menuItem203.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenLogView);
            // 
            // menuItem205
            // 
            this.menuItem205.Caption = "Hub Settings";
            this.menuItem205.Id = 233;
            this.menuItem205.Name = "menuItem205";
            this.menuItem205.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.hubSettingsButton_Click);
            // 
            // menuItem206
            // 
            this.menuItem206.Caption = "Spell Check";
            this.menuItem206.Id = 234;
            this.menuItem206.Name = "menuItem206";
            this.menuItem206.ItemClick += (sender, e) => this.OpenSpellCheckSettings();
            // 
            // menuItem207
            // 
            this.menuItem207.Caption = "Chat Agent Settings";
            this.menuItem207.Id = 235;
            this.menuItem207.Name = "menuItem207";
            this.menuItem207.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenChatAgentSettings);
            // 
            // menuItem173
            // 
            this.menuItem173.Caption = "Laboratory and Licence";
            this.menuItem173.Id = 201;
            this.menuItem173.Name = "menuItem173";
            this.menuItem173.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenBackupView);
            // 
            // menuItem174
            // 
            this.menuItem174.Caption = "Document Storage";
            this.menuItem174.Id = 202;
            this.menuItem174.Name = "menuItem174";
            this.menuItem174.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenExportView);
            // 
            // menuItem179
            // 
            this.menuItem179.Caption = "Windows Services";
            this.menuItem179.Id = 207;
            this.menuItem179.Name = "menuItem179";
            this.menuItem179.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenRoleView);
            // 
            // menuGroup27
            // 
            this.menuGroup27.Caption = "Window";
            this.menuGroup27.Id = 26;
            this.menuGroup27.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem208)});
            this.menuGroup27.Name = "menuGroup27";
            // 
            // menuItem208
            // 
            this.menuItem208.Caption = "Close All Windows";
            this.menuItem208.Id = 236;
            this.menuItem208.Name = "menuItem208";
            this.menuItem208.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCloseAllItemClick);
            // 
            // menuGroup28
            // 
            this.menuGroup28.Caption = "User";
            this.menuGroup28.Id = 27;
            this.menuGroup28.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem191),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem192),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem193, true)});
            this.menuGroup28.Name = "menuGroup28";
            // 
            // menuItem191
            // 
            this.menuItem191.Caption = "Change Password";
            this.menuItem191.Id = 219;
            this.menuItem191.Name = "menuItem191";
            this.menuItem191.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenItemClick);
            // 
            // menuItem192
            // 
            this.menuItem192.Caption = "Lock";
            this.menuItem192.Id = 220;
            this.menuItem192.Name = "menuItem192";
            this.menuItem192.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnResetItemClick);
            // 
            // menuItem193
            // 
            this.menuItem193.Caption = "Log Out";
            this.menuItem193.Id = 221;
            this.menuItem193.Name = "menuItem193";
            this.menuItem193.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLogoutItemClick);
            // 
            // menuGroup29
            // 
            this.menuGroup29.Caption = "Help";
            this.menuGroup29.Id = 28;
            this.menuGroup29.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem209),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem204),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem210, true)});
            this.menuGroup29.Name = "menuGroup29";
            // 
            // menuItem209
            // 
            this.menuItem209.Caption = "Help";
            this.menuItem209.Id = 237;
            this.menuItem209.Name = "menuItem209";
            this.menuItem209.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.StartHelpProcess);
            // 
            // menuItem204
            // 
            this.menuItem204.Caption = "Licence Activation";
            this.menuItem204.Id = 232;
            this.menuItem204.Name = "menuItem204";
            this.menuItem204.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowModalDialogAndDispose);
            // 
            // menuItem210
            // 
            this.menuItem210.Caption = "About";
            this.menuItem210.Id = 238;
            this.menuItem210.Name = "menuItem210";
            this.menuItem210.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenPrintView);
            // 
            // dockTop
            // 
            this.dockTop.CausesValidation = false;
            this.dockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockTop.Manager = this.barManager;
            // 
            // dockBottom
            // 
            this.dockBottom.CausesValidation = false;
            this.dockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockBottom.Manager = this.barManager;
            // 
            // dockLeft
            // 
            this.dockLeft.CausesValidation = false;
            this.dockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockLeft.Manager = this.barManager;
            // 
            // dockRight
            // 
            this.dockRight.CausesValidation = false;
            this.dockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockRight.Manager = this.barManager;
            // 
            // dockManager
            // 
            this.dockManager.Controller = this.barDockController;
            this.dockManager.Form = this;
            // 
            // autoHideContainer
            // 
            this.autoHideContainer.Controls.Add(this.dockPanel);
            this.autoHideContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.autoHideContainer.Name = "autoHideContainer";
            this.autoHideContainer.Size = new System.Drawing.Size(19, 600);
            // 
            // dockPanel
            // 
            this.dockPanel.Controls.Add(this.controlContainer);
            this.dockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel.DockManager = this.dockManager;
            this.dockPanel.ID = new System.Guid("3f0b6a1e-6c2d-4f43-9a51-2b7c1d8e4a10");
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Options.ShowCloseButton = false;
            this.dockPanel.OriginalSize = new System.Drawing.Size(360, 200);
            this.dockPanel.Size = new System.Drawing.Size(360, 600);
            this.dockPanel.Text = "Notifications";
            this.dockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // controlContainer
            // 
            this.controlContainer.Controls.Add(this.contentHost);
            this.controlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlContainer.Name = "controlContainer";
            // 
            // contentHost
            // 
            this.contentHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentHost.Name = "contentHost";
            // 
            // leftPanel
            // 
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(8, 600);
            this.leftPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnLogoMouseClick);
            // 
            // rightPanel
            // 
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(8, 600);
            // 
            // separatorLine
            // 
            this.separatorLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.separatorLine.Name = "separatorLine";
            this.separatorLine.Size = new System.Drawing.Size(1024, 2);
            // 
            // ExpressMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 640);
            this.Controls.Add(this.separatorLine);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.autoHideContainer);
            this.Controls.Add(this.dockLeft);
            this.Controls.Add(this.dockRight);
            this.Controls.Add(this.dockBottom);
            this.Controls.Add(this.dockTop);
            this.IsMdiContainer = true;
            this.Name = "ExpressMainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfirmExitOnClose);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.controlContainer.ResumeLayout(false);
            this.dockPanel.ResumeLayout(false);
            this.autoHideContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Event Handlers

        private void OpenPanel01(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111126), false, false, ParentFormState.Unlocked);
            ColumnSortConfigurator _form = new ColumnSortConfigurator();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel02(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111179), false, false, ParentFormState.Unlocked);
            BillingGridFilters _form = new BillingGridFilters();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel03(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111226), false, false, ParentFormState.Unlocked);
            BillingRuleEditForm _form = new BillingRuleEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel04(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111275), false, false, ParentFormState.Unlocked);
            BillingGridSortBehavior _form = new BillingGridSortBehavior();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel05(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111338), false, false, ParentFormState.Unlocked);
            BillingDatesForm _form = new BillingDatesForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel06(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            InvoiceForm2 _form = new InvoiceForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel07(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PaymentEntryForm _form = new PaymentEntryForm(false);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel08(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            AccountManagementClientTransactionsView _form = new AccountManagementClientTransactionsView();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel09(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PerDiemInvoiceForm _form = new PerDiemInvoiceForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel10(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PerDiemPaymentForm _form = new PerDiemPaymentForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel11(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            AccountCreditsForm2 _form = new AccountCreditsForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel12(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            InvoiceForm3 _form = new InvoiceForm3();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel13(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PaymentPostingForm _form = new PaymentPostingForm(false);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel14(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            AccountManagementPatientForm _form = new AccountManagementPatientForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel15(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            InvoiceForm _form = new InvoiceForm();
            _form.ActionButtonVisible = true;
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel16(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            AccountCreditsForm _form = new AccountCreditsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel17(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            InvoiceInsuranceForm _form = new InvoiceInsuranceForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel18(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PaymentInsuranceForm _form = new PaymentInsuranceForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel19(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PaymentInsuranceForm2 _form = new PaymentInsuranceForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel20(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            TransactionActions _form = new TransactionActions(true, null, false);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel21(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            CollectionLettersForm _form = new CollectionLettersForm(null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel22(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            InvoiceCollectionLetterForm _form = new InvoiceCollectionLetterForm(null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel23(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111399), false, false, ParentFormState.Unlocked);
            AbnOrdersForm _form = new AbnOrdersForm(true, null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel24(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111446), false, false, ParentFormState.Unlocked);
            AbnRequisitionForm _form = new AbnRequisitionForm(null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel25(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111505), false, false, ParentFormState.Unlocked);
            ClearingHouseForm _form = new ClearingHouseForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel26(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111560), false, false, ParentFormState.Unlocked);
            TravelFeeForm _form = new TravelFeeForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        #endregion
    }
}
