using LIS.Express.Controls.AddressControl;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedLookUpEdit;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;

namespace App.Billing
{
    internal partial class BillingInfoForm : GridForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager((typeof(BillingInfoForm)));
            this.patientNameField = new LabeledStatusBox();
            this.lastNameText = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.policyLabel = new DevExpress.XtraEditors.LabelControl();
            this.insurerLabel = new DevExpress.XtraEditors.LabelControl();
            this.patientLabel = new DevExpress.XtraEditors.LabelControl();
            this.admissionDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.birthDateEdit2 = new DevExpress.XtraEditors.DateEdit();
            this.insuranceGroup = new DevExpress.XtraEditors.GroupControl();
            this.subscriberField = new LabeledStatusBox();
            this.guarantorField = new LabeledStatusBox();
            this.genderSelector = new ColumnLookUpEdit();
            this.relationshipEdit = new ColumnLookUpEdit();
            this.addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.cityLabel = new DevExpress.XtraEditors.LabelControl();
            this.differentThanPatientCheck = new DevExpress.XtraEditors.CheckEdit();
            this.insuredMiddleNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.groupNumberText = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.insuredLastNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.payerLabel = new DevExpress.XtraEditors.LabelControl();
            this.phoneEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.birthDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.effectiveDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.primaryField = new LabeledStatusBox();
            this.secondaryField = new LabeledStatusBox();
            this.genderLabel = new DevExpress.XtraEditors.LabelControl();
            this.birthDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.insuranceIdEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.insurancePlanEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.instanceGroupEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.additionalOptionsEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.detailsPanel = new DevExpress.XtraEditors.PanelControl();
            this.filterButton = new DevExpress.XtraEditors.SimpleButton();
            this.payerFlagControl = new LabeledStatusBox();
            this.saveButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.cancelButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.billTypeLookUp = new LIS.Express.Controls.AdvancedLookUpEdit.ExpressAdvancedLookUpControl();
            this.payerLookUp = new LIS.Express.Controls.AdvancedLookUpEdit.ExpressAdvancedLookUpControl();
            this.payerField = new LabeledStatusBox();
            this.insurerField = new LabeledStatusBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.lastNameText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.admissionDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.admissionDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.birthDateEdit2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.birthDateEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insuranceGroup)).BeginInit();
            this.insuranceGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.genderSelector.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relationshipEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.differentThanPatientCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insuredMiddleNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupNumberText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insuredLastNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.birthDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.birthDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insuranceIdEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insurancePlanEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instanceGroupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalOptionsEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsPanel)).BeginInit();
            this.detailsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.insurerField);
            this.topPanel.Controls.Add(this.payerField);
            this.topPanel.Controls.Add(this.payerLookUp);
            this.topPanel.Controls.Add(this.payerFlagControl);
            this.topPanel.Controls.Add(this.billTypeLookUp);
            this.topPanel.Controls.Add(this.detailsPanel);
            this.topPanel.Controls.Add(this.additionalOptionsEdit);
            this.topPanel.Controls.Add(this.instanceGroupEdit);
            this.topPanel.Controls.Add(this.insurancePlanEdit);
            this.topPanel.Controls.Add(this.insuranceIdEdit);
            this.topPanel.Controls.Add(this.birthDateLabel);
            this.topPanel.Controls.Add(this.genderLabel);
            this.topPanel.Controls.Add(this.insuranceGroup);
            this.topPanel.Controls.Add(this.birthDateEdit2);
            this.topPanel.Controls.Add(this.admissionDateEdit);
            this.topPanel.Controls.Add(this.patientLabel);
            this.topPanel.Controls.Add(this.insurerLabel);
            this.topPanel.Controls.Add(this.policyLabel);
            this.topPanel.Controls.Add(this.lastNameText);
            this.topPanel.Controls.Add(this.patientNameField);
            this.topPanel.Size = new System.Drawing.Size(1215, 332);
            this.topPanel.Controls.SetChildIndex(this.patientNameField, 0);
            this.topPanel.Controls.SetChildIndex(this.lastNameText, 0);
            this.topPanel.Controls.SetChildIndex(this.policyLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.insurerLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.patientLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.admissionDateEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.birthDateEdit2, 0);
            this.topPanel.Controls.SetChildIndex(this.insuranceGroup, 0);
            this.topPanel.Controls.SetChildIndex(this.genderLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.birthDateLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.insuranceIdEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.insurancePlanEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.instanceGroupEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.additionalOptionsEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.detailsPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.billTypeLookUp, 0);
            this.topPanel.Controls.SetChildIndex(this.payerFlagControl, 0);
            this.topPanel.Controls.SetChildIndex(this.payerLookUp, 0);
            this.topPanel.Controls.SetChildIndex(this.payerField, 0);
            this.topPanel.Controls.SetChildIndex(this.insurerField, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 336);
            this.gridPanel.Size = new System.Drawing.Size(1215, 264);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1124, 0);
            this.rightPanel.Size = new System.Drawing.Size(91, 332);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(91, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(91, 161);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Location = new System.Drawing.Point(5, 7);
            this.statusSwitcher.Size = new System.Drawing.Size(81, 87);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.commandBar.Location = new System.Drawing.Point(8, 11);
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.AllowFiltering = true;
            this.reportGrid.Size = new System.Drawing.Size(1215, 260);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1215, 4);
            // 
            // patientNameField
            // 
            this.patientNameField.LabelText = ResourceStrings.GetString2(151146);
            this.patientNameField.Location = new System.Drawing.Point(24, 12);
            this.patientNameField.Name = ResourceStrings.GetString2(158997);
            this.patientNameField.BadgeVisible = false;
            this.patientNameField.ShowLabelToolTips = true;
            this.patientNameField.Size = new System.Drawing.Size(62, 20);
            this.patientNameField.TabIndex = 27;
            this.patientNameField.TabStop = false;
            this.patientNameField.LabelToolTip = "";
            this.patientNameField.LabelUseMnemonic = false;
            // 
            // lastNameText
            // 
            this.lastNameText.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.lastNameText.Location = new System.Drawing.Point(99, 72);
            this.lastNameText.Name = ResourceStrings.GetString2(319000);
            this.lastNameText.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.lastNameText.SaveLiteral = true;
            this.lastNameText.Size = new System.Drawing.Size(137, 20);
            this.lastNameText.TabIndex = 2;
            // 
            // policyLabel
            // 
            this.policyLabel.Appearance.FontSizeDelta = 1;
            this.policyLabel.Appearance.Options.UseFont = true;
            this.policyLabel.Location = new System.Drawing.Point(24, 73);
            this.policyLabel.Name = ResourceStrings.GetString2(160634);
            this.policyLabel.Size = new System.Drawing.Size(62, 14);
            this.policyLabel.TabIndex = 32;
            this.policyLabel.Text = ResourceStrings.GetString2(319037);
            // 
            // insurerLabel
            // 
            this.insurerLabel.Appearance.FontSizeDelta = 1;
            this.insurerLabel.Appearance.Options.UseFont = true;
            this.insurerLabel.Location = new System.Drawing.Point(260, 69);
            this.insurerLabel.Name = ResourceStrings.GetString2(159249);
            this.insurerLabel.Size = new System.Drawing.Size(109, 14);
            this.insurerLabel.TabIndex = 33;
            this.insurerLabel.Text = ResourceStrings.GetString2(319056);
            // 
            // patientLabel
            // 
            this.patientLabel.Appearance.FontSizeDelta = 1;
            this.patientLabel.Appearance.Options.UseFont = true;
            this.patientLabel.Location = new System.Drawing.Point(260, 99);
            this.patientLabel.Name = ResourceStrings.GetString2(161377);
            this.patientLabel.Size = new System.Drawing.Size(103, 14);
            this.patientLabel.TabIndex = 34;
            this.patientLabel.Text = ResourceStrings.GetString2(319097);
            // 
            // admissionDateEdit
            // 
            this.admissionDateEdit.EditValue = null;
            this.admissionDateEdit.Location = new System.Drawing.Point(375, 72);
            this.admissionDateEdit.Name = ResourceStrings.GetString2(319134);
            this.admissionDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.admissionDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.admissionDateEdit.Size = new System.Drawing.Size(100, 20);
            this.admissionDateEdit.TabIndex = 3;
            // 
            // birthDateEdit2
            // 
            this.birthDateEdit2.EditValue = null;
            this.birthDateEdit2.Location = new System.Drawing.Point(375, 98);
            this.birthDateEdit2.Name = ResourceStrings.GetString2(319167);
            this.birthDateEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.birthDateEdit2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.birthDateEdit2.Size = new System.Drawing.Size(100, 20);
            this.birthDateEdit2.TabIndex = 4;
            // 
            // insuranceGroup
            // 
            this.insuranceGroup.Controls.Add(this.subscriberField);
            this.insuranceGroup.Controls.Add(this.guarantorField);
            this.insuranceGroup.Controls.Add(this.genderSelector);
            this.insuranceGroup.Controls.Add(this.relationshipEdit);
            this.insuranceGroup.Controls.Add(this.addressControl);
            this.insuranceGroup.Controls.Add(this.cityLabel);
            this.insuranceGroup.Controls.Add(this.differentThanPatientCheck);
            this.insuranceGroup.Controls.Add(this.insuredMiddleNameEdit);
            this.insuranceGroup.Controls.Add(this.groupNumberText);
            this.insuranceGroup.Controls.Add(this.insuredLastNameEdit);
            this.insuranceGroup.Controls.Add(this.payerLabel);
            this.insuranceGroup.Controls.Add(this.phoneEdit);
            this.insuranceGroup.Controls.Add(this.birthDateEdit);
            this.insuranceGroup.Controls.Add(this.effectiveDateLabel);
            this.insuranceGroup.Controls.Add(this.primaryField);
            this.insuranceGroup.Controls.Add(this.secondaryField);
            this.insuranceGroup.Location = new System.Drawing.Point(12, 120);
            this.insuranceGroup.Name = ResourceStrings.GetString2(186628);
            this.insuranceGroup.Size = new System.Drawing.Size(866, 196);
            this.insuranceGroup.TabIndex = 9;
            this.insuranceGroup.Text = ResourceStrings.GetString2(319198);
            // 
            // subscriberField
            // 
            this.subscriberField.LabelText = ResourceStrings.GetString2(107056);
            this.subscriberField.Location = new System.Drawing.Point(271, 127);
            this.subscriberField.Name = ResourceStrings.GetString2(205202);
            this.subscriberField.BadgeVisible = true;
            this.subscriberField.ShowLabelToolTips = true;
            this.subscriberField.Size = new System.Drawing.Size(57, 17);
            this.subscriberField.TabIndex = 49;
            this.subscriberField.TabStop = false;
            this.subscriberField.LabelToolTip = "";
            this.subscriberField.LabelUseMnemonic = false;
            // 
            // guarantorField
            // 
            this.guarantorField.LabelText = ResourceStrings.GetString2(306786);
            this.guarantorField.Location = new System.Drawing.Point(12, 127);
            this.guarantorField.Name = ResourceStrings.GetString2(159183);
            this.guarantorField.BadgeVisible = true;
            this.guarantorField.ShowLabelToolTips = true;
            this.guarantorField.Size = new System.Drawing.Size(78, 17);
            this.guarantorField.TabIndex = 48;
            this.guarantorField.TabStop = false;
            this.guarantorField.LabelToolTip = "";
            this.guarantorField.LabelUseMnemonic = false;
            // 
            // genderSelector
            // 
            this.genderSelector.Caption = null;
            this.genderSelector.Location = new System.Drawing.Point(332, 125);
            this.genderSelector.Name = ResourceStrings.GetString2(319213);
            this.genderSelector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.genderSelector.Properties.NullText = "";
            this.genderSelector.SelectionRequired = false;
            this.genderSelector.Size = new System.Drawing.Size(110, 20);
            this.genderSelector.TabIndex = 5;
            // 
            // relationshipEdit
            // 
            this.relationshipEdit.Caption = null;
            this.relationshipEdit.Location = new System.Drawing.Point(332, 151);
            this.relationshipEdit.Name = ResourceStrings.GetString2(319230);
            this.relationshipEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.relationshipEdit.Properties.NullText = "";
            this.relationshipEdit.SelectionRequired = false;
            this.relationshipEdit.Size = new System.Drawing.Size(110, 20);
            this.relationshipEdit.TabIndex = 7;
            // 
            // addressControl
            // 
            this.addressControl.Address = "";
            this.addressControl.Caption = ResourceStrings.GetString2(160717);
            this.addressControl.CityLabel = "";
            this.addressControl.CountryLabel = "";
            this.addressControl.IgnoredOnSearch = false;
            this.addressControl.Location = new System.Drawing.Point(448, 24);
            this.addressControl.Name = ResourceStrings.GetString2(319273);
            this.addressControl.ShowStarAddress = false;
            this.addressControl.Size = new System.Drawing.Size(413, 140);
            this.addressControl.StateLabel = "";
            this.addressControl.TabIndex = 8;
            this.addressControl.UseDefaultCountry = false;
            this.addressControl.ZipCodeExtra = "";
            this.addressControl.ZipCodeLabel = "";
            // 
            // cityLabel
            // 
            this.cityLabel.Appearance.FontSizeDelta = 1;
            this.cityLabel.Appearance.Options.UseFont = true;
            this.cityLabel.Location = new System.Drawing.Point(202, 154);
            this.cityLabel.Name = ResourceStrings.GetString2(197876);
            this.cityLabel.Size = new System.Drawing.Size(125, 14);
            this.cityLabel.TabIndex = 47;
            this.cityLabel.Text = ResourceStrings.GetString2(269531);
            // 
            // differentThanPatientCheck
            // 
            this.differentThanPatientCheck.Location = new System.Drawing.Point(12, 25);
            this.differentThanPatientCheck.Name = ResourceStrings.GetString2(319300);
            this.differentThanPatientCheck.Properties.Caption = ResourceStrings.GetString2(319339);
            this.differentThanPatientCheck.Size = new System.Drawing.Size(163, 19);
            this.differentThanPatientCheck.TabIndex = 0;
            this.differentThanPatientCheck.CheckedChanged += new System.EventHandler(this.OnInsuranceCheckedChanged);
            // 
            // insuredMiddleNameEdit
            // 
            this.insuredMiddleNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.insuredMiddleNameEdit.Location = new System.Drawing.Point(96, 99);
            this.insuredMiddleNameEdit.Name = ResourceStrings.GetString2(319384);
            this.insuredMiddleNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.insuredMiddleNameEdit.SaveLiteral = true;
            this.insuredMiddleNameEdit.Size = new System.Drawing.Size(346, 20);
            this.insuredMiddleNameEdit.TabIndex = 3;
            // 
            // groupNumberText
            // 
            this.groupNumberText.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.groupNumberText.Location = new System.Drawing.Point(96, 74);
            this.groupNumberText.Name = ResourceStrings.GetString2(319427);
            this.groupNumberText.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.groupNumberText.SaveLiteral = true;
            this.groupNumberText.Size = new System.Drawing.Size(346, 20);
            this.groupNumberText.TabIndex = 2;
            // 
            // insuredLastNameEdit
            // 
            this.insuredLastNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.insuredLastNameEdit.Location = new System.Drawing.Point(96, 48);
            this.insuredLastNameEdit.Name = ResourceStrings.GetString2(319468);
            this.insuredLastNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.insuredLastNameEdit.SaveLiteral = true;
            this.insuredLastNameEdit.Size = new System.Drawing.Size(346, 20);
            this.insuredLastNameEdit.TabIndex = 1;
            // 
            // payerLabel
            // 
            this.payerLabel.Appearance.FontSizeDelta = 1;
            this.payerLabel.Appearance.Options.UseFont = true;
            this.payerLabel.Location = new System.Drawing.Point(12, 154);
            this.payerLabel.Name = ResourceStrings.GetString2(193091);
            this.payerLabel.Size = new System.Drawing.Size(35, 14);
            this.payerLabel.TabIndex = 39;
            this.payerLabel.Text = ResourceStrings.GetString2(106992);
            // 
            // phoneEdit
            // 
            this.phoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.phoneEdit.Location = new System.Drawing.Point(96, 151);
            this.phoneEdit.Name = ResourceStrings.GetString2(319507);
            this.phoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.phoneEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this.phoneEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.phoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.phoneEdit.SaveLiteral = true;
            this.phoneEdit.Size = new System.Drawing.Size(100, 20);
            this.phoneEdit.TabIndex = 6;
            // 
            // birthDateEdit
            // 
            this.birthDateEdit.EditValue = null;
            this.birthDateEdit.Location = new System.Drawing.Point(96, 125);
            this.birthDateEdit.Name = ResourceStrings.GetString2(319540);
            this.birthDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.birthDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.birthDateEdit.Size = new System.Drawing.Size(100, 20);
            this.birthDateEdit.TabIndex = 4;
            // 
            // effectiveDateLabel
            // 
            this.effectiveDateLabel.Appearance.FontSizeDelta = 1;
            this.effectiveDateLabel.Appearance.Options.UseFont = true;
            this.effectiveDateLabel.Location = new System.Drawing.Point(12, 102);
            this.effectiveDateLabel.Name = ResourceStrings.GetString2(188171);
            this.effectiveDateLabel.Size = new System.Drawing.Size(69, 14);
            this.effectiveDateLabel.TabIndex = 33;
            this.effectiveDateLabel.Text = ResourceStrings.GetString2(286403);
            // 
            // primaryField
            // 
            this.primaryField.LabelText = ResourceStrings.GetString2(151808);
            this.primaryField.Location = new System.Drawing.Point(12, 76);
            this.primaryField.Name = ResourceStrings.GetString2(180448);
            this.primaryField.BadgeVisible = true;
            this.primaryField.ShowLabelToolTips = true;
            this.primaryField.Size = new System.Drawing.Size(78, 21);
            this.primaryField.TabIndex = 29;
            this.primaryField.TabStop = false;
            this.primaryField.LabelToolTip = "";
            this.primaryField.LabelUseMnemonic = false;
            // 
            // secondaryField
            // 
            this.secondaryField.LabelText = ResourceStrings.GetString2(151852);
            this.secondaryField.Location = new System.Drawing.Point(12, 50);
            this.secondaryField.Name = ResourceStrings.GetString2(158894);
            this.secondaryField.BadgeVisible = true;
            this.secondaryField.ShowLabelToolTips = true;
            this.secondaryField.Size = new System.Drawing.Size(78, 17);
            this.secondaryField.TabIndex = 28;
            this.secondaryField.TabStop = false;
            this.secondaryField.LabelToolTip = "";
            this.secondaryField.LabelUseMnemonic = false;
            // 
            // genderLabel
            // 
            this.genderLabel.Appearance.FontSizeDelta = 1;
            this.genderLabel.Appearance.Options.UseFont = true;
            this.genderLabel.Location = new System.Drawing.Point(502, 41);
            this.genderLabel.Name = ResourceStrings.GetString2(187994);
            this.genderLabel.Size = new System.Drawing.Size(79, 14);
            this.genderLabel.TabIndex = 39;
            this.genderLabel.Text = ResourceStrings.GetString2(285236);
            // 
            // birthDateLabel
            // 
            this.birthDateLabel.Appearance.FontSizeDelta = 1;
            this.birthDateLabel.Appearance.Options.UseFont = true;
            this.birthDateLabel.Location = new System.Drawing.Point(502, 100);
            this.birthDateLabel.Name = ResourceStrings.GetString2(193251);
            this.birthDateLabel.Size = new System.Drawing.Size(99, 14);
            this.birthDateLabel.TabIndex = 41;
            this.birthDateLabel.Text = ResourceStrings.GetString2(260801);
            // 
            // insuranceIdEdit
            // 
            this.insuranceIdEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.insuranceIdEdit.Location = new System.Drawing.Point(624, 11);
            this.insuranceIdEdit.Name = ResourceStrings.GetString2(319575);
            this.insuranceIdEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.insuranceIdEdit.SaveLiteral = true;
            this.insuranceIdEdit.Size = new System.Drawing.Size(254, 20);
            this.insuranceIdEdit.TabIndex = 5;
            // 
            // insurancePlanEdit
            // 
            this.insurancePlanEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.insurancePlanEdit.Location = new System.Drawing.Point(624, 40);
            this.insurancePlanEdit.Name = ResourceStrings.GetString2(319604);
            this.insurancePlanEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.insurancePlanEdit.SaveLiteral = true;
            this.insurancePlanEdit.Size = new System.Drawing.Size(254, 20);
            this.insurancePlanEdit.TabIndex = 6;
            // 
            // instanceGroupEdit
            // 
            this.instanceGroupEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.instanceGroupEdit.Location = new System.Drawing.Point(624, 69);
            this.instanceGroupEdit.Name = ResourceStrings.GetString2(319637);
            this.instanceGroupEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.instanceGroupEdit.SaveLiteral = true;
            this.instanceGroupEdit.Size = new System.Drawing.Size(254, 20);
            this.instanceGroupEdit.TabIndex = 7;
            // 
            // additionalOptionsEdit
            // 
            this.additionalOptionsEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.additionalOptionsEdit.Location = new System.Drawing.Point(624, 98);
            this.additionalOptionsEdit.Name = ResourceStrings.GetString2(319676);
            this.additionalOptionsEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.additionalOptionsEdit.SaveLiteral = true;
            this.additionalOptionsEdit.Size = new System.Drawing.Size(254, 20);
            this.additionalOptionsEdit.TabIndex = 8;
            // 
            // detailsPanel
            // 
            this.detailsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.detailsPanel.Controls.Add(this.filterButton);
            this.detailsPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.detailsPanel.Location = new System.Drawing.Point(893, 0);
            this.detailsPanel.Name = ResourceStrings.GetString2(105724);
            this.detailsPanel.Size = new System.Drawing.Size(231, 332);
            this.detailsPanel.TabIndex = 11;
            // 
            // filterButton
            // 
            this.filterButton.ImageOptions.Image = LIS.Properties.Resources.BillType_img271x230;
            this.filterButton.Location = new System.Drawing.Point(17, 11);
            this.filterButton.Name = ResourceStrings.GetString2(319715);
            this.filterButton.Size = new System.Drawing.Size(197, 23);
            this.filterButton.TabIndex = 0;
            this.filterButton.Text = ResourceStrings.GetString2(319772);
            this.filterButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // payerFlagControl
            // 
            this.payerFlagControl.LabelText = ResourceStrings.GetString2(168884);
            this.payerFlagControl.Location = new System.Drawing.Point(24, 43);
            this.payerFlagControl.Name = ResourceStrings.GetString2(319829);
            this.payerFlagControl.BadgeVisible = false;
            this.payerFlagControl.ShowLabelToolTips = true;
            this.payerFlagControl.Size = new System.Drawing.Size(44, 20);
            this.payerFlagControl.TabIndex = 42;
            this.payerFlagControl.TabStop = false;
            this.payerFlagControl.LabelToolTip = "";
            this.payerFlagControl.LabelUseMnemonic = false;
            // 
            // saveButtonItem
            // 
            this.saveButtonItem.Caption = ResourceStrings.GetString2(104289);
            this.saveButtonItem.Id = 1;
            this.saveButtonItem.ImageOptions.Image = LIS.Properties.Resources.UnselectAll;
            this.saveButtonItem.Name = ResourceStrings.GetString2(270515);
            // 
            // cancelButtonItem
            // 
            this.cancelButtonItem.Caption = ResourceStrings.GetString2(104289);
            this.cancelButtonItem.Id = 2;
            this.cancelButtonItem.ImageOptions.Image = LIS.Properties.Resources.SelectAll;
            this.cancelButtonItem.Name = ResourceStrings.GetString2(270461);
            // 
            // billTypeLookUp
            // 
            this.billTypeLookUp.Location = new System.Drawing.Point(99, 11);
            this.billTypeLookUp.Name = ResourceStrings.GetString2(319850);
            this.billTypeLookUp.Size = new System.Drawing.Size(376, 25);
            this.billTypeLookUp.TabIndex = 1;
            this.billTypeLookUp.Value = null;
            this.billTypeLookUp.EditValueChange += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnBillTypeChanging);
            // 
            // payerLookUp
            // 
            this.payerLookUp.Location = new System.Drawing.Point(99, 42);
            this.payerLookUp.Name = ResourceStrings.GetString2(319873);
            this.payerLookUp.Size = new System.Drawing.Size(376, 24);
            this.payerLookUp.TabIndex = 2;
            this.payerLookUp.Value = null;
            // 
            // payerField
            // 
            this.payerField.LabelText = ResourceStrings.GetString2(269741);
            this.payerField.Location = new System.Drawing.Point(502, 12);
            this.payerField.Name = ResourceStrings.GetString2(201848);
            this.payerField.BadgeVisible = true;
            this.payerField.ShowLabelToolTips = true;
            this.payerField.Size = new System.Drawing.Size(92, 17);
            this.payerField.TabIndex = 48;
            this.payerField.TabStop = false;
            this.payerField.LabelToolTip = "";
            this.payerField.LabelUseMnemonic = false;
            // 
            // insurerField
            // 
            this.insurerField.LabelText = ResourceStrings.GetString2(319888);
            this.insurerField.Location = new System.Drawing.Point(502, 71);
            this.insurerField.Name = ResourceStrings.GetString2(282109);
            this.insurerField.BadgeVisible = false;
            this.insurerField.ShowLabelToolTips = true;
            this.insurerField.Size = new System.Drawing.Size(117, 17);
            this.insurerField.TabIndex = 49;
            this.insurerField.TabStop = false;
            this.insurerField.LabelToolTip = "";
            this.insurerField.LabelUseMnemonic = false;
            // 
            // BillingInfoForm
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
            this.ClientSize = new System.Drawing.Size(1215, 600);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(319925))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1249, 3000);
            this.MinimumSize = new System.Drawing.Size(1249, 662);
            this.Name = ResourceStrings.GetString2(320004);
            this.Text = ResourceStrings.GetString2(268947);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.lastNameText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.admissionDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.admissionDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.birthDateEdit2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.birthDateEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insuranceGroup)).EndInit();
            this.insuranceGroup.ResumeLayout(false);
            this.insuranceGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.genderSelector.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relationshipEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.differentThanPatientCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insuredMiddleNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupNumberText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insuredLastNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.birthDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.birthDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insuranceIdEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insurancePlanEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instanceGroupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalOptionsEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsPanel)).EndInit();
            this.detailsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
