using System.ComponentModel;

namespace App.Billing
{
partial class ContactFilterBuilder : GridForm
{
   /// <summary>
   /// This method is required for Designer support. Do not modify the contents of this Method with the code editor.
   /// </summary>
   private void InitializeComponent()
   {
       System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactFilterBuilder));
       this.recommendedValidator = new LabeledStatusBox();
       this.requiredValidator = new LabeledStatusBox();
       this.npiLabel = new DevExpress.XtraEditors.LabelControl();
       this.codeLabel = new DevExpress.XtraEditors.LabelControl();
       this.codeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.lastNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.middleNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.nickNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
       this.phoneEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.credentialsLabel = new DevExpress.XtraEditors.LabelControl();
       this.phoneLabel = new DevExpress.XtraEditors.LabelControl();
       this.mobileEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.mobileLabel = new DevExpress.XtraEditors.LabelControl();
       this.contactsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
       this.commentsControl = new CommentButton();
       this.emailEdit = new MaskedTextEditor();
       this.npiEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.genderLabel = new DevExpress.XtraEditors.LabelControl();
       this.firstNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.npiValidator = new LabeledStatusBox();
       this.upinEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.faxLabel = new DevExpress.XtraEditors.LabelControl();
       this.credentialsTitleLabel = new DevExpress.XtraEditors.LabelControl();
       this.credentialsEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.upinLabel = new DevExpress.XtraEditors.LabelControl();
       this.providerEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.providerLabel = new DevExpress.XtraEditors.LabelControl();
       this.genderCombo = new DevExpress.XtraEditors.ComboBoxEdit();
       this.faxEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.websiteLabel = new DevExpress.XtraEditors.LabelControl();
       this.websiteEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.destinationsLabel = new DevExpress.XtraEditors.LabelControl();
       this.clientsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
       this.destinationsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
       this.taxonomyEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
       this.taxonomyLabel = new DevExpress.XtraEditors.LabelControl();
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
       ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.lastNameEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.middleNameEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.nickNameEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.mobileEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.npiEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.firstNameEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.upinEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.credentialsEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.providerEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.genderCombo.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.websiteEdit.Properties)).BeginInit();
       ((System.ComponentModel.ISupportInitialize)(this.taxonomyEdit.Properties)).BeginInit();
       this.SuspendLayout();
       // 
       // ContactFilterBuilder.topPanel
       // 
       this.topPanel.Controls.Add(this.taxonomyEdit);
       this.topPanel.Controls.Add(this.taxonomyLabel);
       this.topPanel.Controls.Add(this.destinationsButton);
       this.topPanel.Controls.Add(this.clientsButton);
       this.topPanel.Controls.Add(this.websiteEdit);
       this.topPanel.Controls.Add(this.destinationsLabel);
       this.topPanel.Controls.Add(this.faxEdit);
       this.topPanel.Controls.Add(this.websiteLabel);
       this.topPanel.Controls.Add(this.genderCombo);
       this.topPanel.Controls.Add(this.providerEdit);
       this.topPanel.Controls.Add(this.providerLabel);
       this.topPanel.Controls.Add(this.credentialsEdit);
       this.topPanel.Controls.Add(this.upinLabel);
       this.topPanel.Controls.Add(this.credentialsTitleLabel);
       this.topPanel.Controls.Add(this.upinEdit);
       this.topPanel.Controls.Add(this.faxLabel);
       this.topPanel.Controls.Add(this.firstNameEdit);
       this.topPanel.Controls.Add(this.npiValidator);
       this.topPanel.Controls.Add(this.npiEdit);
       this.topPanel.Controls.Add(this.genderLabel);
       this.topPanel.Controls.Add(this.emailEdit);
       this.topPanel.Controls.Add(this.commentsControl);
       this.topPanel.Controls.Add(this.contactsButton);
       this.topPanel.Controls.Add(this.mobileEdit);
       this.topPanel.Controls.Add(this.mobileLabel);
       this.topPanel.Controls.Add(this.phoneEdit);
       this.topPanel.Controls.Add(this.credentialsLabel);
       this.topPanel.Controls.Add(this.phoneLabel);
       this.topPanel.Controls.Add(this.addressControl);
       this.topPanel.Controls.Add(this.nickNameEdit);
       this.topPanel.Controls.Add(this.middleNameEdit);
       this.topPanel.Controls.Add(this.lastNameEdit);
       this.topPanel.Controls.Add(this.codeEdit);
       this.topPanel.Controls.Add(this.codeLabel);
       this.topPanel.Controls.Add(this.npiLabel);
       this.topPanel.Controls.Add(this.requiredValidator);
       this.topPanel.Controls.Add(this.recommendedValidator);
       this.topPanel.Size = new System.Drawing.Size(1106, 275);
       this.topPanel.Controls.SetChildIndex(this.recommendedValidator, 0);
       this.topPanel.Controls.SetChildIndex(this.requiredValidator, 0);
       this.topPanel.Controls.SetChildIndex(this.npiLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.codeLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.codeEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.lastNameEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.middleNameEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.nickNameEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.addressControl, 0);
       this.topPanel.Controls.SetChildIndex(this.phoneLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.credentialsLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.phoneEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.mobileLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.mobileEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.contactsButton, 0);
       this.topPanel.Controls.SetChildIndex(this.commentsControl, 0);
       this.topPanel.Controls.SetChildIndex(this.emailEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.genderLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.npiEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.npiValidator, 0);
       this.topPanel.Controls.SetChildIndex(this.firstNameEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
       this.topPanel.Controls.SetChildIndex(this.faxLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.upinEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.credentialsTitleLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.upinLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.credentialsEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.providerLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.providerEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.genderCombo, 0);
       this.topPanel.Controls.SetChildIndex(this.websiteLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.faxEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.destinationsLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.websiteEdit, 0);
       this.topPanel.Controls.SetChildIndex(this.clientsButton, 0);
       this.topPanel.Controls.SetChildIndex(this.destinationsButton, 0);
       this.topPanel.Controls.SetChildIndex(this.taxonomyLabel, 0);
       this.topPanel.Controls.SetChildIndex(this.taxonomyEdit, 0);
       // 
       // ContactFilterBuilder.gridPanel
       // 
       this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
       this.gridPanel.Appearance.Options.UseBackColor = true;
       this.gridPanel.Appearance.Options.UseBorderColor = true;
       this.gridPanel.Location = new System.Drawing.Point(0, 279);
       this.gridPanel.Size = new System.Drawing.Size(1106, 356);
       // 
       // ContactFilterBuilder.rightPanel
       // 
       this.rightPanel.Location = new System.Drawing.Point(1027, 0);
       this.rightPanel.Size = new System.Drawing.Size(79, 275);
       // 
       // ContactFilterBuilder.statusPanel
       // 
       this.statusPanel.Size = new System.Drawing.Size(79, 122);
       // 
       // ContactFilterBuilder.commandBar
       // 
       this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
       this.commandBar.Appearance.Options.UseBackColor = true;
       this.reportGrid.AutoSizeColumns = true;
       this.reportGrid.Size = new System.Drawing.Size(1106, 352);
       this.reportGrid.ShowFooter = true;
       // 
       // ContactFilterBuilder.HeaderPanel
       // 
       this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
       this.HeaderPanel.Appearance.Options.UseBackColor = true;
       this.HeaderPanel.Size = new System.Drawing.Size(1106, 4);
       // 
       // recommendedValidator
       // 
       this.recommendedValidator.Appearance.FontSizeDelta = 1;
       this.recommendedValidator.Appearance.Options.UseFont = true;
       this.recommendedValidator.LabelText = ResourceStrings.GetString2(160893);
       this.recommendedValidator.Location = new System.Drawing.Point(17, 17);
       this.recommendedValidator.Name = ResourceStrings.GetString2(158997);
       this.recommendedValidator.BadgeVisible = true;
       this.recommendedValidator.Size = new System.Drawing.Size(52, 26);
       this.recommendedValidator.TabIndex = 25;
       this.recommendedValidator.TabStop = false;
       this.recommendedValidator.LabelUseMnemonic = false;
       // 
       // requiredValidator
       // 
       this.requiredValidator.Appearance.FontSizeDelta = 1;
       this.requiredValidator.Appearance.Options.UseFont = true;
       this.requiredValidator.LabelText = ResourceStrings.GetString2(151852);
       this.requiredValidator.Location = new System.Drawing.Point(16, 44);
       this.requiredValidator.Name = ResourceStrings.GetString2(158894);
       this.requiredValidator.BadgeVisible = true;
       this.requiredValidator.Size = new System.Drawing.Size(78, 26);
       this.requiredValidator.TabIndex = 26;
       this.requiredValidator.TabStop = false;
       this.requiredValidator.LabelUseMnemonic = false;
       // 
       // npiLabel
       // 
       this.npiLabel.Appearance.FontSizeDelta = 1;
       this.npiLabel.Appearance.Options.UseFont = true;
       this.npiLabel.Location = new System.Drawing.Point(17, 97);
       this.npiLabel.Name = ResourceStrings.GetString2(160096);
       this.npiLabel.Size = new System.Drawing.Size(69, 14);
       this.npiLabel.TabIndex = 27;
       this.npiLabel.Text = ResourceStrings.GetString2(286403);
       // 
       // codeLabel
       // 
       this.codeLabel.Appearance.FontSizeDelta = 1;
       this.codeLabel.Appearance.Options.UseFont = true;
       this.codeLabel.Location = new System.Drawing.Point(276, 98);
       this.codeLabel.Name = ResourceStrings.GetString2(160634);
       this.codeLabel.Size = new System.Drawing.Size(23, 14);
       this.codeLabel.TabIndex = 28;
       this.codeLabel.Text = ResourceStrings.GetString2(286426);
       // 
       // codeEdit
       // 
       this.codeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
       this.codeEdit.Location = new System.Drawing.Point(119, 14);
       this.codeEdit.Name = ResourceStrings.GetString2(183360);
       this.codeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.codeEdit.SaveLiteral = true;
       this.codeEdit.Size = new System.Drawing.Size(123, 20);
       this.codeEdit.TabIndex = 0;
       // 
       // lastNameEdit
       // 
       this.lastNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
       this.lastNameEdit.Location = new System.Drawing.Point(119, 42);
       this.lastNameEdit.Name = ResourceStrings.GetString2(286435);
       this.lastNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.lastNameEdit.SaveLiteral = true;
       this.lastNameEdit.Size = new System.Drawing.Size(305, 20);
       this.lastNameEdit.TabIndex = 2;
       // 
       // middleNameEdit
       // 
       this.middleNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
       this.middleNameEdit.Location = new System.Drawing.Point(119, 95);
       this.middleNameEdit.Name = ResourceStrings.GetString2(286458);
       this.middleNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.middleNameEdit.SaveLiteral = true;
       this.middleNameEdit.Size = new System.Drawing.Size(123, 20);
       this.middleNameEdit.TabIndex = 4;
       // 
       // nickNameEdit
       // 
       this.nickNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
       this.nickNameEdit.Location = new System.Drawing.Point(308, 96);
       this.nickNameEdit.Name = ResourceStrings.GetString2(286485);
       this.nickNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.nickNameEdit.SaveLiteral = true;
       this.nickNameEdit.Size = new System.Drawing.Size(116, 20);
       this.nickNameEdit.TabIndex = 5;
       // 
       // addressControl
       // 
       this.addressControl.Address = "";
       this.addressControl.Caption = ResourceStrings.GetString2(149663);
       this.addressControl.CityLabel = "";
       this.addressControl.CountryLabel = "";
       this.addressControl.IgnoredOnSearch = false;
       this.addressControl.Location = new System.Drawing.Point(464, 5);
       this.addressControl.Name = ResourceStrings.GetString2(286500);
       this.addressControl.ShowStarAddress = false;
       this.addressControl.Size = new System.Drawing.Size(397, 113);
       this.addressControl.StateLabel = "";
       this.addressControl.TabIndex = 10;
       this.addressControl.UseDefaultCountry = false;
       this.addressControl.ZipCodeExtra = "";
       this.addressControl.ZipCodeLabel = "";
       // 
       // phoneEdit
       // 
       this.phoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
       this.phoneEdit.Location = new System.Drawing.Point(521, 123);
       this.phoneEdit.Name = ResourceStrings.GetString2(148694);
       this.phoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.phoneEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
       this.phoneEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
       this.phoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
       this.phoneEdit.SaveLiteral = true;
       this.phoneEdit.Size = new System.Drawing.Size(122, 20);
       this.phoneEdit.TabIndex = 11;
       // 
       // credentialsLabel
       // 
       this.credentialsLabel.Appearance.FontSizeDelta = 1;
       this.credentialsLabel.Appearance.Options.UseFont = true;
       this.credentialsLabel.Location = new System.Drawing.Point(650, 153);
       this.credentialsLabel.Name = ResourceStrings.GetString2(281400);
       this.credentialsLabel.Size = new System.Drawing.Size(27, 14);
       this.credentialsLabel.TabIndex = 35;
       this.credentialsLabel.Text = ResourceStrings.GetString2(148639);
       // 
       // phoneLabel
       // 
       this.phoneLabel.Appearance.FontSizeDelta = 1;
       this.phoneLabel.Appearance.Options.UseFont = true;
       this.phoneLabel.Location = new System.Drawing.Point(471, 125);
       this.phoneLabel.Name = ResourceStrings.GetString2(161377);
       this.phoneLabel.Size = new System.Drawing.Size(35, 14);
       this.phoneLabel.TabIndex = 34;
       this.phoneLabel.Text = ResourceStrings.GetString2(106992);
       // 
       // mobileEdit
       // 
       this.mobileEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
       this.mobileEdit.Location = new System.Drawing.Point(714, 123);
       this.mobileEdit.Name = ResourceStrings.GetString2(286529);
       this.mobileEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.mobileEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
       this.mobileEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
       this.mobileEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
       this.mobileEdit.SaveLiteral = true;
       this.mobileEdit.Size = new System.Drawing.Size(147, 20);
       this.mobileEdit.TabIndex = 12;
       // 
       // mobileLabel
       // 
       this.mobileLabel.Appearance.FontSizeDelta = 1;
       this.mobileLabel.Appearance.Options.UseFont = true;
       this.mobileLabel.Location = new System.Drawing.Point(650, 127);
       this.mobileLabel.Name = ResourceStrings.GetString2(159249);
       this.mobileLabel.Size = new System.Drawing.Size(34, 14);
       this.mobileLabel.TabIndex = 37;
       this.mobileLabel.Text = ResourceStrings.GetString2(286548);
       // 
       // contactsButton
       // 
       this.contactsButton.ButtonText = ResourceStrings.GetString2(17821);
       this.contactsButton.Enabled = false;
       this.contactsButton.Location = new System.Drawing.Point(896, 67);
       this.contactsButton.Name = ResourceStrings.GetString2(286667);
       this.contactsButton.SelectedAmount = 0;
       this.contactsButton.Size = new System.Drawing.Size(118, 28);
       this.contactsButton.TabIndex = 18;
       this.contactsButton.TotalAmount = 0;
       this.contactsButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.PeContact);
       // 
       // commentsControl
       // 
       this.commentsControl.ButtonText = ResourceStrings.GetString2(17804);
       this.commentsControl.Enabled = false;
       this.commentsControl.Location = new System.Drawing.Point(896, 98);
       this.commentsControl.Name = ResourceStrings.GetString2(252065);
       this.commentsControl.Size = new System.Drawing.Size(118, 23);
       this.commentsControl.TabIndex = 19;
       this.commentsControl.UseAsyncLoad = false;
       // 
       // emailEdit
       // 
       this.emailEdit.InputCasing = System.Windows.Forms.CharacterCasing.Lower;
       this.emailEdit.DisabledForeColor = System.Drawing.Color.Empty;
       this.emailEdit.EditMask = "";
       this.emailEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
       this.emailEdit.Location = new System.Drawing.Point(714, 150);
       this.emailEdit.Name = ResourceStrings.GetString2(148724);
       this.emailEdit.ShowPlaceHolderChars = true;
       this.emailEdit.Size = new System.Drawing.Size(147, 20);
       this.emailEdit.TabIndex = 14;
       // 
       // npiEdit
       // 
       this.npiEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
       this.npiEdit.Location = new System.Drawing.Point(308, 14);
       this.npiEdit.Name = ResourceStrings.GetString2(287378);
       this.npiEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.npiEdit.SaveLiteral = true;
       this.npiEdit.Size = new System.Drawing.Size(116, 20);
       this.npiEdit.TabIndex = 1;
       // 
       // genderLabel
       // 
       this.genderLabel.Appearance.FontSizeDelta = 1;
       this.genderLabel.Appearance.Options.UseFont = true;
       this.genderLabel.Location = new System.Drawing.Point(278, 16);
       this.genderLabel.Name = ResourceStrings.GetString2(187967);
       this.genderLabel.Size = new System.Drawing.Size(19, 14);
       this.genderLabel.TabIndex = 43;
       this.genderLabel.Text = ResourceStrings.GetString2(270165);
       // 
       // firstNameEdit
       // 
       this.firstNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
       this.firstNameEdit.Location = new System.Drawing.Point(119, 69);
       this.firstNameEdit.Name = ResourceStrings.GetString2(286561);
       this.firstNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.firstNameEdit.SaveLiteral = true;
       this.firstNameEdit.Size = new System.Drawing.Size(305, 20);
       this.firstNameEdit.TabIndex = 3;
       // 
       // npiValidator
       // 
       this.npiValidator.Appearance.FontSizeDelta = 1;
       this.npiValidator.Appearance.Options.UseFont = true;
       this.npiValidator.LabelText = ResourceStrings.GetString2(151808);
       this.npiValidator.Location = new System.Drawing.Point(16, 71);
       this.npiValidator.Name = ResourceStrings.GetString2(180448);
       this.npiValidator.BadgeVisible = true;
       this.npiValidator.Size = new System.Drawing.Size(78, 26);
       this.npiValidator.TabIndex = 45;
       this.npiValidator.TabStop = false;
       this.npiValidator.LabelUseMnemonic = false;
       // 
       // upinEdit
       // 
       this.upinEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
       this.upinEdit.Location = new System.Drawing.Point(308, 123);
       this.upinEdit.Name = ResourceStrings.GetString2(289175);
       this.upinEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.upinEdit.SaveLiteral = true;
       this.upinEdit.Size = new System.Drawing.Size(116, 20);
       this.upinEdit.TabIndex = 7;
       // 
       // faxLabel
       // 
       this.faxLabel.Appearance.FontSizeDelta = 1;
       this.faxLabel.Appearance.Options.UseFont = true;
       this.faxLabel.Location = new System.Drawing.Point(276, 125);
       this.faxLabel.Name = ResourceStrings.GetString2(187994);
       this.faxLabel.Size = new System.Drawing.Size(27, 14);
       this.faxLabel.TabIndex = 47;
       this.faxLabel.Text = ResourceStrings.GetString2(270125);
       // 
       // credentialsTitleLabel
       // 
       this.credentialsTitleLabel.Appearance.FontSizeDelta = 1;
       this.credentialsTitleLabel.Appearance.Options.UseFont = true;
       this.credentialsTitleLabel.Location = new System.Drawing.Point(17, 125);
       this.credentialsTitleLabel.Name = ResourceStrings.GetString2(193332);
       this.credentialsTitleLabel.Size = new System.Drawing.Size(40, 14);
       this.credentialsTitleLabel.TabIndex = 49;
       this.credentialsTitleLabel.Text = ResourceStrings.GetString2(107056);
       // 
       // credentialsEdit
       // 
       this.credentialsEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
       this.credentialsEdit.Location = new System.Drawing.Point(119, 149);
       this.credentialsEdit.Name = ResourceStrings.GetString2(289190);
       this.credentialsEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.credentialsEdit.SaveLiteral = true;
       this.credentialsEdit.Size = new System.Drawing.Size(305, 20);
       this.credentialsEdit.TabIndex = 8;
       // 
       // upinLabel
       // 
       this.upinLabel.Appearance.FontSizeDelta = 1;
       this.upinLabel.Appearance.Options.UseFont = true;
       this.upinLabel.Location = new System.Drawing.Point(17, 152);
       this.upinLabel.Name = ResourceStrings.GetString2(193251);
       this.upinLabel.Size = new System.Drawing.Size(59, 14);
       this.upinLabel.TabIndex = 51;
       this.upinLabel.Text = ResourceStrings.GetString2(289219);
       // 
       // providerEdit
       // 
       this.providerEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
       this.providerEdit.Location = new System.Drawing.Point(119, 176);
       this.providerEdit.Name = ResourceStrings.GetString2(289242);
       this.providerEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.providerEdit.SaveLiteral = true;
       this.providerEdit.Size = new System.Drawing.Size(305, 20);
       this.providerEdit.TabIndex = 9;
       // 
       // providerLabel
       // 
       this.providerLabel.Appearance.FontSizeDelta = 1;
       this.providerLabel.Appearance.Options.UseFont = true;
       this.providerLabel.Location = new System.Drawing.Point(17, 179);
       this.providerLabel.Name = ResourceStrings.GetString2(188171);
       this.providerLabel.Size = new System.Drawing.Size(49, 14);
       this.providerLabel.TabIndex = 53;
       this.providerLabel.Text = ResourceStrings.GetString2(289267);
       // 
       // genderCombo
       // 
       this.genderCombo.Location = new System.Drawing.Point(119, 122);
       this.genderCombo.Name = ResourceStrings.GetString2(286586);
       this.genderCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
       this.genderCombo.Size = new System.Drawing.Size(123, 20);
       this.genderCombo.TabIndex = 6;
       // 
       // faxEdit
       // 
       this.faxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
       this.faxEdit.Location = new System.Drawing.Point(521, 149);
       this.faxEdit.Name = ResourceStrings.GetString2(148711);
       this.faxEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.faxEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
       this.faxEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
       this.faxEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
       this.faxEdit.SaveLiteral = true;
       this.faxEdit.Size = new System.Drawing.Size(123, 20);
       this.faxEdit.TabIndex = 13;
       // 
       // websiteLabel
       // 
       this.websiteLabel.Appearance.FontSizeDelta = 1;
       this.websiteLabel.Appearance.Options.UseFont = true;
       this.websiteLabel.Location = new System.Drawing.Point(471, 151);
       this.websiteLabel.Name = ResourceStrings.GetString2(188198);
       this.websiteLabel.Size = new System.Drawing.Size(18, 14);
       this.websiteLabel.TabIndex = 56;
       this.websiteLabel.Text = ResourceStrings.GetString2(148619);
       // 
       // websiteEdit
       // 
       this.websiteEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
       this.websiteEdit.Location = new System.Drawing.Point(521, 176);
       this.websiteEdit.Name = ResourceStrings.GetString2(289286);
       this.websiteEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.websiteEdit.SaveLiteral = true;
       this.websiteEdit.Size = new System.Drawing.Size(340, 20);
       this.websiteEdit.TabIndex = 15;
       // 
       // destinationsLabel
       // 
       this.destinationsLabel.Appearance.FontSizeDelta = 1;
       this.destinationsLabel.Appearance.Options.UseFont = true;
       this.destinationsLabel.Location = new System.Drawing.Point(471, 179);
       this.destinationsLabel.Name = ResourceStrings.GetString2(193091);
       this.destinationsLabel.Size = new System.Drawing.Size(45, 14);
       this.destinationsLabel.TabIndex = 58;
       this.destinationsLabel.Text = ResourceStrings.GetString2(289307);
       // 
       // clientsButton
       // 
       this.clientsButton.ButtonText = ResourceStrings.GetString2(17756);
       this.clientsButton.Enabled = false;
       this.clientsButton.Location = new System.Drawing.Point(896, 38);
       this.clientsButton.Name = ResourceStrings.GetString2(286623);
       this.clientsButton.SelectedAmount = 0;
       this.clientsButton.Size = new System.Drawing.Size(118, 28);
       this.clientsButton.TabIndex = 17;
       this.clientsButton.TotalAmount = 0;
       this.clientsButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.PeSubscriber);
       // 
       // destinationsButton
       // 
       this.destinationsButton.ButtonText = ResourceStrings.GetString2(289322);
       this.destinationsButton.Enabled = false;
       this.destinationsButton.Location = new System.Drawing.Point(896, 9);
       this.destinationsButton.Name = ResourceStrings.GetString2(289345);
       this.destinationsButton.SelectedAmount = 0;
       this.destinationsButton.Size = new System.Drawing.Size(118, 28);
       this.destinationsButton.TabIndex = 16;
       this.destinationsButton.TotalAmount = 0;
       this.destinationsButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.Pedestination);
       // 
       // taxonomyEdit
       // 
       this.taxonomyEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
       this.taxonomyEdit.Location = new System.Drawing.Point(119, 204);
       this.taxonomyEdit.Name = ResourceStrings.GetString2(289374);
       this.taxonomyEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
       this.taxonomyEdit.SaveLiteral = true;
       this.taxonomyEdit.Size = new System.Drawing.Size(305, 20);
       this.taxonomyEdit.TabIndex = 59;
       // 
       // taxonomyLabel
       // 
       this.taxonomyLabel.Appearance.FontSizeDelta = 1;
       this.taxonomyLabel.Appearance.Options.UseFont = true;
       this.taxonomyLabel.Location = new System.Drawing.Point(16, 206);
       this.taxonomyLabel.Name = ResourceStrings.GetString2(197724);
       this.taxonomyLabel.Size = new System.Drawing.Size(89, 14);
       this.taxonomyLabel.TabIndex = 60;
       this.taxonomyLabel.Text = ResourceStrings.GetString2(287455);
       // 
       // ContactFilterBuilder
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
       this.ClientSize = new System.Drawing.Size(1106, 635);
       this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(289405))));
       this.IconOptions.ShowIcon = false;
       this.MaximumSize = new System.Drawing.Size(1140, 3000);
       this.MinimumSize = new System.Drawing.Size(1140, 697);
       this.Name = ResourceStrings.GetString2(289480);
       this.Text = ResourceStrings.GetString2(18080);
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
       ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.lastNameEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.middleNameEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.nickNameEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.mobileEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.npiEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.firstNameEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.upinEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.credentialsEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.providerEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.genderCombo.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.websiteEdit.Properties)).EndInit();
       ((System.ComponentModel.ISupportInitialize)(this.taxonomyEdit.Properties)).EndInit();
       this.ResumeLayout(false);

   }
}
}
