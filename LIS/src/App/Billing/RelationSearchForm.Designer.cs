namespace App.Billing
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.Utils.Behaviors;
    using DevExpress.Utils.DragDrop;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Extensions;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using LIS.Express.Controls.FullRelations;
    using LIS.Properties;

    internal partial class RelationSearchForm
    {
        #region Members

        private IContainer components;
        private PanelControl panelMainTop;
        private PanelControl panelMain;
        private PanelControl panelMainRight;
        private PanelControl panelIconsRight;
        private PanelControl panelRightGlobal;
        private PanelControl barStatusRight;
        private PanelControl threeDVerticalButtons;
        private PanelControl panelRightTop;
        public GridView LeftGridView;
        private PanelControl panelLeftMargin;
        private PanelControl panelLeftTop;
        private GridView RightGridView;
        private ControlNavigator navigatorRight;
        private ControlNavigator navigatorLeft;
        private SimpleButton btnCloseRight;
        private SimpleButton btnSaveRight;
        private SimpleButton btnShiftDoubleLeft;
        private SimpleButton btnShiftLeft;
        private SimpleButton btnShiftRight;
        private SimpleButton btnShiftDoubleRight;
        private SimpleButton btnDown;
        private SimpleButton btnUp;
        public BehaviorManager ViewBehaviors;
        private DragDropEvents dragDropEvents1;
        private DragDropEvents dragDropEvents2;
        private PanelControl panelRight;
        private PanelControl panelLeft;
        private DefaultToolTipController tooltipController;
        private RepositoryItemTextEdit repositoryItemTextLeft;
        protected GridControl LeftGridControl;
        protected GridControl RightGridControl;
        private RepositoryItemTextEdit repositoryItemText;
        private RepositoryItemSpinEdit repositoryItemSpin;
        private StandaloneBarDockControl standaloneBarDockControl1;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem btnRefreshLeft;
        private BarButtonItem btnSwapLeft;
        private BarButtonItem btnResetLeft;
        private BarDockControl barDockControlTop1;
        private BarDockControl barDockControlBottom1;
        private BarDockControl barDockControlLeft1;
        private BarDockControl barDockControlRight1;
        private StandaloneBarDockControl standaloneBarDockControl2;
        private BarManager barManager2;
        private Bar bar2;
        private BarButtonItem btnPrintLeft;
        private BarButtonItem btnMaximizeLeft;
        private BarButtonItem btnUnselectLeft;
        private BarButtonItem btnSelectAllLeft;
        private BarDockControl barDockControlTop2;
        private BarDockControl barDockControlBottom2;
        private BarDockControl barDockControlLeft2;
        private BarDockControl barDockControlRight2;
        private BarButtonItem btnEditLeft;
        private StandaloneBarDockControl standaloneBarDockControl3;
        private BarManager barManager3;
        private Bar bar3;
        private BarButtonItem btnRefreshRight;
        private BarButtonItem btnSwapRight;
        private BarButtonItem btnResetRight;
        private BarDockControl barDockControlTop3;
        private BarDockControl barDockControlBottom3;
        private BarDockControl barDockControlLeft3;
        private BarDockControl barDockControlRight3;
        private StandaloneBarDockControl standaloneBarDockControl4;
        private BarManager barManager4;
        private Bar bar4;
        private BarButtonItem btnPrintRight;
        private BarButtonItem btnMaximizeRight;
        private BarButtonItem btnUnselectRight;
        private BarButtonItem btnSelectAllRight;
        private BarButtonItem btnEditRight;
        private BarDockControl barDockControlTop4;
        private BarDockControl barDockControlBottom4;
        private BarDockControl barDockControlLeft4;
        private BarDockControl barDockControlRight4;

        #endregion

        private bool showLoadingForm = true;

        #region Events
        public event EventHandler<MovingRelationEventArgs> RelationMoving;
        public event EventHandler<MoveRelationEventArgs> RelationMovedSource;
        public event EventHandler<MovingRelationEventArgs> RelationMovingSource;
        public event EventHandler<MoveRelationEventArgs> RelationMoved;
        #endregion
        #region Methods
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            var resources = new ComponentResourceManager(typeof(RelationSearchForm));
            this.panelMainTop = new PanelControl();
            this.panelMain = new PanelControl();
            this.panelMainRight = new PanelControl();
            this.panelRight = new PanelControl();
            this.RightGridControl = new GridControl();
            this.RightGridView = new GridView();
            this.repositoryItemText = new RepositoryItemTextEdit();
            this.repositoryItemSpin = new RepositoryItemSpinEdit();
            this.panelRightTop = new PanelControl();
            this.standaloneBarDockControl4 = new StandaloneBarDockControl();
            this.barManager4 = new BarManager(this.components);
            this.bar4 = new Bar();
            this.btnPrintRight = new BarButtonItem();
            this.btnMaximizeRight = new BarButtonItem();
            this.btnSelectAllRight = new BarButtonItem();
            this.btnUnselectRight = new BarButtonItem();
            this.btnEditRight = new BarButtonItem();
            this.barDockControlTop4 = new BarDockControl();
            this.barDockControlBottom4 = new BarDockControl();
            this.barDockControlLeft4 = new BarDockControl();
            this.barDockControlRight4 = new BarDockControl();
            this.standaloneBarDockControl3 = new StandaloneBarDockControl();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.btnRefreshLeft = new BarButtonItem();
            this.btnSwapLeft = new BarButtonItem();
            this.btnResetLeft = new BarButtonItem();
            this.standaloneBarDockControl1 = new StandaloneBarDockControl();
            this.barDockControlTop1 = new BarDockControl();
            this.barDockControlBottom1 = new BarDockControl();
            this.barDockControlLeft1 = new BarDockControl();
            this.barDockControlRight1 = new BarDockControl();
            this.standaloneBarDockControl2 = new StandaloneBarDockControl();
            this.navigatorRight = new ControlNavigator();
            this.threeDVerticalButtons = new PanelControl();
            this.btnDown = new SimpleButton();
            this.btnUp = new SimpleButton();
            this.panelIconsRight = new PanelControl();
            this.btnShiftDoubleLeft = new SimpleButton();
            this.btnShiftLeft = new SimpleButton();
            this.btnShiftRight = new SimpleButton();
            this.btnShiftDoubleRight = new SimpleButton();
            this.panelRightGlobal = new PanelControl();
            this.panelLeft = new PanelControl();
            this.LeftGridControl = new GridControl();
            this.LeftGridView = new GridView();
            this.repositoryItemTextLeft = new RepositoryItemTextEdit();
            this.panelLeftTop = new PanelControl();
            this.navigatorLeft = new ControlNavigator();
            this.panelLeftMargin = new PanelControl();
            this.barStatusRight = new PanelControl();
            this.btnCloseRight = new SimpleButton();
            this.btnSaveRight = new SimpleButton();
            this.barManager2 = new BarManager(this.components);
            this.bar2 = new Bar();
            this.btnPrintLeft = new BarButtonItem();
            this.btnMaximizeLeft = new BarButtonItem();
            this.btnSelectAllLeft = new BarButtonItem();
            this.btnUnselectLeft = new BarButtonItem();
            this.btnEditLeft = new BarButtonItem();
            this.barDockControlTop2 = new BarDockControl();
            this.barDockControlBottom2 = new BarDockControl();
            this.barDockControlLeft2 = new BarDockControl();
            this.barDockControlRight2 = new BarDockControl();
            this.barManager3 = new BarManager(this.components);
            this.bar3 = new Bar();
            this.btnRefreshRight = new BarButtonItem();
            this.btnSwapRight = new BarButtonItem();
            this.btnResetRight = new BarButtonItem();
            this.barDockControlTop3 = new BarDockControl();
            this.barDockControlBottom3 = new BarDockControl();
            this.barDockControlLeft3 = new BarDockControl();
            this.barDockControlRight3 = new BarDockControl();
            this.ViewBehaviors = new BehaviorManager(this.components);
            this.dragDropEvents1 = new DragDropEvents(this.components);
            this.dragDropEvents2 = new DragDropEvents(this.components);
            this.tooltipController = new DefaultToolTipController(this.components);
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.panelMainTop)).BeginInit();
            this.panelMainTop.SuspendLayout();
            ((ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((ISupportInitialize)(this.panelMainRight)).BeginInit();
            this.panelMainRight.SuspendLayout();
            ((ISupportInitialize)(this.panelRight)).BeginInit();
            this.panelRight.SuspendLayout();
            ((ISupportInitialize)(this.RightGridControl)).BeginInit();
            ((ISupportInitialize)(this.RightGridView)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemText)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemSpin)).BeginInit();
            ((ISupportInitialize)(this.panelRightTop)).BeginInit();
            this.panelRightTop.SuspendLayout();
            ((ISupportInitialize)(this.barManager4)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.threeDVerticalButtons)).BeginInit();
            this.threeDVerticalButtons.SuspendLayout();
            ((ISupportInitialize)(this.panelIconsRight)).BeginInit();
            this.panelIconsRight.SuspendLayout();
            ((ISupportInitialize)(this.panelRightGlobal)).BeginInit();
            this.panelRightGlobal.SuspendLayout();
            ((ISupportInitialize)(this.panelLeft)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((ISupportInitialize)(this.LeftGridControl)).BeginInit();
            ((ISupportInitialize)(this.LeftGridView)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextLeft)).BeginInit();
            ((ISupportInitialize)(this.panelLeftTop)).BeginInit();
            this.panelLeftTop.SuspendLayout();
            ((ISupportInitialize)(this.panelLeftMargin)).BeginInit();
            ((ISupportInitialize)(this.barStatusRight)).BeginInit();
            this.barStatusRight.SuspendLayout();
            ((ISupportInitialize)(this.barManager2)).BeginInit();
            ((ISupportInitialize)(this.barManager3)).BeginInit();
            ((ISupportInitialize)(this.ViewBehaviors)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.tooltipController.SetAllowHtmlText(this.HeaderPanel, DefaultBoolean.Default);
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(970, 4);
            // 
            // panelMainTop
            // 
            this.tooltipController.SetAllowHtmlText(this.panelMainTop, DefaultBoolean.Default);
            this.panelMainTop.BorderStyle = BorderStyles.NoBorder;
            this.panelMainTop.Controls.Add(this.panelMain);
            this.panelMainTop.Controls.Add(this.barStatusRight);
            this.panelMainTop.Dock = DockStyle.Fill;
            this.panelMainTop.Location = new Point(0, 0);
            this.panelMainTop.Name = "panelMainTop";
            this.panelMainTop.Size = new Size(970, 503);
            this.panelMainTop.TabIndex = 1;
            // 
            // panelMain
            // 
            this.tooltipController.SetAllowHtmlText(this.panelMain, DefaultBoolean.Default);
            this.panelMain.BorderStyle = BorderStyles.NoBorder;
            this.panelMain.Controls.Add(this.panelMainRight);
            this.panelMain.Controls.Add(this.panelIconsRight);
            this.panelMain.Controls.Add(this.panelRightGlobal);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(970, 473);
            this.panelMain.TabIndex = 1;
            // 
            // panelMainRight
            // 
            this.tooltipController.SetAllowHtmlText(this.panelMainRight, DefaultBoolean.Default);
            this.panelMainRight.BorderStyle = BorderStyles.NoBorder;
            this.panelMainRight.Controls.Add(this.panelRight);
            this.panelMainRight.Controls.Add(this.panelRightTop);
            this.panelMainRight.Controls.Add(this.threeDVerticalButtons);
            this.panelMainRight.Dock = DockStyle.Fill;
            this.panelMainRight.Location = new Point(506, 0);
            this.panelMainRight.Name = "panelMainRight";
            this.panelMainRight.Size = new Size(464, 473);
            this.panelMainRight.TabIndex = 2;
            // 
            // panelRight
            // 
            this.tooltipController.SetAllowHtmlText(this.panelRight, DefaultBoolean.Default);
            this.panelRight.Controls.Add(this.RightGridControl);
            this.panelRight.Dock = DockStyle.Fill;
            this.panelRight.Location = new Point(33, 30);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new Size(431, 443);
            this.panelRight.TabIndex = 4;
            // 
            // RightGridControl
            // 
            this.RightGridControl.Dock = DockStyle.Fill;
            this.RightGridControl.Location = new Point(2, 2);
            this.RightGridControl.MainView = this.RightGridView;
            this.RightGridControl.Name = "RightGridControl";
            this.RightGridControl.Padding = new Padding(1);
            this.RightGridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemText, this.repositoryItemSpin });
            this.RightGridControl.ShowOnlyPredefinedDetails = true;
            this.RightGridControl.Size = new Size(427, 439);
            this.RightGridControl.TabIndex = 3;
            this.RightGridControl.ViewCollection.AddRange(new BaseView[] { this.RightGridView });
            // 
            // RightGridView
            // 
            this.RightGridView.Appearance.OddRow.BackColor = Color.WhiteSmoke;
            this.RightGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.ViewBehaviors.SetBehaviors(this.RightGridView, new Behavior[] { DragDropBehavior.Create(typeof(ColumnViewDragDropSource), true, true, true, true, this.dragDropEvents1) });
            this.RightGridView.GridControl = this.RightGridControl;
            this.RightGridView.Name = "RightGridView";
            this.RightGridView.OptionsCustomization.AllowGroup = false;
            this.RightGridView.OptionsCustomization.AllowSort = false;
            this.RightGridView.OptionsSelection.MultiSelect = true;
            this.RightGridView.OptionsView.EnableAppearanceOddRow = true;
            this.RightGridView.OptionsView.ShowAutoFilterRow = true;
            this.RightGridView.OptionsView.ShowGroupPanel = false;
            this.RightGridView.OptionsView.ShowIndicator = false;
            this.RightGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.RightGridView.RowStyle += new RowStyleEventHandler(this.Grid_RowStyle);
            // 
            // repositoryItemText
            // 
            this.repositoryItemText.AutoHeight = false;
            this.repositoryItemText.Name = "repositoryItemText";
            // 
            // repositoryItemSpin
            // 
            this.repositoryItemSpin.AutoHeight = false;
            this.repositoryItemSpin.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemSpin.IsFloatValue = false;
            this.repositoryItemSpin.Mask.EditMask = "N00";
            this.repositoryItemSpin.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.repositoryItemSpin.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.repositoryItemSpin.Name = "repositoryItemSpin";
            // 
            // panelRightTop
            // 
            this.tooltipController.SetAllowHtmlText(this.panelRightTop, DefaultBoolean.Default);
            this.panelRightTop.BorderStyle = BorderStyles.NoBorder;
            this.panelRightTop.Controls.Add(this.standaloneBarDockControl4);
            this.panelRightTop.Controls.Add(this.navigatorRight);
            this.panelRightTop.Controls.Add(this.standaloneBarDockControl3);
            this.panelRightTop.Dock = DockStyle.Top;
            this.panelRightTop.Location = new Point(33, 0);
            this.panelRightTop.Name = "panelRightTop";
            this.panelRightTop.Size = new Size(431, 30);
            this.panelRightTop.TabIndex = 1;
            // 
            // standaloneBarDockControl4
            // 
            this.standaloneBarDockControl4.CausesValidation = false;
            this.standaloneBarDockControl4.Dock = DockStyle.Left;
            this.standaloneBarDockControl4.Location = new Point(282, 0);
            this.standaloneBarDockControl4.Manager = this.barManager3;
            this.standaloneBarDockControl4.Name = "standaloneBarDockControl4";
            this.standaloneBarDockControl4.Size = new Size(169, 30);
            this.standaloneBarDockControl4.Text = "standaloneBarDockControl2";
            // 
            // barManager4
            // 
            this.barManager4.Bars.AddRange(new Bar[] { this.bar4 });
            this.barManager4.DockControls.Add(this.barDockControlTop4);
            this.barManager4.DockControls.Add(this.barDockControlBottom4);
            this.barManager4.DockControls.Add(this.barDockControlLeft4);
            this.barManager4.DockControls.Add(this.barDockControlRight4);
            this.barManager4.DockControls.Add(this.standaloneBarDockControl4);
            this.barManager4.DockControls.Add(this.standaloneBarDockControl3);
            this.barManager4.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager4.DockControls.Add(this.standaloneBarDockControl2);
            this.barManager4.Form = this;
            this.barManager4.Items.AddRange(new BarItem[] { this.btnPrintRight, this.btnMaximizeRight, this.btnUnselectRight, this.btnSelectAllRight, this.btnEditRight });
            this.barManager4.MaxItemId = 56;
            // 
            // bar4
            // 
            this.bar4.BarName = "Tools";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = BarDockStyle.Standalone;
            this.bar4.FloatLocation = new Point(797, 260);
            this.bar4.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.btnPrintRight), new LinkPersistInfo(this.btnMaximizeRight), new LinkPersistInfo(BarLinkUserDefines.None, false, this.btnSelectAllRight, false), new LinkPersistInfo(BarLinkUserDefines.None, false, this.btnUnselectRight, false), new LinkPersistInfo(this.btnEditRight) });
            this.bar4.OptionsBar.AllowQuickCustomization = false;
            this.bar4.OptionsBar.DrawDragBorder = false;
            this.bar4.StandaloneBarDockControl = this.standaloneBarDockControl4;
            this.bar4.Text = "Tools";
            // 
            // btnPrintRight
            // 
            this.btnPrintRight.Caption = "Imprimir Derecha";
            this.btnPrintRight.Id = 51;
            this.btnPrintRight.ImageOptions.Image = Resources.print_interface_symbol_of_a_printer_machine;
            this.btnPrintRight.Name = "btnPrintRight";
            this.btnPrintRight.ItemClick += new ItemClickEventHandler(this.btnPrintRight_ItemClick);
            // 
            // btnMaximizeRight
            // 
            this.btnMaximizeRight.Caption = "Maximizar";
            this.btnMaximizeRight.Id = 52;
            this.btnMaximizeRight.ImageOptions.Image = Resources.maximize_16;
            this.btnMaximizeRight.Name = "btnMaximizeRight";
            // 
            // btnSelectAllRight
            // 
            this.btnSelectAllRight.Caption = "Seleccionar todo";
            this.btnSelectAllRight.Id = 54;
            this.btnSelectAllRight.ImageOptions.Image = Resources.select_all_16;
            this.btnSelectAllRight.Name = "btnSelectAllRight";
            this.btnSelectAllRight.ItemClick += new ItemClickEventHandler(this.btnSelectAllRight_ItemClick);
            // 
            // btnUnselectRight
            // 
            this.btnUnselectRight.Caption = "Imprimir";
            this.btnUnselectRight.Id = 53;
            this.btnUnselectRight.ImageOptions.Image = Resources.Unselect_16;
            this.btnUnselectRight.Name = "btnUnselectRight";
            this.btnUnselectRight.ItemClick += new ItemClickEventHandler(this.btnUnselectRight_ItemClick);
            // 
            // btnEditRight
            // 
            this.btnEditRight.Caption = "Abrir opciones...";
            this.btnEditRight.Id = 55;
            this.btnEditRight.ImageOptions.Image = Resources.pencil;
            this.btnEditRight.Name = "btnEditRight";
            this.btnEditRight.ItemClick += new ItemClickEventHandler(this.btnEditRight_ItemClick);
            // 
            // barDockControlTop4
            // 
            this.barDockControlTop4.CausesValidation = false;
            this.barDockControlTop4.Dock = DockStyle.Top;
            this.barDockControlTop4.Location = new Point(0, 0);
            this.barDockControlTop4.Manager = this.barManager4;
            this.barDockControlTop4.Size = new Size(970, 0);
            // 
            // barDockControlBottom4
            // 
            this.barDockControlBottom4.CausesValidation = false;
            this.barDockControlBottom4.Dock = DockStyle.Bottom;
            this.barDockControlBottom4.Location = new Point(0, 503);
            this.barDockControlBottom4.Manager = this.barManager4;
            this.barDockControlBottom4.Size = new Size(970, 0);
            // 
            // barDockControlLeft4
            // 
            this.barDockControlLeft4.CausesValidation = false;
            this.barDockControlLeft4.Dock = DockStyle.Left;
            this.barDockControlLeft4.Location = new Point(0, 0);
            this.barDockControlLeft4.Manager = this.barManager4;
            this.barDockControlLeft4.Size = new Size(0, 503);
            // 
            // barDockControlRight4
            // 
            this.barDockControlRight4.CausesValidation = false;
            this.barDockControlRight4.Dock = DockStyle.Right;
            this.barDockControlRight4.Location = new Point(970, 0);
            this.barDockControlRight4.Manager = this.barManager4;
            this.barDockControlRight4.Size = new Size(0, 503);
            // 
            // standaloneBarDockControl3
            // 
            this.standaloneBarDockControl3.CausesValidation = false;
            this.standaloneBarDockControl3.Dock = DockStyle.Left;
            this.standaloneBarDockControl3.Location = new Point(0, 0);
            this.standaloneBarDockControl3.Manager = this.barManager3;
            this.standaloneBarDockControl3.Name = "standaloneBarDockControl3";
            this.standaloneBarDockControl3.Size = new Size(92, 30);
            this.standaloneBarDockControl3.Text = "standaloneBarDockControl2";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop1);
            this.barManager1.DockControls.Add(this.barDockControlBottom1);
            this.barManager1.DockControls.Add(this.barDockControlLeft1);
            this.barManager1.DockControls.Add(this.barDockControlRight1);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl2);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl3);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] { this.btnRefreshLeft, this.btnSwapLeft, this.btnResetLeft });
            this.barManager1.MaxItemId = 54;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Standalone;
            this.bar1.FloatLocation = new Point(797, 260);
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.btnRefreshLeft), new LinkPersistInfo(this.btnSwapLeft), new LinkPersistInfo(this.btnResetLeft) });
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "Tools";
            // 
            // btnRefreshLeft
            // 
            this.btnRefreshLeft.Caption = "Actualizar";
            this.btnRefreshLeft.Id = 51;
            this.btnRefreshLeft.ImageOptions.Image = Resources.refresh_page_option;
            this.btnRefreshLeft.Name = "btnRefreshLeft";
            this.btnRefreshLeft.ItemClick += new ItemClickEventHandler(this.btnRefreshLeft_ItemClick);
            // 
            // btnSwapLeft
            // 
            this.btnSwapLeft.Caption = "Cambiar";
            this.btnSwapLeft.Id = 52;
            this.btnSwapLeft.ImageOptions.Image = Resources.two_arrows_pointing_right_and_left;
            this.btnSwapLeft.Name = "btnSwapLeft";
            this.btnSwapLeft.ItemClick += new ItemClickEventHandler(this.btnSwapLeft_ItemClick);
            // 
            // btnResetLeft
            // 
            this.btnResetLeft.Caption = "Deshacer";
            this.btnResetLeft.Id = 53;
            this.btnResetLeft.ImageOptions.Image = Resources.reset_16_v5;
            this.btnResetLeft.Name = "btnResetLeft";
            this.btnResetLeft.ItemClick += new ItemClickEventHandler(this.btnResetLeft_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Dock = DockStyle.Left;
            this.standaloneBarDockControl1.Location = new Point(0, 0);
            this.standaloneBarDockControl1.Manager = this.barManager3;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new Size(92, 30);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl2";
            // 
            // barDockControlTop1
            // 
            this.barDockControlTop1.CausesValidation = false;
            this.barDockControlTop1.Dock = DockStyle.Top;
            this.barDockControlTop1.Location = new Point(0, 0);
            this.barDockControlTop1.Manager = this.barManager1;
            this.barDockControlTop1.Size = new Size(970, 0);
            // 
            // barDockControlBottom1
            // 
            this.barDockControlBottom1.CausesValidation = false;
            this.barDockControlBottom1.Dock = DockStyle.Bottom;
            this.barDockControlBottom1.Location = new Point(0, 503);
            this.barDockControlBottom1.Manager = this.barManager1;
            this.barDockControlBottom1.Size = new Size(970, 0);
            // 
            // barDockControlLeft1
            // 
            this.barDockControlLeft1.CausesValidation = false;
            this.barDockControlLeft1.Dock = DockStyle.Left;
            this.barDockControlLeft1.Location = new Point(0, 0);
            this.barDockControlLeft1.Manager = this.barManager1;
            this.barDockControlLeft1.Size = new Size(0, 503);
            // 
            // barDockControlRight1
            // 
            this.barDockControlRight1.CausesValidation = false;
            this.barDockControlRight1.Dock = DockStyle.Right;
            this.barDockControlRight1.Location = new Point(970, 0);
            this.barDockControlRight1.Manager = this.barManager1;
            this.barDockControlRight1.Size = new Size(0, 503);
            // 
            // standaloneBarDockControl2
            // 
            this.standaloneBarDockControl2.CausesValidation = false;
            this.standaloneBarDockControl2.Dock = DockStyle.Left;
            this.standaloneBarDockControl2.Location = new Point(282, 0);
            this.standaloneBarDockControl2.Manager = this.barManager3;
            this.standaloneBarDockControl2.Name = "standaloneBarDockControl2";
            this.standaloneBarDockControl2.Size = new Size(169, 30);
            this.standaloneBarDockControl2.Text = "standaloneBarDockControl2";
            // 
            // navigatorRight
            // 
            this.navigatorRight.BorderStyle = BorderStyles.NoBorder;
            this.navigatorRight.Buttons.Append.Visible = false;
            this.navigatorRight.Buttons.CancelEdit.Visible = false;
            this.navigatorRight.Buttons.Edit.Visible = false;
            this.navigatorRight.Buttons.EndEdit.Visible = false;
            this.navigatorRight.Buttons.Remove.Visible = false;
            this.navigatorRight.Dock = DockStyle.Left;
            this.navigatorRight.Location = new Point(92, 0);
            this.navigatorRight.Name = "navigatorRight";
            this.navigatorRight.NavigatableControl = this.RightGridControl;
            this.navigatorRight.Size = new Size(190, 30);
            this.navigatorRight.TabIndex = 9;
            this.navigatorRight.TextLocation = NavigatorButtonsTextLocation.End;
            // 
            // threeDVerticalButtons
            // 
            this.tooltipController.SetAllowHtmlText(this.threeDVerticalButtons, DefaultBoolean.Default);
            this.threeDVerticalButtons.BorderStyle = BorderStyles.NoBorder;
            this.threeDVerticalButtons.Controls.Add(this.btnDown);
            this.threeDVerticalButtons.Controls.Add(this.btnUp);
            this.threeDVerticalButtons.Dock = DockStyle.Left;
            this.threeDVerticalButtons.Location = new Point(0, 0);
            this.threeDVerticalButtons.Name = "threeDVerticalButtons";
            this.threeDVerticalButtons.Size = new Size(33, 473);
            this.threeDVerticalButtons.TabIndex = 2;
            this.threeDVerticalButtons.Visible = false;
            // 
            // btnDown
            // 
            this.btnDown.ImageOptions.Image = Resources.ArrowDown_img16;
            this.btnDown.ImageOptions.Location = ImageLocation.MiddleRight;
            this.btnDown.Location = new Point(0, 254);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(25, 25);
            this.btnDown.TabIndex = 1;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.ImageOptions.Image = Resources.ArrowUp_img16;
            this.btnUp.ImageOptions.Location = ImageLocation.MiddleRight;
            this.btnUp.Location = new Point(0, 216);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(25, 25);
            this.btnUp.TabIndex = 0;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // panelIconsRight
            // 
            this.tooltipController.SetAllowHtmlText(this.panelIconsRight, DefaultBoolean.Default);
            this.panelIconsRight.BorderStyle = BorderStyles.NoBorder;
            this.panelIconsRight.Controls.Add(this.btnShiftDoubleLeft);
            this.panelIconsRight.Controls.Add(this.btnShiftLeft);
            this.panelIconsRight.Controls.Add(this.btnShiftRight);
            this.panelIconsRight.Controls.Add(this.btnShiftDoubleRight);
            this.panelIconsRight.Dock = DockStyle.Left;
            this.panelIconsRight.Location = new Point(465, 0);
            this.panelIconsRight.Name = "panelIconsRight";
            this.panelIconsRight.Size = new Size(41, 473);
            this.panelIconsRight.TabIndex = 1;
            // 
            // btnShiftDoubleLeft
            // 
            this.btnShiftDoubleLeft.ImageOptions.Image = Resources.ShiftDoubleLeft;
            this.btnShiftDoubleLeft.ImageOptions.Location = ImageLocation.MiddleLeft;
            this.btnShiftDoubleLeft.Location = new Point(8, 283);
            this.btnShiftDoubleLeft.Name = "btnShiftDoubleLeft";
            this.btnShiftDoubleLeft.Size = new Size(25, 25);
            this.btnShiftDoubleLeft.TabIndex = 3;
            this.btnShiftDoubleLeft.Visible = false;
            this.btnShiftDoubleLeft.Click += new EventHandler(this.btnShiftDoubleLeft_Click);
            // 
            // btnShiftLeft
            // 
            this.btnShiftLeft.ImageOptions.Image = Resources.ShiftLeft;
            this.btnShiftLeft.ImageOptions.Location = ImageLocation.MiddleLeft;
            this.btnShiftLeft.Location = new Point(8, 254);
            this.btnShiftLeft.Name = "btnShiftLeft";
            this.btnShiftLeft.Size = new Size(25, 25);
            this.btnShiftLeft.TabIndex = 2;
            this.btnShiftLeft.Click += new EventHandler(this.btnShiftLeft_Click);
            // 
            // btnShiftRight
            // 
            this.btnShiftRight.ImageOptions.Image = Resources.ShiftRight;
            this.btnShiftRight.ImageOptions.Location = ImageLocation.MiddleRight;
            this.btnShiftRight.Location = new Point(8, 216);
            this.btnShiftRight.Name = "btnShiftRight";
            this.btnShiftRight.Size = new Size(25, 25);
            this.btnShiftRight.TabIndex = 1;
            this.btnShiftRight.Click += new EventHandler(this.btnShiftRight_Click);
            // 
            // btnShiftDoubleRight
            // 
            this.btnShiftDoubleRight.ImageOptions.Image = Resources.ShiftDoubleRight;
            this.btnShiftDoubleRight.ImageOptions.Location = ImageLocation.MiddleLeft;
            this.btnShiftDoubleRight.Location = new Point(8, 187);
            this.btnShiftDoubleRight.Name = "btnShiftDoubleRight";
            this.btnShiftDoubleRight.Size = new Size(25, 25);
            this.btnShiftDoubleRight.TabIndex = 0;
            this.btnShiftDoubleRight.Visible = false;
            this.btnShiftDoubleRight.Click += new EventHandler(this.btnShiftDoubleRight_Click);
            // 
            // panelRightGlobal
            // 
            this.tooltipController.SetAllowHtmlText(this.panelRightGlobal, DefaultBoolean.Default);
            this.panelRightGlobal.BorderStyle = BorderStyles.NoBorder;
            this.panelRightGlobal.Controls.Add(this.panelLeft);
            this.panelRightGlobal.Controls.Add(this.panelLeftTop);
            this.panelRightGlobal.Controls.Add(this.panelLeftMargin);
            this.panelRightGlobal.Dock = DockStyle.Left;
            this.panelRightGlobal.Location = new Point(0, 0);
            this.panelRightGlobal.Name = "panelRightGlobal";
            this.panelRightGlobal.Size = new Size(465, 473);
            this.panelRightGlobal.TabIndex = 0;
            // 
            // panelLeft
            // 
            this.tooltipController.SetAllowHtmlText(this.panelLeft, DefaultBoolean.Default);
            this.panelLeft.Controls.Add(this.LeftGridControl);
            this.panelLeft.Dock = DockStyle.Fill;
            this.panelLeft.Location = new Point(35, 30);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Padding = new Padding(1);
            this.panelLeft.Size = new Size(430, 443);
            this.panelLeft.TabIndex = 4;
            // 
            // LeftGridControl
            // 
            this.LeftGridControl.Dock = DockStyle.Fill;
            this.LeftGridControl.Location = new Point(3, 3);
            this.LeftGridControl.MainView = this.LeftGridView;
            this.LeftGridControl.Name = "LeftGridControl";
            this.LeftGridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemTextLeft });
            this.LeftGridControl.ShowOnlyPredefinedDetails = true;
            this.LeftGridControl.Size = new Size(424, 437);
            this.LeftGridControl.TabIndex = 3;
            this.LeftGridControl.ViewCollection.AddRange(new BaseView[] { this.LeftGridView });
            // 
            // LeftGridView
            // 
            this.LeftGridView.Appearance.OddRow.BackColor = Color.WhiteSmoke;
            this.LeftGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.ViewBehaviors.SetBehaviors(this.LeftGridView, new Behavior[] { DragDropBehavior.Create(typeof(ColumnViewDragDropSource), true, true, true, true, this.dragDropEvents2) });
            this.LeftGridView.GridControl = this.LeftGridControl;
            this.LeftGridView.Name = "LeftGridView";
            this.LeftGridView.OptionsCustomization.AllowGroup = false;
            this.LeftGridView.OptionsSelection.MultiSelect = true;
            this.LeftGridView.OptionsView.EnableAppearanceOddRow = true;
            this.LeftGridView.OptionsView.ShowAutoFilterRow = true;
            this.LeftGridView.OptionsView.ShowGroupPanel = false;
            this.LeftGridView.OptionsView.ShowIndicator = false;
            this.LeftGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.LeftGridView.RowStyle += new RowStyleEventHandler(this.Grid_RowStyle);
            // 
            // repositoryItemTextLeft
            // 
            this.repositoryItemTextLeft.AutoHeight = false;
            this.repositoryItemTextLeft.Name = "repositoryItemTextLeft";
            // 
            // panelLeftTop
            // 
            this.tooltipController.SetAllowHtmlText(this.panelLeftTop, DefaultBoolean.Default);
            this.panelLeftTop.BorderStyle = BorderStyles.NoBorder;
            this.panelLeftTop.Controls.Add(this.standaloneBarDockControl2);
            this.panelLeftTop.Controls.Add(this.navigatorLeft);
            this.panelLeftTop.Controls.Add(this.standaloneBarDockControl1);
            this.panelLeftTop.Dock = DockStyle.Top;
            this.panelLeftTop.Location = new Point(35, 0);
            this.panelLeftTop.Name = "panelLeftTop";
            this.panelLeftTop.Size = new Size(430, 30);
            this.panelLeftTop.TabIndex = 1;
            // 
            // navigatorLeft
            // 
            this.navigatorLeft.BorderStyle = BorderStyles.NoBorder;
            this.navigatorLeft.Buttons.Append.Visible = false;
            this.navigatorLeft.Buttons.CancelEdit.Visible = false;
            this.navigatorLeft.Buttons.Edit.Visible = false;
            this.navigatorLeft.Buttons.EndEdit.Visible = false;
            this.navigatorLeft.Buttons.Remove.Visible = false;
            this.navigatorLeft.Dock = DockStyle.Left;
            this.navigatorLeft.Location = new Point(92, 0);
            this.navigatorLeft.Name = "navigatorLeft";
            this.navigatorLeft.NavigatableControl = this.LeftGridControl;
            this.navigatorLeft.Size = new Size(190, 30);
            this.navigatorLeft.TabIndex = 9;
            this.navigatorLeft.TextLocation = NavigatorButtonsTextLocation.End;
            // 
            // panelLeftMargin
            // 
            this.tooltipController.SetAllowHtmlText(this.panelLeftMargin, DefaultBoolean.Default);
            this.panelLeftMargin.BorderStyle = BorderStyles.NoBorder;
            this.panelLeftMargin.Dock = DockStyle.Left;
            this.panelLeftMargin.Location = new Point(0, 0);
            this.panelLeftMargin.Name = "panelLeftMargin";
            this.panelLeftMargin.Size = new Size(35, 473);
            this.panelLeftMargin.TabIndex = 2;
            this.panelLeftMargin.Visible = false;
            // 
            // barStatusRight
            // 
            this.tooltipController.SetAllowHtmlText(this.barStatusRight, DefaultBoolean.Default);
            this.barStatusRight.BorderStyle = BorderStyles.NoBorder;
            this.barStatusRight.Controls.Add(this.btnCloseRight);
            this.barStatusRight.Controls.Add(this.btnSaveRight);
            this.barStatusRight.Dock = DockStyle.Bottom;
            this.barStatusRight.Location = new Point(0, 473);
            this.barStatusRight.Name = "barStatusRight";
            this.barStatusRight.Size = new Size(970, 30);
            this.barStatusRight.TabIndex = 0;
            // 
            // btnCloseRight
            // 
            this.btnCloseRight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCloseRight.DialogResult = DialogResult.Cancel;
            this.btnCloseRight.ImageOptions.Image = Resources.cancel_oclimg16;
            this.btnCloseRight.Location = new Point(871, 6);
            this.btnCloseRight.Name = "btnCloseRight";
            this.btnCloseRight.Size = new Size(95, 23);
            this.btnCloseRight.TabIndex = 1;
            this.btnCloseRight.Text = "Cerrar";
            // 
            // btnSaveRight
            // 
            this.btnSaveRight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSaveRight.DialogResult = DialogResult.OK;
            this.btnSaveRight.ImageOptions.Image = Resources.save_oclimg16;
            this.btnSaveRight.Location = new Point(770, 6);
            this.btnSaveRight.Name = "btnSaveRight";
            this.btnSaveRight.Size = new Size(95, 23);
            this.btnSaveRight.TabIndex = 0;
            this.btnSaveRight.Text = "Guardar";
            // 
            // barManager2
            // 
            this.barManager2.Bars.AddRange(new Bar[] { this.bar2 });
            this.barManager2.DockControls.Add(this.barDockControlTop2);
            this.barManager2.DockControls.Add(this.barDockControlBottom2);
            this.barManager2.DockControls.Add(this.barDockControlLeft2);
            this.barManager2.DockControls.Add(this.barDockControlRight2);
            this.barManager2.DockControls.Add(this.standaloneBarDockControl2);
            this.barManager2.DockControls.Add(this.standaloneBarDockControl4);
            this.barManager2.DockControls.Add(this.standaloneBarDockControl3);
            this.barManager2.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager2.Form = this;
            this.barManager2.Items.AddRange(new BarItem[] { this.btnPrintLeft, this.btnUnselectLeft, this.btnSelectAllLeft, this.btnMaximizeLeft, this.btnEditLeft });
            this.barManager2.MaxItemId = 56;
            // 
            // bar2
            // 
            this.bar2.BarName = "Tools";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = BarDockStyle.Standalone;
            this.bar2.FloatLocation = new Point(797, 260);
            this.bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.btnPrintLeft), new LinkPersistInfo(this.btnMaximizeLeft), new LinkPersistInfo(BarLinkUserDefines.None, false, this.btnSelectAllLeft, false), new LinkPersistInfo(BarLinkUserDefines.None, false, this.btnUnselectLeft, false), new LinkPersistInfo(this.btnEditLeft) });
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.StandaloneBarDockControl = this.standaloneBarDockControl2;
            this.bar2.Text = "Tools";
            // 
            // btnPrintLeft
            // 
            this.btnPrintLeft.Caption = "Imprimir Derecha";
            this.btnPrintLeft.Id = 51;
            this.btnPrintLeft.ImageOptions.Image = Resources.print_interface_symbol_of_a_printer_machine;
            this.btnPrintLeft.Name = "btnPrintLeft";
            this.btnPrintLeft.ItemClick += new ItemClickEventHandler(this.btnPrintLeft_ItemClick);
            // 
            // btnMaximizeLeft
            // 
            this.btnMaximizeLeft.Caption = "Maximizar";
            this.btnMaximizeLeft.Id = 54;
            this.btnMaximizeLeft.ImageOptions.Image = Resources.maximize_16;
            this.btnMaximizeLeft.Name = "btnMaximizeLeft";
            // 
            // btnSelectAllLeft
            // 
            this.btnSelectAllLeft.Caption = "Seleccionar todo";
            this.btnSelectAllLeft.Id = 53;
            this.btnSelectAllLeft.ImageOptions.Image = Resources.select_all_16;
            this.btnSelectAllLeft.Name = "btnSelectAllLeft";
            this.btnSelectAllLeft.ItemClick += new ItemClickEventHandler(this.btnSelectAllLeft_ItemClick);
            // 
            // btnUnselectLeft
            // 
            this.btnUnselectLeft.Caption = "Imprimir";
            this.btnUnselectLeft.Id = 52;
            this.btnUnselectLeft.ImageOptions.Image = Resources.Unselect_16;
            this.btnUnselectLeft.Name = "btnUnselectLeft";
            this.btnUnselectLeft.ItemClick += new ItemClickEventHandler(this.btnUnselectLeft_ItemClick);
            // 
            // btnEditLeft
            // 
            this.btnEditLeft.Caption = "Abrir opciones...";
            this.btnEditLeft.Id = 55;
            this.btnEditLeft.ImageOptions.Image = Resources.pencil;
            this.btnEditLeft.Name = "btnEditLeft";
            this.btnEditLeft.ItemClick += new ItemClickEventHandler(this.btnEditLeft_ItemClick);
            // 
            // barDockControlTop2
            // 
            this.barDockControlTop2.CausesValidation = false;
            this.barDockControlTop2.Dock = DockStyle.Top;
            this.barDockControlTop2.Location = new Point(0, 0);
            this.barDockControlTop2.Manager = this.barManager2;
            this.barDockControlTop2.Size = new Size(970, 0);
            // 
            // barDockControlBottom2
            // 
            this.barDockControlBottom2.CausesValidation = false;
            this.barDockControlBottom2.Dock = DockStyle.Bottom;
            this.barDockControlBottom2.Location = new Point(0, 503);
            this.barDockControlBottom2.Manager = this.barManager2;
            this.barDockControlBottom2.Size = new Size(970, 0);
            // 
            // barDockControlLeft2
            // 
            this.barDockControlLeft2.CausesValidation = false;
            this.barDockControlLeft2.Dock = DockStyle.Left;
            this.barDockControlLeft2.Location = new Point(0, 0);
            this.barDockControlLeft2.Manager = this.barManager2;
            this.barDockControlLeft2.Size = new Size(0, 503);
            // 
            // barDockControlRight2
            // 
            this.barDockControlRight2.CausesValidation = false;
            this.barDockControlRight2.Dock = DockStyle.Right;
            this.barDockControlRight2.Location = new Point(970, 0);
            this.barDockControlRight2.Manager = this.barManager2;
            this.barDockControlRight2.Size = new Size(0, 503);
            // 
            // barManager3
            // 
            this.barManager3.Bars.AddRange(new Bar[] { this.bar3 });
            this.barManager3.DockControls.Add(this.barDockControlTop3);
            this.barManager3.DockControls.Add(this.barDockControlBottom3);
            this.barManager3.DockControls.Add(this.barDockControlLeft3);
            this.barManager3.DockControls.Add(this.barDockControlRight3);
            this.barManager3.DockControls.Add(this.standaloneBarDockControl3);
            this.barManager3.DockControls.Add(this.standaloneBarDockControl2);
            this.barManager3.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager3.DockControls.Add(this.standaloneBarDockControl4);
            this.barManager3.Form = this;
            this.barManager3.Items.AddRange(new BarItem[] { this.btnRefreshRight, this.btnSwapRight, this.btnResetRight });
            this.barManager3.MaxItemId = 54;
            // 
            // bar3
            // 
            this.bar3.BarName = "Tools";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = BarDockStyle.Standalone;
            this.bar3.FloatLocation = new Point(797, 260);
            this.bar3.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.btnRefreshRight), new LinkPersistInfo(this.btnSwapRight), new LinkPersistInfo(this.btnResetRight) });
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.StandaloneBarDockControl = this.standaloneBarDockControl3;
            this.bar3.Text = "Tools";
            // 
            // btnRefreshRight
            // 
            this.btnRefreshRight.Caption = "Actualizar";
            this.btnRefreshRight.Id = 51;
            this.btnRefreshRight.ImageOptions.Image = Resources.refresh_page_option;
            this.btnRefreshRight.Name = "btnRefreshRight";
            this.btnRefreshRight.ItemClick += new ItemClickEventHandler(this.btnRefreshRight_ItemClick);
            // 
            // btnSwapRight
            // 
            this.btnSwapRight.Caption = "Cambiar";
            this.btnSwapRight.Id = 52;
            this.btnSwapRight.ImageOptions.Image = Resources.two_arrows_pointing_right_and_left;
            this.btnSwapRight.Name = "btnSwapRight";
            this.btnSwapRight.ItemClick += new ItemClickEventHandler(this.btnSwapRight_ItemClick);
            // 
            // btnResetRight
            // 
            this.btnResetRight.Caption = "Deshacer";
            this.btnResetRight.Id = 53;
            this.btnResetRight.ImageOptions.Image = Resources.reset_16_v5;
            this.btnResetRight.Name = "btnResetRight";
            this.btnResetRight.ItemClick += new ItemClickEventHandler(this.btnResetRight_ItemClick);
            // 
            // barDockControlTop3
            // 
            this.barDockControlTop3.CausesValidation = false;
            this.barDockControlTop3.Dock = DockStyle.Top;
            this.barDockControlTop3.Location = new Point(0, 0);
            this.barDockControlTop3.Manager = this.barManager3;
            this.barDockControlTop3.Size = new Size(970, 0);
            // 
            // barDockControlBottom3
            // 
            this.barDockControlBottom3.CausesValidation = false;
            this.barDockControlBottom3.Dock = DockStyle.Bottom;
            this.barDockControlBottom3.Location = new Point(0, 503);
            this.barDockControlBottom3.Manager = this.barManager3;
            this.barDockControlBottom3.Size = new Size(970, 0);
            // 
            // barDockControlLeft3
            // 
            this.barDockControlLeft3.CausesValidation = false;
            this.barDockControlLeft3.Dock = DockStyle.Left;
            this.barDockControlLeft3.Location = new Point(0, 0);
            this.barDockControlLeft3.Manager = this.barManager3;
            this.barDockControlLeft3.Size = new Size(0, 503);
            // 
            // barDockControlRight3
            // 
            this.barDockControlRight3.CausesValidation = false;
            this.barDockControlRight3.Dock = DockStyle.Right;
            this.barDockControlRight3.Location = new Point(970, 0);
            this.barDockControlRight3.Manager = this.barManager3;
            this.barDockControlRight3.Size = new Size(0, 503);
            // 
            // RelationSearchForm
            // 
            this.tooltipController.SetAllowHtmlText(this, DefaultBoolean.Default);
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(970, 503);
            this.Controls.Add(this.panelMainTop);
            this.Controls.Add(this.barDockControlLeft4);
            this.Controls.Add(this.barDockControlRight4);
            this.Controls.Add(this.barDockControlBottom4);
            this.Controls.Add(this.barDockControlTop4);
            this.Controls.Add(this.barDockControlLeft1);
            this.Controls.Add(this.barDockControlRight1);
            this.Controls.Add(this.barDockControlBottom1);
            this.Controls.Add(this.barDockControlTop1);
            this.Controls.Add(this.barDockControlLeft2);
            this.Controls.Add(this.barDockControlRight2);
            this.Controls.Add(this.barDockControlBottom2);
            this.Controls.Add(this.barDockControlTop2);
            this.Controls.Add(this.barDockControlLeft3);
            this.Controls.Add(this.barDockControlRight3);
            this.Controls.Add(this.barDockControlBottom3);
            this.Controls.Add(this.barDockControlTop3);
            this.IconOptions.Icon = ((Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "RelationSearchForm";
            this.Resizable = false;
            this.Text = "SubItems";
            this.Load += new EventHandler(this.RelationSearchForm_Load);
            this.Resize += new EventHandler(this.RelationSearchForm_Resize);
            this.Controls.SetChildIndex(this.barDockControlTop3, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom3, 0);
            this.Controls.SetChildIndex(this.barDockControlRight3, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft3, 0);
            this.Controls.SetChildIndex(this.barDockControlTop2, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom2, 0);
            this.Controls.SetChildIndex(this.barDockControlRight2, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft2, 0);
            this.Controls.SetChildIndex(this.barDockControlTop1, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom1, 0);
            this.Controls.SetChildIndex(this.barDockControlRight1, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft1, 0);
            this.Controls.SetChildIndex(this.barDockControlTop4, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom4, 0);
            this.Controls.SetChildIndex(this.barDockControlRight4, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft4, 0);
            this.Controls.SetChildIndex(this.panelMainTop, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.panelMainTop)).EndInit();
            this.panelMainTop.ResumeLayout(false);
            ((ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((ISupportInitialize)(this.panelMainRight)).EndInit();
            this.panelMainRight.ResumeLayout(false);
            ((ISupportInitialize)(this.panelRight)).EndInit();
            this.panelRight.ResumeLayout(false);
            ((ISupportInitialize)(this.RightGridControl)).EndInit();
            ((ISupportInitialize)(this.RightGridView)).EndInit();
            ((ISupportInitialize)(this.repositoryItemText)).EndInit();
            ((ISupportInitialize)(this.repositoryItemSpin)).EndInit();
            ((ISupportInitialize)(this.panelRightTop)).EndInit();
            this.panelRightTop.ResumeLayout(false);
            ((ISupportInitialize)(this.barManager4)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.threeDVerticalButtons)).EndInit();
            this.threeDVerticalButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.panelIconsRight)).EndInit();
            this.panelIconsRight.ResumeLayout(false);
            ((ISupportInitialize)(this.panelRightGlobal)).EndInit();
            this.panelRightGlobal.ResumeLayout(false);
            ((ISupportInitialize)(this.panelLeft)).EndInit();
            this.panelLeft.ResumeLayout(false);
            ((ISupportInitialize)(this.LeftGridControl)).EndInit();
            ((ISupportInitialize)(this.LeftGridView)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextLeft)).EndInit();
            ((ISupportInitialize)(this.panelLeftTop)).EndInit();
            this.panelLeftTop.ResumeLayout(false);
            ((ISupportInitialize)(this.panelLeftMargin)).EndInit();
            ((ISupportInitialize)(this.barStatusRight)).EndInit();
            this.barStatusRight.ResumeLayout(false);
            ((ISupportInitialize)(this.barManager2)).EndInit();
            ((ISupportInitialize)(this.barManager3)).EndInit();
            ((ISupportInitialize)(this.ViewBehaviors)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
