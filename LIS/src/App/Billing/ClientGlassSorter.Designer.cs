namespace App.Billing {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;

    partial class ClientGlassSorter {
        private DevExpress.XtraLayout.LayoutControlItem clientGridLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem editAdditionalFeeLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem hiddenLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem lotFilterLayoutItem;

        #region Windowsフォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition2 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition3 = new DevExpress.XtraLayout.RowDefinition();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.filterLabel = new DevExpress.XtraEditors.LabelControl();
            this.reportTypeComboBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.filterGroup = new DevExpress.XtraEditors.GroupControl();
            this.firstBillingCheck = new DevExpress.XtraEditors.CheckEdit();
            this.myRequisitionsCheck = new DevExpress.XtraEditors.CheckEdit();
            this.overdueCheck = new DevExpress.XtraEditors.CheckEdit();
            this.searchLabel = new DevExpress.XtraEditors.LabelControl();
            this.commentsLabel = new DevExpress.XtraEditors.LabelControl();
            this.codeFromEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.codeToEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.checkEligibilityItem = new App.Billing.RelationSelector();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.instrumentsComboBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.addAdditionalFeeItem = new App.Billing.RelationSelector();
            this.testTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.priorityEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.priorityLabel = new DevExpress.XtraEditors.LabelControl();
            this.priorityComboBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.collectionDateEdit = new App.Billing.DateRangeSelector();
            this.dateRangeEnd = new App.Billing.DateRangeSelector();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.aoeItem = new App.Billing.RelationSelector();
            this.dateFilter = new App.Billing.RelationSelector();
            this.addTravelFeeItem = new App.Billing.RelationSelector();
            this.editAdditionalFeeItem = new App.Billing.RelationSelector();
            this.lotFilter = new App.Billing.RelationSelector();
            this.clientGrid = new App.Billing.RelationSelector();
            this.hiddenLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.clientGridLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lotFilterLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.editAdditionalFeeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.statusItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.testTypeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.priorityItem = new DevExpress.XtraLayout.LayoutControlItem();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterGroup)).BeginInit();
            this.filterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firstBillingCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myRequisitionsCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overdueCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeFromEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeToEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentsComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hiddenLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientGridLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lotFilterLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editAdditionalFeeLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testTypeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityItem)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.layoutControl);
            this.topPanel.Controls.Add(this.panelControl);
            this.topPanel.Location = new System.Drawing.Point(0, 2);
            this.topPanel.Size = new System.Drawing.Size(1130, 396);
            this.topPanel.Tag = ResourceStrings.GetString2(11963);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.panelControl, 0);
            this.topPanel.Controls.SetChildIndex(this.layoutControl, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 398);
            this.gridPanel.Size = new System.Drawing.Size(1130, 1);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1041, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 396);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 225);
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
            this.reportGrid.ShowGroupPanel = true;
            this.reportGrid.ShowFilterRow = true;
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1130, 0);
            this.reportGrid.Tag = ResourceStrings.GetString2(11963);
            this.reportGrid.ShowFooter = true;
            // 
            // headerPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1130, 2);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "csv";
            this.openFileDialog.Title = "インポートするファイルを指定してください。";
            // 
            // panelControl
            // 
            this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl.Controls.Add(this.filterLabel);
            this.panelControl.Controls.Add(this.reportTypeComboBox);
            this.panelControl.Controls.Add(this.filterGroup);
            this.panelControl.Controls.Add(this.searchLabel);
            this.panelControl.Controls.Add(this.commentsLabel);
            this.panelControl.Controls.Add(this.codeFromEdit);
            this.panelControl.Controls.Add(this.codeToEdit);
            this.panelControl.Controls.Add(this.checkEligibilityItem);
            this.panelControl.Controls.Add(this.statusLabel);
            this.panelControl.Controls.Add(this.instrumentsComboBox);
            this.panelControl.Controls.Add(this.addAdditionalFeeItem);
            this.panelControl.Controls.Add(this.testTypeLabel);
            this.panelControl.Controls.Add(this.priorityEdit);
            this.panelControl.Controls.Add(this.priorityLabel);
            this.panelControl.Controls.Add(this.priorityComboBox);
            this.panelControl.Controls.Add(this.collectionDateEdit);
            this.panelControl.Controls.Add(this.dateRangeEnd);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Name = ResourceStrings.GetString2(163305);
            this.panelControl.Size = new System.Drawing.Size(549, 396);
            this.panelControl.TabIndex = 0;
            // 
            // filterLabel
            // 
            this.filterLabel.Appearance.Font = new System.Drawing.Font("Meiryo UI", 9.25F);
            this.filterLabel.Appearance.Options.UseFont = true;
            this.filterLabel.Location = new System.Drawing.Point(25, 164);
            this.filterLabel.Name = ResourceStrings.GetString2(159249);
            this.filterLabel.Size = new System.Drawing.Size(57, 14);
            this.filterLabel.TabIndex = 849;
            this.filterLabel.Text = ResourceStrings.GetString2(172760);
            // 
            // reportTypeComboBox
            // 
            this.reportTypeComboBox.Location = new System.Drawing.Point(103, 162);
            this.reportTypeComboBox.Name = ResourceStrings.GetString2(258372);
            this.reportTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reportTypeComboBox.Size = new System.Drawing.Size(147, 20);
            this.reportTypeComboBox.TabIndex = 5;
            // 
            // filterGroup
            // 
            this.filterGroup.Controls.Add(this.firstBillingCheck);
            this.filterGroup.Controls.Add(this.myRequisitionsCheck);
            this.filterGroup.Controls.Add(this.overdueCheck);
            this.filterGroup.Location = new System.Drawing.Point(25, 188);
            this.filterGroup.Name = ResourceStrings.GetString2(200436);
            this.filterGroup.Size = new System.Drawing.Size(226, 55);
            this.filterGroup.TabIndex = 6;
            this.filterGroup.Text = ResourceStrings.GetString2(151131);
            // 
            // firstBillingCheck
            // 
            this.firstBillingCheck.Location = new System.Drawing.Point(5, 27);
            this.firstBillingCheck.Name = ResourceStrings.GetString2(258395);
            this.firstBillingCheck.Properties.Appearance.Font = new System.Drawing.Font("Meiryo UI", 9.25F);
            this.firstBillingCheck.Properties.Appearance.Options.UseFont = true;
            this.firstBillingCheck.Properties.Caption = ResourceStrings.GetString2(258426);
            this.firstBillingCheck.Size = new System.Drawing.Size(81, 19);
            this.firstBillingCheck.TabIndex = 53;
            // 
            // myRequisitionsCheck
            // 
            this.myRequisitionsCheck.Location = new System.Drawing.Point(86, 27);
            this.myRequisitionsCheck.Name = ResourceStrings.GetString2(258445);
            this.myRequisitionsCheck.Properties.Appearance.Font = new System.Drawing.Font("Meiryo UI", 9.25F);
            this.myRequisitionsCheck.Properties.Appearance.Options.UseFont = true;
            this.myRequisitionsCheck.Properties.Caption = ResourceStrings.GetString2(147337);
            this.myRequisitionsCheck.Size = new System.Drawing.Size(50, 19);
            this.myRequisitionsCheck.TabIndex = 54;
            // 
            // overdueCheck
            // 
            this.overdueCheck.Location = new System.Drawing.Point(146, 27);
            this.overdueCheck.Name = ResourceStrings.GetString2(258470);
            this.overdueCheck.Properties.Appearance.Font = new System.Drawing.Font("Meiryo UI", 9.25F);
            this.overdueCheck.Properties.Appearance.Options.UseFont = true;
            this.overdueCheck.Properties.Caption = ResourceStrings.GetString2(152077);
            this.overdueCheck.Size = new System.Drawing.Size(75, 19);
            this.overdueCheck.TabIndex = 55;
            // 
            // searchLabel
            // 
            this.searchLabel.Appearance.Font = new System.Drawing.Font("Meiryo UI", 9.25F);
            this.searchLabel.Appearance.Options.UseFont = true;
            this.searchLabel.Location = new System.Drawing.Point(25, 44);
            this.searchLabel.Name = ResourceStrings.GetString2(193332);
            this.searchLabel.Size = new System.Drawing.Size(15, 14);
            this.searchLabel.TabIndex = 68;
            this.searchLabel.Text = ResourceStrings.GetString2(153334);
            // 
            // commentsLabel
            // 
            this.commentsLabel.Appearance.Font = new System.Drawing.Font("Meiryo UI", 9.25F);
            this.commentsLabel.Appearance.Options.UseFont = true;
            this.commentsLabel.Location = new System.Drawing.Point(25, 14);
            this.commentsLabel.Name = ResourceStrings.GetString2(187994);
            this.commentsLabel.Size = new System.Drawing.Size(27, 14);
            this.commentsLabel.TabIndex = 67;
            this.commentsLabel.Text = ResourceStrings.GetString2(153370);
            // 
            // codeFromEdit
            // 
            this.codeFromEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.codeFromEdit.Location = new System.Drawing.Point(103, 42);
            this.codeFromEdit.Name = ResourceStrings.GetString2(258497);
            this.codeFromEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codeFromEdit.SaveLiteral = true;
            this.codeFromEdit.Size = new System.Drawing.Size(147, 20);
            this.codeFromEdit.TabIndex = 1;
            // 
            // codeToEdit
            // 
            this.codeToEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.codeToEdit.Location = new System.Drawing.Point(103, 12);
            this.codeToEdit.Name = ResourceStrings.GetString2(258528);
            this.codeToEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codeToEdit.SaveLiteral = true;
            this.codeToEdit.Size = new System.Drawing.Size(147, 20);
            this.codeToEdit.TabIndex = 0;
            // 
            // checkEligibilityItem
            // 
            this.checkEligibilityItem.CheckText = ResourceStrings.GetString2(18050);
            this.checkEligibilityItem.IsChecked = false;
            this.checkEligibilityItem.IgnoredOnSearch = true;
            this.checkEligibilityItem.Location = new System.Drawing.Point(25, 263);
            this.checkEligibilityItem.Margin = new System.Windows.Forms.Padding(0);
            this.checkEligibilityItem.Name = ResourceStrings.GetString2(108988);
            this.checkEligibilityItem.CheckPanelVisible = true;
            this.checkEligibilityItem.ShowLoadingForm = true;
            this.checkEligibilityItem.WarningVisible = true;
            this.checkEligibilityItem.Size = new System.Drawing.Size(225, 125);
            this.checkEligibilityItem.TabIndex = 7;
            this.checkEligibilityItem.UseSelectable = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Appearance.Font = new System.Drawing.Font("Meiryo UI", 9.25F);
            this.statusLabel.Appearance.Options.UseFont = true;
            this.statusLabel.Location = new System.Drawing.Point(25, 134);
            this.statusLabel.Name = ResourceStrings.GetString2(187967);
            this.statusLabel.Size = new System.Drawing.Size(66, 14);
            this.statusLabel.TabIndex = 64;
            this.statusLabel.Text = ResourceStrings.GetString2(17962);
            // 
            // instrumentsComboBox
            // 
            this.instrumentsComboBox.Location = new System.Drawing.Point(103, 132);
            this.instrumentsComboBox.Name = ResourceStrings.GetString2(258563);
            this.instrumentsComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.instrumentsComboBox.Size = new System.Drawing.Size(147, 20);
            this.instrumentsComboBox.TabIndex = 4;
            // 
            // addAdditionalFeeItem
            // 
            this.addAdditionalFeeItem.CheckText = ResourceStrings.GetString2(150042);
            this.addAdditionalFeeItem.IsChecked = false;
            this.addAdditionalFeeItem.IgnoredOnSearch = true;
            this.addAdditionalFeeItem.Location = new System.Drawing.Point(290, 263);
            this.addAdditionalFeeItem.Margin = new System.Windows.Forms.Padding(0);
            this.addAdditionalFeeItem.Name = ResourceStrings.GetString2(163059);
            this.addAdditionalFeeItem.CheckPanelVisible = true;
            this.addAdditionalFeeItem.ShowLoadingForm = true;
            this.addAdditionalFeeItem.WarningVisible = true;
            this.addAdditionalFeeItem.Size = new System.Drawing.Size(244, 125);
            this.addAdditionalFeeItem.TabIndex = 11;
            this.addAdditionalFeeItem.UseSelectable = false;
            // 
            // testTypeLabel
            // 
            this.testTypeLabel.Appearance.Font = new System.Drawing.Font("Meiryo UI", 9.25F);
            this.testTypeLabel.Appearance.Options.UseFont = true;
            this.testTypeLabel.Location = new System.Drawing.Point(25, 74);
            this.testTypeLabel.Name = ResourceStrings.GetString2(160634);
            this.testTypeLabel.Size = new System.Drawing.Size(37, 14);
            this.testTypeLabel.TabIndex = 60;
            this.testTypeLabel.Text = ResourceStrings.GetString2(146692);
            // 
            // priorityEdit
            // 
            this.priorityEdit.Location = new System.Drawing.Point(103, 72);
            this.priorityEdit.Name = ResourceStrings.GetString2(163454);
            this.priorityEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.priorityEdit.Size = new System.Drawing.Size(147, 20);
            this.priorityEdit.TabIndex = 2;
            // 
            // priorityLabel
            // 
            this.priorityLabel.Appearance.Font = new System.Drawing.Font("Meiryo UI", 9.25F);
            this.priorityLabel.Appearance.Options.UseFont = true;
            this.priorityLabel.Location = new System.Drawing.Point(25, 104);
            this.priorityLabel.Name = ResourceStrings.GetString2(161377);
            this.priorityLabel.Size = new System.Drawing.Size(35, 14);
            this.priorityLabel.TabIndex = 58;
            this.priorityLabel.Text = ResourceStrings.GetString2(13842);
            // 
            // priorityComboBox
            // 
            this.priorityComboBox.Location = new System.Drawing.Point(103, 102);
            this.priorityComboBox.Name = ResourceStrings.GetString2(258592);
            this.priorityComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.priorityComboBox.Size = new System.Drawing.Size(147, 20);
            this.priorityComboBox.TabIndex = 3;
            // 
            // collectionDateEdit
            // 
            this.collectionDateEdit.LabelWidth = 65;
            this.collectionDateEdit.EndDate = null;
            this.collectionDateEdit.Location = new System.Drawing.Point(272, 4);
            this.collectionDateEdit.Margin = new System.Windows.Forms.Padding(0);
            this.collectionDateEdit.Name = ResourceStrings.GetString2(163365);
            this.collectionDateEdit.Size = new System.Drawing.Size(262, 74);
            this.collectionDateEdit.StartDate = null;
            this.collectionDateEdit.TabIndex = 8;
            // 
            // dateRangeEnd
            // 
            this.dateRangeEnd.LabelWidth = 65;
            this.dateRangeEnd.EndDate = null;
            this.dateRangeEnd.Location = new System.Drawing.Point(272, 87);
            this.dateRangeEnd.Margin = new System.Windows.Forms.Padding(0);
            this.dateRangeEnd.Name = ResourceStrings.GetString2(258611);
            this.dateRangeEnd.Size = new System.Drawing.Size(262, 74);
            this.dateRangeEnd.StartDate = null;
            this.dateRangeEnd.TabIndex = 9;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.aoeItem);
            this.layoutControl.Controls.Add(this.dateFilter);
            this.layoutControl.Controls.Add(this.addTravelFeeItem);
            this.layoutControl.Controls.Add(this.editAdditionalFeeItem);
            this.layoutControl.Controls.Add(this.lotFilter);
            this.layoutControl.Controls.Add(this.clientGrid);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.hiddenLayoutItem});
            this.layoutControl.Location = new System.Drawing.Point(549, 0);
            this.layoutControl.Name = ResourceStrings.GetString2(163104);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1270, 484, 650, 400);
            this.layoutControl.Root = this.layoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(492, 396);
            this.layoutControl.TabIndex = 853;
            this.layoutControl.Text = "layoutControl1";
            // 
            // aoeItem
            // 
            this.aoeItem.CheckText = ResourceStrings.GetString2(17924);
            this.aoeItem.IsChecked = false;
            this.aoeItem.Enabled = false;
            this.aoeItem.IgnoredOnSearch = true;
            this.aoeItem.Location = new System.Drawing.Point(7, 264);
            this.aoeItem.Margin = new System.Windows.Forms.Padding(0);
            this.aoeItem.Name = ResourceStrings.GetString2(258644);
            this.aoeItem.CheckPanelVisible = true;
            this.aoeItem.ShowLoadingForm = true;
            this.aoeItem.WarningVisible = true;
            this.aoeItem.Size = new System.Drawing.Size(237, 125);
            this.aoeItem.TabIndex = 850;
            this.aoeItem.UseSelectable = false;
            // 
            // dateFilter
            // 
            this.dateFilter.CheckText = ResourceStrings.GetString2(18281);
            this.dateFilter.IsChecked = false;
            this.dateFilter.Enabled = false;
            this.dateFilter.IgnoredOnSearch = true;
            this.dateFilter.Location = new System.Drawing.Point(248, 135);
            this.dateFilter.Margin = new System.Windows.Forms.Padding(0);
            this.dateFilter.Name = ResourceStrings.GetString2(108953);
            this.dateFilter.CheckPanelVisible = true;
            this.dateFilter.ShowLoadingForm = true;
            this.dateFilter.WarningVisible = true;
            this.dateFilter.Size = new System.Drawing.Size(237, 125);
            this.dateFilter.TabIndex = 844;
            this.dateFilter.UseSelectable = false;
            // 
            // addTravelFeeItem
            // 
            this.addTravelFeeItem.CheckText = ResourceStrings.GetString2(175095);
            this.addTravelFeeItem.IsChecked = false;
            this.addTravelFeeItem.Enabled = false;
            this.addTravelFeeItem.IgnoredOnSearch = true;
            this.addTravelFeeItem.Location = new System.Drawing.Point(248, 264);
            this.addTravelFeeItem.Margin = new System.Windows.Forms.Padding(0);
            this.addTravelFeeItem.Name = ResourceStrings.GetString2(258687);
            this.addTravelFeeItem.CheckPanelVisible = true;
            this.addTravelFeeItem.ShowLoadingForm = true;
            this.addTravelFeeItem.WarningVisible = true;
            this.addTravelFeeItem.Size = new System.Drawing.Size(237, 125);
            this.addTravelFeeItem.TabIndex = 854;
            this.addTravelFeeItem.UseSelectable = false;
            // 
            // editAdditionalFeeItem
            // 
            this.editAdditionalFeeItem.CheckText = ResourceStrings.GetString2(18350);
            this.editAdditionalFeeItem.IsChecked = false;
            this.editAdditionalFeeItem.Enabled = false;
            this.editAdditionalFeeItem.IgnoredOnSearch = true;
            this.editAdditionalFeeItem.Location = new System.Drawing.Point(7, 135);
            this.editAdditionalFeeItem.Margin = new System.Windows.Forms.Padding(0);
            this.editAdditionalFeeItem.Name = ResourceStrings.GetString2(258734);
            this.editAdditionalFeeItem.CheckPanelVisible = true;
            this.editAdditionalFeeItem.ShowLoadingForm = true;
            this.editAdditionalFeeItem.WarningVisible = true;
            this.editAdditionalFeeItem.Size = new System.Drawing.Size(237, 125);
            this.editAdditionalFeeItem.TabIndex = 849;
            this.editAdditionalFeeItem.UseSelectable = false;
            // 
            // lotFilter
            // 
            this.lotFilter.CheckText = ResourceStrings.GetString2(162451);
            this.lotFilter.IsChecked = false;
            this.lotFilter.IgnoredOnSearch = true;
            this.lotFilter.Location = new System.Drawing.Point(248, 7);
            this.lotFilter.Margin = new System.Windows.Forms.Padding(0);
            this.lotFilter.Name = ResourceStrings.GetString2(163024);
            this.lotFilter.CheckPanelVisible = true;
            this.lotFilter.ShowLoadingForm = true;
            this.lotFilter.WarningVisible = true;
            this.lotFilter.Size = new System.Drawing.Size(237, 124);
            this.lotFilter.TabIndex = 851;
            this.lotFilter.UseSelectable = false;
            // 
            // clientGrid
            // 
            this.clientGrid.CheckText = ResourceStrings.GetString2(17756);
            this.clientGrid.IsChecked = false;
            this.clientGrid.IgnoredOnSearch = true;
            this.clientGrid.Location = new System.Drawing.Point(7, 7);
            this.clientGrid.Margin = new System.Windows.Forms.Padding(0);
            this.clientGrid.Name = ResourceStrings.GetString2(108914);
            this.clientGrid.CheckPanelVisible = true;
            this.clientGrid.ShowLoadingForm = true;
            this.clientGrid.WarningVisible = true;
            this.clientGrid.Size = new System.Drawing.Size(237, 124);
            this.clientGrid.TabIndex = 846;
            this.clientGrid.UseSelectable = false;
            // 
            // hiddenLayoutItem
            // 
            this.hiddenLayoutItem.Location = new System.Drawing.Point(0, 257);
            this.hiddenLayoutItem.Name = ResourceStrings.GetString2(163190);
            this.hiddenLayoutItem.OptionsTableLayoutItem.RowIndex = 2;
            this.hiddenLayoutItem.Size = new System.Drawing.Size(341, 129);
            this.hiddenLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.hiddenLayoutItem.TextVisible = false;
            // 
            // layoutGroup
            // 
            this.layoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutGroup.GroupBordersVisible = false;
            this.layoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.clientGridLayoutItem,
            this.lotFilterLayoutItem,
            this.editAdditionalFeeLayoutItem,
            this.statusItem,
            this.testTypeItem,
            this.priorityItem});
            this.layoutGroup.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.layoutGroup.Name = "Root";
            columnDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition1.Width = 50D;
            columnDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition2.Width = 50D;
            this.layoutGroup.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            columnDefinition1,
            columnDefinition2});
            rowDefinition1.Height = 33.333333333333329D;
            rowDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            rowDefinition2.Height = 33.333333333333329D;
            rowDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
            rowDefinition3.Height = 33.333333333333329D;
            rowDefinition3.SizeType = System.Windows.Forms.SizeType.Percent;
            this.layoutGroup.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            rowDefinition1,
            rowDefinition2,
            rowDefinition3});
            this.layoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutGroup.Size = new System.Drawing.Size(492, 396);
            this.layoutGroup.TextVisible = false;
            // 
            // clientGridLayoutItem
            // 
            this.clientGridLayoutItem.Control = this.clientGrid;
            this.clientGridLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.clientGridLayoutItem.Name = ResourceStrings.GetString2(258779);
            this.clientGridLayoutItem.Size = new System.Drawing.Size(241, 128);
            this.clientGridLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.clientGridLayoutItem.TextVisible = false;
            // 
            // lotFilterLayoutItem
            // 
            this.lotFilterLayoutItem.Control = this.lotFilter;
            this.lotFilterLayoutItem.Location = new System.Drawing.Point(241, 0);
            this.lotFilterLayoutItem.Name = ResourceStrings.GetString2(258816);
            this.lotFilterLayoutItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.lotFilterLayoutItem.Size = new System.Drawing.Size(241, 128);
            this.lotFilterLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.lotFilterLayoutItem.TextVisible = false;
            // 
            // editAdditionalFeeLayoutItem
            // 
            this.editAdditionalFeeLayoutItem.Control = this.editAdditionalFeeItem;
            this.editAdditionalFeeLayoutItem.Location = new System.Drawing.Point(0, 128);
            this.editAdditionalFeeLayoutItem.Name = ResourceStrings.GetString2(258853);
            this.editAdditionalFeeLayoutItem.OptionsTableLayoutItem.RowIndex = 1;
            this.editAdditionalFeeLayoutItem.Size = new System.Drawing.Size(241, 129);
            this.editAdditionalFeeLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.editAdditionalFeeLayoutItem.TextVisible = false;
            // 
            // statusItem
            // 
            this.statusItem.Control = this.aoeItem;
            this.statusItem.Location = new System.Drawing.Point(0, 257);
            this.statusItem.Name = ResourceStrings.GetString2(258890);
            this.statusItem.OptionsTableLayoutItem.RowIndex = 2;
            this.statusItem.Size = new System.Drawing.Size(241, 129);
            this.statusItem.TextSize = new System.Drawing.Size(0, 0);
            this.statusItem.TextVisible = false;
            // 
            // testTypeItem
            // 
            this.testTypeItem.Control = this.addTravelFeeItem;
            this.testTypeItem.Location = new System.Drawing.Point(241, 257);
            this.testTypeItem.Name = ResourceStrings.GetString2(258927);
            this.testTypeItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.testTypeItem.OptionsTableLayoutItem.RowIndex = 2;
            this.testTypeItem.Size = new System.Drawing.Size(241, 129);
            this.testTypeItem.TextSize = new System.Drawing.Size(0, 0);
            this.testTypeItem.TextVisible = false;
            // 
            // priorityItem
            // 
            this.priorityItem.Control = this.dateFilter;
            this.priorityItem.Location = new System.Drawing.Point(241, 128);
            this.priorityItem.Name = ResourceStrings.GetString2(258964);
            this.priorityItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.priorityItem.OptionsTableLayoutItem.RowIndex = 1;
            this.priorityItem.Size = new System.Drawing.Size(241, 129);
            this.priorityItem.TextSize = new System.Drawing.Size(0, 0);
            this.priorityItem.TextVisible = false;
            // 
            // ClientGlassSorter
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
            this.ClientSize = new System.Drawing.Size(1130, 399);
            this.MaximumSize = new System.Drawing.Size(1164, 3000);
            this.MinimumSize = new System.Drawing.Size(1164, 461);
            this.Name = ResourceStrings.GetString2(259001);
            this.Text = ResourceStrings.GetString2(113184);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetTodayDateRange);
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
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterGroup)).EndInit();
            this.filterGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.firstBillingCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myRequisitionsCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overdueCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeFromEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeToEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentsComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hiddenLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientGridLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lotFilterLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editAdditionalFeeLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testTypeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityItem)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
