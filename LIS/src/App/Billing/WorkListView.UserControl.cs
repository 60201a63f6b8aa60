using LIS.Properties;

namespace App.Billing
{
    internal partial class BillingReportControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.buttonPanel2 = new DevExpress.XtraEditors.PanelControl();
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridControl = new LIS.Express.Core.GridEntities.CustomGridControl();
            this.gridView = new CustomGridView2();
            this.toolTips = new DevExpress.Utils.ToolTipController(this.components);
            this.searchEdit = new DevExpress.XtraEditors.TextEdit();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.exportButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.summaryPanel = new DevExpress.XtraEditors.PanelControl();
            this.leftPanel = new DevExpress.XtraEditors.PanelControl();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.standaloneDock = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.statusItem = new DevExpress.XtraBars.BarStaticItem();
            this.layoutEditItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.printButton = new DevExpress.XtraBars.BarButtonItem();
            this.saveButton = new DevExpress.XtraBars.BarButtonItem();
            this.primaryBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.closeButton = new DevExpress.XtraBars.BarButtonItem();
            this.excelButton = new DevExpress.XtraBars.BarButtonItem();
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.secondaryDock = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.rightPanel = new DevExpress.XtraEditors.PanelControl();
            this.navigator = new DevExpress.XtraEditors.ControlNavigator();
            this.toolbarPanel = new DevExpress.XtraEditors.PanelControl();
            this.contentPanel = new DevExpress.XtraEditors.PanelControl();
            this.layoutComboBox = new LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox();
            this.footerPanel = new DevExpress.XtraEditors.PanelControl();
            this.layoutRadio = new DevExpress.XtraEditors.RadioGroup();
            this.filterPanel = new DevExpress.XtraEditors.PanelControl();
            this.reportSettings = new ScannerStatusIcon();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.secondaryBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.secondaryBar = new DevExpress.XtraBars.Bar();
            this.copyButton = new DevExpress.XtraBars.BarButtonItem();
            this.pasteButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteButton = new DevExpress.XtraBars.BarButtonItem();
            this.secondaryTopDock = new DevExpress.XtraBars.BarDockControl();
            this.secondaryBottomDock = new DevExpress.XtraBars.BarDockControl();
            this.secondaryLeftDock = new DevExpress.XtraBars.BarDockControl();
            this.secondaryRightDock = new DevExpress.XtraBars.BarDockControl();
            this.behaviors = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel2)).BeginInit();
            this.buttonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summaryPanel)).BeginInit();
            this.summaryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanel)).BeginInit();
            this.leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
            this.footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            this.filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviors)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.buttonPanel2);
            this.topPanel.Controls.Add(this.gridPanel);
            this.topPanel.Controls.Add(this.bottomPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = ResourceStrings.GetString2(362364);
            this.topPanel.Size = new System.Drawing.Size(1730, 449);
            this.topPanel.TabIndex = 0;
            // 
            // buttonPanel2
            // 
            this.buttonPanel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel2.Controls.Add(this.headerPanel);
            this.buttonPanel2.Controls.Add(this.buttonPanel);
            this.buttonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPanel2.Location = new System.Drawing.Point(0, 30);
            this.buttonPanel2.Name = ResourceStrings.GetString2(359156);
            this.buttonPanel2.Size = new System.Drawing.Size(1730, 417);
            this.buttonPanel2.TabIndex = 1;
            // 
            // headerPanel
            // 
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel.Controls.Add(this.gridControl);
            this.headerPanel.Controls.Add(this.searchEdit);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerPanel.Location = new System.Drawing.Point(28, 0);
            this.headerPanel.Name = ResourceStrings.GetString2(339766);
            this.headerPanel.Size = new System.Drawing.Size(1702, 417);
            this.headerPanel.TabIndex = 4;
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = ResourceStrings.GetString2(326055);
            this.gridControl.Size = new System.Drawing.Size(1702, 397);
            this.gridControl.TabIndex = 3;
            this.gridControl.ToolTipController = this.toolTips;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
            // 
            // gridView
            // 
            this.gridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.gridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gridView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.White;
            this.gridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = ResourceStrings.GetString2(326078);
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridView.OptionsPrint.ExpandAllDetails = true;
            this.gridView.OptionsPrint.PrintDetails = true;
            this.gridView.OptionsPrint.PrintFilterInfo = true;
            this.gridView.OptionsPrint.PrintSelectedRowsOnly = true;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.AsyncBegin += new CustomGridView2.AsyncBeginHandler(this.OnDisableClick);
            this.gridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.OnRowStyle);
            this.gridView.EndSorting += new System.EventHandler(this.OnSelectionCleared);
            this.gridView.AsyncCompleted += new System.EventHandler(this.OnEnableClick);
            // 
            // searchEdit
            // 
            this.searchEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.searchEdit.Location = new System.Drawing.Point(0, 397);
            this.searchEdit.Name = ResourceStrings.GetString2(359222);
            this.searchEdit.Size = new System.Drawing.Size(1702, 20);
            this.searchEdit.TabIndex = 2;
            this.searchEdit.Visible = false;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.exportButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Name = ResourceStrings.GetString2(359245);
            this.buttonPanel.Size = new System.Drawing.Size(28, 417);
            this.buttonPanel.TabIndex = 0;
            this.buttonPanel.Tag = ResourceStrings.GetString2(105522);
            this.buttonPanel.Visible = false;
            this.buttonPanel.Resize += new System.EventHandler(this.CenterButtons);
            // 
            // exportButton
            // 
            this.exportButton.ImageOptions.Image = Resources.ArrowUp_img16;
            this.exportButton.Location = new System.Drawing.Point(1, 186);
            this.exportButton.Margin = new System.Windows.Forms.Padding(2);
            this.exportButton.Name = ResourceStrings.GetString2(359264);
            this.exportButton.Size = new System.Drawing.Size(22, 22);
            this.exportButton.TabIndex = 0;
            this.exportButton.Tag = ResourceStrings.GetString2(359283);
            this.exportButton.Click += new System.EventHandler(this.OnMoveUp);
            // 
            // cancelButton
            // 
            this.cancelButton.ImageOptions.Image = Resources.ArrowDown_img16;
            this.cancelButton.Location = new System.Drawing.Point(1, 211);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
            this.cancelButton.Name = ResourceStrings.GetString2(359288);
            this.cancelButton.Size = new System.Drawing.Size(22, 22);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Tag = ResourceStrings.GetString2(359311);
            this.cancelButton.Click += new System.EventHandler(this.OnMoveDown);
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.summaryPanel);
            this.gridPanel.Controls.Add(this.contentPanel);
            this.gridPanel.Controls.Add(this.footerPanel);
            this.gridPanel.Controls.Add(this.filterPanel);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridPanel.Location = new System.Drawing.Point(0, 0);
            this.gridPanel.Name = ResourceStrings.GetString2(359320);
            this.gridPanel.Size = new System.Drawing.Size(1730, 30);
            this.gridPanel.TabIndex = 2;
            this.gridPanel.TabStop = true;
            this.gridPanel.Tag = ResourceStrings.GetString2(105522);
            // 
            // summaryPanel
            // 
            this.summaryPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.summaryPanel.Appearance.Options.UseBackColor = true;
            this.summaryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.summaryPanel.Controls.Add(this.leftPanel);
            this.summaryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryPanel.Location = new System.Drawing.Point(0, 0);
            this.summaryPanel.Name = ResourceStrings.GetString2(359337);
            this.summaryPanel.Size = new System.Drawing.Size(1270, 30);
            this.summaryPanel.TabIndex = 0;
            this.summaryPanel.TabStop = true;
            // 
            // leftPanel
            // 
            this.leftPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.leftPanel.Controls.Add(this.mainPanel);
            this.leftPanel.Controls.Add(this.rightPanel);
            this.leftPanel.Controls.Add(this.toolbarPanel);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = ResourceStrings.GetString2(359354);
            this.leftPanel.Size = new System.Drawing.Size(1270, 30);
            this.leftPanel.TabIndex = 5;
            this.leftPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.standaloneDock);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(292, 0);
            this.mainPanel.Name = ResourceStrings.GetString2(359379);
            this.mainPanel.Size = new System.Drawing.Size(978, 30);
            this.mainPanel.TabIndex = 5;
            // 
            // standaloneDock
            // 
            this.standaloneDock.CausesValidation = false;
            this.standaloneDock.Location = new System.Drawing.Point(0, 0);
            this.standaloneDock.Manager = this.barManager;
            this.standaloneDock.Name = ResourceStrings.GetString2(209232);
            this.standaloneDock.Size = new System.Drawing.Size(897, 30);
            this.standaloneDock.Text = ResourceStrings.GetString2(209232);
            // 
            // barManager
            // 
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar});
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.DockControls.Add(this.standaloneDock);
            this.barManager.DockControls.Add(this.secondaryDock);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.printButton,
            this.saveButton,
            this.primaryBarButton,
            this.excelButton,
            this.closeButton,
            this.statusItem,
            this.layoutEditItem});
            this.barManager.MaxItemId = 58;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryTextEdit});
            // 
            // mainBar
            // 
            this.mainBar.BarName = ResourceStrings.GetString2(94233);
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.mainBar.FloatLocation = new System.Drawing.Point(797, 260);
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.layoutEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.printButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.primaryBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.excelButton)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.StandaloneBarDockControl = this.standaloneDock;
            this.mainBar.Text = ResourceStrings.GetString2(94233);
            // 
            // statusItem
            // 
            this.statusItem.Caption = ResourceStrings.GetString2(359404);
            this.statusItem.Id = 56;
            this.statusItem.Name = ResourceStrings.GetString2(104114);
            // 
            // layoutEditItem
            // 
            this.layoutEditItem.Edit = this.repositoryTextEdit;
            this.layoutEditItem.Enabled = false;
            this.layoutEditItem.Id = 57;
            this.layoutEditItem.Name = ResourceStrings.GetString2(359431);
            // 
            // repositoryTextEdit
            // 
            this.repositoryTextEdit.AutoHeight = false;
            this.repositoryTextEdit.Name = ResourceStrings.GetString2(235284);
            // 
            // printButton
            // 
            this.printButton.Caption = ResourceStrings.GetString2(94435);
            this.printButton.Id = 51;
            this.printButton.ImageOptions.Image = Resources.print_interface_symbol_of_a_printer_machine;
            this.printButton.Name = ResourceStrings.GetString2(359456);
            this.printButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RunReport);
            // 
            // saveButton
            // 
            this.saveButton.Caption = ResourceStrings.GetString2(359481);
            this.saveButton.Id = 52;
            this.saveButton.ImageOptions.Image = Resources.excel_16_v5;
            this.saveButton.Name = ResourceStrings.GetString2(172827);
            this.saveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToFile);
            // 
            // primaryBarButton
            // 
            this.primaryBarButton.Caption = ResourceStrings.GetString2(359512);
            this.primaryBarButton.Id = 53;
            this.primaryBarButton.ImageOptions.Image = Resources.maximize_16;
            this.primaryBarButton.Name = ResourceStrings.GetString2(359533);
            this.primaryBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnResetClick);
            // 
            // closeButton
            // 
            this.closeButton.Caption = ResourceStrings.GetString2(152543);
            this.closeButton.Id = 55;
            this.closeButton.ImageOptions.Image = Resources.select_all_16;
            this.closeButton.Name = ResourceStrings.GetString2(152518);
            this.closeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPrimaryActionClick);
            // 
            // excelButton
            // 
            this.excelButton.Caption = ResourceStrings.GetString2(152593);
            this.excelButton.Id = 54;
            this.excelButton.ImageOptions.Image = Resources.Unselect_16;
            this.excelButton.Name = ResourceStrings.GetString2(359556);
            this.excelButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSecondaryActionClick);
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDock.Location = new System.Drawing.Point(0, 0);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(1730, 0);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDock.Location = new System.Drawing.Point(0, 449);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(1730, 0);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDock.Location = new System.Drawing.Point(0, 0);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(0, 449);
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDock.Location = new System.Drawing.Point(1730, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(0, 449);
            // 
            // secondaryDock
            // 
            this.secondaryDock.CausesValidation = false;
            this.secondaryDock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.secondaryDock.Location = new System.Drawing.Point(0, 0);
            this.secondaryDock.Manager = this.secondaryBarManager;
            this.secondaryDock.Name = ResourceStrings.GetString2(359585);
            this.secondaryDock.Size = new System.Drawing.Size(85, 30);
            this.secondaryDock.Text = ResourceStrings.GetString2(359585);
            // 
            // rightPanel
            // 
            this.rightPanel.AutoSize = true;
            this.rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rightPanel.Controls.Add(this.navigator);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.rightPanel.Location = new System.Drawing.Point(85, 0);
            this.rightPanel.Name = ResourceStrings.GetString2(359739);
            this.rightPanel.Size = new System.Drawing.Size(207, 30);
            this.rightPanel.TabIndex = 4;
            // 
            // navigator
            // 
            this.navigator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.navigator.Buttons.Append.Enabled = false;
            this.navigator.Buttons.Append.Visible = false;
            this.navigator.Buttons.CancelEdit.Visible = false;
            this.navigator.Buttons.Edit.Visible = false;
            this.navigator.Buttons.EndEdit.Visible = false;
            this.navigator.Buttons.Remove.Visible = false;
            this.navigator.Location = new System.Drawing.Point(6, 3);
            this.navigator.Margin = new System.Windows.Forms.Padding(3, 15, 3, 15);
            this.navigator.Name = ResourceStrings.GetString2(359756);
            this.navigator.NavigatableControl = this.gridControl;
            this.navigator.Size = new System.Drawing.Size(198, 24);
            this.navigator.TabIndex = 4;
            this.navigator.Text = ResourceStrings.GetString2(359789);
            this.navigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.toolbarPanel.Controls.Add(this.secondaryDock);
            this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolbarPanel.Location = new System.Drawing.Point(0, 0);
            this.toolbarPanel.MaximumSize = new System.Drawing.Size(85, 30);
            this.toolbarPanel.Name = ResourceStrings.GetString2(359824);
            this.toolbarPanel.Size = new System.Drawing.Size(85, 30);
            this.toolbarPanel.TabIndex = 6;
            // 
            // contentPanel
            // 
            this.contentPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.contentPanel.Appearance.Options.UseBackColor = true;
            this.contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.contentPanel.Controls.Add(this.layoutComboBox);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentPanel.Location = new System.Drawing.Point(1270, 0);
            this.contentPanel.Name = ResourceStrings.GetString2(359843);
            this.contentPanel.Size = new System.Drawing.Size(240, 30);
            this.contentPanel.TabIndex = 5;
            this.contentPanel.Visible = false;
            // 
            // layoutComboBox
            // 
            this.layoutComboBox.Location = new System.Drawing.Point(8, 3);
            this.layoutComboBox.Name = ResourceStrings.GetString2(169258);
            this.layoutComboBox.Size = new System.Drawing.Size(226, 22);
            this.layoutComboBox.TabIndex = 0;
            // 
            // footerPanel
            // 
            this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.footerPanel.Controls.Add(this.layoutRadio);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.footerPanel.Location = new System.Drawing.Point(1510, 0);
            this.footerPanel.Name = ResourceStrings.GetString2(359866);
            this.footerPanel.Size = new System.Drawing.Size(193, 30);
            this.footerPanel.TabIndex = 1;
            this.footerPanel.TabStop = true;
            // 
            // layoutRadio
            // 
            this.layoutRadio.EditValue = true;
            this.layoutRadio.Location = new System.Drawing.Point(6, 2);
            this.layoutRadio.Name = ResourceStrings.GetString2(185728);
            this.layoutRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.layoutRadio.Properties.Columns = 3;
            this.layoutRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(8854)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(8837)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(6093))});
            this.layoutRadio.Size = new System.Drawing.Size(189, 26);
            this.layoutRadio.TabIndex = 3;
            // 
            // filterPanel
            // 
            this.filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterPanel.Controls.Add(this.reportSettings);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.filterPanel.Location = new System.Drawing.Point(1703, 0);
            this.filterPanel.Name = ResourceStrings.GetString2(359901);
            this.filterPanel.Size = new System.Drawing.Size(27, 30);
            this.filterPanel.TabIndex = 3;
            // 
            // reportSettings
            // 
            this.reportSettings.BackColor = System.Drawing.Color.Transparent;
            this.reportSettings.Location = new System.Drawing.Point(7, 6);
            this.reportSettings.Name = ResourceStrings.GetString2(359940);
            this.reportSettings.Size = new System.Drawing.Size(18, 18);
            this.reportSettings.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 447);
            this.bottomPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.bottomPanel.Name = ResourceStrings.GetString2(362501);
            this.bottomPanel.Size = new System.Drawing.Size(1730, 2);
            this.bottomPanel.TabIndex = 4;
            this.bottomPanel.Visible = false;
            // 
            // secondaryBarManager
            // 
            this.secondaryBarManager.AllowMoveBarOnToolbar = false;
            this.secondaryBarManager.AllowQuickCustomization = false;
            this.secondaryBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.secondaryBar});
            this.secondaryBarManager.DockControls.Add(this.secondaryTopDock);
            this.secondaryBarManager.DockControls.Add(this.secondaryBottomDock);
            this.secondaryBarManager.DockControls.Add(this.secondaryLeftDock);
            this.secondaryBarManager.DockControls.Add(this.secondaryRightDock);
            this.secondaryBarManager.DockControls.Add(this.secondaryDock);
            this.secondaryBarManager.Form = this;
            this.secondaryBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.copyButton,
            this.pasteButton,
            this.deleteButton});
            this.secondaryBarManager.MaxItemId = 54;
            // 
            // secondaryBar
            // 
            this.secondaryBar.BarName = ResourceStrings.GetString2(359636);
            this.secondaryBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.secondaryBar.DockCol = 0;
            this.secondaryBar.DockRow = 0;
            this.secondaryBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.secondaryBar.FloatLocation = new System.Drawing.Point(797, 260);
            this.secondaryBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.copyButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteButton)});
            this.secondaryBar.OptionsBar.AllowQuickCustomization = false;
            this.secondaryBar.OptionsBar.DisableCustomization = true;
            this.secondaryBar.OptionsBar.DrawDragBorder = false;
            this.secondaryBar.StandaloneBarDockControl = this.secondaryDock;
            this.secondaryBar.Text = ResourceStrings.GetString2(359636);
            // 
            // copyButton
            // 
            this.copyButton.Caption = ResourceStrings.GetString2(316406);
            this.copyButton.Id = 51;
            this.copyButton.ImageOptions.Image = Resources.refresh_page_option;
            this.copyButton.Name = ResourceStrings.GetString2(359645);
            this.copyButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenEngine);
            // 
            // pasteButton
            // 
            this.pasteButton.Caption = ResourceStrings.GetString2(221224);
            this.pasteButton.Id = 52;
            this.pasteButton.ImageOptions.Image = Resources.two_arrows_pointing_right_and_left;
            this.pasteButton.Name = ResourceStrings.GetString2(359697);
            this.pasteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearSortAndReset);
            // 
            // deleteButton
            // 
            this.deleteButton.Caption = ResourceStrings.GetString2(316419);
            this.deleteButton.Id = 53;
            this.deleteButton.ImageOptions.Image = Resources.reset_16_v5;
            this.deleteButton.Name = ResourceStrings.GetString2(359720);
            this.deleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ResetGridState);
            // 
            // secondaryTopDock
            // 
            this.secondaryTopDock.CausesValidation = false;
            this.secondaryTopDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.secondaryTopDock.Location = new System.Drawing.Point(0, 0);
            this.secondaryTopDock.Manager = this.secondaryBarManager;
            this.secondaryTopDock.Size = new System.Drawing.Size(1730, 0);
            // 
            // secondaryBottomDock
            // 
            this.secondaryBottomDock.CausesValidation = false;
            this.secondaryBottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.secondaryBottomDock.Location = new System.Drawing.Point(0, 449);
            this.secondaryBottomDock.Manager = this.secondaryBarManager;
            this.secondaryBottomDock.Size = new System.Drawing.Size(1730, 0);
            // 
            // secondaryLeftDock
            // 
            this.secondaryLeftDock.CausesValidation = false;
            this.secondaryLeftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.secondaryLeftDock.Location = new System.Drawing.Point(0, 0);
            this.secondaryLeftDock.Manager = this.secondaryBarManager;
            this.secondaryLeftDock.Size = new System.Drawing.Size(0, 449);
            // 
            // secondaryRightDock
            // 
            this.secondaryRightDock.CausesValidation = false;
            this.secondaryRightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.secondaryRightDock.Location = new System.Drawing.Point(1730, 0);
            this.secondaryRightDock.Manager = this.secondaryBarManager;
            this.secondaryRightDock.Size = new System.Drawing.Size(0, 449);
            // 
            // BillingReportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.topDock);
            this.Controls.Add(this.secondaryLeftDock);
            this.Controls.Add(this.secondaryRightDock);
            this.Controls.Add(this.secondaryBottomDock);
            this.Controls.Add(this.secondaryTopDock);
            this.Name = ResourceStrings.GetString2(362414);
            this.Size = new System.Drawing.Size(1730, 449);
            this.Resize += new System.EventHandler(this.OnResize);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel2)).EndInit();
            this.buttonPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.summaryPanel)).EndInit();
            this.summaryPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leftPanel)).EndInit();
            this.leftPanel.ResumeLayout(false);
            this.leftPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
            this.footerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            this.filterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviors)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
