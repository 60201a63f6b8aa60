namespace LIS.Express.Core.ExpressGridEditEntity
{
    partial class ExpressGridEditEntity 
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DesignTimeInitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.layoutPanel = new DevExpress.XtraEditors.PanelControl();
            this.layoutSelector = new LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox();
            this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.refreshItem = new DevExpress.XtraBars.BarButtonItem();
            this.toggleItem = new DevExpress.XtraBars.BarButtonItem();
            this.resetItem = new DevExpress.XtraBars.BarButtonItem();
            this.leftStandaloneBarDock = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.rowCountLabel = new DevExpress.XtraBars.BarStaticItem();
            this.rowCountItem = new DevExpress.XtraBars.BarEditItem();
            this.rowCountEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.printItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportExcelItem = new DevExpress.XtraBars.BarButtonItem();
            this.fullScreenItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.unselectAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.topBarDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomBarDock = new DevExpress.XtraBars.BarDockControl();
            this.leftBarDock = new DevExpress.XtraBars.BarDockControl();
            this.rightBarDock = new DevExpress.XtraBars.BarDockControl();
            this.hiddenItem = new DevExpress.XtraBars.BarButtonItem();
            this.minusItem = new DevExpress.XtraBars.BarButtonItem();
            this.filterLayout = new DevExpress.XtraLayout.LayoutControl();
            this.pageComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.filterRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.radioGroupLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.pageComboLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.scannerPanel = new DevExpress.XtraEditors.PanelControl();
            this.scannerIndicator = new App.Billing.ScannerStatusIcon();
            this.navigatorPanel = new DevExpress.XtraEditors.PanelControl();
            this.navigator = new DevExpress.XtraEditors.ControlNavigator();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.searchLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit();
            this.lookUpPopupView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.bottomBorderPanel = new DevExpress.XtraEditors.PanelControl();
            this.filterRadioRepository = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutPanel)).BeginInit();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowCountEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLayout)).BeginInit();
            this.filterLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageComboLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scannerPanel)).BeginInit();
            this.scannerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navigatorPanel)).BeginInit();
            this.navigatorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpPopupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomBorderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterRadioRepository)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.layoutPanel);
            this.topPanel.Controls.Add(this.standaloneBarDockControl2);
            this.topPanel.Controls.Add(this.filterLayout);
            this.topPanel.Controls.Add(this.scannerPanel);
            this.topPanel.Controls.Add(this.navigatorPanel);
            this.topPanel.Controls.Add(this.leftStandaloneBarDock);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = App.Billing.ResourceStrings.GetString2(158770);
            this.topPanel.Size = new System.Drawing.Size(1413, 30);
            this.topPanel.TabIndex = 0;
            // 
            // layoutPanel
            // 
            this.layoutPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.layoutPanel.Appearance.Options.UseBackColor = true;
            this.layoutPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.layoutPanel.Controls.Add(this.layoutSelector);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.layoutPanel.Location = new System.Drawing.Point(800, 0);
            this.layoutPanel.Name = App.Billing.ResourceStrings.GetString2(359843);
            this.layoutPanel.Size = new System.Drawing.Size(288, 30);
            this.layoutPanel.TabIndex = 6;
            this.layoutPanel.Visible = false;
            // 
            // layoutSelector
            // 
            this.layoutSelector.Location = new System.Drawing.Point(8, 3);
            this.layoutSelector.Name = App.Billing.ResourceStrings.GetString2(169258);
            this.layoutSelector.Size = new System.Drawing.Size(276, 22);
            this.layoutSelector.TabIndex = 0;
            // 
            // standaloneBarDockControl2
            // 
            this.standaloneBarDockControl2.CausesValidation = false;
            this.standaloneBarDockControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.standaloneBarDockControl2.Location = new System.Drawing.Point(306, 0);
            this.standaloneBarDockControl2.Manager = this.barManager1;
            this.standaloneBarDockControl2.Name = App.Billing.ResourceStrings.GetString2(359585);
            this.standaloneBarDockControl2.Size = new System.Drawing.Size(782, 30);
            this.standaloneBarDockControl2.Text = App.Billing.ResourceStrings.GetString2(359585);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar,
            this.bar1});
            this.barManager1.DockControls.Add(this.topBarDock);
            this.barManager1.DockControls.Add(this.bottomBarDock);
            this.barManager1.DockControls.Add(this.leftBarDock);
            this.barManager1.DockControls.Add(this.rightBarDock);
            this.barManager1.DockControls.Add(this.leftStandaloneBarDock);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl2);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.refreshItem,
            this.toggleItem,
            this.resetItem,
            this.rowCountLabel,
            this.rowCountItem,
            this.printItem,
            this.fullScreenItem,
            this.unselectAllItem,
            this.selectAllItem,
            this.hiddenItem,
            this.minusItem,
            this.exportExcelItem});
            this.barManager1.MaxItemId = 16;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rowCountEdit});
            // 
            // mainBar
            // 
            this.mainBar.BarAppearance.Normal.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mainBar.BarAppearance.Normal.Options.UseBackColor = true;
            this.mainBar.BarName = App.Billing.ResourceStrings.GetString2(363234);
            this.mainBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.mainBar.FloatLocation = new System.Drawing.Point(77, 146);
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetItem)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.StandaloneBarDockControl = this.leftStandaloneBarDock;
            this.mainBar.Text = App.Billing.ResourceStrings.GetString2(363234);
            // 
            // refreshItem
            // 
            this.refreshItem.Caption = App.Billing.ResourceStrings.GetString2(316406);
            this.refreshItem.Id = 1;
            this.refreshItem.ImageOptions.Image = global::LIS.Properties.Resources.refresh_page_option;
            this.refreshItem.Name = App.Billing.ResourceStrings.GetString2(363259);
            this.refreshItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.refreshItem_ItemClick);
            // 
            // toggleItem
            // 
            this.toggleItem.Caption = App.Billing.ResourceStrings.GetString2(359672);
            this.toggleItem.Id = 2;
            this.toggleItem.ImageOptions.Image = global::LIS.Properties.Resources.two_arrows_pointing_right_and_left;
            this.toggleItem.Name = App.Billing.ResourceStrings.GetString2(363290);
            this.toggleItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.toggleItem_ItemClick);
            // 
            // resetItem
            // 
            this.resetItem.Caption = App.Billing.ResourceStrings.GetString2(316419);
            this.resetItem.Id = 3;
            this.resetItem.ImageOptions.Image = global::LIS.Properties.Resources.reset_16_v5;
            this.resetItem.Name = App.Billing.ResourceStrings.GetString2(363305);
            this.resetItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetItem_ItemClick);
            // 
            // leftStandaloneBarDock
            // 
            this.leftStandaloneBarDock.CausesValidation = false;
            this.leftStandaloneBarDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftStandaloneBarDock.Location = new System.Drawing.Point(0, 0);
            this.leftStandaloneBarDock.Manager = this.barManager1;
            this.leftStandaloneBarDock.Name = App.Billing.ResourceStrings.GetString2(209232);
            this.leftStandaloneBarDock.Size = new System.Drawing.Size(91, 30);
            this.leftStandaloneBarDock.Text = App.Billing.ResourceStrings.GetString2(209232);
            // 
            // bar1
            // 
            this.bar1.BarName = App.Billing.ResourceStrings.GetString2(209097);
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(374, 148);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.rowCountLabel),
            new DevExpress.XtraBars.LinkPersistInfo(this.rowCountItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.printItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportExcelItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.fullScreenItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectAllItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.unselectAllItem)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl2;
            this.bar1.Text = App.Billing.ResourceStrings.GetString2(363322);
            // 
            // rowCountLabel
            // 
            this.rowCountLabel.Caption = App.Billing.ResourceStrings.GetString2(359404);
            this.rowCountLabel.Id = 4;
            this.rowCountLabel.Name = App.Billing.ResourceStrings.GetString2(363357);
            // 
            // rowCountItem
            // 
            this.rowCountItem.Edit = this.rowCountEdit;
            this.rowCountItem.EditValue = App.Billing.ResourceStrings.GetString2(82410);
            this.rowCountItem.Id = 5;
            this.rowCountItem.Name = App.Billing.ResourceStrings.GetString2(363388);
            // 
            // rowCountEdit
            // 
            this.rowCountEdit.AutoHeight = false;
            this.rowCountEdit.Name = App.Billing.ResourceStrings.GetString2(363433);
            this.rowCountEdit.ReadOnly = true;
            // 
            // printItem
            // 
            this.printItem.Caption = App.Billing.ResourceStrings.GetString2(94435);
            this.printItem.Hint = App.Billing.ResourceStrings.GetString2(94435);
            this.printItem.Id = 6;
            this.printItem.ImageOptions.Image = global::LIS.Properties.Resources.print_interface_symbol_of_a_printer_machine;
            this.printItem.Name = App.Billing.ResourceStrings.GetString2(363502);
            this.printItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.printItem_ItemClick);
            // 
            // exportExcelItem
            // 
            this.exportExcelItem.Caption = App.Billing.ResourceStrings.GetString2(359481);
            this.exportExcelItem.Id = 15;
            this.exportExcelItem.ImageOptions.Image = global::LIS.Properties.Resources.excel_16_v5;
            this.exportExcelItem.Name = App.Billing.ResourceStrings.GetString2(363539);
            this.exportExcelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportExcelItem_ItemClick);
            // 
            // fullScreenItem
            // 
            this.fullScreenItem.Caption = App.Billing.ResourceStrings.GetString2(359512);
            this.fullScreenItem.Id = 7;
            this.fullScreenItem.ImageOptions.Image = global::LIS.Properties.Resources.maximize_16;
            this.fullScreenItem.Name = App.Billing.ResourceStrings.GetString2(363592);
            this.fullScreenItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fullScreenItem_ItemClick);
            // 
            // selectAllItem
            // 
            this.selectAllItem.Caption = App.Billing.ResourceStrings.GetString2(152543);
            this.selectAllItem.Id = 9;
            this.selectAllItem.ImageOptions.Image = global::LIS.Properties.Resources.select_all_16;
            this.selectAllItem.Name = App.Billing.ResourceStrings.GetString2(363639);
            this.selectAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectAllItem_ItemClick);
            // 
            // unselectAllItem
            // 
            this.unselectAllItem.Caption = App.Billing.ResourceStrings.GetString2(152593);
            this.unselectAllItem.Id = 8;
            this.unselectAllItem.ImageOptions.Image = global::LIS.Properties.Resources.Unselect_16;
            this.unselectAllItem.Name = App.Billing.ResourceStrings.GetString2(363684);
            this.unselectAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.unselectAllItem_ItemClick);
            // 
            // topBarDock
            // 
            this.topBarDock.CausesValidation = false;
            this.topBarDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topBarDock.Location = new System.Drawing.Point(0, 0);
            this.topBarDock.Manager = this.barManager1;
            this.topBarDock.Size = new System.Drawing.Size(1413, 0);
            // 
            // bottomBarDock
            // 
            this.bottomBarDock.CausesValidation = false;
            this.bottomBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomBarDock.Location = new System.Drawing.Point(0, 424);
            this.bottomBarDock.Manager = this.barManager1;
            this.bottomBarDock.Size = new System.Drawing.Size(1413, 0);
            // 
            // leftBarDock
            // 
            this.leftBarDock.CausesValidation = false;
            this.leftBarDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftBarDock.Location = new System.Drawing.Point(0, 0);
            this.leftBarDock.Manager = this.barManager1;
            this.leftBarDock.Size = new System.Drawing.Size(0, 424);
            // 
            // rightBarDock
            // 
            this.rightBarDock.CausesValidation = false;
            this.rightBarDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightBarDock.Location = new System.Drawing.Point(1413, 0);
            this.rightBarDock.Manager = this.barManager1;
            this.rightBarDock.Size = new System.Drawing.Size(0, 424);
            // 
            // hiddenItem
            // 
            this.hiddenItem.Caption = App.Billing.ResourceStrings.GetString2(104289);
            this.hiddenItem.Id = 10;
            this.hiddenItem.Name = App.Billing.ResourceStrings.GetString2(104289);
            // 
            // minusItem
            // 
            this.minusItem.Id = 11;
            this.minusItem.ImageOptions.Image = global::LIS.Properties.Resources.Minus;
            this.minusItem.Name = App.Billing.ResourceStrings.GetString2(363735);
            // 
            // filterLayout
            // 
            this.filterLayout.AutoScroll = false;
            this.filterLayout.AutoSize = true;
            this.filterLayout.Controls.Add(this.pageComboBox);
            this.filterLayout.Controls.Add(this.filterRadioGroup);
            this.filterLayout.Dock = System.Windows.Forms.DockStyle.Right;
            this.filterLayout.Location = new System.Drawing.Point(1088, 0);
            this.filterLayout.Name = App.Billing.ResourceStrings.GetString2(363784);
            this.filterLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2848, -60, 650, 400);
            this.filterLayout.Root = this.rootLayoutGroup;
            this.filterLayout.Size = new System.Drawing.Size(298, 30);
            this.filterLayout.TabIndex = 1;
            this.filterLayout.Text = App.Billing.ResourceStrings.GetString2(163131);
            // 
            // pageComboBox
            // 
            this.pageComboBox.EditValue = App.Billing.ResourceStrings.GetString2(363833);
            this.pageComboBox.Location = new System.Drawing.Point(246, 2);
            this.pageComboBox.MenuManager = this.barManager1;
            this.pageComboBox.Name = App.Billing.ResourceStrings.GetString2(363842);
            this.pageComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pageComboBox.Properties.Items.AddRange(new object[] {
            App.Billing.ResourceStrings.GetString2(363867),
            App.Billing.ResourceStrings.GetString2(363874),
            App.Billing.ResourceStrings.GetString2(363833),
            App.Billing.ResourceStrings.GetString2(363881),
            App.Billing.ResourceStrings.GetString2(363890)});
            this.pageComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.pageComboBox.Size = new System.Drawing.Size(50, 20);
            this.pageComboBox.StyleController = this.filterLayout;
            this.pageComboBox.TabIndex = 4;
            this.pageComboBox.SelectedIndexChanged += new System.EventHandler(this.pageComboBox_SelectedIndexChanged);
            // 
            // filterRadioGroup
            // 
            this.filterRadioGroup.AutoSizeInLayoutControl = true;
            this.filterRadioGroup.EditValue = true;
            this.filterRadioGroup.Location = new System.Drawing.Point(2, 2);
            this.filterRadioGroup.MenuManager = this.barManager1;
            this.filterRadioGroup.Name = App.Billing.ResourceStrings.GetString2(167658);
            this.filterRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterRadioGroup.Properties.ColumnIndent = 15;
            this.filterRadioGroup.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.filterRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, App.Billing.ResourceStrings.GetString2(6093)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, App.Billing.ResourceStrings.GetString2(363899)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, App.Billing.ResourceStrings.GetString2(363926))});
            this.filterRadioGroup.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.filterRadioGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.filterRadioGroup.Size = new System.Drawing.Size(209, 23);
            this.filterRadioGroup.StyleController = this.filterLayout;
            this.filterRadioGroup.TabIndex = 0;
            this.filterRadioGroup.SelectedIndexChanged += new System.EventHandler(this.filterRadioGroup_SelectedIndexChanged);
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.radioGroupLayoutItem,
            this.pageComboLayoutItem});
            this.rootLayoutGroup.Name = App.Billing.ResourceStrings.GetString2(163160);
            this.rootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootLayoutGroup.Size = new System.Drawing.Size(298, 30);
            this.rootLayoutGroup.TextVisible = false;
            // 
            // radioGroupLayoutItem
            // 
            this.radioGroupLayoutItem.AllowHide = false;
            this.radioGroupLayoutItem.Control = this.filterRadioGroup;
            this.radioGroupLayoutItem.CustomizationFormText = App.Billing.ResourceStrings.GetString2(350060);
            this.radioGroupLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.radioGroupLayoutItem.Name = App.Billing.ResourceStrings.GetString2(363947);
            this.radioGroupLayoutItem.OptionsCustomization.AllowDrag = DevExpress.XtraLayout.ItemDragDropMode.Disable;
            this.radioGroupLayoutItem.OptionsCustomization.AllowDrop = DevExpress.XtraLayout.ItemDragDropMode.Disable;
            this.radioGroupLayoutItem.Size = new System.Drawing.Size(213, 30);
            this.radioGroupLayoutItem.Text = App.Billing.ResourceStrings.GetString2(350060);
            this.radioGroupLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.radioGroupLayoutItem.TextVisible = false;
            // 
            // pageComboLayoutItem
            // 
            this.pageComboLayoutItem.Control = this.pageComboBox;
            this.pageComboLayoutItem.CustomizationFormText = App.Billing.ResourceStrings.GetString2(364004);
            this.pageComboLayoutItem.Location = new System.Drawing.Point(213, 0);
            this.pageComboLayoutItem.Name = App.Billing.ResourceStrings.GetString2(364015);
            this.pageComboLayoutItem.Size = new System.Drawing.Size(85, 30);
            this.pageComboLayoutItem.Text = App.Billing.ResourceStrings.GetString2(364004);
            this.pageComboLayoutItem.TextSize = new System.Drawing.Size(27, 13);
            this.pageComboLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // scannerPanel
            // 
            this.scannerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.scannerPanel.Controls.Add(this.scannerIndicator);
            this.scannerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.scannerPanel.Location = new System.Drawing.Point(1386, 0);
            this.scannerPanel.Name = App.Billing.ResourceStrings.GetString2(359901);
            this.scannerPanel.Size = new System.Drawing.Size(27, 30);
            this.scannerPanel.TabIndex = 4;
            // 
            // scannerIndicator
            // 
            this.scannerIndicator.BackColor = System.Drawing.Color.Transparent;
            this.scannerIndicator.Location = new System.Drawing.Point(7, 6);
            this.scannerIndicator.Name = App.Billing.ResourceStrings.GetString2(359940);
            this.scannerIndicator.Size = new System.Drawing.Size(18, 18);
            this.scannerIndicator.TabIndex = 0;
            // 
            // navigatorPanel
            // 
            this.navigatorPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.navigatorPanel.Controls.Add(this.navigator);
            this.navigatorPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.navigatorPanel.Location = new System.Drawing.Point(91, 0);
            this.navigatorPanel.Name = App.Billing.ResourceStrings.GetString2(105724);
            this.navigatorPanel.Size = new System.Drawing.Size(215, 30);
            this.navigatorPanel.TabIndex = 1;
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
            this.navigator.Location = new System.Drawing.Point(1, 3);
            this.navigator.Margin = new System.Windows.Forms.Padding(3, 15, 3, 15);
            this.navigator.Name = App.Billing.ResourceStrings.GetString2(359756);
            this.navigator.NavigatableControl = this.gridControl;
            this.navigator.Size = new System.Drawing.Size(198, 24);
            this.navigator.TabIndex = 5;
            this.navigator.Text = App.Billing.ResourceStrings.GetString2(359789);
            this.navigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = App.Billing.ResourceStrings.GetString2(364058);
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.searchLookUpEdit});
            this.gridControl.Size = new System.Drawing.Size(1413, 394);
            this.gridControl.TabIndex = 0;
            this.gridControl.ToolTipController = this.toolTipController;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_EditorKeyDown);
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = App.Billing.ResourceStrings.GetString2(364101);
            this.gridView.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridView.OptionsPrint.ExpandAllDetails = true;
            this.gridView.OptionsPrint.PrintDetails = true;
            this.gridView.OptionsPrint.PrintFilterInfo = true;
            this.gridView.OptionsPrint.PrintSelectedRowsOnly = true;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridView_CustomDrawRowIndicator);
            this.gridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView_RowStyle);
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView_CustomRowCellEdit);
            this.gridView.ColumnFilterChanged += new System.EventHandler(this.gridView_ColumnFilterChanged);
            // 
            // searchLookUpEdit
            // 
            this.searchLookUpEdit.AutoHeight = false;
            this.searchLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchLookUpEdit.Name = App.Billing.ResourceStrings.GetString2(364138);
            this.searchLookUpEdit.PopupView = this.lookUpPopupView;
            // 
            // lookUpPopupView
            // 
            this.lookUpPopupView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.lookUpPopupView.Name = App.Billing.ResourceStrings.GetString2(364199);
            this.lookUpPopupView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.lookUpPopupView.OptionsView.ShowGroupPanel = false;
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.bottomBorderPanel);
            this.gridPanel.Controls.Add(this.gridControl);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 30);
            this.gridPanel.Name = App.Billing.ResourceStrings.GetString2(161779);
            this.gridPanel.Size = new System.Drawing.Size(1413, 394);
            this.gridPanel.TabIndex = 1;
            // 
            // bottomBorderPanel
            // 
            this.bottomBorderPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomBorderPanel.Location = new System.Drawing.Point(0, 392);
            this.bottomBorderPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.bottomBorderPanel.Name = App.Billing.ResourceStrings.GetString2(362501);
            this.bottomBorderPanel.Size = new System.Drawing.Size(1413, 2);
            this.bottomBorderPanel.TabIndex = 1;
            this.bottomBorderPanel.Visible = false;
            // 
            // filterRadioRepository
            // 
            this.filterRadioRepository.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterRadioRepository.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, App.Billing.ResourceStrings.GetString2(6093)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, App.Billing.ResourceStrings.GetString2(363899)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, App.Billing.ResourceStrings.GetString2(363926)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, App.Billing.ResourceStrings.GetString2(364270))});
            this.filterRadioRepository.Name = App.Billing.ResourceStrings.GetString2(364283);
            // 
            // ExpressGridEditEntity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.leftBarDock);
            this.Controls.Add(this.rightBarDock);
            this.Controls.Add(this.bottomBarDock);
            this.Controls.Add(this.topBarDock);
            this.Name = App.Billing.ResourceStrings.GetString2(364334);
            this.Size = new System.Drawing.Size(1413, 424);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutPanel)).EndInit();
            this.layoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowCountEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLayout)).EndInit();
            this.filterLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pageComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageComboLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scannerPanel)).EndInit();
            this.scannerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navigatorPanel)).EndInit();
            this.navigatorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpPopupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomBorderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterRadioRepository)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl gridPanel;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit searchLookUpEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView lookUpPopupView;
        private DevExpress.XtraBars.StandaloneBarDockControl leftStandaloneBarDock;
        private DevExpress.XtraEditors.PanelControl navigatorPanel;
        private DevExpress.XtraEditors.ControlNavigator navigator;
        private DevExpress.XtraBars.BarButtonItem refreshItem;
        private DevExpress.XtraBars.BarDockControl topBarDock;
        private DevExpress.XtraBars.BarDockControl bottomBarDock;
        private DevExpress.XtraBars.BarDockControl leftBarDock;
        private DevExpress.XtraBars.BarDockControl rightBarDock;
        private DevExpress.XtraBars.BarButtonItem toggleItem;
        private DevExpress.XtraBars.BarButtonItem resetItem;
        private DevExpress.XtraBars.Bar mainBar;
        private DevExpress.XtraBars.BarStaticItem rowCountLabel;
        private DevExpress.XtraBars.BarEditItem rowCountItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rowCountEdit;
        private DevExpress.XtraBars.BarButtonItem printItem;
        private DevExpress.XtraBars.BarButtonItem fullScreenItem;
        public DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl2;
        private DevExpress.XtraBars.BarButtonItem unselectAllItem;
        private DevExpress.XtraBars.BarButtonItem selectAllItem;
        public DevExpress.XtraBars.BarManager barManager1;
        public DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem hiddenItem;
        private DevExpress.XtraBars.BarButtonItem minusItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup filterRadioRepository;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraBars.BarButtonItem exportExcelItem;
        private DevExpress.XtraEditors.PanelControl scannerPanel;
        private App.Billing.ScannerStatusIcon scannerIndicator;
        private DevExpress.XtraEditors.PanelControl bottomBorderPanel;
        private DevExpress.XtraLayout.LayoutControl filterLayout;
        private DevExpress.XtraEditors.RadioGroup filterRadioGroup;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem radioGroupLayoutItem;
        private DevExpress.XtraEditors.ComboBoxEdit pageComboBox;
        private DevExpress.XtraLayout.LayoutControlItem pageComboLayoutItem;
        private DevExpress.XtraEditors.PanelControl layoutPanel;
        private LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox layoutSelector;
    }
}
