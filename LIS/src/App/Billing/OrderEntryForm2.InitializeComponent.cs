/*
 * Builds the form's filter screen: a left-docked panel of editors and date ranges, beside a layout
 * control that places six selector grids in an equal two-column, three-row table.
 */
namespace App.Billing
{
    using LIS.Express;
    using LIS.Express.Controls.AdvancedTextEdit.Enum;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal partial class OrderEntryForm2 : GridForm
    {
        private DevExpress.XtraLayout.LayoutControlItem clientGridItem;
        private DevExpress.XtraLayout.LayoutControlItem employeeGridItem;
        private DevExpress.XtraLayout.LayoutControlItem secondaryEmployeeGridItem;
        private DevExpress.XtraLayout.LayoutControlItem testGridItem;
        private DevExpress.XtraLayout.LayoutControlItem unitGridItem;
        private DevExpress.XtraLayout.LayoutControlItem worksheetGridItem;
        /// <summary>
        /// Initialization and layout are suspended before any properties are set and resumed at the
        /// end, so layout runs once, with every value already in place.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition2 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition3 = new DevExpress.XtraLayout.RowDefinition();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.flagCheckThree = new DevExpress.XtraEditors.CheckEdit();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.orderFlagComboBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.AddressLabel = new DevExpress.XtraEditors.LabelControl();
            this.billingStatusEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.billingGroup = new DevExpress.XtraEditors.GroupControl();
            this.flagCheckOne = new DevExpress.XtraEditors.CheckEdit();
            this.flagCheckTwo = new DevExpress.XtraEditors.CheckEdit();
            this.MobileLabel = new DevExpress.XtraEditors.LabelControl();
            this.channelCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.statusGroup = new DevExpress.XtraEditors.GroupControl();
            this.billingNoneCheck = new DevExpress.XtraEditors.CheckEdit();
            this.billingPrepaidCheck = new DevExpress.XtraEditors.CheckEdit();
            this.billingCreditCheck = new DevExpress.XtraEditors.CheckEdit();
            this.AgeLabel = new DevExpress.XtraEditors.LabelControl();
            this.BirthDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.codeFromBox = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.codeToBox = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.PatientGrid = new RelationSelector();
            this.GenderLabel = new DevExpress.XtraEditors.LabelControl();
            this.instrumentComboBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.PhysicianGrid = new RelationSelector();
            this.SeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.customerCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.PhoneLabel = new DevExpress.XtraEditors.LabelControl();
            this.carrierCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.dueDateRange = new DateRangeSelector();
            this.dateRangeFilter = new DateRangeSelector();
            this.collectionDateControl = new DateRangeSelector();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.EmployeeGrid = new RelationSelector();
            this.TestGrid = new RelationSelector();
            this.SecondaryEmployeeGrid = new RelationSelector();
            this.WorksheetGrid = new RelationSelector();
            this.UnitGrid = new RelationSelector();
            this.ClientGrid = new RelationSelector();
            this.mainLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.mainLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.clientGridItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.unitGridItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.worksheetGridItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.employeeGridItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.secondaryEmployeeGridItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.testGridItem = new DevExpress.XtraLayout.LayoutControlItem();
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
            ((System.ComponentModel.ISupportInitialize)(this.flagCheckThree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderFlagComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingStatusEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingGroup)).BeginInit();
            this.billingGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flagCheckOne.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagCheckTwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusGroup)).BeginInit();
            this.statusGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.billingNoneCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingPrepaidCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingCreditCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeFromBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeToBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.carrierCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientGridItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitGridItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.worksheetGridItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeGridItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryEmployeeGridItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testGridItem)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.layoutControl);
            this.topPanel.Controls.Add(this.panelControl);
            this.topPanel.Location = new System.Drawing.Point(0, 2);
            this.topPanel.Size = new System.Drawing.Size(1168, 457);
            this.topPanel.Tag = ResourceStrings.GetString2(11963);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.panelControl, 0);
            this.topPanel.Controls.SetChildIndex(this.layoutControl, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 459);
            this.gridPanel.Size = new System.Drawing.Size(1168, 0);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1079, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 457);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 286);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Size = new System.Drawing.Size(73, 0);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.reportGrid.MultiSelect = true;
            this.reportGrid.ShowRowIndicator = true;
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1168, 0);
            this.reportGrid.Tag = ResourceStrings.GetString2(11963);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1168, 2);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = ResourceStrings.GetString2(162954);
            this.openFileDialog.Title = ResourceStrings.GetString2(162961);
            // 
            // panelControl
            // 
            this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl.Controls.Add(this.flagCheckThree);
            this.panelControl.Controls.Add(this.FirstCaption);
            this.panelControl.Controls.Add(this.orderFlagComboBox);
            this.panelControl.Controls.Add(this.AddressLabel);
            this.panelControl.Controls.Add(this.billingStatusEdit);
            this.panelControl.Controls.Add(this.billingGroup);
            this.panelControl.Controls.Add(this.MobileLabel);
            this.panelControl.Controls.Add(this.channelCombo);
            this.panelControl.Controls.Add(this.statusGroup);
            this.panelControl.Controls.Add(this.AgeLabel);
            this.panelControl.Controls.Add(this.BirthDateLabel);
            this.panelControl.Controls.Add(this.codeFromBox);
            this.panelControl.Controls.Add(this.codeToBox);
            this.panelControl.Controls.Add(this.PatientGrid);
            this.panelControl.Controls.Add(this.GenderLabel);
            this.panelControl.Controls.Add(this.instrumentComboBox);
            this.panelControl.Controls.Add(this.PhysicianGrid);
            this.panelControl.Controls.Add(this.SeparatorLabel);
            this.panelControl.Controls.Add(this.customerCombo);
            this.panelControl.Controls.Add(this.PhoneLabel);
            this.panelControl.Controls.Add(this.carrierCombo);
            this.panelControl.Controls.Add(this.dueDateRange);
            this.panelControl.Controls.Add(this.dateRangeFilter);
            this.panelControl.Controls.Add(this.collectionDateControl);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Name = ResourceStrings.GetString2(163305);
            this.panelControl.Size = new System.Drawing.Size(543, 457);
            this.panelControl.TabIndex = 0;
            // 
            // flagCheckThree
            // 
            this.flagCheckThree.Location = new System.Drawing.Point(26, 236);
            this.flagCheckThree.Name = ResourceStrings.GetString2(276215);
            this.flagCheckThree.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.flagCheckThree.Properties.Appearance.Options.UseFont = true;
            this.flagCheckThree.Properties.Caption = ResourceStrings.GetString2(276260);
            this.flagCheckThree.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.flagCheckThree.Size = new System.Drawing.Size(180, 20);
            this.flagCheckThree.TabIndex = 8;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.FirstCaption.Appearance.Options.UseFont = true;
            this.FirstCaption.Location = new System.Drawing.Point(26, 210);
            this.FirstCaption.Name = ResourceStrings.GetString2(160096);
            this.FirstCaption.Size = new System.Drawing.Size(26, 14);
            this.FirstCaption.TabIndex = 854;
            this.FirstCaption.Text = ResourceStrings.GetString2(219538);
            // 
            // orderFlagComboBox
            // 
            this.orderFlagComboBox.Location = new System.Drawing.Point(103, 208);
            this.orderFlagComboBox.Name = ResourceStrings.GetString2(276121);
            this.orderFlagComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.orderFlagComboBox.Size = new System.Drawing.Size(147, 20);
            this.orderFlagComboBox.TabIndex = 7;
            // 
            // AddressLabel
            // 
            this.AddressLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.AddressLabel.Appearance.Options.UseFont = true;
            this.AddressLabel.Location = new System.Drawing.Point(26, 182);
            this.AddressLabel.Name = ResourceStrings.GetString2(193251);
            this.AddressLabel.Size = new System.Drawing.Size(68, 14);
            this.AddressLabel.TabIndex = 852;
            this.AddressLabel.Text = ResourceStrings.GetString2(171959);
            // 
            // billingStatusEdit
            // 
            this.billingStatusEdit.Location = new System.Drawing.Point(103, 180);
            this.billingStatusEdit.Name = ResourceStrings.GetString2(276136);
            this.billingStatusEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.billingStatusEdit.Size = new System.Drawing.Size(147, 20);
            this.billingStatusEdit.TabIndex = 6;
            // 
            // billingGroup
            // 
            this.billingGroup.Controls.Add(this.flagCheckOne);
            this.billingGroup.Controls.Add(this.flagCheckTwo);
            this.billingGroup.Location = new System.Drawing.Point(290, 258);
            this.billingGroup.Name = ResourceStrings.GetString2(186628);
            this.billingGroup.Size = new System.Drawing.Size(244, 54);
            this.billingGroup.TabIndex = 13;
            this.billingGroup.Text = ResourceStrings.GetString2(276169);
            // 
            // flagCheckOne
            // 
            this.flagCheckOne.Location = new System.Drawing.Point(5, 28);
            this.flagCheckOne.Name = ResourceStrings.GetString2(276184);
            this.flagCheckOne.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.flagCheckOne.Properties.Appearance.Options.UseFont = true;
            this.flagCheckOne.Properties.Caption = ResourceStrings.GetString2(147189);
            this.flagCheckOne.Size = new System.Drawing.Size(81, 19);
            this.flagCheckOne.TabIndex = 51;
            // 
            // flagCheckTwo
            // 
            this.flagCheckTwo.Location = new System.Drawing.Point(103, 28);
            this.flagCheckTwo.Name = ResourceStrings.GetString2(147214);
            this.flagCheckTwo.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.flagCheckTwo.Properties.Appearance.Options.UseFont = true;
            this.flagCheckTwo.Properties.Caption = ResourceStrings.GetString2(147247);
            this.flagCheckTwo.Size = new System.Drawing.Size(88, 19);
            this.flagCheckTwo.TabIndex = 52;
            // 
            // MobileLabel
            // 
            this.MobileLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.MobileLabel.Appearance.Options.UseFont = true;
            this.MobileLabel.Location = new System.Drawing.Point(26, 154);
            this.MobileLabel.Name = ResourceStrings.GetString2(159249);
            this.MobileLabel.Size = new System.Drawing.Size(57, 14);
            this.MobileLabel.TabIndex = 849;
            this.MobileLabel.Text = ResourceStrings.GetString2(172760);
            // 
            // channelCombo
            // 
            this.channelCombo.Location = new System.Drawing.Point(103, 152);
            this.channelCombo.Name = ResourceStrings.GetString2(258372);
            this.channelCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.channelCombo.Size = new System.Drawing.Size(147, 20);
            this.channelCombo.TabIndex = 5;
            // 
            // statusGroup
            // 
            this.statusGroup.Controls.Add(this.billingNoneCheck);
            this.statusGroup.Controls.Add(this.billingPrepaidCheck);
            this.statusGroup.Controls.Add(this.billingCreditCheck);
            this.statusGroup.Location = new System.Drawing.Point(25, 258);
            this.statusGroup.Name = ResourceStrings.GetString2(200436);
            this.statusGroup.Size = new System.Drawing.Size(225, 55);
            this.statusGroup.TabIndex = 9;
            this.statusGroup.Text = ResourceStrings.GetString2(151131);
            // 
            // billingNoneCheck
            // 
            this.billingNoneCheck.Location = new System.Drawing.Point(5, 27);
            this.billingNoneCheck.Name = ResourceStrings.GetString2(258395);
            this.billingNoneCheck.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.billingNoneCheck.Properties.Appearance.Options.UseFont = true;
            this.billingNoneCheck.Properties.Caption = ResourceStrings.GetString2(258426);
            this.billingNoneCheck.Size = new System.Drawing.Size(81, 19);
            this.billingNoneCheck.TabIndex = 53;
            // 
            // billingPrepaidCheck
            // 
            this.billingPrepaidCheck.Location = new System.Drawing.Point(86, 27);
            this.billingPrepaidCheck.Name = ResourceStrings.GetString2(258445);
            this.billingPrepaidCheck.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.billingPrepaidCheck.Properties.Appearance.Options.UseFont = true;
            this.billingPrepaidCheck.Properties.Caption = ResourceStrings.GetString2(147337);
            this.billingPrepaidCheck.Size = new System.Drawing.Size(50, 19);
            this.billingPrepaidCheck.TabIndex = 54;
            // 
            // billingCreditCheck
            // 
            this.billingCreditCheck.Location = new System.Drawing.Point(146, 27);
            this.billingCreditCheck.Name = ResourceStrings.GetString2(258470);
            this.billingCreditCheck.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.billingCreditCheck.Properties.Appearance.Options.UseFont = true;
            this.billingCreditCheck.Properties.Caption = ResourceStrings.GetString2(152077);
            this.billingCreditCheck.Size = new System.Drawing.Size(75, 19);
            this.billingCreditCheck.TabIndex = 55;
            // 
            // AgeLabel
            // 
            this.AgeLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.AgeLabel.Appearance.Options.UseFont = true;
            this.AgeLabel.Location = new System.Drawing.Point(26, 44);
            this.AgeLabel.Name = ResourceStrings.GetString2(193332);
            this.AgeLabel.Size = new System.Drawing.Size(15, 14);
            this.AgeLabel.TabIndex = 68;
            this.AgeLabel.Text = ResourceStrings.GetString2(153334);
            // 
            // BirthDateLabel
            // 
            this.BirthDateLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.BirthDateLabel.Appearance.Options.UseFont = true;
            this.BirthDateLabel.Location = new System.Drawing.Point(26, 14);
            this.BirthDateLabel.Name = ResourceStrings.GetString2(187994);
            this.BirthDateLabel.Size = new System.Drawing.Size(27, 14);
            this.BirthDateLabel.TabIndex = 67;
            this.BirthDateLabel.Text = ResourceStrings.GetString2(153370);
            // 
            // codeFromBox
            // 
            this.codeFromBox.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.codeFromBox.Location = new System.Drawing.Point(103, 40);
            this.codeFromBox.Name = ResourceStrings.GetString2(276315);
            this.codeFromBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codeFromBox.SaveLiteral = true;
            this.codeFromBox.Size = new System.Drawing.Size(147, 20);
            this.codeFromBox.TabIndex = 1;
            // 
            // codeToBox
            // 
            this.codeToBox.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.codeToBox.Location = new System.Drawing.Point(103, 12);
            this.codeToBox.Name = ResourceStrings.GetString2(276346);
            this.codeToBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codeToBox.SaveLiteral = true;
            this.codeToBox.Size = new System.Drawing.Size(147, 20);
            this.codeToBox.TabIndex = 0;
            // 
            // PatientGrid
            // 
            this.PatientGrid.Margin = new System.Windows.Forms.Padding(0);
            this.PatientGrid.CheckText = ResourceStrings.GetString2(18050);
            this.PatientGrid.IsChecked = false;
            this.PatientGrid.IgnoredOnSearch = true;
            this.PatientGrid.Location = new System.Drawing.Point(25, 317);
            this.PatientGrid.Name = ResourceStrings.GetString2(108988);
            this.PatientGrid.CheckPanelVisible = true;
            this.PatientGrid.ShowLoadingForm = true;
            this.PatientGrid.WarningVisible = true;
            this.PatientGrid.Size = new System.Drawing.Size(225, 133);
            this.PatientGrid.TabIndex = 14;
            this.PatientGrid.UseSelectable = false;
            // 
            // GenderLabel
            // 
            this.GenderLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.GenderLabel.Appearance.Options.UseFont = true;
            this.GenderLabel.Location = new System.Drawing.Point(26, 126);
            this.GenderLabel.Name = ResourceStrings.GetString2(187967);
            this.GenderLabel.Size = new System.Drawing.Size(66, 14);
            this.GenderLabel.TabIndex = 64;
            this.GenderLabel.Text = ResourceStrings.GetString2(17962);
            // 
            // instrumentComboBox
            // 
            this.instrumentComboBox.Location = new System.Drawing.Point(103, 124);
            this.instrumentComboBox.Name = ResourceStrings.GetString2(258563);
            this.instrumentComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.instrumentComboBox.Size = new System.Drawing.Size(147, 20);
            this.instrumentComboBox.TabIndex = 4;
            // 
            // PhysicianGrid
            // 
            this.PhysicianGrid.Margin = new System.Windows.Forms.Padding(0);
            this.PhysicianGrid.CheckText = ResourceStrings.GetString2(150042);
            this.PhysicianGrid.IsChecked = false;
            this.PhysicianGrid.IgnoredOnSearch = true;
            this.PhysicianGrid.Location = new System.Drawing.Point(290, 317);
            this.PhysicianGrid.Name = ResourceStrings.GetString2(163059);
            this.PhysicianGrid.CheckPanelVisible = true;
            this.PhysicianGrid.ShowLoadingForm = true;
            this.PhysicianGrid.WarningVisible = true;
            this.PhysicianGrid.Size = new System.Drawing.Size(244, 133);
            this.PhysicianGrid.TabIndex = 15;
            this.PhysicianGrid.UseSelectable = false;
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Location = new System.Drawing.Point(26, 70);
            this.SeparatorLabel.Name = ResourceStrings.GetString2(160634);
            this.SeparatorLabel.Size = new System.Drawing.Size(37, 14);
            this.SeparatorLabel.TabIndex = 60;
            this.SeparatorLabel.Text = ResourceStrings.GetString2(146692);
            // 
            // customerCombo
            // 
            this.customerCombo.Location = new System.Drawing.Point(103, 68);
            this.customerCombo.Name = ResourceStrings.GetString2(163454);
            this.customerCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.customerCombo.Size = new System.Drawing.Size(147, 20);
            this.customerCombo.TabIndex = 2;
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.PhoneLabel.Appearance.Options.UseFont = true;
            this.PhoneLabel.Location = new System.Drawing.Point(26, 98);
            this.PhoneLabel.Name = ResourceStrings.GetString2(161377);
            this.PhoneLabel.Size = new System.Drawing.Size(35, 14);
            this.PhoneLabel.TabIndex = 58;
            this.PhoneLabel.Text = ResourceStrings.GetString2(13842);
            // 
            // carrierCombo
            // 
            this.carrierCombo.Location = new System.Drawing.Point(103, 96);
            this.carrierCombo.Name = ResourceStrings.GetString2(258592);
            this.carrierCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.carrierCombo.Size = new System.Drawing.Size(147, 20);
            this.carrierCombo.TabIndex = 3;
            // 
            // dueDateRange
            // 
            this.dueDateRange.LabelWidth = 65;
            this.dueDateRange.EndDate = null;
            this.dueDateRange.Location = new System.Drawing.Point(272, 166);
            this.dueDateRange.Margin = new System.Windows.Forms.Padding(0);
            this.dueDateRange.Name = ResourceStrings.GetString2(277296);
            this.dueDateRange.Size = new System.Drawing.Size(262, 74);
            this.dueDateRange.StartDate = null;
            this.dueDateRange.TabIndex = 12;
            // 
            // dateRangeFilter
            // 
            this.dateRangeFilter.LabelWidth = 65;
            this.dateRangeFilter.EndDate = null;
            this.dateRangeFilter.Location = new System.Drawing.Point(272, 4);
            this.dateRangeFilter.Margin = new System.Windows.Forms.Padding(0);
            this.dateRangeFilter.Name = ResourceStrings.GetString2(211712);
            this.dateRangeFilter.Size = new System.Drawing.Size(262, 74);
            this.dateRangeFilter.StartDate = null;
            this.dateRangeFilter.TabIndex = 10;
            // 
            // collectionDateControl
            // 
            this.collectionDateControl.LabelWidth = 65;
            this.collectionDateControl.EndDate = null;
            this.collectionDateControl.Location = new System.Drawing.Point(272, 85);
            this.collectionDateControl.Margin = new System.Windows.Forms.Padding(0);
            this.collectionDateControl.Name = ResourceStrings.GetString2(217744);
            this.collectionDateControl.Size = new System.Drawing.Size(262, 74);
            this.collectionDateControl.StartDate = null;
            this.collectionDateControl.TabIndex = 11;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.EmployeeGrid);
            this.layoutControl.Controls.Add(this.TestGrid);
            this.layoutControl.Controls.Add(this.SecondaryEmployeeGrid);
            this.layoutControl.Controls.Add(this.WorksheetGrid);
            this.layoutControl.Controls.Add(this.UnitGrid);
            this.layoutControl.Controls.Add(this.ClientGrid);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.mainLayoutItem});
            this.layoutControl.Location = new System.Drawing.Point(543, 0);
            this.layoutControl.Name = ResourceStrings.GetString2(163104);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1270, 484, 650, 400);
            this.layoutControl.Root = this.mainLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(536, 457);
            this.layoutControl.TabIndex = 853;
            this.layoutControl.Text = ResourceStrings.GetString2(163131);
            // 
            // EmployeeGrid
            // 
            this.EmployeeGrid.Margin = new System.Windows.Forms.Padding(0);
            this.EmployeeGrid.CheckText = ResourceStrings.GetString2(17924);
            this.EmployeeGrid.IsChecked = false;
            this.EmployeeGrid.Enabled = false;
            this.EmployeeGrid.IgnoredOnSearch = true;
            this.EmployeeGrid.Location = new System.Drawing.Point(7, 314);
            this.EmployeeGrid.Name = ResourceStrings.GetString2(258644);
            this.EmployeeGrid.CheckPanelVisible = true;
            this.EmployeeGrid.ShowLoadingForm = true;
            this.EmployeeGrid.WarningVisible = true;
            this.EmployeeGrid.Size = new System.Drawing.Size(256, 136);
            this.EmployeeGrid.TabIndex = 850;
            this.EmployeeGrid.UseSelectable = false;
            // 
            // TestGrid
            // 
            this.TestGrid.Margin = new System.Windows.Forms.Padding(0);
            this.TestGrid.CheckText = ResourceStrings.GetString2(18281);
            this.TestGrid.IsChecked = false;
            this.TestGrid.Enabled = false;
            this.TestGrid.IgnoredOnSearch = true;
            this.TestGrid.Location = new System.Drawing.Point(273, 163);
            this.TestGrid.Name = ResourceStrings.GetString2(108953);
            this.TestGrid.CheckPanelVisible = true;
            this.TestGrid.ShowLoadingForm = true;
            this.TestGrid.WarningVisible = true;
            this.TestGrid.Size = new System.Drawing.Size(256, 139);
            this.TestGrid.TabIndex = 844;
            this.TestGrid.UseSelectable = false;
            // 
            // SecondaryEmployeeGrid
            // 
            this.SecondaryEmployeeGrid.Margin = new System.Windows.Forms.Padding(0);
            this.SecondaryEmployeeGrid.CheckText = ResourceStrings.GetString2(175095);
            this.SecondaryEmployeeGrid.IsChecked = false;
            this.SecondaryEmployeeGrid.Enabled = false;
            this.SecondaryEmployeeGrid.IgnoredOnSearch = true;
            this.SecondaryEmployeeGrid.Location = new System.Drawing.Point(273, 314);
            this.SecondaryEmployeeGrid.Name = ResourceStrings.GetString2(258687);
            this.SecondaryEmployeeGrid.CheckPanelVisible = true;
            this.SecondaryEmployeeGrid.ShowLoadingForm = true;
            this.SecondaryEmployeeGrid.WarningVisible = true;
            this.SecondaryEmployeeGrid.Size = new System.Drawing.Size(256, 136);
            this.SecondaryEmployeeGrid.TabIndex = 854;
            this.SecondaryEmployeeGrid.UseSelectable = false;
            // 
            // WorksheetGrid
            // 
            this.WorksheetGrid.Margin = new System.Windows.Forms.Padding(0);
            this.WorksheetGrid.CheckText = ResourceStrings.GetString2(18350);
            this.WorksheetGrid.IsChecked = false;
            this.WorksheetGrid.Enabled = false;
            this.WorksheetGrid.IgnoredOnSearch = true;
            this.WorksheetGrid.Location = new System.Drawing.Point(7, 163);
            this.WorksheetGrid.Name = ResourceStrings.GetString2(258734);
            this.WorksheetGrid.CheckPanelVisible = true;
            this.WorksheetGrid.ShowLoadingForm = true;
            this.WorksheetGrid.WarningVisible = true;
            this.WorksheetGrid.Size = new System.Drawing.Size(256, 139);
            this.WorksheetGrid.TabIndex = 849;
            this.WorksheetGrid.UseSelectable = false;
            // 
            // UnitGrid
            // 
            this.UnitGrid.Margin = new System.Windows.Forms.Padding(0);
            this.UnitGrid.CheckText = ResourceStrings.GetString2(162451);
            this.UnitGrid.IsChecked = false;
            this.UnitGrid.IgnoredOnSearch = true;
            this.UnitGrid.Location = new System.Drawing.Point(273, 12);
            this.UnitGrid.Name = ResourceStrings.GetString2(163024);
            this.UnitGrid.CheckPanelVisible = true;
            this.UnitGrid.ShowLoadingForm = true;
            this.UnitGrid.WarningVisible = true;
            this.UnitGrid.Size = new System.Drawing.Size(256, 143);
            this.UnitGrid.TabIndex = 851;
            this.UnitGrid.UseSelectable = false;
            // 
            // ClientGrid
            // 
            this.ClientGrid.Margin = new System.Windows.Forms.Padding(0);
            this.ClientGrid.CheckText = ResourceStrings.GetString2(17756);
            this.ClientGrid.IsChecked = false;
            this.ClientGrid.IgnoredOnSearch = true;
            this.ClientGrid.Location = new System.Drawing.Point(7, 12);
            this.ClientGrid.Name = ResourceStrings.GetString2(108914);
            this.ClientGrid.CheckPanelVisible = true;
            this.ClientGrid.ShowLoadingForm = true;
            this.ClientGrid.WarningVisible = true;
            this.ClientGrid.Size = new System.Drawing.Size(256, 143);
            this.ClientGrid.TabIndex = 846;
            this.ClientGrid.UseSelectable = false;
            // 
            // mainLayoutItem
            // 
            this.mainLayoutItem.Location = new System.Drawing.Point(0, 257);
            this.mainLayoutItem.Name = ResourceStrings.GetString2(163190);
            this.mainLayoutItem.OptionsTableLayoutItem.RowIndex = 2;
            this.mainLayoutItem.Size = new System.Drawing.Size(341, 129);
            this.mainLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.mainLayoutItem.TextVisible = false;
            // 
            // mainLayoutGroup
            // 
            this.mainLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.mainLayoutGroup.GroupBordersVisible = false;
            this.mainLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.clientGridItem,
            this.unitGridItem,
            this.worksheetGridItem,
            this.employeeGridItem,
            this.secondaryEmployeeGridItem,
            this.testGridItem});
            this.mainLayoutGroup.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.mainLayoutGroup.Name = ResourceStrings.GetString2(163160);
            columnDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition1.Width = 50D;
            columnDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition2.Width = 50D;
            this.mainLayoutGroup.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            columnDefinition1,
            columnDefinition2});
            rowDefinition1.Height = 33.33333333333333D;
            rowDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            rowDefinition2.Height = 33.33333333333333D;
            rowDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
            rowDefinition3.Height = 33.33333333333333D;
            rowDefinition3.SizeType = System.Windows.Forms.SizeType.Percent;
            this.mainLayoutGroup.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            rowDefinition1,
            rowDefinition2,
            rowDefinition3});
            this.mainLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 10, 5);
            this.mainLayoutGroup.Size = new System.Drawing.Size(536, 457);
            this.mainLayoutGroup.TextVisible = false;
            // 
            // clientGridItem
            // 
            this.clientGridItem.Control = this.ClientGrid;
            this.clientGridItem.Location = new System.Drawing.Point(0, 0);
            this.clientGridItem.Name = ResourceStrings.GetString2(258779);
            this.clientGridItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 2, 2);
            this.clientGridItem.Size = new System.Drawing.Size(263, 147);
            this.clientGridItem.TextSize = new System.Drawing.Size(0, 0);
            this.clientGridItem.TextVisible = false;
            // 
            // unitGridItem
            // 
            this.unitGridItem.Control = this.UnitGrid;
            this.unitGridItem.Location = new System.Drawing.Point(263, 0);
            this.unitGridItem.Name = ResourceStrings.GetString2(258816);
            this.unitGridItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.unitGridItem.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 2, 2);
            this.unitGridItem.Size = new System.Drawing.Size(263, 147);
            this.unitGridItem.TextSize = new System.Drawing.Size(0, 0);
            this.unitGridItem.TextVisible = false;
            // 
            // worksheetGridItem
            // 
            this.worksheetGridItem.Control = this.WorksheetGrid;
            this.worksheetGridItem.Location = new System.Drawing.Point(0, 147);
            this.worksheetGridItem.Name = ResourceStrings.GetString2(258853);
            this.worksheetGridItem.OptionsTableLayoutItem.RowIndex = 1;
            this.worksheetGridItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 6, 2);
            this.worksheetGridItem.Size = new System.Drawing.Size(263, 147);
            this.worksheetGridItem.TextSize = new System.Drawing.Size(0, 0);
            this.worksheetGridItem.TextVisible = false;
            // 
            // employeeGridItem
            // 
            this.employeeGridItem.Control = this.EmployeeGrid;
            this.employeeGridItem.Location = new System.Drawing.Point(0, 294);
            this.employeeGridItem.Name = ResourceStrings.GetString2(258890);
            this.employeeGridItem.OptionsTableLayoutItem.RowIndex = 2;
            this.employeeGridItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 10, 2);
            this.employeeGridItem.Size = new System.Drawing.Size(263, 148);
            this.employeeGridItem.TextSize = new System.Drawing.Size(0, 0);
            this.employeeGridItem.TextVisible = false;
            // 
            // secondaryEmployeeGridItem
            // 
            this.secondaryEmployeeGridItem.Control = this.SecondaryEmployeeGrid;
            this.secondaryEmployeeGridItem.Location = new System.Drawing.Point(263, 294);
            this.secondaryEmployeeGridItem.Name = ResourceStrings.GetString2(258927);
            this.secondaryEmployeeGridItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.secondaryEmployeeGridItem.OptionsTableLayoutItem.RowIndex = 2;
            this.secondaryEmployeeGridItem.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 10, 2);
            this.secondaryEmployeeGridItem.Size = new System.Drawing.Size(263, 148);
            this.secondaryEmployeeGridItem.TextSize = new System.Drawing.Size(0, 0);
            this.secondaryEmployeeGridItem.TextVisible = false;
            // 
            // testGridItem
            // 
            this.testGridItem.Control = this.TestGrid;
            this.testGridItem.Location = new System.Drawing.Point(263, 147);
            this.testGridItem.Name = ResourceStrings.GetString2(258964);
            this.testGridItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.testGridItem.OptionsTableLayoutItem.RowIndex = 1;
            this.testGridItem.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 6, 2);
            this.testGridItem.Size = new System.Drawing.Size(263, 147);
            this.testGridItem.TextSize = new System.Drawing.Size(0, 0);
            this.testGridItem.TextVisible = false;
            // 
            // OrderEntryForm2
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
            this.ClientSize = new System.Drawing.Size(1168, 459);
            this.MaximumSize = new System.Drawing.Size(1202, 3000);
            this.MinimumSize = new System.Drawing.Size(1202, 521);
            this.Name = ResourceStrings.GetString2(277347);
            this.Resizable = false;
            this.Text = ResourceStrings.GetString2(112591);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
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
            ((System.ComponentModel.ISupportInitialize)(this.flagCheckThree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderFlagComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingStatusEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingGroup)).EndInit();
            this.billingGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flagCheckOne.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagCheckTwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusGroup)).EndInit();
            this.statusGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.billingNoneCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingPrepaidCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingCreditCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeFromBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeToBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.carrierCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientGridItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitGridItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.worksheetGridItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeGridItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryEmployeeGridItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testGridItem)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
