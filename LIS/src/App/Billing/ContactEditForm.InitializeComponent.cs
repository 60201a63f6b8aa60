/*
 * Lays out the contact's fields and linked-record buttons, which start disabled, above the
 * inherited grid.
 */
namespace App.Billing
{
    internal partial class ContactEditForm : GridForm
    {
        /// <summary>
        /// Layout and initialization stay suspended until every property is set, then resume
        /// together.
        /// </summary>
        private void InitializeComponent()
        {
            this.secondaryBinding = new LabeledStatusBox();
            this.primaryBinding = new LabeledStatusBox();
            this.noteLabel = new DevExpress.XtraEditors.LabelControl();
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.codeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lastNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.middleNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.nickNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.phoneEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.mobileLabel = new DevExpress.XtraEditors.LabelControl();
            this.faxLabel = new DevExpress.XtraEditors.LabelControl();
            this.mobileEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.phoneLabel = new DevExpress.XtraEditors.LabelControl();
            this.comments = new CommentButton();
            this.emailEdit = new MaskedTextEditor();
            this.firstNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.dataBinding = new LabeledStatusBox();
            this.emailLabel = new DevExpress.XtraEditors.LabelControl();
            this.departmentEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.departmentLabel = new DevExpress.XtraEditors.LabelControl();
            this.jobTitleEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.jobTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.genderCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.faxEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.addressLabel = new DevExpress.XtraEditors.LabelControl();
            this.clientsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.birthDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.birthDateAge = new LIS.Express.Controls.Patient.ExpressBirthDateAge();
            this.anniversaryLabel = new DevExpress.XtraEditors.LabelControl();
            this.anniversaryDate = new DevExpress.XtraEditors.DateEdit();
            this.employersButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.extraQuantityButton4 = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.extraQuantityButton3 = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.attorneysButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.extraQuantityButton6 = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.labQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.locationQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.departmentQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.firstNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.departmentEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobTitleEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.genderCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.anniversaryDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.anniversaryDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.departmentQuantityButton);
            this.topPanel.Controls.Add(this.locationQuantityButton);
            this.topPanel.Controls.Add(this.labQuantityButton);
            this.topPanel.Controls.Add(this.extraQuantityButton6);
            this.topPanel.Controls.Add(this.attorneysButton);
            this.topPanel.Controls.Add(this.extraQuantityButton3);
            this.topPanel.Controls.Add(this.extraQuantityButton4);
            this.topPanel.Controls.Add(this.employersButton);
            this.topPanel.Controls.Add(this.anniversaryDate);
            this.topPanel.Controls.Add(this.anniversaryLabel);
            this.topPanel.Controls.Add(this.birthDateAge);
            this.topPanel.Controls.Add(this.birthDateLabel);
            this.topPanel.Controls.Add(this.clientsButton);
            this.topPanel.Controls.Add(this.faxEdit);
            this.topPanel.Controls.Add(this.addressLabel);
            this.topPanel.Controls.Add(this.genderCombo);
            this.topPanel.Controls.Add(this.jobTitleEdit);
            this.topPanel.Controls.Add(this.jobTitleLabel);
            this.topPanel.Controls.Add(this.departmentEdit);
            this.topPanel.Controls.Add(this.departmentLabel);
            this.topPanel.Controls.Add(this.emailLabel);
            this.topPanel.Controls.Add(this.firstNameEdit);
            this.topPanel.Controls.Add(this.dataBinding);
            this.topPanel.Controls.Add(this.emailEdit);
            this.topPanel.Controls.Add(this.comments);
            this.topPanel.Controls.Add(this.mobileEdit);
            this.topPanel.Controls.Add(this.phoneLabel);
            this.topPanel.Controls.Add(this.phoneEdit);
            this.topPanel.Controls.Add(this.mobileLabel);
            this.topPanel.Controls.Add(this.faxLabel);
            this.topPanel.Controls.Add(this.addressControl);
            this.topPanel.Controls.Add(this.nickNameEdit);
            this.topPanel.Controls.Add(this.middleNameEdit);
            this.topPanel.Controls.Add(this.lastNameEdit);
            this.topPanel.Controls.Add(this.codeEdit);
            this.topPanel.Controls.Add(this.titleLabel);
            this.topPanel.Controls.Add(this.noteLabel);
            this.topPanel.Controls.Add(this.primaryBinding);
            this.topPanel.Controls.Add(this.secondaryBinding);
            this.topPanel.Size = new System.Drawing.Size(1166, 310);
            this.topPanel.Controls.SetChildIndex(this.secondaryBinding, 0);
            this.topPanel.Controls.SetChildIndex(this.primaryBinding, 0);
            this.topPanel.Controls.SetChildIndex(this.noteLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.titleLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.codeEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.lastNameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.middleNameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.nickNameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.addressControl, 0);
            this.topPanel.Controls.SetChildIndex(this.faxLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.mobileLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.phoneEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.phoneLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.mobileEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.comments, 0);
            this.topPanel.Controls.SetChildIndex(this.emailEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.dataBinding, 0);
            this.topPanel.Controls.SetChildIndex(this.firstNameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.emailLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.departmentLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.departmentEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.jobTitleLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.jobTitleEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.genderCombo, 0);
            this.topPanel.Controls.SetChildIndex(this.addressLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.faxEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.clientsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.birthDateLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.birthDateAge, 0);
            this.topPanel.Controls.SetChildIndex(this.anniversaryLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.anniversaryDate, 0);
            this.topPanel.Controls.SetChildIndex(this.employersButton, 0);
            this.topPanel.Controls.SetChildIndex(this.extraQuantityButton4, 0);
            this.topPanel.Controls.SetChildIndex(this.extraQuantityButton3, 0);
            this.topPanel.Controls.SetChildIndex(this.attorneysButton, 0);
            this.topPanel.Controls.SetChildIndex(this.extraQuantityButton6, 0);
            this.topPanel.Controls.SetChildIndex(this.labQuantityButton, 0);
            this.topPanel.Controls.SetChildIndex(this.locationQuantityButton, 0);
            this.topPanel.Controls.SetChildIndex(this.departmentQuantityButton, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 314);
            this.gridPanel.Size = new System.Drawing.Size(1166, 363);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1087, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 310);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 139);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1166, 359);
            this.reportGrid.ShowGroupPanel = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1166, 4);
            // 
            // secondaryBinding
            // 
            this.secondaryBinding.Appearance.FontSizeDelta = 1;
            this.secondaryBinding.Appearance.Options.UseFont = true;
            this.secondaryBinding.LabelText = ResourceStrings.GetString2(160893);
            this.secondaryBinding.Location = new System.Drawing.Point(15, 17);
            this.secondaryBinding.Name = ResourceStrings.GetString2(158997);
            this.secondaryBinding.BadgeVisible = true;
            this.secondaryBinding.Size = new System.Drawing.Size(52, 26);
            this.secondaryBinding.TabIndex = 25;
            this.secondaryBinding.TabStop = false;
            // 
            // primaryBinding
            // 
            this.primaryBinding.Appearance.FontSizeDelta = 1;
            this.primaryBinding.Appearance.Options.UseFont = true;
            this.primaryBinding.LabelText = ResourceStrings.GetString2(151852);
            this.primaryBinding.Location = new System.Drawing.Point(14, 44);
            this.primaryBinding.Name = ResourceStrings.GetString2(158894);
            this.primaryBinding.BadgeVisible = true;
            this.primaryBinding.Size = new System.Drawing.Size(78, 26);
            this.primaryBinding.TabIndex = 26;
            this.primaryBinding.TabStop = false;
            // 
            // noteLabel
            // 
            this.noteLabel.Appearance.FontSizeDelta = 1;
            this.noteLabel.Appearance.Options.UseFont = true;
            this.noteLabel.Location = new System.Drawing.Point(15, 97);
            this.noteLabel.Name = ResourceStrings.GetString2(160096);
            this.noteLabel.Size = new System.Drawing.Size(69, 14);
            this.noteLabel.TabIndex = 27;
            this.noteLabel.Text = ResourceStrings.GetString2(286403);
            // 
            // titleLabel
            // 
            this.titleLabel.Appearance.FontSizeDelta = 1;
            this.titleLabel.Appearance.Options.UseFont = true;
            this.titleLabel.Location = new System.Drawing.Point(283, 98);
            this.titleLabel.Name = ResourceStrings.GetString2(160634);
            this.titleLabel.Size = new System.Drawing.Size(23, 14);
            this.titleLabel.TabIndex = 28;
            this.titleLabel.Text = ResourceStrings.GetString2(286426);
            // 
            // codeEdit
            // 
            this.codeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.codeEdit.Location = new System.Drawing.Point(104, 14);
            this.codeEdit.Name = ResourceStrings.GetString2(183360);
            this.codeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codeEdit.Size = new System.Drawing.Size(383, 20);
            this.codeEdit.TabIndex = 0;
            // 
            // lastNameEdit
            // 
            this.lastNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.lastNameEdit.Location = new System.Drawing.Point(104, 42);
            this.lastNameEdit.Name = ResourceStrings.GetString2(286435);
            this.lastNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.lastNameEdit.Size = new System.Drawing.Size(383, 20);
            this.lastNameEdit.TabIndex = 1;
            // 
            // middleNameEdit
            // 
            this.middleNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.middleNameEdit.Location = new System.Drawing.Point(104, 96);
            this.middleNameEdit.Name = ResourceStrings.GetString2(286458);
            this.middleNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.middleNameEdit.Size = new System.Drawing.Size(161, 20);
            this.middleNameEdit.TabIndex = 3;
            // 
            // nickNameEdit
            // 
            this.nickNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.nickNameEdit.Location = new System.Drawing.Point(360, 96);
            this.nickNameEdit.Name = ResourceStrings.GetString2(286485);
            this.nickNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.nickNameEdit.Size = new System.Drawing.Size(127, 20);
            this.nickNameEdit.TabIndex = 4;
            // 
            // addressControl
            // 
            this.addressControl.Address = "";
            this.addressControl.Caption = ResourceStrings.GetString2(149663);
            this.addressControl.CityLabel = "";
            this.addressControl.CountryLabel = "";
            this.addressControl.IgnoredOnSearch = false;
            this.addressControl.Location = new System.Drawing.Point(521, 11);
            this.addressControl.Name = ResourceStrings.GetString2(286500);
            this.addressControl.Size = new System.Drawing.Size(397, 134);
            this.addressControl.StateLabel = "";
            this.addressControl.TabIndex = 10;
            this.addressControl.UseDefaultCountry = false;
            this.addressControl.ZipCodeExtra = "";
            this.addressControl.ZipCodeLabel = "";
            // 
            // phoneEdit
            // 
            this.phoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.phoneEdit.Location = new System.Drawing.Point(771, 175);
            this.phoneEdit.Name = ResourceStrings.GetString2(148694);
            this.phoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.phoneEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this.phoneEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.phoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.phoneEdit.Size = new System.Drawing.Size(147, 20);
            this.phoneEdit.TabIndex = 14;
            // 
            // mobileLabel
            // 
            this.mobileLabel.Appearance.FontSizeDelta = 1;
            this.mobileLabel.Appearance.Options.UseFont = true;
            this.mobileLabel.Location = new System.Drawing.Point(527, 151);
            this.mobileLabel.Name = ResourceStrings.GetString2(281400);
            this.mobileLabel.Size = new System.Drawing.Size(27, 14);
            this.mobileLabel.TabIndex = 35;
            this.mobileLabel.Text = ResourceStrings.GetString2(148639);
            // 
            // faxLabel
            // 
            this.faxLabel.Appearance.FontSizeDelta = 1;
            this.faxLabel.Appearance.Options.UseFont = true;
            this.faxLabel.Location = new System.Drawing.Point(707, 177);
            this.faxLabel.Name = ResourceStrings.GetString2(161377);
            this.faxLabel.Size = new System.Drawing.Size(35, 14);
            this.faxLabel.TabIndex = 34;
            this.faxLabel.Text = ResourceStrings.GetString2(106992);
            // 
            // mobileEdit
            // 
            this.mobileEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.mobileEdit.Location = new System.Drawing.Point(771, 149);
            this.mobileEdit.Name = ResourceStrings.GetString2(286529);
            this.mobileEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.mobileEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this.mobileEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.mobileEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mobileEdit.Size = new System.Drawing.Size(147, 20);
            this.mobileEdit.TabIndex = 12;
            // 
            // phoneLabel
            // 
            this.phoneLabel.Appearance.FontSizeDelta = 1;
            this.phoneLabel.Appearance.Options.UseFont = true;
            this.phoneLabel.Location = new System.Drawing.Point(707, 151);
            this.phoneLabel.Name = ResourceStrings.GetString2(159249);
            this.phoneLabel.Size = new System.Drawing.Size(34, 14);
            this.phoneLabel.TabIndex = 37;
            this.phoneLabel.Text = ResourceStrings.GetString2(286548);
            // 
            // comments
            // 
            this.comments.ButtonText = ResourceStrings.GetString2(17804);
            this.comments.Enabled = false;
            this.comments.Location = new System.Drawing.Point(953, 272);
            this.comments.Name = ResourceStrings.GetString2(252065);
            this.comments.Size = new System.Drawing.Size(118, 23);
            this.comments.TabIndex = 24;
            // 
            // emailEdit
            // 
            this.emailEdit.InputCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.emailEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.emailEdit.EditMask = "";
            this.emailEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.emailEdit.Location = new System.Drawing.Point(578, 149);
            this.emailEdit.Name = ResourceStrings.GetString2(148724);
            this.emailEdit.ShowPlaceHolderChars = true;
            this.emailEdit.Size = new System.Drawing.Size(123, 20);
            this.emailEdit.TabIndex = 11;
            // 
            // firstNameEdit
            // 
            this.firstNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.firstNameEdit.Location = new System.Drawing.Point(104, 69);
            this.firstNameEdit.Name = ResourceStrings.GetString2(286561);
            this.firstNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.firstNameEdit.Size = new System.Drawing.Size(383, 20);
            this.firstNameEdit.TabIndex = 2;
            // 
            // dataBinding
            // 
            this.dataBinding.Appearance.FontSizeDelta = 1;
            this.dataBinding.Appearance.Options.UseFont = true;
            this.dataBinding.LabelText = ResourceStrings.GetString2(151808);
            this.dataBinding.Location = new System.Drawing.Point(14, 71);
            this.dataBinding.Name = ResourceStrings.GetString2(180448);
            this.dataBinding.BadgeVisible = true;
            this.dataBinding.Size = new System.Drawing.Size(78, 26);
            this.dataBinding.TabIndex = 45;
            this.dataBinding.TabStop = false;
            // 
            // emailLabel
            // 
            this.emailLabel.Appearance.FontSizeDelta = 1;
            this.emailLabel.Appearance.Options.UseFont = true;
            this.emailLabel.Location = new System.Drawing.Point(283, 125);
            this.emailLabel.Name = ResourceStrings.GetString2(193332);
            this.emailLabel.Size = new System.Drawing.Size(40, 14);
            this.emailLabel.TabIndex = 49;
            this.emailLabel.Text = ResourceStrings.GetString2(107056);
            // 
            // departmentEdit
            // 
            this.departmentEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.departmentEdit.Location = new System.Drawing.Point(104, 149);
            this.departmentEdit.Name = ResourceStrings.GetString2(292580);
            this.departmentEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.departmentEdit.Size = new System.Drawing.Size(161, 20);
            this.departmentEdit.TabIndex = 7;
            // 
            // departmentLabel
            // 
            this.departmentLabel.Appearance.FontSizeDelta = 1;
            this.departmentLabel.Appearance.Options.UseFont = true;
            this.departmentLabel.Location = new System.Drawing.Point(15, 152);
            this.departmentLabel.Name = ResourceStrings.GetString2(193251);
            this.departmentLabel.Size = new System.Drawing.Size(66, 14);
            this.departmentLabel.TabIndex = 51;
            this.departmentLabel.Text = ResourceStrings.GetString2(285997);
            // 
            // jobTitleEdit
            // 
            this.jobTitleEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.jobTitleEdit.Location = new System.Drawing.Point(104, 176);
            this.jobTitleEdit.Name = ResourceStrings.GetString2(292607);
            this.jobTitleEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.jobTitleEdit.Size = new System.Drawing.Size(383, 20);
            this.jobTitleEdit.TabIndex = 9;
            // 
            // jobTitleLabel
            // 
            this.jobTitleLabel.Appearance.FontSizeDelta = 1;
            this.jobTitleLabel.Appearance.Options.UseFont = true;
            this.jobTitleLabel.Location = new System.Drawing.Point(15, 179);
            this.jobTitleLabel.Name = ResourceStrings.GetString2(188171);
            this.jobTitleLabel.Size = new System.Drawing.Size(47, 14);
            this.jobTitleLabel.TabIndex = 53;
            this.jobTitleLabel.Text = ResourceStrings.GetString2(292630);
            // 
            // genderCombo
            // 
            this.genderCombo.Location = new System.Drawing.Point(360, 122);
            this.genderCombo.Name = ResourceStrings.GetString2(286586);
            this.genderCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.genderCombo.Size = new System.Drawing.Size(127, 20);
            this.genderCombo.TabIndex = 6;
            // 
            // faxEdit
            // 
            this.faxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.faxEdit.Location = new System.Drawing.Point(578, 175);
            this.faxEdit.Name = ResourceStrings.GetString2(148711);
            this.faxEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.faxEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this.faxEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.faxEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.faxEdit.Size = new System.Drawing.Size(123, 20);
            this.faxEdit.TabIndex = 13;
            // 
            // addressLabel
            // 
            this.addressLabel.Appearance.FontSizeDelta = 1;
            this.addressLabel.Appearance.Options.UseFont = true;
            this.addressLabel.Location = new System.Drawing.Point(527, 177);
            this.addressLabel.Name = ResourceStrings.GetString2(188198);
            this.addressLabel.Size = new System.Drawing.Size(18, 14);
            this.addressLabel.TabIndex = 56;
            this.addressLabel.Text = ResourceStrings.GetString2(148619);
            // 
            // clientsButton
            // 
            this.clientsButton.ButtonText = ResourceStrings.GetString2(17756);
            this.clientsButton.Enabled = false;
            this.clientsButton.Location = new System.Drawing.Point(953, 96);
            this.clientsButton.Name = ResourceStrings.GetString2(286623);
            this.clientsButton.SelectedAmount = 0;
            this.clientsButton.Size = new System.Drawing.Size(118, 28);
            this.clientsButton.TabIndex = 18;
            this.clientsButton.TotalAmount = 0;
            this.clientsButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditClients);
            // 
            // birthDateLabel
            // 
            this.birthDateLabel.Appearance.FontSizeDelta = 1;
            this.birthDateLabel.Appearance.Options.UseFont = true;
            this.birthDateLabel.Location = new System.Drawing.Point(15, 124);
            this.birthDateLabel.Name = ResourceStrings.GetString2(187967);
            this.birthDateLabel.Size = new System.Drawing.Size(55, 14);
            this.birthDateLabel.TabIndex = 62;
            this.birthDateLabel.Text = ResourceStrings.GetString2(106938);
            // 
            // birthDateAge
            // 
            this.birthDateAge.Location = new System.Drawing.Point(104, 122);
            this.birthDateAge.Name = ResourceStrings.GetString2(286642);
            this.birthDateAge.ShowAge = true;
            this.birthDateAge.Size = new System.Drawing.Size(161, 20);
            this.birthDateAge.TabIndex = 5;
            this.birthDateAge.Value = new System.DateTime?();
            // 
            // anniversaryLabel
            // 
            this.anniversaryLabel.Appearance.FontSizeDelta = 1;
            this.anniversaryLabel.Appearance.Options.UseFont = true;
            this.anniversaryLabel.Location = new System.Drawing.Point(283, 153);
            this.anniversaryLabel.Name = ResourceStrings.GetString2(187994);
            this.anniversaryLabel.Size = new System.Drawing.Size(62, 14);
            this.anniversaryLabel.TabIndex = 64;
            this.anniversaryLabel.Text = ResourceStrings.GetString2(292649);
            // 
            // anniversaryDate
            // 
            this.anniversaryDate.EditValue = null;
            this.anniversaryDate.Location = new System.Drawing.Point(360, 149);
            this.anniversaryDate.Name = ResourceStrings.GetString2(292672);
            this.anniversaryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.anniversaryDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.anniversaryDate.Size = new System.Drawing.Size(127, 20);
            this.anniversaryDate.TabIndex = 8;
            // 
            // employersButton
            // 
            this.employersButton.ButtonText = ResourceStrings.GetString2(17943);
            this.employersButton.Enabled = false;
            this.employersButton.Location = new System.Drawing.Point(953, 9);
            this.employersButton.Name = ResourceStrings.GetString2(292711);
            this.employersButton.SelectedAmount = 0;
            this.employersButton.Size = new System.Drawing.Size(118, 28);
            this.employersButton.TabIndex = 15;
            this.employersButton.TotalAmount = 0;
            this.employersButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditEmployers);
            // 
            // extraQuantityButton4
            // 
            this.extraQuantityButton4.ButtonText = ResourceStrings.GetString2(18080);
            this.extraQuantityButton4.Enabled = false;
            this.extraQuantityButton4.Location = new System.Drawing.Point(953, 38);
            this.extraQuantityButton4.Name = ResourceStrings.GetString2(287559);
            this.extraQuantityButton4.SelectedAmount = 0;
            this.extraQuantityButton4.Size = new System.Drawing.Size(118, 28);
            this.extraQuantityButton4.TabIndex = 16;
            this.extraQuantityButton4.TotalAmount = 0;
            this.extraQuantityButton4._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditPhysicians);
            // 
            // extraQuantityButton3
            // 
            this.extraQuantityButton3.ButtonText = ResourceStrings.GetString2(18050);
            this.extraQuantityButton3.Enabled = false;
            this.extraQuantityButton3.Location = new System.Drawing.Point(953, 67);
            this.extraQuantityButton3.Name = ResourceStrings.GetString2(292734);
            this.extraQuantityButton3.SelectedAmount = 0;
            this.extraQuantityButton3.Size = new System.Drawing.Size(118, 28);
            this.extraQuantityButton3.TabIndex = 17;
            this.extraQuantityButton3.TotalAmount = 0;
            this.extraQuantityButton3._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditPatients);
            // 
            // attorneysButton
            // 
            this.attorneysButton.ButtonText = ResourceStrings.GetString2(17675);
            this.attorneysButton.Enabled = false;
            this.attorneysButton.Location = new System.Drawing.Point(953, 125);
            this.attorneysButton.Name = ResourceStrings.GetString2(292755);
            this.attorneysButton.SelectedAmount = 0;
            this.attorneysButton.Size = new System.Drawing.Size(118, 28);
            this.attorneysButton.TabIndex = 19;
            this.attorneysButton.TotalAmount = 0;
            this.attorneysButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditAttorneys);
            // 
            // extraQuantityButton6
            // 
            this.extraQuantityButton6.ButtonText = ResourceStrings.GetString2(292467);
            this.extraQuantityButton6.Enabled = false;
            this.extraQuantityButton6.Location = new System.Drawing.Point(953, 154);
            this.extraQuantityButton6.Name = ResourceStrings.GetString2(292780);
            this.extraQuantityButton6.SelectedAmount = 0;
            this.extraQuantityButton6.Size = new System.Drawing.Size(118, 28);
            this.extraQuantityButton6.TabIndex = 20;
            this.extraQuantityButton6.TotalAmount = 0;
            this.extraQuantityButton6._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditSalesmen);
            // 
            // labQuantityButton
            // 
            this.labQuantityButton.ButtonText = ResourceStrings.GetString2(275202);
            this.labQuantityButton.Enabled = false;
            this.labQuantityButton.Location = new System.Drawing.Point(953, 183);
            this.labQuantityButton.Name = ResourceStrings.GetString2(292803);
            this.labQuantityButton.SelectedAmount = 0;
            this.labQuantityButton.Size = new System.Drawing.Size(118, 28);
            this.labQuantityButton.TabIndex = 21;
            this.labQuantityButton.TotalAmount = 0;
            this.labQuantityButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditReferenceLabs);
            // 
            // locationQuantityButton
            // 
            this.locationQuantityButton.ButtonText = ResourceStrings.GetString2(18008);
            this.locationQuantityButton.Enabled = false;
            this.locationQuantityButton.Location = new System.Drawing.Point(953, 212);
            this.locationQuantityButton.Name = ResourceStrings.GetString2(287584);
            this.locationQuantityButton.SelectedAmount = 0;
            this.locationQuantityButton.Size = new System.Drawing.Size(118, 28);
            this.locationQuantityButton.TabIndex = 22;
            this.locationQuantityButton.TotalAmount = 0;
            this.locationQuantityButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditLocations);
            // 
            // departmentQuantityButton
            // 
            this.departmentQuantityButton.ButtonText = ResourceStrings.GetString2(17857);
            this.departmentQuantityButton.Enabled = false;
            this.departmentQuantityButton.Location = new System.Drawing.Point(953, 241);
            this.departmentQuantityButton.Name = ResourceStrings.GetString2(290427);
            this.departmentQuantityButton.SelectedAmount = 0;
            this.departmentQuantityButton.Size = new System.Drawing.Size(118, 28);
            this.departmentQuantityButton.TabIndex = 23;
            this.departmentQuantityButton.TotalAmount = 0;
            this.departmentQuantityButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditDepartments);
            // 
            // ContactEditForm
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
            this.ClientSize = new System.Drawing.Size(1166, 677);
            this.MaximumSize = new System.Drawing.Size(1200, 3000);
            this.MinimumSize = new System.Drawing.Size(1200, 739);
            this.Name = ResourceStrings.GetString2(292834);
            this.Text = ResourceStrings.GetString2(17821);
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
            ((System.ComponentModel.ISupportInitialize)(this.firstNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.departmentEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobTitleEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.genderCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.anniversaryDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.anniversaryDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
