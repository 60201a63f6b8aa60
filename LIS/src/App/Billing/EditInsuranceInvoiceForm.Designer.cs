namespace App.Billing
{
    partial class EditInsuranceInvoiceForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                physicianService?.Dispose();
                referenceLabService?.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditInsuranceInvoiceForm));
            this.lblPayer = new DevExpress.XtraEditors.LabelControl();
            this.lblBillType = new DevExpress.XtraEditors.LabelControl();
            this.lblFromDate = new DevExpress.XtraEditors.LabelControl();
            this.grpInsured = new DevExpress.XtraEditors.GroupControl();
            this.lblInsuredRelationshio = new LabeledStatusBox();
            this.lblInsuredGender = new LabeledStatusBox();
            this.cbeInsuredGender = new ColumnLookUpEdit();
            this.cbeInsuredRelationship = new ColumnLookUpEdit();
            this.expressAddressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.cbePatientMiddleName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.cbePatientFirstName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.cbeInsuredIDNumber = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lblInsuredPhone = new DevExpress.XtraEditors.LabelControl();
            this.cbeInstanceGroupID = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lblInsuredBirthDate = new DevExpress.XtraEditors.LabelControl();
            this.deInsuredIDNumber = new DevExpress.XtraEditors.DateEdit();
            this.lblMiddleName = new DevExpress.XtraEditors.LabelControl();
            this.lblFirstName = new LabeledStatusBox();
            this.lblLastName = new LabeledStatusBox();
            this.txtInsuranceGroupID = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.txtDx = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.txtInsurancePlanName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.grpRenderingProvider = new DevExpress.XtraEditors.GroupControl();
            this.addDiagnosisControl = new DevExpress.XtraEditors.CheckEdit();
            this.cbeRenderingFacilityLab = new SearchLookUpControl();
            this.cbeRenderingFacilityPhysician = new SearchLookUpControl();
            this.rgmRenderingProvider = new DevExpress.XtraEditors.RadioGroup();
            this.deFromDate = new DateTimeSelector();
            this.cbePayer = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.cbeBillType = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lblInsuranceId = new LabeledStatusBox();
            this.lblIDDx = new LabeledStatusBox();
            this.lblInsuredGroup = new LabeledStatusBox();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.grpServiceFacility = new DevExpress.XtraEditors.GroupControl();
            this.lblReferenceLabCost = new DevExpress.XtraEditors.LabelControl();
            this.txtReferenceLabCost = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.addLabControl = new DevExpress.XtraEditors.CheckEdit();
            this.cbeFacilityLab = new SearchLookUpControl();
            this.cbeFacilityPhysician = new SearchLookUpControl();
            this.rgmServiceFacility = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpInsured)).BeginInit();
            this.grpInsured.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInsuredGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInsuredRelationship.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbePatientMiddleName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbePatientFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInsuredIDNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInstanceGroupID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deInsuredIDNumber.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deInsuredIDNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInsuranceGroupID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDx.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInsurancePlanName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRenderingProvider)).BeginInit();
            this.grpRenderingProvider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addDiagnosisControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgmRenderingProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbePayer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeBillType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpServiceFacility)).BeginInit();
            this.grpServiceFacility.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtReferenceLabCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addLabControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgmServiceFacility.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(929, 4);
            // 
            // lblPayer
            // 
            this.lblPayer.Appearance.FontSizeDelta = 1;
            this.lblPayer.Appearance.Options.UseFont = true;
            this.lblPayer.Location = new System.Drawing.Point(24, 62);
            this.lblPayer.Name = ResourceStrings.GetString2(161377);
            this.lblPayer.Size = new System.Drawing.Size(30, 14);
            this.lblPayer.TabIndex = 113;
            this.lblPayer.Text = ResourceStrings.GetString2(168884);
            // 
            // lblBillType
            // 
            this.lblBillType.Appearance.FontSizeDelta = 1;
            this.lblBillType.Appearance.Options.UseFont = true;
            this.lblBillType.Location = new System.Drawing.Point(24, 31);
            this.lblBillType.Name = ResourceStrings.GetString2(193251);
            this.lblBillType.Size = new System.Drawing.Size(45, 14);
            this.lblBillType.TabIndex = 112;
            this.lblBillType.Text = ResourceStrings.GetString2(151146);
            // 
            // lblFromDate
            // 
            this.lblFromDate.Appearance.FontSizeDelta = 1;
            this.lblFromDate.Appearance.Options.UseFont = true;
            this.lblFromDate.Location = new System.Drawing.Point(26, 183);
            this.lblFromDate.Name = ResourceStrings.GetString2(160634);
            this.lblFromDate.Size = new System.Drawing.Size(82, 14);
            this.lblFromDate.TabIndex = 108;
            this.lblFromDate.Text = ResourceStrings.GetString2(109136);
            // 
            // grpInsured
            // 
            this.grpInsured.Controls.Add(this.lblInsuredRelationshio);
            this.grpInsured.Controls.Add(this.lblInsuredGender);
            this.grpInsured.Controls.Add(this.cbeInsuredGender);
            this.grpInsured.Controls.Add(this.cbeInsuredRelationship);
            this.grpInsured.Controls.Add(this.expressAddressControl);
            this.grpInsured.Controls.Add(this.cbePatientMiddleName);
            this.grpInsured.Controls.Add(this.cbePatientFirstName);
            this.grpInsured.Controls.Add(this.cbeInsuredIDNumber);
            this.grpInsured.Controls.Add(this.lblInsuredPhone);
            this.grpInsured.Controls.Add(this.cbeInstanceGroupID);
            this.grpInsured.Controls.Add(this.lblInsuredBirthDate);
            this.grpInsured.Controls.Add(this.deInsuredIDNumber);
            this.grpInsured.Controls.Add(this.lblMiddleName);
            this.grpInsured.Controls.Add(this.lblFirstName);
            this.grpInsured.Controls.Add(this.lblLastName);
            this.grpInsured.Location = new System.Drawing.Point(12, 247);
            this.grpInsured.Name = ResourceStrings.GetString2(200436);
            this.grpInsured.Size = new System.Drawing.Size(901, 190);
            this.grpInsured.TabIndex = 107;
            this.grpInsured.Text = ResourceStrings.GetString2(319198);
            // 
            // lblInsuredRelationshio
            // 
            this.lblInsuredRelationshio.LabelText = ResourceStrings.GetString2(269531);
            this.lblInsuredRelationshio.Location = new System.Drawing.Point(202, 151);
            this.lblInsuredRelationshio.Name = ResourceStrings.GetString2(341203);
            this.lblInsuredRelationshio.BadgeVisible = true;
            this.lblInsuredRelationshio.Size = new System.Drawing.Size(141, 26);
            this.lblInsuredRelationshio.TabIndex = 49;
            this.lblInsuredRelationshio.TabStop = false;
            this.lblInsuredRelationshio.LabelUseMnemonic = false;
            // 
            // lblInsuredGender
            // 
            this.lblInsuredGender.LabelText = ResourceStrings.GetString2(107056);
            this.lblInsuredGender.Location = new System.Drawing.Point(285, 124);
            this.lblInsuredGender.Name = ResourceStrings.GetString2(341238);
            this.lblInsuredGender.BadgeVisible = true;
            this.lblInsuredGender.Size = new System.Drawing.Size(58, 21);
            this.lblInsuredGender.TabIndex = 48;
            this.lblInsuredGender.TabStop = false;
            this.lblInsuredGender.LabelUseMnemonic = false;
            // 
            // cbeInsuredGender
            // 
            this.cbeInsuredGender.Caption = null;
            this.cbeInsuredGender.Location = new System.Drawing.Point(349, 124);
            this.cbeInsuredGender.Name = ResourceStrings.GetString2(319213);
            this.cbeInsuredGender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeInsuredGender.Properties.NullText = "";
            this.cbeInsuredGender.SelectionRequired = false;
            this.cbeInsuredGender.Size = new System.Drawing.Size(110, 20);
            this.cbeInsuredGender.TabIndex = 5;
            // 
            // cbeInsuredRelationship
            // 
            this.cbeInsuredRelationship.Caption = null;
            this.cbeInsuredRelationship.Location = new System.Drawing.Point(349, 152);
            this.cbeInsuredRelationship.Name = ResourceStrings.GetString2(319230);
            this.cbeInsuredRelationship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeInsuredRelationship.Properties.NullText = "";
            this.cbeInsuredRelationship.SelectionRequired = false;
            this.cbeInsuredRelationship.Size = new System.Drawing.Size(110, 20);
            this.cbeInsuredRelationship.TabIndex = 7;
            // 
            // expressAddressControl
            // 
            this.expressAddressControl.Address = "";
            this.expressAddressControl.Caption = ResourceStrings.GetString2(160717);
            this.expressAddressControl.CityLabel = "";
            this.expressAddressControl.CountryLabel = "";
            this.expressAddressControl.IgnoredOnSearch = false;
            this.expressAddressControl.Location = new System.Drawing.Point(480, 25);
            this.expressAddressControl.Name = ResourceStrings.GetString2(319273);
            this.expressAddressControl.ShowStarAddress = false;
            this.expressAddressControl.Size = new System.Drawing.Size(407, 140);
            this.expressAddressControl.StateLabel = "";
            this.expressAddressControl.TabIndex = 8;
            this.expressAddressControl.UseDefaultCountry = false;
            this.expressAddressControl.ZipCodeExtra = "";
            this.expressAddressControl.ZipCodeLabel = "";
            // 
            // cbePatientMiddleName
            // 
            this.cbePatientMiddleName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.cbePatientMiddleName.Location = new System.Drawing.Point(96, 99);
            this.cbePatientMiddleName.Name = ResourceStrings.GetString2(286458);
            this.cbePatientMiddleName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cbePatientMiddleName.SaveLiteral = true;
            this.cbePatientMiddleName.Size = new System.Drawing.Size(363, 20);
            this.cbePatientMiddleName.TabIndex = 3;
            // 
            // cbePatientFirstName
            // 
            this.cbePatientFirstName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.cbePatientFirstName.Location = new System.Drawing.Point(96, 74);
            this.cbePatientFirstName.Name = ResourceStrings.GetString2(341261);
            this.cbePatientFirstName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cbePatientFirstName.SaveLiteral = true;
            this.cbePatientFirstName.Size = new System.Drawing.Size(363, 20);
            this.cbePatientFirstName.TabIndex = 1;
            // 
            // cbeInsuredIDNumber
            // 
            this.cbeInsuredIDNumber.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.cbeInsuredIDNumber.Location = new System.Drawing.Point(96, 48);
            this.cbeInsuredIDNumber.Name = ResourceStrings.GetString2(341300);
            this.cbeInsuredIDNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cbeInsuredIDNumber.SaveLiteral = true;
            this.cbeInsuredIDNumber.Size = new System.Drawing.Size(363, 20);
            this.cbeInsuredIDNumber.TabIndex = 2;
            // 
            // lblInsuredPhone
            // 
            this.lblInsuredPhone.Appearance.FontSizeDelta = 1;
            this.lblInsuredPhone.Appearance.Options.UseFont = true;
            this.lblInsuredPhone.Location = new System.Drawing.Point(12, 154);
            this.lblInsuredPhone.Name = ResourceStrings.GetString2(193091);
            this.lblInsuredPhone.Size = new System.Drawing.Size(35, 14);
            this.lblInsuredPhone.TabIndex = 39;
            this.lblInsuredPhone.Text = ResourceStrings.GetString2(106992);
            // 
            // cbeInstanceGroupID
            // 
            this.cbeInstanceGroupID.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.cbeInstanceGroupID.Location = new System.Drawing.Point(96, 151);
            this.cbeInstanceGroupID.Name = ResourceStrings.GetString2(341337);
            this.cbeInstanceGroupID.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cbeInstanceGroupID.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this.cbeInstanceGroupID.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.cbeInstanceGroupID.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.cbeInstanceGroupID.SaveLiteral = true;
            this.cbeInstanceGroupID.Size = new System.Drawing.Size(100, 20);
            this.cbeInstanceGroupID.TabIndex = 6;
            // 
            // lblInsuredBirthDate
            // 
            this.lblInsuredBirthDate.Appearance.FontSizeDelta = 1;
            this.lblInsuredBirthDate.Appearance.Options.UseFont = true;
            this.lblInsuredBirthDate.Location = new System.Drawing.Point(12, 127);
            this.lblInsuredBirthDate.Name = ResourceStrings.GetString2(188198);
            this.lblInsuredBirthDate.Size = new System.Drawing.Size(55, 14);
            this.lblInsuredBirthDate.TabIndex = 37;
            this.lblInsuredBirthDate.Text = ResourceStrings.GetString2(106938);
            // 
            // deInsuredIDNumber
            // 
            this.deInsuredIDNumber.EditValue = null;
            this.deInsuredIDNumber.Location = new System.Drawing.Point(96, 125);
            this.deInsuredIDNumber.Name = ResourceStrings.GetString2(319540);
            this.deInsuredIDNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deInsuredIDNumber.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deInsuredIDNumber.Size = new System.Drawing.Size(100, 20);
            this.deInsuredIDNumber.TabIndex = 4;
            // 
            // lblMiddleName
            // 
            this.lblMiddleName.Appearance.FontSizeDelta = 1;
            this.lblMiddleName.Appearance.Options.UseFont = true;
            this.lblMiddleName.Location = new System.Drawing.Point(12, 102);
            this.lblMiddleName.Name = ResourceStrings.GetString2(188171);
            this.lblMiddleName.Size = new System.Drawing.Size(69, 14);
            this.lblMiddleName.TabIndex = 33;
            this.lblMiddleName.Text = ResourceStrings.GetString2(286403);
            // 
            // lblFirstName
            // 
            this.lblFirstName.LabelText = ResourceStrings.GetString2(151808);
            this.lblFirstName.Location = new System.Drawing.Point(12, 76);
            this.lblFirstName.Name = ResourceStrings.GetString2(158997);
            this.lblFirstName.BadgeVisible = true;
            this.lblFirstName.Size = new System.Drawing.Size(78, 21);
            this.lblFirstName.TabIndex = 29;
            this.lblFirstName.TabStop = false;
            this.lblFirstName.LabelUseMnemonic = false;
            // 
            // lblLastName
            // 
            this.lblLastName.LabelText = ResourceStrings.GetString2(151852);
            this.lblLastName.Location = new System.Drawing.Point(12, 50);
            this.lblLastName.Name = ResourceStrings.GetString2(201848);
            this.lblLastName.BadgeVisible = true;
            this.lblLastName.Size = new System.Drawing.Size(78, 17);
            this.lblLastName.TabIndex = 28;
            this.lblLastName.TabStop = false;
            this.lblLastName.LabelUseMnemonic = false;
            // 
            // txtInsuranceGroupID
            // 
            this.txtInsuranceGroupID.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtInsuranceGroupID.Location = new System.Drawing.Point(151, 149);
            this.txtInsuranceGroupID.Name = ResourceStrings.GetString2(319637);
            this.txtInsuranceGroupID.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtInsuranceGroupID.SaveLiteral = true;
            this.txtInsuranceGroupID.Size = new System.Drawing.Size(320, 20);
            this.txtInsuranceGroupID.TabIndex = 103;
            // 
            // txtDx
            // 
            this.txtDx.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtDx.Location = new System.Drawing.Point(151, 119);
            this.txtDx.Name = ResourceStrings.GetString2(319604);
            this.txtDx.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDx.SaveLiteral = true;
            this.txtDx.Size = new System.Drawing.Size(320, 20);
            this.txtDx.TabIndex = 102;
            // 
            // txtInsurancePlanName
            // 
            this.txtInsurancePlanName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtInsurancePlanName.Location = new System.Drawing.Point(151, 89);
            this.txtInsurancePlanName.Name = ResourceStrings.GetString2(319575);
            this.txtInsurancePlanName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtInsurancePlanName.SaveLiteral = true;
            this.txtInsurancePlanName.Size = new System.Drawing.Size(320, 20);
            this.txtInsurancePlanName.TabIndex = 101;
            // 
            // grpRenderingProvider
            // 
            this.grpRenderingProvider.Controls.Add(this.addDiagnosisControl);
            this.grpRenderingProvider.Controls.Add(this.cbeRenderingFacilityLab);
            this.grpRenderingProvider.Controls.Add(this.cbeRenderingFacilityPhysician);
            this.grpRenderingProvider.Controls.Add(this.rgmRenderingProvider);
            this.grpRenderingProvider.Location = new System.Drawing.Point(492, 16);
            this.grpRenderingProvider.Name = ResourceStrings.GetString2(327526);
            this.grpRenderingProvider.Size = new System.Drawing.Size(421, 111);
            this.grpRenderingProvider.TabIndex = 100;
            this.grpRenderingProvider.Text = ResourceStrings.GetString2(341368);
            // 
            // addDiagnosisControl
            // 
            this.addDiagnosisControl.Location = new System.Drawing.Point(256, 86);
            this.addDiagnosisControl.Name = ResourceStrings.GetString2(341405);
            this.addDiagnosisControl.Properties.Caption = ResourceStrings.GetString2(341468);
            this.addDiagnosisControl.Size = new System.Drawing.Size(140, 19);
            this.addDiagnosisControl.TabIndex = 85;
            this.addDiagnosisControl.CheckedChanged += new System.EventHandler(this.OnAddDiagnosisControlCheckedChanged);
            // 
            // cbeRenderingFacilityLab
            // 
            this.cbeRenderingFacilityLab.DesignTimeElementType = null;
            this.cbeRenderingFacilityLab.SelectedId = null;
            this.cbeRenderingFacilityLab.IgnoredOnSearch = false;
            this.cbeRenderingFacilityLab.Location = new System.Drawing.Point(17, 54);
            this.cbeRenderingFacilityLab.MaximumSize = new System.Drawing.Size(1000, 24);
            this.cbeRenderingFacilityLab.MinimumSize = new System.Drawing.Size(100, 24);
            this.cbeRenderingFacilityLab.Name = ResourceStrings.GetString2(341519);
            this.cbeRenderingFacilityLab.Size = new System.Drawing.Size(375, 24);
            this.cbeRenderingFacilityLab.TabIndex = 84;
            this.cbeRenderingFacilityLab.ToolTipText = "";
            this.cbeRenderingFacilityLab.Visible = false;
            // 
            // cbeRenderingFacilityPhysician
            // 
            this.cbeRenderingFacilityPhysician.DesignTimeElementType = null;
            this.cbeRenderingFacilityPhysician.SelectedId = null;
            this.cbeRenderingFacilityPhysician.IgnoredOnSearch = false;
            this.cbeRenderingFacilityPhysician.Location = new System.Drawing.Point(17, 55);
            this.cbeRenderingFacilityPhysician.MaximumSize = new System.Drawing.Size(1000, 24);
            this.cbeRenderingFacilityPhysician.MinimumSize = new System.Drawing.Size(100, 24);
            this.cbeRenderingFacilityPhysician.Name = ResourceStrings.GetString2(341590);
            this.cbeRenderingFacilityPhysician.Size = new System.Drawing.Size(375, 24);
            this.cbeRenderingFacilityPhysician.TabIndex = 83;
            this.cbeRenderingFacilityPhysician.ToolTipText = "";
            // 
            // rgmRenderingProvider
            // 
            this.rgmRenderingProvider.EditValue = true;
            this.rgmRenderingProvider.Location = new System.Drawing.Point(17, 23);
            this.rgmRenderingProvider.Name = ResourceStrings.GetString2(341655);
            this.rgmRenderingProvider.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgmRenderingProvider.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(309791)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, ResourceStrings.GetString2(275202))});
            this.rgmRenderingProvider.Size = new System.Drawing.Size(213, 26);
            this.rgmRenderingProvider.TabIndex = 81;
            this.rgmRenderingProvider.SelectedIndexChanged += new System.EventHandler(this.OnCbeRenderingProviderSelectedIndexChanged);
            // 
            // deFromDate
            // 
            this.deFromDate.AllowEmptyDate = true;
            this.deFromDate.LastHourOfDay = false;
            this.deFromDate.Location = new System.Drawing.Point(150, 180);
            this.deFromDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.deFromDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.deFromDate.Name = ResourceStrings.GetString2(341718);
            this.deFromDate.TimeVisible = false;
            this.deFromDate.Size = new System.Drawing.Size(325, 25);
            this.deFromDate.TabIndex = 98;
            this.deFromDate.Tag = ResourceStrings.GetString2(152820);
            // 
            // cbePayer
            // 
            this.cbePayer.Enabled = false;
            this.cbePayer.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.cbePayer.Location = new System.Drawing.Point(151, 59);
            this.cbePayer.Name = ResourceStrings.GetString2(341761);
            this.cbePayer.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cbePayer.SaveLiteral = true;
            this.cbePayer.Size = new System.Drawing.Size(320, 20);
            this.cbePayer.TabIndex = 97;
            // 
            // cbeBillType
            // 
            this.cbeBillType.Enabled = false;
            this.cbeBillType.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.cbeBillType.Location = new System.Drawing.Point(151, 29);
            this.cbeBillType.Name = ResourceStrings.GetString2(341778);
            this.cbeBillType.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cbeBillType.SaveLiteral = true;
            this.cbeBillType.Size = new System.Drawing.Size(320, 20);
            this.cbeBillType.TabIndex = 96;
            // 
            // lblInsuranceId
            // 
            this.lblInsuranceId.LabelText = ResourceStrings.GetString2(269741);
            this.lblInsuranceId.Location = new System.Drawing.Point(24, 92);
            this.lblInsuranceId.Name = ResourceStrings.GetString2(341801);
            this.lblInsuranceId.BadgeVisible = true;
            this.lblInsuranceId.Size = new System.Drawing.Size(84, 16);
            this.lblInsuranceId.TabIndex = 115;
            this.lblInsuranceId.TabStop = false;
            this.lblInsuranceId.LabelUseMnemonic = false;
            // 
            // lblIDDx
            // 
            this.lblIDDx.LabelText = ResourceStrings.GetString2(285236);
            this.lblIDDx.Location = new System.Drawing.Point(24, 122);
            this.lblIDDx.Name = ResourceStrings.GetString2(341834);
            this.lblIDDx.BadgeVisible = true;
            this.lblIDDx.Size = new System.Drawing.Size(99, 19);
            this.lblIDDx.TabIndex = 116;
            this.lblIDDx.TabStop = false;
            this.lblIDDx.LabelUseMnemonic = false;
            // 
            // lblInsuredGroup
            // 
            this.lblInsuredGroup.LabelText = ResourceStrings.GetString2(319888);
            this.lblInsuredGroup.Location = new System.Drawing.Point(24, 153);
            this.lblInsuredGroup.Name = ResourceStrings.GetString2(341871);
            this.lblInsuredGroup.BadgeVisible = true;
            this.lblInsuredGroup.Size = new System.Drawing.Size(121, 19);
            this.lblInsuredGroup.TabIndex = 117;
            this.lblInsuredGroup.TabStop = false;
            this.lblInsuredGroup.LabelUseMnemonic = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(190762))));
            this.btnCancel.Location = new System.Drawing.Point(835, 448);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = ResourceStrings.GetString2(14471);
            this.btnCancel.Size = new System.Drawing.Size(78, 23);
            this.btnCancel.TabIndex = 119;
            this.btnCancel.Text = ResourceStrings.GetString2(106295);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.saveButton.Location = new System.Drawing.Point(745, 448);
            this.saveButton.Name = ResourceStrings.GetString2(149803);
            this.saveButton.Size = new System.Drawing.Size(80, 23);
            this.saveButton.TabIndex = 118;
            this.saveButton.Text = ResourceStrings.GetString2(109761);
            this.saveButton.Click += new System.EventHandler(this.OnBtnSaveClick);
            // 
            // grpServiceFacility
            // 
            this.grpServiceFacility.Controls.Add(this.lblReferenceLabCost);
            this.grpServiceFacility.Controls.Add(this.txtReferenceLabCost);
            this.grpServiceFacility.Controls.Add(this.addLabControl);
            this.grpServiceFacility.Controls.Add(this.cbeFacilityLab);
            this.grpServiceFacility.Controls.Add(this.cbeFacilityPhysician);
            this.grpServiceFacility.Controls.Add(this.rgmServiceFacility);
            this.grpServiceFacility.Location = new System.Drawing.Point(492, 130);
            this.grpServiceFacility.Name = ResourceStrings.GetString2(341914);
            this.grpServiceFacility.Size = new System.Drawing.Size(421, 120);
            this.grpServiceFacility.TabIndex = 120;
            this.grpServiceFacility.Text = ResourceStrings.GetString2(341969);
            // 
            // lblReferenceLabCost
            // 
            this.lblReferenceLabCost.Appearance.FontSizeDelta = 1;
            this.lblReferenceLabCost.Appearance.Options.UseFont = true;
            this.lblReferenceLabCost.Location = new System.Drawing.Point(17, 87);
            this.lblReferenceLabCost.Name = ResourceStrings.GetString2(342002);
            this.lblReferenceLabCost.Size = new System.Drawing.Size(24, 14);
            this.lblReferenceLabCost.TabIndex = 122;
            this.lblReferenceLabCost.Text = ResourceStrings.GetString2(169770);
            // 
            // txtReferenceLabCost
            // 
            this.txtReferenceLabCost.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtReferenceLabCost.Location = new System.Drawing.Point(47, 86);
            this.txtReferenceLabCost.Name = ResourceStrings.GetString2(342021);
            this.txtReferenceLabCost.Properties.Appearance.Options.UseTextOptions = true;
            this.txtReferenceLabCost.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtReferenceLabCost.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtReferenceLabCost.Properties.DisplayFormat.FormatString = ResourceStrings.GetString2(283272);
            this.txtReferenceLabCost.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtReferenceLabCost.Properties.EditFormat.FormatString = ResourceStrings.GetString2(283272);
            this.txtReferenceLabCost.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtReferenceLabCost.Properties.Mask.EditMask = ResourceStrings.GetString2(283272);
            this.txtReferenceLabCost.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtReferenceLabCost.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtReferenceLabCost.SaveLiteral = true;
            this.txtReferenceLabCost.Size = new System.Drawing.Size(98, 20);
            this.txtReferenceLabCost.TabIndex = 121;
            // 
            // addLabControl
            // 
            this.addLabControl.Location = new System.Drawing.Point(256, 86);
            this.addLabControl.Name = ResourceStrings.GetString2(342036);
            this.addLabControl.Properties.Caption = ResourceStrings.GetString2(341468);
            this.addLabControl.Size = new System.Drawing.Size(140, 19);
            this.addLabControl.TabIndex = 85;
            this.addLabControl.CheckedChanged += new System.EventHandler(this.OnAddLabControlCheckedChanged);
            // 
            // cbeFacilityLab
            // 
            this.cbeFacilityLab.DesignTimeElementType = null;
            this.cbeFacilityLab.SelectedId = null;
            this.cbeFacilityLab.IgnoredOnSearch = false;
            this.cbeFacilityLab.Location = new System.Drawing.Point(17, 53);
            this.cbeFacilityLab.MaximumSize = new System.Drawing.Size(1000, 24);
            this.cbeFacilityLab.MinimumSize = new System.Drawing.Size(100, 24);
            this.cbeFacilityLab.Name = ResourceStrings.GetString2(342103);
            this.cbeFacilityLab.Size = new System.Drawing.Size(375, 24);
            this.cbeFacilityLab.TabIndex = 84;
            this.cbeFacilityLab.ToolTipText = "";
            this.cbeFacilityLab.Visible = false;
            this.cbeFacilityLab.ValueChanged += new SearchLookUpControl.ValueChangedEventHandler(this.cbeFacilityLab_Load);
            // 
            // cbeFacilityPhysician
            // 
            this.cbeFacilityPhysician.DesignTimeElementType = null;
            this.cbeFacilityPhysician.SelectedId = null;
            this.cbeFacilityPhysician.IgnoredOnSearch = false;
            this.cbeFacilityPhysician.Location = new System.Drawing.Point(17, 53);
            this.cbeFacilityPhysician.MaximumSize = new System.Drawing.Size(1000, 24);
            this.cbeFacilityPhysician.MinimumSize = new System.Drawing.Size(100, 24);
            this.cbeFacilityPhysician.Name = ResourceStrings.GetString2(342170);
            this.cbeFacilityPhysician.Size = new System.Drawing.Size(375, 24);
            this.cbeFacilityPhysician.TabIndex = 83;
            this.cbeFacilityPhysician.ToolTipText = "";
            // 
            // rgmServiceFacility
            // 
            this.rgmServiceFacility.EditValue = true;
            this.rgmServiceFacility.Location = new System.Drawing.Point(17, 22);
            this.rgmServiceFacility.Name = ResourceStrings.GetString2(342231);
            this.rgmServiceFacility.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgmServiceFacility.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(309791)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, ResourceStrings.GetString2(275202))});
            this.rgmServiceFacility.Size = new System.Drawing.Size(213, 26);
            this.rgmServiceFacility.TabIndex = 81;
            this.rgmServiceFacility.SelectedIndexChanged += new System.EventHandler(this.OnCbeServiceFacityProviderSelectedIndexChanged);
            // 
            // EditInsuranceInvoiceForm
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
            this.ClientSize = new System.Drawing.Size(929, 471);
            this.Controls.Add(this.grpServiceFacility);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.lblInsuredGroup);
            this.Controls.Add(this.lblIDDx);
            this.Controls.Add(this.lblInsuranceId);
            this.Controls.Add(this.lblPayer);
            this.Controls.Add(this.lblBillType);
            this.Controls.Add(this.lblFromDate);
            this.Controls.Add(this.grpInsured);
            this.Controls.Add(this.txtInsuranceGroupID);
            this.Controls.Add(this.txtDx);
            this.Controls.Add(this.txtInsurancePlanName);
            this.Controls.Add(this.grpRenderingProvider);
            this.Controls.Add(this.deFromDate);
            this.Controls.Add(this.cbePayer);
            this.Controls.Add(this.cbeBillType);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(342290))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(963, 533);
            this.MinimumSize = new System.Drawing.Size(963, 533);
            this.Name = ResourceStrings.GetString2(342349);
            this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = ResourceStrings.GetString2(342374);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.cbeBillType, 0);
            this.Controls.SetChildIndex(this.cbePayer, 0);
            this.Controls.SetChildIndex(this.deFromDate, 0);
            this.Controls.SetChildIndex(this.grpRenderingProvider, 0);
            this.Controls.SetChildIndex(this.txtInsurancePlanName, 0);
            this.Controls.SetChildIndex(this.txtDx, 0);
            this.Controls.SetChildIndex(this.txtInsuranceGroupID, 0);
            this.Controls.SetChildIndex(this.grpInsured, 0);
            this.Controls.SetChildIndex(this.lblFromDate, 0);
            this.Controls.SetChildIndex(this.lblBillType, 0);
            this.Controls.SetChildIndex(this.lblPayer, 0);
            this.Controls.SetChildIndex(this.lblInsuranceId, 0);
            this.Controls.SetChildIndex(this.lblIDDx, 0);
            this.Controls.SetChildIndex(this.lblInsuredGroup, 0);
            this.Controls.SetChildIndex(this.saveButton, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.grpServiceFacility, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpInsured)).EndInit();
            this.grpInsured.ResumeLayout(false);
            this.grpInsured.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInsuredGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInsuredRelationship.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbePatientMiddleName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbePatientFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInsuredIDNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInstanceGroupID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deInsuredIDNumber.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deInsuredIDNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInsuranceGroupID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDx.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInsurancePlanName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRenderingProvider)).EndInit();
            this.grpRenderingProvider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.addDiagnosisControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgmRenderingProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbePayer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeBillType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpServiceFacility)).EndInit();
            this.grpServiceFacility.ResumeLayout(false);
            this.grpServiceFacility.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtReferenceLabCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addLabControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgmServiceFacility.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblPayer;
        private DevExpress.XtraEditors.LabelControl lblBillType;
        private DevExpress.XtraEditors.LabelControl lblFromDate;
        private DevExpress.XtraEditors.GroupControl grpInsured;
        private ColumnLookUpEdit cbeInsuredGender;
        private ColumnLookUpEdit cbeInsuredRelationship;
        private LIS.Express.Controls.AddressControl.ExpressAddressControl expressAddressControl;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit cbePatientMiddleName;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit cbePatientFirstName;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit cbeInsuredIDNumber;
        private DevExpress.XtraEditors.LabelControl lblInsuredPhone;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit cbeInstanceGroupID;
        private DevExpress.XtraEditors.LabelControl lblInsuredBirthDate;
        private DevExpress.XtraEditors.DateEdit deInsuredIDNumber;
        private DevExpress.XtraEditors.LabelControl lblMiddleName;
        private LabeledStatusBox lblFirstName;
        private LabeledStatusBox lblLastName;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtInsuranceGroupID;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtDx;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtInsurancePlanName;
        private DevExpress.XtraEditors.GroupControl grpRenderingProvider;
        private DevExpress.XtraEditors.CheckEdit addDiagnosisControl;
        private SearchLookUpControl cbeRenderingFacilityLab;
        private SearchLookUpControl cbeRenderingFacilityPhysician;
        private DevExpress.XtraEditors.RadioGroup rgmRenderingProvider;
        private DateTimeSelector deFromDate;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit cbePayer;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit cbeBillType;
        private LabeledStatusBox lblInsuredRelationshio;
        private LabeledStatusBox lblInsuredGender;
        private LabeledStatusBox lblInsuranceId;
        private LabeledStatusBox lblIDDx;
        private LabeledStatusBox lblInsuredGroup;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.GroupControl grpServiceFacility;
        private DevExpress.XtraEditors.LabelControl lblReferenceLabCost;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtReferenceLabCost;
        private DevExpress.XtraEditors.CheckEdit addLabControl;
        private SearchLookUpControl cbeFacilityLab;
        private SearchLookUpControl cbeFacilityPhysician;
        private DevExpress.XtraEditors.RadioGroup rgmServiceFacility;
    }
}
