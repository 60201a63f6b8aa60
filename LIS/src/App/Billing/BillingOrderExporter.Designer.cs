namespace App.Billing {
    internal partial class BillingOrderExporter : GridForm {
        private void InitializeComponent() {
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.orderDateEdit = new DateRangeSelector();
            this.BillingGrid = new RelationSelector();
            this.DateFilter = new LookupPanel();
            this.LocationFilter = new RelationSelector();
            this.PhysicianSource = new LookupPanel();
            this.ClientSource = new LookupPanel();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.searchItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filterItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.dateRangeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.statusItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.notesFilter = new LookupPanel();
            this.billTypeSource = new LookupPanel();
            this.filterPanel = new DevExpress.XtraEditors.PanelControl();
            this.searchGroup = new DevExpress.XtraEditors.GroupControl();
            this.billingTypeFirstCheck = new DevExpress.XtraEditors.CheckEdit();
            this.billingTypeSecondCheck = new DevExpress.XtraEditors.CheckEdit();
            this.billingTypeThirdCheck = new DevExpress.XtraEditors.CheckEdit();
            this.resultsGroup = new DevExpress.XtraEditors.GroupControl();
            this.chargeCheck = new DevExpress.XtraEditors.CheckEdit();
            this.filterToggle1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelDateRange = new DevExpress.XtraEditors.LabelControl();
            this.resultFlagsBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelBillingType = new DevExpress.XtraEditors.LabelControl();
            this.billingStatusCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelBillingStatus = new DevExpress.XtraEditors.LabelControl();
            this.billingStatusBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelTestType = new DevExpress.XtraEditors.LabelControl();
            this.orderStatusBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.providerLookup = new DateRangeSelector();
            this.collectionDateEdit = new DateRangeSelector();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            this.filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchGroup)).BeginInit();
            this.searchGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.billingTypeFirstCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingTypeSecondCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingTypeThirdCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGroup)).BeginInit();
            this.resultsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chargeCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterToggle1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultFlagsBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingStatusCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingStatusBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderStatusBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.layoutControl);
            this.topPanel.Controls.Add(this.filterPanel);
            this.topPanel.Location = new System.Drawing.Point(0, 2);
            this.topPanel.Size = new System.Drawing.Size(1065, 381);
            this.topPanel.Tag = ResourceStrings.GetString2(11963);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.filterPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.layoutControl, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 383);
            this.gridPanel.Size = new System.Drawing.Size(1065, 0);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(976, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 381);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 210);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Size = new System.Drawing.Size(73, 0);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.ShowFilterRow = true;
            this.reportGrid.ShowGroupPanel = true;
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1065, 0);
            this.reportGrid.Tag = ResourceStrings.GetString2(11963);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1065, 2);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = ResourceStrings.GetString2(162954);
            this.openFileDialog.Title = ResourceStrings.GetString2(162961);
            // 
            // orderDateEdit
            // 
            this.orderDateEdit.LabelWidth = 65;
            this.orderDateEdit.EndDate = null;
            this.orderDateEdit.Location = new System.Drawing.Point(245, 4);
            this.orderDateEdit.Margin = new System.Windows.Forms.Padding(0);
            this.orderDateEdit.Name = ResourceStrings.GetString2(163404);
            this.orderDateEdit.Size = new System.Drawing.Size(262, 74);
            this.orderDateEdit.StartDate = null;
            this.orderDateEdit.TabIndex = 40;
            // 
            // BillingGrid
            // 
            this.BillingGrid.CheckText = ResourceStrings.GetString2(162451);
            this.BillingGrid.IsChecked = false;
            this.BillingGrid.IgnoredOnSearch = true;
            this.BillingGrid.Location = new System.Drawing.Point(232, 7);
            this.BillingGrid.Margin = new System.Windows.Forms.Padding(0);
            this.BillingGrid.Name = ResourceStrings.GetString2(163024);
            this.BillingGrid.CheckPanelVisible = true;
            this.BillingGrid.ShowLoadingForm = true;
            this.BillingGrid.WarningVisible = true;
            this.BillingGrid.Size = new System.Drawing.Size(221, 119);
            this.BillingGrid.TabIndex = 850;
            this.BillingGrid.UseSelectable = false;
            // 
            // DateFilter
            // 
            this.DateFilter.CaptionText = ResourceStrings.GetString2(18281);
            this.DateFilter.SelectAll = false;
            this.DateFilter.IgnoredOnSearch = true;
            this.DateFilter.Location = new System.Drawing.Point(232, 130);
            this.DateFilter.Margin = new System.Windows.Forms.Padding(0);
            this.DateFilter.Name = ResourceStrings.GetString2(108953);
            this.DateFilter.ShowCheckPanel = true;
            this.DateFilter.ShowSelectColumn = true;
            this.DateFilter.ShowRequiredMark = true;
            this.DateFilter.Size = new System.Drawing.Size(221, 120);
            this.DateFilter.TabIndex = 843;
            this.DateFilter.ExcludeInactive = false;
            this.DateFilter.UseSelectable = false;
            // 
            // LocationFilter
            // 
            this.LocationFilter.CheckText = ResourceStrings.GetString2(18050);
            this.LocationFilter.IsChecked = false;
            this.LocationFilter.IgnoredOnSearch = true;
            this.LocationFilter.Location = new System.Drawing.Point(7, 254);
            this.LocationFilter.Margin = new System.Windows.Forms.Padding(0);
            this.LocationFilter.Name = ResourceStrings.GetString2(108988);
            this.LocationFilter.CheckPanelVisible = true;
            this.LocationFilter.ShowLoadingForm = true;
            this.LocationFilter.WarningVisible = true;
            this.LocationFilter.Size = new System.Drawing.Size(221, 120);
            this.LocationFilter.TabIndex = 846;
            this.LocationFilter.UseSelectable = false;
            // 
            // PhysicianSource
            // 
            this.PhysicianSource.CaptionText = ResourceStrings.GetString2(150042);
            this.PhysicianSource.SelectAll = false;
            this.PhysicianSource.IgnoredOnSearch = true;
            this.PhysicianSource.Location = new System.Drawing.Point(7, 130);
            this.PhysicianSource.Margin = new System.Windows.Forms.Padding(0);
            this.PhysicianSource.Name = ResourceStrings.GetString2(163059);
            this.PhysicianSource.ShowCheckPanel = true;
            this.PhysicianSource.ShowSelectColumn = true;
            this.PhysicianSource.ShowRequiredMark = true;
            this.PhysicianSource.Size = new System.Drawing.Size(221, 120);
            this.PhysicianSource.TabIndex = 844;
            this.PhysicianSource.ExcludeInactive = false;
            this.PhysicianSource.UseSelectable = false;
            // 
            // ClientSource
            // 
            this.ClientSource.CaptionText = ResourceStrings.GetString2(17756);
            this.ClientSource.SelectAll = false;
            this.ClientSource.IgnoredOnSearch = true;
            this.ClientSource.Location = new System.Drawing.Point(7, 7);
            this.ClientSource.Margin = new System.Windows.Forms.Padding(0);
            this.ClientSource.Name = ResourceStrings.GetString2(108914);
            this.ClientSource.ShowCheckPanel = true;
            this.ClientSource.ShowSelectColumn = true;
            this.ClientSource.ShowRequiredMark = true;
            this.ClientSource.Size = new System.Drawing.Size(221, 119);
            this.ClientSource.TabIndex = 845;
            this.ClientSource.ExcludeInactive = false;
            this.ClientSource.UseSelectable = false;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.PhysicianSource);
            this.layoutControl.Controls.Add(this.BillingGrid);
            this.layoutControl.Controls.Add(this.DateFilter);
            this.layoutControl.Controls.Add(this.ClientSource);
            this.layoutControl.Controls.Add(this.LocationFilter);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(516, 0);
            this.layoutControl.Name = ResourceStrings.GetString2(163104);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1270, 484, 650, 400);
            this.layoutControl.Root = this.layoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(460, 381);
            this.layoutControl.TabIndex = 851;
            this.layoutControl.Text = ResourceStrings.GetString2(163131);
            // 
            // layoutGroup
            // 
            this.layoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutGroup.GroupBordersVisible = false;
            this.layoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.searchItem,
            this.gridItem,
            this.filterItem,
            this.dateRangeItem,
            this.statusItem});
            this.layoutGroup.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.layoutGroup.Name = ResourceStrings.GetString2(163160);
            DevExpress.XtraLayout.ColumnDefinition columnDefinition3 = new DevExpress.XtraLayout.ColumnDefinition();
            columnDefinition3.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition3.Width = 50D;
            DevExpress.XtraLayout.ColumnDefinition columnDefinition4 = new DevExpress.XtraLayout.ColumnDefinition();
            columnDefinition4.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition4.Width = 50D;
            this.layoutGroup.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            columnDefinition3,
            columnDefinition4});
            DevExpress.XtraLayout.RowDefinition rowDefinition4 = new DevExpress.XtraLayout.RowDefinition();
            rowDefinition4.Height = 33.33333333333333;
            rowDefinition4.SizeType = System.Windows.Forms.SizeType.Percent;
            DevExpress.XtraLayout.RowDefinition rowDefinition5 = new DevExpress.XtraLayout.RowDefinition();
            rowDefinition5.Height = 33.33333333333333;
            rowDefinition5.SizeType = System.Windows.Forms.SizeType.Percent;
            DevExpress.XtraLayout.RowDefinition rowDefinition6 = new DevExpress.XtraLayout.RowDefinition();
            rowDefinition6.Height = 33.33333333333333;
            rowDefinition6.SizeType = System.Windows.Forms.SizeType.Percent;
            this.layoutGroup.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            rowDefinition4,
            rowDefinition5,
            rowDefinition6});
            this.layoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutGroup.Size = new System.Drawing.Size(460, 381);
            this.layoutGroup.TextVisible = false;
            // 
            // searchItem
            // 
            this.searchItem.Control = this.ClientSource;
            this.searchItem.Location = new System.Drawing.Point(0, 0);
            this.searchItem.Name = ResourceStrings.GetString2(163169);
            this.searchItem.Size = new System.Drawing.Size(225, 123);
            this.searchItem.TextSize = new System.Drawing.Size(0, 0);
            this.searchItem.TextVisible = false;
            // 
            // gridItem
            // 
            this.gridItem.Control = this.PhysicianSource;
            this.gridItem.Location = new System.Drawing.Point(0, 123);
            this.gridItem.Name = ResourceStrings.GetString2(163230);
            this.gridItem.OptionsTableLayoutItem.RowIndex = 1;
            this.gridItem.Size = new System.Drawing.Size(225, 124);
            this.gridItem.TextSize = new System.Drawing.Size(0, 0);
            this.gridItem.TextVisible = false;
            // 
            // filterItem
            // 
            this.filterItem.Control = this.DateFilter;
            this.filterItem.Location = new System.Drawing.Point(225, 123);
            this.filterItem.Name = ResourceStrings.GetString2(163257);
            this.filterItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.filterItem.OptionsTableLayoutItem.RowIndex = 1;
            this.filterItem.Size = new System.Drawing.Size(225, 124);
            this.filterItem.TextSize = new System.Drawing.Size(0, 0);
            this.filterItem.TextVisible = false;
            // 
            // dateRangeItem
            // 
            this.dateRangeItem.Control = this.LocationFilter;
            this.dateRangeItem.Location = new System.Drawing.Point(0, 247);
            this.dateRangeItem.Name = ResourceStrings.GetString2(163190);
            this.dateRangeItem.OptionsTableLayoutItem.RowIndex = 2;
            this.dateRangeItem.Size = new System.Drawing.Size(225, 124);
            this.dateRangeItem.TextSize = new System.Drawing.Size(0, 0);
            this.dateRangeItem.TextVisible = false;
            // 
            // statusItem
            // 
            this.statusItem.Control = this.BillingGrid;
            this.statusItem.Location = new System.Drawing.Point(225, 0);
            this.statusItem.Name = ResourceStrings.GetString2(163213);
            this.statusItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.statusItem.Size = new System.Drawing.Size(225, 123);
            this.statusItem.TextSize = new System.Drawing.Size(0, 0);
            this.statusItem.TextVisible = false;
            // 
            // notesFilter
            // 
            this.notesFilter.CaptionText = ResourceStrings.GetString2(18067);
            this.notesFilter.SelectAll = false;
            this.notesFilter.IgnoredOnSearch = true;
            this.notesFilter.Location = new System.Drawing.Point(287, 257);
            this.notesFilter.Margin = new System.Windows.Forms.Padding(0);
            this.notesFilter.Name = ResourceStrings.GetString2(332581);
            this.notesFilter.ShowCheckPanel = true;
            this.notesFilter.ShowSelectColumn = true;
            this.notesFilter.ShowRequiredMark = true;
            this.notesFilter.Size = new System.Drawing.Size(220, 120);
            this.notesFilter.TabIndex = 852;
            this.notesFilter.ExcludeInactive = false;
            this.notesFilter.UseSelectable = false;
            // 
            // billTypeSource
            // 
            this.billTypeSource.CaptionText = ResourceStrings.GetString2(17694);
            this.billTypeSource.SelectAll = false;
            this.billTypeSource.IgnoredOnSearch = true;
            this.billTypeSource.Location = new System.Drawing.Point(8, 257);
            this.billTypeSource.Margin = new System.Windows.Forms.Padding(0);
            this.billTypeSource.Name = ResourceStrings.GetString2(332618);
            this.billTypeSource.ShowCheckPanel = true;
            this.billTypeSource.ShowSelectColumn = true;
            this.billTypeSource.ShowRequiredMark = true;
            this.billTypeSource.Size = new System.Drawing.Size(225, 120);
            this.billTypeSource.TabIndex = 851;
            this.billTypeSource.ExcludeInactive = false;
            this.billTypeSource.UseSelectable = false;
            // 
            // filterPanel
            // 
            this.filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterPanel.Controls.Add(this.searchGroup);
            this.filterPanel.Controls.Add(this.resultsGroup);
            this.filterPanel.Controls.Add(this.labelDateRange);
            this.filterPanel.Controls.Add(this.resultFlagsBox);
            this.filterPanel.Controls.Add(this.notesFilter);
            this.filterPanel.Controls.Add(this.labelBillingType);
            this.filterPanel.Controls.Add(this.billTypeSource);
            this.filterPanel.Controls.Add(this.billingStatusCombo);
            this.filterPanel.Controls.Add(this.labelBillingStatus);
            this.filterPanel.Controls.Add(this.billingStatusBox);
            this.filterPanel.Controls.Add(this.labelTestType);
            this.filterPanel.Controls.Add(this.orderStatusBox);
            this.filterPanel.Controls.Add(this.providerLookup);
            this.filterPanel.Controls.Add(this.collectionDateEdit);
            this.filterPanel.Controls.Add(this.orderDateEdit);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.filterPanel.Location = new System.Drawing.Point(0, 0);
            this.filterPanel.Name = ResourceStrings.GetString2(163305);
            this.filterPanel.Size = new System.Drawing.Size(516, 381);
            this.filterPanel.TabIndex = 852;
            // 
            // searchGroup
            // 
            this.searchGroup.Controls.Add(this.billingTypeFirstCheck);
            this.searchGroup.Controls.Add(this.billingTypeSecondCheck);
            this.searchGroup.Controls.Add(this.billingTypeThirdCheck);
            this.searchGroup.Location = new System.Drawing.Point(7, 193);
            this.searchGroup.Name = ResourceStrings.GetString2(200436);
            this.searchGroup.Size = new System.Drawing.Size(226, 55);
            this.searchGroup.TabIndex = 58;
            this.searchGroup.Text = ResourceStrings.GetString2(151131);
            // 
            // billingTypeFirstCheck
            // 
            this.billingTypeFirstCheck.Location = new System.Drawing.Point(5, 27);
            this.billingTypeFirstCheck.Name = ResourceStrings.GetString2(258395);
            this.billingTypeFirstCheck.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.billingTypeFirstCheck.Properties.Appearance.Options.UseFont = true;
            this.billingTypeFirstCheck.Properties.Caption = ResourceStrings.GetString2(258426);
            this.billingTypeFirstCheck.Size = new System.Drawing.Size(81, 19);
            this.billingTypeFirstCheck.TabIndex = 53;
            // 
            // billingTypeSecondCheck
            // 
            this.billingTypeSecondCheck.Location = new System.Drawing.Point(86, 27);
            this.billingTypeSecondCheck.Name = ResourceStrings.GetString2(258445);
            this.billingTypeSecondCheck.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.billingTypeSecondCheck.Properties.Appearance.Options.UseFont = true;
            this.billingTypeSecondCheck.Properties.Caption = ResourceStrings.GetString2(147337);
            this.billingTypeSecondCheck.Size = new System.Drawing.Size(50, 19);
            this.billingTypeSecondCheck.TabIndex = 54;
            // 
            // billingTypeThirdCheck
            // 
            this.billingTypeThirdCheck.Location = new System.Drawing.Point(146, 27);
            this.billingTypeThirdCheck.Name = ResourceStrings.GetString2(258470);
            this.billingTypeThirdCheck.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.billingTypeThirdCheck.Properties.Appearance.Options.UseFont = true;
            this.billingTypeThirdCheck.Properties.Caption = ResourceStrings.GetString2(152077);
            this.billingTypeThirdCheck.Size = new System.Drawing.Size(75, 19);
            this.billingTypeThirdCheck.TabIndex = 55;
            // 
            // resultsGroup
            // 
            this.resultsGroup.Controls.Add(this.chargeCheck);
            this.resultsGroup.Controls.Add(this.filterToggle1);
            this.resultsGroup.Location = new System.Drawing.Point(7, 122);
            this.resultsGroup.Name = ResourceStrings.GetString2(186628);
            this.resultsGroup.Size = new System.Drawing.Size(226, 54);
            this.resultsGroup.TabIndex = 57;
            this.resultsGroup.Text = ResourceStrings.GetString2(276169);
            // 
            // chargeCheck
            // 
            this.chargeCheck.Location = new System.Drawing.Point(5, 28);
            this.chargeCheck.Name = ResourceStrings.GetString2(276184);
            this.chargeCheck.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.chargeCheck.Properties.Appearance.Options.UseFont = true;
            this.chargeCheck.Properties.Caption = ResourceStrings.GetString2(147189);
            this.chargeCheck.Size = new System.Drawing.Size(81, 19);
            this.chargeCheck.TabIndex = 51;
            // 
            // filterToggle1
            // 
            this.filterToggle1.Location = new System.Drawing.Point(103, 28);
            this.filterToggle1.Name = ResourceStrings.GetString2(147214);
            this.filterToggle1.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.filterToggle1.Properties.Appearance.Options.UseFont = true;
            this.filterToggle1.Properties.Caption = ResourceStrings.GetString2(147247);
            this.filterToggle1.Size = new System.Drawing.Size(88, 19);
            this.filterToggle1.TabIndex = 52;
            // 
            // labelDateRange
            // 
            this.labelDateRange.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.labelDateRange.Appearance.Options.UseFont = true;
            this.labelDateRange.Location = new System.Drawing.Point(7, 92);
            this.labelDateRange.Name = ResourceStrings.GetString2(187967);
            this.labelDateRange.Size = new System.Drawing.Size(26, 14);
            this.labelDateRange.TabIndex = 56;
            this.labelDateRange.Text = ResourceStrings.GetString2(219538);
            // 
            // resultFlagsBox
            // 
            this.resultFlagsBox.Location = new System.Drawing.Point(86, 86);
            this.resultFlagsBox.Name = ResourceStrings.GetString2(276121);
            this.resultFlagsBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.resultFlagsBox.Size = new System.Drawing.Size(147, 20);
            this.resultFlagsBox.TabIndex = 49;
            // 
            // labelBillingType
            // 
            this.labelBillingType.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.labelBillingType.Appearance.Options.UseFont = true;
            this.labelBillingType.Location = new System.Drawing.Point(7, 62);
            this.labelBillingType.Name = ResourceStrings.GetString2(159249);
            this.labelBillingType.Size = new System.Drawing.Size(57, 14);
            this.labelBillingType.TabIndex = 48;
            this.labelBillingType.Text = ResourceStrings.GetString2(172760);
            // 
            // billingStatusCombo
            // 
            this.billingStatusCombo.Location = new System.Drawing.Point(86, 60);
            this.billingStatusCombo.Name = ResourceStrings.GetString2(258372);
            this.billingStatusCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.billingStatusCombo.Size = new System.Drawing.Size(147, 20);
            this.billingStatusCombo.TabIndex = 47;
            // 
            // labelBillingStatus
            // 
            this.labelBillingStatus.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.labelBillingStatus.Appearance.Options.UseFont = true;
            this.labelBillingStatus.Location = new System.Drawing.Point(7, 36);
            this.labelBillingStatus.Name = ResourceStrings.GetString2(160634);
            this.labelBillingStatus.Size = new System.Drawing.Size(68, 14);
            this.labelBillingStatus.TabIndex = 46;
            this.labelBillingStatus.Text = ResourceStrings.GetString2(171959);
            // 
            // billingStatusBox
            // 
            this.billingStatusBox.Location = new System.Drawing.Point(86, 34);
            this.billingStatusBox.Name = ResourceStrings.GetString2(276136);
            this.billingStatusBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.billingStatusBox.Size = new System.Drawing.Size(147, 20);
            this.billingStatusBox.TabIndex = 45;
            // 
            // labelTestType
            // 
            this.labelTestType.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.labelTestType.Appearance.Options.UseFont = true;
            this.labelTestType.Location = new System.Drawing.Point(7, 10);
            this.labelTestType.Name = ResourceStrings.GetString2(160096);
            this.labelTestType.Size = new System.Drawing.Size(35, 14);
            this.labelTestType.TabIndex = 44;
            this.labelTestType.Text = ResourceStrings.GetString2(13842);
            // 
            // orderStatusBox
            // 
            this.orderStatusBox.Location = new System.Drawing.Point(86, 8);
            this.orderStatusBox.Name = ResourceStrings.GetString2(258592);
            this.orderStatusBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.orderStatusBox.Size = new System.Drawing.Size(147, 20);
            this.orderStatusBox.TabIndex = 43;
            // 
            // providerLookup
            // 
            this.providerLookup.LabelWidth = 65;
            this.providerLookup.EndDate = null;
            this.providerLookup.Location = new System.Drawing.Point(245, 174);
            this.providerLookup.Margin = new System.Windows.Forms.Padding(0);
            this.providerLookup.Name = ResourceStrings.GetString2(163330);
            this.providerLookup.Size = new System.Drawing.Size(262, 74);
            this.providerLookup.StartDate = null;
            this.providerLookup.TabIndex = 42;
            // 
            // collectionDateEdit
            // 
            this.collectionDateEdit.LabelWidth = 65;
            this.collectionDateEdit.EndDate = null;
            this.collectionDateEdit.Location = new System.Drawing.Point(245, 89);
            this.collectionDateEdit.Margin = new System.Windows.Forms.Padding(0);
            this.collectionDateEdit.Name = ResourceStrings.GetString2(163365);
            this.collectionDateEdit.Size = new System.Drawing.Size(262, 74);
            this.collectionDateEdit.StartDate = null;
            this.collectionDateEdit.TabIndex = 41;
            // 
            // BillingOrderExporter
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1065, 382);
            this.MaximumSize = new System.Drawing.Size(1099, 3000);
            this.MinimumSize = new System.Drawing.Size(1099, 444);
            this.Name = ResourceStrings.GetString2(356640);
            this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = ResourceStrings.GetString2(276517);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownSetToday);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchGroup)).EndInit();
            this.searchGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.billingTypeFirstCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingTypeSecondCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingTypeThirdCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGroup)).EndInit();
            this.resultsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chargeCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterToggle1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultFlagsBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingStatusCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingStatusBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderStatusBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
