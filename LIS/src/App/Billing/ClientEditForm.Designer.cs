namespace App.Billing {
    internal partial class ClientEditForm : GridForm {
        #region Designer generated code
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientEditForm));
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.generalTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.actionPanel = new CommentButton();
            this.activeCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.phoneEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.maskedSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.billToRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.labelName = new LabeledStatusBox();
            this.blockedCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.unblockedCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.emailEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.unknownStateIdEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.federalIdEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.labelFederalId = new LabeledStatusBox();
            this.labelUnknownStateId = new LabeledStatusBox();
            this.faxEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.labelFax = new LabeledStatusBox();
            this.labelEmail = new LabeledStatusBox();
            this.ratingControl = new DevExpress.XtraEditors.RatingControl();
            this.codeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.nameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.websiteEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.labelWebsite = new LabeledStatusBox();
            this.labelAddress = new LabeledStatusBox();
            this.labelPhone = new LabeledStatusBox();
            this.labelPrimary = new LabeledStatusBox();
            this.labelSecondary = new LabeledStatusBox();
            this.labelTertiary = new LabeledStatusBox();
            this.detailsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.destinationsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.firstQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.quantityButtonOne = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.reportRulesButton = new DevExpress.XtraEditors.SimpleButton();
            this.callRulesButton = new DevExpress.XtraEditors.SimpleButton();
            this.unitsRoomsButton = new DevExpress.XtraEditors.SimpleButton();
            this.fourthQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.businessHoursButton = new DevExpress.XtraEditors.SimpleButton();
            this.scheduleButton = new DevExpress.XtraEditors.SimpleButton();
            this.contactsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.organismsButton = new DevExpress.XtraEditors.SimpleButton();
            this.integrationsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.cancellationRulesButton = new DevExpress.XtraEditors.SimpleButton();
            this.confidentialButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.eighthQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maskedSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockedCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unblockedCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unknownStateIdEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.federalIdEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratingControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.websiteEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.eighthQuantityButton);
            this.topPanel.Controls.Add(this.actionPanel);
            this.topPanel.Controls.Add(this.confidentialButton);
            this.topPanel.Controls.Add(this.cancellationRulesButton);
            this.topPanel.Controls.Add(this.integrationsButton);
            this.topPanel.Controls.Add(this.organismsButton);
            this.topPanel.Controls.Add(this.contactsButton);
            this.topPanel.Controls.Add(this.scheduleButton);
            this.topPanel.Controls.Add(this.businessHoursButton);
            this.topPanel.Controls.Add(this.fourthQuantityButton);
            this.topPanel.Controls.Add(this.unitsRoomsButton);
            this.topPanel.Controls.Add(this.callRulesButton);
            this.topPanel.Controls.Add(this.reportRulesButton);
            this.topPanel.Controls.Add(this.quantityButtonOne);
            this.topPanel.Controls.Add(this.firstQuantityButton);
            this.topPanel.Controls.Add(this.destinationsButton);
            this.topPanel.Controls.Add(this.tabControl);
            this.topPanel.Size = new System.Drawing.Size(1275, 370);
            this.topPanel.Controls.SetChildIndex(this.tabControl, 0);
            this.topPanel.Controls.SetChildIndex(this.destinationsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.firstQuantityButton, 0);
            this.topPanel.Controls.SetChildIndex(this.quantityButtonOne, 0);
            this.topPanel.Controls.SetChildIndex(this.reportRulesButton, 0);
            this.topPanel.Controls.SetChildIndex(this.callRulesButton, 0);
            this.topPanel.Controls.SetChildIndex(this.unitsRoomsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.fourthQuantityButton, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.businessHoursButton, 0);
            this.topPanel.Controls.SetChildIndex(this.scheduleButton, 0);
            this.topPanel.Controls.SetChildIndex(this.contactsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.organismsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.integrationsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.cancellationRulesButton, 0);
            this.topPanel.Controls.SetChildIndex(this.confidentialButton, 0);
            this.topPanel.Controls.SetChildIndex(this.actionPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.eighthQuantityButton, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 374);
            this.gridPanel.Size = new System.Drawing.Size(1275, 259);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1196, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 370);
            // 
            // statusPanel
            // 
            this.statusPanel.Controls.Add(this.activeCheckBox);
            this.statusPanel.Size = new System.Drawing.Size(79, 217);
            this.statusPanel.Controls.SetChildIndex(this.statusSwitcher, 0);
            this.statusPanel.Controls.SetChildIndex(this.activeCheckBox, 0);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.TabIndex = 1;
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            ((System.Windows.Forms.Control)(this.reportGrid)).Size = new System.Drawing.Size(1275, 255);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1275, 4);
            // 
            // tabControl
            // 
            this.tabControl.Location = new System.Drawing.Point(4, 4);
            this.tabControl.Name = "XtraTabControl_1";
            this.tabControl.SelectedTabPage = this.generalTabPage;
            this.tabControl.Size = new System.Drawing.Size(850, 347);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.generalTabPage,
            this.detailsTabPage});
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.phoneEdit);
            this.generalTabPage.Controls.Add(this.maskedSpinEdit);
            this.generalTabPage.Controls.Add(this.billToRadioGroup);
            this.generalTabPage.Controls.Add(this.labelName);
            this.generalTabPage.Controls.Add(this.blockedCheckBox);
            this.generalTabPage.Controls.Add(this.unblockedCheckBox);
            this.generalTabPage.Controls.Add(this.emailEdit);
            this.generalTabPage.Controls.Add(this.addressControl);
            this.generalTabPage.Controls.Add(this.unknownStateIdEdit);
            this.generalTabPage.Controls.Add(this.federalIdEdit);
            this.generalTabPage.Controls.Add(this.labelFederalId);
            this.generalTabPage.Controls.Add(this.labelUnknownStateId);
            this.generalTabPage.Controls.Add(this.faxEdit);
            this.generalTabPage.Controls.Add(this.labelFax);
            this.generalTabPage.Controls.Add(this.labelEmail);
            this.generalTabPage.Controls.Add(this.ratingControl);
            this.generalTabPage.Controls.Add(this.codeEdit);
            this.generalTabPage.Controls.Add(this.nameEdit);
            this.generalTabPage.Controls.Add(this.websiteEdit);
            this.generalTabPage.Controls.Add(this.labelWebsite);
            this.generalTabPage.Controls.Add(this.labelAddress);
            this.generalTabPage.Controls.Add(this.labelPhone);
            this.generalTabPage.Controls.Add(this.labelPrimary);
            this.generalTabPage.Controls.Add(this.labelSecondary);
            this.generalTabPage.Controls.Add(this.labelTertiary);
            this.generalTabPage.Name = "_Page_1";
            this.generalTabPage.Size = new System.Drawing.Size(848, 322);
            this.generalTabPage.Text = "1";
            // 
            // phoneEdit
            // 
            this.phoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.phoneEdit.Location = new System.Drawing.Point(69, 73);
            this.phoneEdit.Name = "AdvancedTextEdit_HISCODE";
            this.phoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.phoneEdit.SaveLiteral = true;
            this.phoneEdit.Size = new System.Drawing.Size(119, 20);
            this.phoneEdit.TabIndex = 2;
            // 
            // maskedSpinEdit
            // 
            this.maskedSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.maskedSpinEdit.Location = new System.Drawing.Point(70, 138);
            this.maskedSpinEdit.Name = "SpinEdit_DCUERREFUND";
            this.maskedSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.maskedSpinEdit.Properties.MaxValue = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.maskedSpinEdit.Size = new System.Drawing.Size(118, 20);
            this.maskedSpinEdit.TabIndex = 4;
            // 
            // billToRadioGroup
            // 
            this.billToRadioGroup.Location = new System.Drawing.Point(3, 234);
            this.billToRadioGroup.Name = "RadioGroup_COMPTYPE";
            this.billToRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.billToRadioGroup.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.billToRadioGroup.Size = new System.Drawing.Size(217, 29);
            this.billToRadioGroup.TabIndex = 6;
            // 
            // labelName
            // 
            this.labelName.LabelText = "C_ID_ATTENDINGPHYSICIAN";
            this.labelName.Location = new System.Drawing.Point(7, 218);
            this.labelName.Name = "ExpressFindControl_PhysiciansCancer";
            this.labelName.BadgeVisible = false;
            this.labelName.Size = new System.Drawing.Size(258, 26);
            this.labelName.TabIndex = 54;
            this.labelName.TabStop = false;
            this.labelName.LabelUseMnemonic = false;
            // 
            // blockedCheckBox
            // 
            this.blockedCheckBox.Location = new System.Drawing.Point(434, 168);
            this.blockedCheckBox.Name = "CheckEdit_REPEAT";
            this.blockedCheckBox.Properties.Caption = "isRepeat Customer";
            this.blockedCheckBox.Size = new System.Drawing.Size(114, 19);
            this.blockedCheckBox.TabIndex = 12;
            // 
            // unblockedCheckBox
            // 
            this.unblockedCheckBox.Location = new System.Drawing.Point(434, 193);
            this.unblockedCheckBox.Name = "CheckEdit_Cash";
            this.unblockedCheckBox.Properties.Caption = "DCUERREFUND";
            this.unblockedCheckBox.Size = new System.Drawing.Size(166, 19);
            this.unblockedCheckBox.TabIndex = 13;
            // 
            // emailEdit
            // 
            this.emailEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.emailEdit.Location = new System.Drawing.Point(69, 105);
            this.emailEdit.Name = "AdvancedTextEdit_EXCLINICIAN";
            this.emailEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.emailEdit.SaveLiteral = true;
            this.emailEdit.Size = new System.Drawing.Size(119, 20);
            this.emailEdit.TabIndex = 3;
            // 
            // addressControl
            // 
            this.addressControl.Address = "";
            this.addressControl.Caption = "AddressInfo";
            this.addressControl.CityLabel = "";
            this.addressControl.CountryLabel = "";
            this.addressControl.IgnoredOnSearch = false;
            this.addressControl.Location = new System.Drawing.Point(434, 3);
            this.addressControl.Name = "ExpressAddressControl_Address";
            this.addressControl.ShowStarAddress = false;
            this.addressControl.Size = new System.Drawing.Size(413, 140);
            this.addressControl.StateLabel = "";
            this.addressControl.TabIndex = 11;
            this.addressControl.UseDefaultCountry = false;
            this.addressControl.ZipCodeExtra = "";
            this.addressControl.ZipCodeLabel = "";
            // 
            // unknownStateIdEdit
            // 
            this.unknownStateIdEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.unknownStateIdEdit.Location = new System.Drawing.Point(293, 137);
            this.unknownStateIdEdit.Name = "AdvancedTextEdit_Cancellation";
            this.unknownStateIdEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.unknownStateIdEdit.SaveLiteral = true;
            this.unknownStateIdEdit.Size = new System.Drawing.Size(119, 20);
            this.unknownStateIdEdit.TabIndex = 10;
            // 
            // federalIdEdit
            // 
            this.federalIdEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.federalIdEdit.Location = new System.Drawing.Point(293, 105);
            this.federalIdEdit.Name = "AdvancedTextEdit_EXTIN";
            this.federalIdEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.federalIdEdit.SaveLiteral = true;
            this.federalIdEdit.Size = new System.Drawing.Size(119, 20);
            this.federalIdEdit.TabIndex = 9;
            // 
            // labelFederalId
            // 
            this.labelFederalId.LabelText = "C_ID_PRICEGROUP";
            this.labelFederalId.Location = new System.Drawing.Point(220, 140);
            this.labelFederalId.Name = "ExpressFindControl_PriceGroup";
            this.labelFederalId.BadgeVisible = false;
            this.labelFederalId.Size = new System.Drawing.Size(57, 26);
            this.labelFederalId.TabIndex = 45;
            this.labelFederalId.TabStop = false;
            this.labelFederalId.LabelUseMnemonic = false;
            // 
            // labelUnknownStateId
            // 
            this.labelUnknownStateId.LabelText = "C_ID_PAYMENTMETHOD";
            this.labelUnknownStateId.Location = new System.Drawing.Point(220, 108);
            this.labelUnknownStateId.Name = "ExpressFindControl_PaymentType";
            this.labelUnknownStateId.BadgeVisible = false;
            this.labelUnknownStateId.Size = new System.Drawing.Size(68, 26);
            this.labelUnknownStateId.TabIndex = 44;
            this.labelUnknownStateId.TabStop = false;
            this.labelUnknownStateId.LabelUseMnemonic = false;
            // 
            // faxEdit
            // 
            this.faxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.faxEdit.Location = new System.Drawing.Point(293, 73);
            this.faxEdit.Name = "AdvancedTextEdit_IDCARD";
            this.faxEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.faxEdit.SaveLiteral = true;
            this.faxEdit.Size = new System.Drawing.Size(119, 20);
            this.faxEdit.TabIndex = 8;
            // 
            // labelFax
            // 
            this.labelFax.LabelText = "C_ID_SEX";
            this.labelFax.Location = new System.Drawing.Point(220, 76);
            this.labelFax.Name = "ExpressFindControl_Sex";
            this.labelFax.BadgeVisible = false;
            this.labelFax.Size = new System.Drawing.Size(45, 26);
            this.labelFax.TabIndex = 42;
            this.labelFax.TabStop = false;
            this.labelFax.LabelUseMnemonic = false;
            // 
            // labelEmail
            // 
            this.labelEmail.LabelText = "C_ID_TITLE";
            this.labelEmail.Location = new System.Drawing.Point(220, 10);
            this.labelEmail.Name = "ExpressFindControl_TitleName";
            this.labelEmail.BadgeVisible = false;
            this.labelEmail.Size = new System.Drawing.Size(50, 26);
            this.labelEmail.TabIndex = 41;
            this.labelEmail.TabStop = false;
            this.labelEmail.LabelUseMnemonic = false;
            // 
            // ratingControl
            // 
            this.ratingControl.Location = new System.Drawing.Point(325, 10);
            this.ratingControl.Name = "RatingControl_Vip";
            this.ratingControl.Rating = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ratingControl.Size = new System.Drawing.Size(87, 16);
            this.ratingControl.TabIndex = 7;
            this.ratingControl.Text = "VIP";
            // 
            // codeEdit
            // 
            this.codeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.codeEdit.Location = new System.Drawing.Point(70, 10);
            this.codeEdit.Name = "AdvancedTextEdit_REGNO";
            this.codeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codeEdit.SaveLiteral = true;
            this.codeEdit.Size = new System.Drawing.Size(118, 20);
            this.codeEdit.TabIndex = 0;
            // 
            // nameEdit
            // 
            this.nameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.nameEdit.Location = new System.Drawing.Point(70, 42);
            this.nameEdit.Name = "AdvancedTextEdit_FULLNAME";
            this.nameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.nameEdit.SaveLiteral = true;
            this.nameEdit.Size = new System.Drawing.Size(342, 20);
            this.nameEdit.TabIndex = 1;
            // 
            // websiteEdit
            // 
            this.websiteEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.websiteEdit.Location = new System.Drawing.Point(70, 170);
            this.websiteEdit.Name = "AdvancedTextEdit_REMARKS";
            this.websiteEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.websiteEdit.SaveLiteral = true;
            this.websiteEdit.Size = new System.Drawing.Size(342, 20);
            this.websiteEdit.TabIndex = 5;
            // 
            // labelWebsite
            // 
            this.labelWebsite.LabelText = "C_ID_NATIONALITY";
            this.labelWebsite.Location = new System.Drawing.Point(7, 173);
            this.labelWebsite.Name = "ExpressFindControl_Nationality";
            this.labelWebsite.BadgeVisible = false;
            this.labelWebsite.Size = new System.Drawing.Size(69, 26);
            this.labelWebsite.TabIndex = 33;
            this.labelWebsite.TabStop = false;
            this.labelWebsite.LabelUseMnemonic = false;
            // 
            // labelAddress
            // 
            this.labelAddress.LabelText = "C_ID_RELIGION";
            this.labelAddress.Location = new System.Drawing.Point(7, 141);
            this.labelAddress.Name = "ExpressFindControl_Religion";
            this.labelAddress.BadgeVisible = false;
            this.labelAddress.Size = new System.Drawing.Size(69, 26);
            this.labelAddress.TabIndex = 32;
            this.labelAddress.TabStop = false;
            this.labelAddress.LabelUseMnemonic = false;
            // 
            // labelPhone
            // 
            this.labelPhone.LabelText = "C_ID_RACE";
            this.labelPhone.Location = new System.Drawing.Point(7, 109);
            this.labelPhone.Name = "ExpressFindControl_Race";
            this.labelPhone.BadgeVisible = false;
            this.labelPhone.Size = new System.Drawing.Size(45, 26);
            this.labelPhone.TabIndex = 31;
            this.labelPhone.TabStop = false;
            this.labelPhone.LabelUseMnemonic = false;
            // 
            // labelPrimary
            // 
            this.labelPrimary.LabelText = "C_ID_BLOODTYPE";
            this.labelPrimary.Location = new System.Drawing.Point(7, 77);
            this.labelPrimary.Name = "ExpressFindControl_BloodType";
            this.labelPrimary.BadgeVisible = true;
            this.labelPrimary.Size = new System.Drawing.Size(49, 26);
            this.labelPrimary.TabIndex = 30;
            this.labelPrimary.TabStop = false;
            this.labelPrimary.LabelUseMnemonic = false;
            // 
            // labelSecondary
            // 
            this.labelSecondary.LabelText = "C_ID_REGCAT";
            this.labelSecondary.Location = new System.Drawing.Point(7, 13);
            this.labelSecondary.Name = "ExpressFindControl_Category";
            this.labelSecondary.BadgeVisible = true;
            this.labelSecondary.Size = new System.Drawing.Size(45, 26);
            this.labelSecondary.TabIndex = 28;
            this.labelSecondary.TabStop = false;
            this.labelSecondary.LabelUseMnemonic = false;
            // 
            // labelTertiary
            // 
            this.labelTertiary.LabelText = "C_ID_SOURCE";
            this.labelTertiary.Location = new System.Drawing.Point(7, 45);
            this.labelTertiary.Name = "ExpressFindControl_Source";
            this.labelTertiary.BadgeVisible = true;
            this.labelTertiary.Size = new System.Drawing.Size(45, 26);
            this.labelTertiary.TabIndex = 29;
            this.labelTertiary.TabStop = false;
            this.labelTertiary.LabelUseMnemonic = false;
            // 
            // detailsTabPage
            // 
            this.detailsTabPage.Name = "_Page_2";
            this.detailsTabPage.Size = new System.Drawing.Size(848, 322);
            this.detailsTabPage.Text = "2";
            // 
            // destinationsButton
            // 
            this.destinationsButton.ButtonText = "FullScreen";
            this.destinationsButton.Location = new System.Drawing.Point(868, 10);
            this.destinationsButton.Name = "ExpressQuantityButton_FullScreen";
            this.destinationsButton.SelectedAmount = 0;
            this.destinationsButton.Size = new System.Drawing.Size(160, 28);
            this.destinationsButton.TabIndex = 1;
            this.destinationsButton.TotalAmount = 0;
            // 
            // firstQuantityButton
            // 
            this.firstQuantityButton.ButtonText = "NewRegister";
            this.firstQuantityButton.Location = new System.Drawing.Point(868, 73);
            this.firstQuantityButton.Name = "ExpressQuantityButton_NewRegister";
            this.firstQuantityButton.SelectedAmount = 0;
            this.firstQuantityButton.Size = new System.Drawing.Size(160, 28);
            this.firstQuantityButton.TabIndex = 3;
            this.firstQuantityButton.TotalAmount = 0;
            // 
            // quantityButtonOne
            // 
            this.quantityButtonOne.ButtonText = "ApplyMembership";
            this.quantityButtonOne.Location = new System.Drawing.Point(868, 136);
            this.quantityButtonOne.Name = "ExpressQuantityButton_ApplyMembership";
            this.quantityButtonOne.SelectedAmount = 0;
            this.quantityButtonOne.Size = new System.Drawing.Size(160, 28);
            this.quantityButtonOne.TabIndex = 5;
            this.quantityButtonOne.TotalAmount = 0;
            // 
            // reportRulesButton
            // 
            this.reportRulesButton.Location = new System.Drawing.Point(868, 44);
            this.reportRulesButton.Name = "SimpleButton_GROUP_BORROW";
            this.reportRulesButton.Size = new System.Drawing.Size(145, 23);
            this.reportRulesButton.TabIndex = 2;
            this.reportRulesButton.Text = "TransferGroups";
            // 
            // callRulesButton
            // 
            this.callRulesButton.Location = new System.Drawing.Point(868, 107);
            this.callRulesButton.Name = "SimpleButton_GROUP";
            this.callRulesButton.Size = new System.Drawing.Size(145, 23);
            this.callRulesButton.TabIndex = 4;
            this.callRulesButton.Text = "CustomizeGroups";
            // 
            // unitsRoomsButton
            // 
            this.unitsRoomsButton.Location = new System.Drawing.Point(1030, 11);
            this.unitsRoomsButton.Name = "SimpleButton_CompanyInformation";
            this.unitsRoomsButton.Size = new System.Drawing.Size(145, 23);
            this.unitsRoomsButton.TabIndex = 6;
            this.unitsRoomsButton.Text = "CompanyInfo";
            // 
            // fourthQuantityButton
            // 
            this.fourthQuantityButton.ButtonText = "RegisterBlackList";
            this.fourthQuantityButton.Location = new System.Drawing.Point(1030, 41);
            this.fourthQuantityButton.Name = "ExpressQuantityButton_BlackList";
            this.fourthQuantityButton.SelectedAmount = 0;
            this.fourthQuantityButton.Size = new System.Drawing.Size(160, 28);
            this.fourthQuantityButton.TabIndex = 7;
            this.fourthQuantityButton.TotalAmount = 0;
            // 
            // businessHoursButton
            // 
            this.businessHoursButton.Location = new System.Drawing.Point(1030, 75);
            this.businessHoursButton.Name = "SimpleButton_HODER";
            this.businessHoursButton.Size = new System.Drawing.Size(145, 23);
            this.businessHoursButton.TabIndex = 8;
            this.businessHoursButton.Text = "GroupHolders";
            // 
            // scheduleButton
            // 
            this.scheduleButton.Location = new System.Drawing.Point(1030, 107);
            this.scheduleButton.Name = "SimpleButton_Pregnancy";
            this.scheduleButton.Size = new System.Drawing.Size(145, 23);
            this.scheduleButton.TabIndex = 9;
            this.scheduleButton.Text = "Pregnancy";
            // 
            // contactsButton
            // 
            this.contactsButton.ButtonText = "CostumerContacts";
            this.contactsButton.Location = new System.Drawing.Point(1030, 136);
            this.contactsButton.Name = "ExpressQuantityButton_PatientContact";
            this.contactsButton.SelectedAmount = 0;
            this.contactsButton.Size = new System.Drawing.Size(160, 28);
            this.contactsButton.TabIndex = 10;
            this.contactsButton.TotalAmount = 0;
            // 
            // organismsButton
            // 
            this.organismsButton.Location = new System.Drawing.Point(1030, 170);
            this.organismsButton.Name = "SimpleButton_CB";
            this.organismsButton.Size = new System.Drawing.Size(145, 23);
            this.organismsButton.TabIndex = 11;
            this.organismsButton.Text = "CostumerBarcode";
            // 
            // integrationsButton
            // 
            this.integrationsButton.ButtonText = "SetPatientPolicy";
            this.integrationsButton.Location = new System.Drawing.Point(1030, 199);
            this.integrationsButton.Name = "ExpressQuantityButton_CSP";
            this.integrationsButton.SelectedAmount = 0;
            this.integrationsButton.Size = new System.Drawing.Size(160, 28);
            this.integrationsButton.TabIndex = 12;
            this.integrationsButton.TotalAmount = 0;
            // 
            // cancellationRulesButton
            // 
            this.cancellationRulesButton.Location = new System.Drawing.Point(1030, 233);
            this.cancellationRulesButton.Name = "SimpleButton_CSP_Remarks";
            this.cancellationRulesButton.Size = new System.Drawing.Size(145, 23);
            this.cancellationRulesButton.TabIndex = 13;
            this.cancellationRulesButton.Text = "PolicyRemarks";
            // 
            // confidentialButton
            // 
            this.confidentialButton.ButtonText = "LifeStyleCounseling";
            this.confidentialButton.Location = new System.Drawing.Point(1030, 262);
            this.confidentialButton.Name = "ExpressQuantityButton_LifeStyle";
            this.confidentialButton.SelectedAmount = 0;
            this.confidentialButton.Size = new System.Drawing.Size(160, 28);
            this.confidentialButton.TabIndex = 14;
            this.confidentialButton.TotalAmount = 0;
            // 
            // actionPanel
            // 
            this.actionPanel.ButtonText = "QR_InfluenzaVaccination";
            this.actionPanel.Location = new System.Drawing.Point(1030, 296);
            this.actionPanel.Name = "CheckBox_QR_InfluenzaVaccination";
            this.actionPanel.Size = new System.Drawing.Size(160, 23);
            this.actionPanel.TabIndex = 15;
            this.actionPanel.UseAsyncLoad = false;
            // 
            // activeCheckBox
            // 
            this.activeCheckBox.Location = new System.Drawing.Point(-1, 90);
            this.activeCheckBox.Name = "CheckEdit_ExpirationDayCal";
            this.activeCheckBox.Properties.Caption = "ExpirationDayCal";
            this.activeCheckBox.Size = new System.Drawing.Size(75, 19);
            this.activeCheckBox.TabIndex = 0;
            this.activeCheckBox.Tag = "";
            // 
            // eighthQuantityButton
            // 
            this.eighthQuantityButton.ButtonText = "AccessRequest";
            this.eighthQuantityButton.Location = new System.Drawing.Point(868, 170);
            this.eighthQuantityButton.Name = "ExpressQuantityButton_AccessRequest";
            this.eighthQuantityButton.SelectedAmount = 0;
            this.eighthQuantityButton.Size = new System.Drawing.Size(160, 28);
            this.eighthQuantityButton.TabIndex = 25;
            this.eighthQuantityButton.TotalAmount = 0;
            // 
            // Appearance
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
            this.ClientSize = new System.Drawing.Size(1275, 633);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("MedicalRecordsApplication.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1309, 3000);
            this.MinimumSize = new System.Drawing.Size(1309, 695);
            this.Name = "MedicalRecordsApplication";
            this.Text = "Medical Records";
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
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maskedSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockedCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unblockedCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unknownStateIdEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.federalIdEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratingControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.websiteEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
