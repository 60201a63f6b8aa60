namespace App.Billing
{
    internal partial class LocationEditForm : GridForm
    {
        private void InitializeComponent()
        {
            this.locationGrid = new LabeledStatusBox();
            this.codeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.contactsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.codeLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
            this.auxiliaryGrid = new LabeledStatusBox();
            this.nameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.medicareProviderEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.instrumentsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.quantityButtonThree = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.employeesButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.commentBox = new CommentButton();
            this.medicareProviderLabel = new DevExpress.XtraEditors.LabelControl();
            this.medicareSubmitterLabel = new DevExpress.XtraEditors.LabelControl();
            this.medicareSubmitterEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.medicaidSubmitterEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.medicaidSubmitterLabel = new DevExpress.XtraEditors.LabelControl();
            this.medicaidProviderEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.medicaidProviderLabel = new DevExpress.XtraEditors.LabelControl();
            this.cliaEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.npiEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.npiLabel = new DevExpress.XtraEditors.LabelControl();
            this.otherProvidersEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.otherProvidersLabel = new DevExpress.XtraEditors.LabelControl();
            this.taxonomyCodeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.taxonomyCodeLabel = new DevExpress.XtraEditors.LabelControl();
            this.faxEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.faxLabel = new DevExpress.XtraEditors.LabelControl();
            this.emailEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.phoneEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.phoneLabel = new DevExpress.XtraEditors.LabelControl();
            this.emailLabel = new DevExpress.XtraEditors.LabelControl();
            this.addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.federalIdEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.federalIdLabel = new DevExpress.XtraEditors.LabelControl();
            this.departmentsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.pathologistQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.labDirectorsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.orderPrefixEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.orderPrefixLabel = new DevExpress.XtraEditors.LabelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicareProviderEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicareSubmitterEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicaidSubmitterEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicaidProviderEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cliaEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.npiEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherProvidersEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxonomyCodeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.federalIdEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPrefixEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.orderPrefixEdit);
            this.topPanel.Controls.Add(this.orderPrefixLabel);
            this.topPanel.Controls.Add(this.labDirectorsButton);
            this.topPanel.Controls.Add(this.pathologistQuantityButton);
            this.topPanel.Controls.Add(this.departmentsButton);
            this.topPanel.Controls.Add(this.federalIdEdit);
            this.topPanel.Controls.Add(this.federalIdLabel);
            this.topPanel.Controls.Add(this.faxEdit);
            this.topPanel.Controls.Add(this.faxLabel);
            this.topPanel.Controls.Add(this.emailEdit);
            this.topPanel.Controls.Add(this.phoneEdit);
            this.topPanel.Controls.Add(this.phoneLabel);
            this.topPanel.Controls.Add(this.emailLabel);
            this.topPanel.Controls.Add(this.addressControl);
            this.topPanel.Controls.Add(this.taxonomyCodeEdit);
            this.topPanel.Controls.Add(this.taxonomyCodeLabel);
            this.topPanel.Controls.Add(this.otherProvidersEdit);
            this.topPanel.Controls.Add(this.otherProvidersLabel);
            this.topPanel.Controls.Add(this.npiEdit);
            this.topPanel.Controls.Add(this.npiLabel);
            this.topPanel.Controls.Add(this.cliaEdit);
            this.topPanel.Controls.Add(this.medicaidSubmitterEdit);
            this.topPanel.Controls.Add(this.medicaidSubmitterLabel);
            this.topPanel.Controls.Add(this.medicaidProviderEdit);
            this.topPanel.Controls.Add(this.medicaidProviderLabel);
            this.topPanel.Controls.Add(this.medicareSubmitterEdit);
            this.topPanel.Controls.Add(this.medicareSubmitterLabel);
            this.topPanel.Controls.Add(this.medicareProviderLabel);
            this.topPanel.Controls.Add(this.commentBox);
            this.topPanel.Controls.Add(this.employeesButton);
            this.topPanel.Controls.Add(this.quantityButtonThree);
            this.topPanel.Controls.Add(this.instrumentsButton);
            this.topPanel.Controls.Add(this.medicareProviderEdit);
            this.topPanel.Controls.Add(this.descriptionMemo);
            this.topPanel.Controls.Add(this.nameLabel);
            this.topPanel.Controls.Add(this.codeLabel);
            this.topPanel.Controls.Add(this.contactsButton);
            this.topPanel.Controls.Add(this.nameEdit);
            this.topPanel.Controls.Add(this.codeEdit);
            this.topPanel.Controls.Add(this.auxiliaryGrid);
            this.topPanel.Controls.Add(this.locationGrid);
            this.topPanel.Size = new System.Drawing.Size(1066, 327);
            this.topPanel.Controls.SetChildIndex(this.locationGrid, 0);
            this.topPanel.Controls.SetChildIndex(this.auxiliaryGrid, 0);
            this.topPanel.Controls.SetChildIndex(this.codeEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.nameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.contactsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.codeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.nameLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.descriptionMemo, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.medicareProviderEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.instrumentsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.quantityButtonThree, 0);
            this.topPanel.Controls.SetChildIndex(this.employeesButton, 0);
            this.topPanel.Controls.SetChildIndex(this.commentBox, 0);
            this.topPanel.Controls.SetChildIndex(this.medicareProviderLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.medicareSubmitterLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.medicareSubmitterEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.medicaidProviderLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.medicaidProviderEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.medicaidSubmitterLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.medicaidSubmitterEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.cliaEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.npiLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.npiEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.otherProvidersLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.otherProvidersEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.taxonomyCodeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.taxonomyCodeEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.addressControl, 0);
            this.topPanel.Controls.SetChildIndex(this.emailLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.phoneLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.phoneEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.emailEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.faxLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.faxEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.federalIdLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.federalIdEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.departmentsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.pathologistQuantityButton, 0);
            this.topPanel.Controls.SetChildIndex(this.labDirectorsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.orderPrefixLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.orderPrefixEdit, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 331);
            this.gridPanel.Size = new System.Drawing.Size(1066, 304);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(987, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 327);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 174);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1066, 300);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1066, 4);
            // 
            // locationGrid
            // 
            this.locationGrid.Appearance.FontSizeDelta = 1;
            this.locationGrid.Appearance.Options.UseFont = true;
            this.locationGrid.LabelText = ResourceStrings.GetString2(160893);
            this.locationGrid.Location = new System.Drawing.Point(15, 15);
            this.locationGrid.Name = ResourceStrings.GetString2(158997);
            this.locationGrid.BadgeVisible = true;
            this.locationGrid.Size = new System.Drawing.Size(52, 26);
            this.locationGrid.TabIndex = 25;
            this.locationGrid.TabStop = false;
            // 
            // codeEdit
            // 
            this.codeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.codeEdit.Location = new System.Drawing.Point(134, 12);
            this.codeEdit.Name = ResourceStrings.GetString2(183360);
            this.codeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codeEdit.SaveLiteral = true;
            this.codeEdit.Size = new System.Drawing.Size(286, 20);
            this.codeEdit.TabIndex = 0;
            // 
            // contactsButton
            // 
            this.contactsButton.ButtonText = ResourceStrings.GetString2(17821);
            this.contactsButton.Enabled = false;
            this.contactsButton.Location = new System.Drawing.Point(863, 9);
            this.contactsButton.Name = ResourceStrings.GetString2(287000);
            this.contactsButton.SelectedAmount = 0;
            this.contactsButton.Size = new System.Drawing.Size(118, 28);
            this.contactsButton.TabIndex = 17;
            this.contactsButton.TotalAmount = 0;
            this.contactsButton._buttonClickedEvent += EditContacts;
            // 
            // codeLabel
            // 
            this.codeLabel.Appearance.FontSizeDelta = 1;
            this.codeLabel.Appearance.Options.UseFont = true;
            this.codeLabel.Location = new System.Drawing.Point(15, 66);
            this.codeLabel.Name = ResourceStrings.GetString2(160096);
            this.codeLabel.Size = new System.Drawing.Size(96, 14);
            this.codeLabel.TabIndex = 30;
            this.codeLabel.Text = ResourceStrings.GetString2(287023);
            // 
            // nameLabel
            // 
            this.nameLabel.Appearance.FontSizeDelta = 1;
            this.nameLabel.Appearance.Options.UseFont = true;
            this.nameLabel.Location = new System.Drawing.Point(448, 194);
            this.nameLabel.Name = ResourceStrings.GetString2(161377);
            this.nameLabel.Size = new System.Drawing.Size(60, 14);
            this.nameLabel.TabIndex = 34;
            this.nameLabel.Text = ResourceStrings.GetString2(105570);
            // 
            // descriptionMemo
            // 
            this.descriptionMemo.Location = new System.Drawing.Point(514, 195);
            this.descriptionMemo.Name = ResourceStrings.GetString2(146493);
            this.descriptionMemo.Size = new System.Drawing.Size(325, 46);
            this.descriptionMemo.TabIndex = 16;
            // 
            // auxiliaryGrid
            // 
            this.auxiliaryGrid.Appearance.FontSizeDelta = 1;
            this.auxiliaryGrid.Appearance.Options.UseFont = true;
            this.auxiliaryGrid.LabelText = ResourceStrings.GetString2(287058);
            this.auxiliaryGrid.Location = new System.Drawing.Point(15, 40);
            this.auxiliaryGrid.Name = ResourceStrings.GetString2(158894);
            this.auxiliaryGrid.BadgeVisible = true;
            this.auxiliaryGrid.Size = new System.Drawing.Size(99, 26);
            this.auxiliaryGrid.TabIndex = 26;
            this.auxiliaryGrid.TabStop = false;
            // 
            // nameEdit
            // 
            this.nameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.nameEdit.Location = new System.Drawing.Point(134, 38);
            this.nameEdit.Name = ResourceStrings.GetString2(163924);
            this.nameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.nameEdit.SaveLiteral = true;
            this.nameEdit.Size = new System.Drawing.Size(286, 20);
            this.nameEdit.TabIndex = 1;
            // 
            // medicareProviderEdit
            // 
            this.medicareProviderEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.medicareProviderEdit.Location = new System.Drawing.Point(134, 64);
            this.medicareProviderEdit.Name = ResourceStrings.GetString2(287085);
            this.medicareProviderEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.medicareProviderEdit.SaveLiteral = true;
            this.medicareProviderEdit.Size = new System.Drawing.Size(286, 20);
            this.medicareProviderEdit.TabIndex = 2;
            // 
            // instrumentsButton
            // 
            this.instrumentsButton.ButtonText = ResourceStrings.GetString2(17962);
            this.instrumentsButton.Enabled = false;
            this.instrumentsButton.Location = new System.Drawing.Point(863, 38);
            this.instrumentsButton.Name = ResourceStrings.GetString2(290350);
            this.instrumentsButton.SelectedAmount = 0;
            this.instrumentsButton.Size = new System.Drawing.Size(118, 28);
            this.instrumentsButton.TabIndex = 18;
            this.instrumentsButton.TotalAmount = 0;
            this.instrumentsButton._buttonClickedEvent += EditInstruments;
            // 
            // quantityButtonThree
            // 
            this.quantityButtonThree.ButtonText = ResourceStrings.GetString2(18350);
            this.quantityButtonThree.Enabled = false;
            this.quantityButtonThree.Location = new System.Drawing.Point(863, 67);
            this.quantityButtonThree.Name = ResourceStrings.GetString2(290379);
            this.quantityButtonThree.SelectedAmount = 0;
            this.quantityButtonThree.Size = new System.Drawing.Size(118, 28);
            this.quantityButtonThree.TabIndex = 19;
            this.quantityButtonThree.TotalAmount = 0;
            this.quantityButtonThree._buttonClickedEvent += EditWorksheets;
            // 
            // employeesButton
            // 
            this.employeesButton.ButtonText = ResourceStrings.GetString2(17924);
            this.employeesButton.Enabled = false;
            this.employeesButton.Location = new System.Drawing.Point(863, 96);
            this.employeesButton.Name = ResourceStrings.GetString2(290404);
            this.employeesButton.SelectedAmount = 0;
            this.employeesButton.Size = new System.Drawing.Size(118, 28);
            this.employeesButton.TabIndex = 20;
            this.employeesButton.TotalAmount = 0;
            this.employeesButton._buttonClickedEvent += EditEmployees;
            // 
            // commentBox
            // 
            this.commentBox.ButtonText = ResourceStrings.GetString2(17804);
            this.commentBox.Enabled = false;
            this.commentBox.Location = new System.Drawing.Point(863, 215);
            this.commentBox.Name = ResourceStrings.GetString2(252065);
            this.commentBox.Size = new System.Drawing.Size(118, 23);
            this.commentBox.TabIndex = 24;
            // 
            // medicareProviderLabel
            // 
            this.medicareProviderLabel.Appearance.FontSizeDelta = 1;
            this.medicareProviderLabel.Appearance.Options.UseFont = true;
            this.medicareProviderLabel.Location = new System.Drawing.Point(15, 169);
            this.medicareProviderLabel.Name = ResourceStrings.GetString2(160634);
            this.medicareProviderLabel.Size = new System.Drawing.Size(25, 14);
            this.medicareProviderLabel.TabIndex = 35;
            this.medicareProviderLabel.Text = ResourceStrings.GetString2(287124);
            // 
            // medicareSubmitterLabel
            // 
            this.medicareSubmitterLabel.Appearance.FontSizeDelta = 1;
            this.medicareSubmitterLabel.Appearance.Options.UseFont = true;
            this.medicareSubmitterLabel.Location = new System.Drawing.Point(15, 91);
            this.medicareSubmitterLabel.Name = ResourceStrings.GetString2(159249);
            this.medicareSubmitterLabel.Size = new System.Drawing.Size(106, 14);
            this.medicareSubmitterLabel.TabIndex = 36;
            this.medicareSubmitterLabel.Text = ResourceStrings.GetString2(287133);
            // 
            // medicareSubmitterEdit
            // 
            this.medicareSubmitterEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.medicareSubmitterEdit.Location = new System.Drawing.Point(134, 90);
            this.medicareSubmitterEdit.Name = ResourceStrings.GetString2(287170);
            this.medicareSubmitterEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.medicareSubmitterEdit.SaveLiteral = true;
            this.medicareSubmitterEdit.Size = new System.Drawing.Size(286, 20);
            this.medicareSubmitterEdit.TabIndex = 3;
            // 
            // medicaidSubmitterEdit
            // 
            this.medicaidSubmitterEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.medicaidSubmitterEdit.Location = new System.Drawing.Point(134, 142);
            this.medicaidSubmitterEdit.Name = ResourceStrings.GetString2(287211);
            this.medicaidSubmitterEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.medicaidSubmitterEdit.SaveLiteral = true;
            this.medicaidSubmitterEdit.Size = new System.Drawing.Size(286, 20);
            this.medicaidSubmitterEdit.TabIndex = 5;
            // 
            // medicaidSubmitterLabel
            // 
            this.medicaidSubmitterLabel.Appearance.FontSizeDelta = 1;
            this.medicaidSubmitterLabel.Appearance.Options.UseFont = true;
            this.medicaidSubmitterLabel.Location = new System.Drawing.Point(15, 143);
            this.medicaidSubmitterLabel.Name = ResourceStrings.GetString2(187967);
            this.medicaidSubmitterLabel.Size = new System.Drawing.Size(104, 14);
            this.medicaidSubmitterLabel.TabIndex = 40;
            this.medicaidSubmitterLabel.Text = ResourceStrings.GetString2(287252);
            // 
            // medicaidProviderEdit
            // 
            this.medicaidProviderEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.medicaidProviderEdit.Location = new System.Drawing.Point(134, 116);
            this.medicaidProviderEdit.Name = ResourceStrings.GetString2(287289);
            this.medicaidProviderEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.medicaidProviderEdit.SaveLiteral = true;
            this.medicaidProviderEdit.Size = new System.Drawing.Size(286, 20);
            this.medicaidProviderEdit.TabIndex = 4;
            // 
            // medicaidProviderLabel
            // 
            this.medicaidProviderLabel.Appearance.FontSizeDelta = 1;
            this.medicaidProviderLabel.Appearance.Options.UseFont = true;
            this.medicaidProviderLabel.Location = new System.Drawing.Point(15, 118);
            this.medicaidProviderLabel.Name = ResourceStrings.GetString2(187994);
            this.medicaidProviderLabel.Size = new System.Drawing.Size(94, 14);
            this.medicaidProviderLabel.TabIndex = 39;
            this.medicaidProviderLabel.Text = ResourceStrings.GetString2(287328);
            // 
            // cliaEdit
            // 
            this.cliaEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.cliaEdit.Location = new System.Drawing.Point(134, 168);
            this.cliaEdit.Name = ResourceStrings.GetString2(287363);
            this.cliaEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cliaEdit.SaveLiteral = true;
            this.cliaEdit.Size = new System.Drawing.Size(115, 20);
            this.cliaEdit.TabIndex = 6;
            // 
            // npiEdit
            // 
            this.npiEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.npiEdit.Location = new System.Drawing.Point(314, 168);
            this.npiEdit.Name = ResourceStrings.GetString2(287378);
            this.npiEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.npiEdit.SaveLiteral = true;
            this.npiEdit.Size = new System.Drawing.Size(106, 20);
            this.npiEdit.TabIndex = 7;
            // 
            // npiLabel
            // 
            this.npiLabel.Appearance.FontSizeDelta = 1;
            this.npiLabel.Appearance.Options.UseFont = true;
            this.npiLabel.Location = new System.Drawing.Point(283, 170);
            this.npiLabel.Name = ResourceStrings.GetString2(193332);
            this.npiLabel.Size = new System.Drawing.Size(19, 14);
            this.npiLabel.TabIndex = 43;
            this.npiLabel.Text = ResourceStrings.GetString2(270165);
            // 
            // otherProvidersEdit
            // 
            this.otherProvidersEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.otherProvidersEdit.Location = new System.Drawing.Point(134, 193);
            this.otherProvidersEdit.Name = ResourceStrings.GetString2(287391);
            this.otherProvidersEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.otherProvidersEdit.SaveLiteral = true;
            this.otherProvidersEdit.Size = new System.Drawing.Size(286, 20);
            this.otherProvidersEdit.TabIndex = 8;
            // 
            // otherProvidersLabel
            // 
            this.otherProvidersLabel.Appearance.FontSizeDelta = 1;
            this.otherProvidersLabel.Appearance.Options.UseFont = true;
            this.otherProvidersLabel.Location = new System.Drawing.Point(15, 194);
            this.otherProvidersLabel.Name = ResourceStrings.GetString2(193251);
            this.otherProvidersLabel.Size = new System.Drawing.Size(85, 14);
            this.otherProvidersLabel.TabIndex = 45;
            this.otherProvidersLabel.Text = ResourceStrings.GetString2(287424);
            // 
            // taxonomyCodeEdit
            // 
            this.taxonomyCodeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.taxonomyCodeEdit.Location = new System.Drawing.Point(134, 219);
            this.taxonomyCodeEdit.Name = ResourceStrings.GetString2(289374);
            this.taxonomyCodeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.taxonomyCodeEdit.SaveLiteral = true;
            this.taxonomyCodeEdit.Size = new System.Drawing.Size(170, 20);
            this.taxonomyCodeEdit.TabIndex = 9;
            // 
            // taxonomyCodeLabel
            // 
            this.taxonomyCodeLabel.Appearance.FontSizeDelta = 1;
            this.taxonomyCodeLabel.Appearance.Options.UseFont = true;
            this.taxonomyCodeLabel.Location = new System.Drawing.Point(15, 220);
            this.taxonomyCodeLabel.Name = ResourceStrings.GetString2(188171);
            this.taxonomyCodeLabel.Size = new System.Drawing.Size(89, 14);
            this.taxonomyCodeLabel.TabIndex = 47;
            this.taxonomyCodeLabel.Text = ResourceStrings.GetString2(287455);
            // 
            // faxEdit
            // 
            this.faxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.faxEdit.Location = new System.Drawing.Point(692, 142);
            this.faxEdit.Name = ResourceStrings.GetString2(148711);
            this.faxEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.faxEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this.faxEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.faxEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.faxEdit.SaveLiteral = true;
            this.faxEdit.Size = new System.Drawing.Size(147, 20);
            this.faxEdit.TabIndex = 13;
            // 
            // faxLabel
            // 
            this.faxLabel.Appearance.FontSizeDelta = 1;
            this.faxLabel.Appearance.Options.UseFont = true;
            this.faxLabel.Location = new System.Drawing.Point(628, 144);
            this.faxLabel.Name = ResourceStrings.GetString2(188198);
            this.faxLabel.Size = new System.Drawing.Size(18, 14);
            this.faxLabel.TabIndex = 63;
            this.faxLabel.Text = ResourceStrings.GetString2(148619);
            // 
            // emailEdit
            // 
            this.emailEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Email;
            this.emailEdit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.emailEdit.Location = new System.Drawing.Point(514, 169);
            this.emailEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(192518);
            this.emailEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.emailEdit.SaveLiteral = true;
            this.emailEdit.Name = ResourceStrings.GetString2(148724);
            this.emailEdit.Size = new System.Drawing.Size(108, 20);
            this.emailEdit.TabIndex = 14;
            // 
            // phoneEdit
            // 
            this.phoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.phoneEdit.Location = new System.Drawing.Point(514, 142);
            this.phoneEdit.Name = ResourceStrings.GetString2(148694);
            this.phoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.phoneEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this.phoneEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.phoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.phoneEdit.SaveLiteral = true;
            this.phoneEdit.Size = new System.Drawing.Size(108, 20);
            this.phoneEdit.TabIndex = 12;
            // 
            // phoneLabel
            // 
            this.phoneLabel.Appearance.FontSizeDelta = 1;
            this.phoneLabel.Appearance.Options.UseFont = true;
            this.phoneLabel.Location = new System.Drawing.Point(448, 172);
            this.phoneLabel.Name = ResourceStrings.GetString2(281400);
            this.phoneLabel.Size = new System.Drawing.Size(27, 14);
            this.phoneLabel.TabIndex = 62;
            this.phoneLabel.Text = ResourceStrings.GetString2(148639);
            // 
            // emailLabel
            // 
            this.emailLabel.Appearance.FontSizeDelta = 1;
            this.emailLabel.Appearance.Options.UseFont = true;
            this.emailLabel.Location = new System.Drawing.Point(448, 144);
            this.emailLabel.Name = ResourceStrings.GetString2(193091);
            this.emailLabel.Size = new System.Drawing.Size(35, 14);
            this.emailLabel.TabIndex = 61;
            this.emailLabel.Text = ResourceStrings.GetString2(106992);
            // 
            // addressControl
            // 
            this.addressControl.Address = "";
            this.addressControl.Caption = ResourceStrings.GetString2(149663);
            this.addressControl.CityLabel = "";
            this.addressControl.CountryLabel = "";
            this.addressControl.IgnoredOnSearch = false;
            this.addressControl.Location = new System.Drawing.Point(442, 9);
            this.addressControl.Name = ResourceStrings.GetString2(286500);
            this.addressControl.Size = new System.Drawing.Size(397, 127);
            this.addressControl.StateLabel = "";
            this.addressControl.TabIndex = 11;
            this.addressControl.UseDefaultCountry = false;
            this.addressControl.ZipCodeExtra = "";
            this.addressControl.ZipCodeLabel = "";
            // 
            // federalIdEdit
            // 
            this.federalIdEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.federalIdEdit.Location = new System.Drawing.Point(692, 168);
            this.federalIdEdit.Name = ResourceStrings.GetString2(287482);
            this.federalIdEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.federalIdEdit.SaveLiteral = true;
            this.federalIdEdit.Size = new System.Drawing.Size(147, 20);
            this.federalIdEdit.TabIndex = 15;
            // 
            // federalIdLabel
            // 
            this.federalIdLabel.Appearance.FontSizeDelta = 1;
            this.federalIdLabel.Appearance.Options.UseFont = true;
            this.federalIdLabel.Location = new System.Drawing.Point(628, 171);
            this.federalIdLabel.Name = ResourceStrings.GetString2(197724);
            this.federalIdLabel.Size = new System.Drawing.Size(54, 14);
            this.federalIdLabel.TabIndex = 64;
            this.federalIdLabel.Text = ResourceStrings.GetString2(287507);
            // 
            // departmentsButton
            // 
            this.departmentsButton.ButtonText = ResourceStrings.GetString2(17857);
            this.departmentsButton.Enabled = false;
            this.departmentsButton.Location = new System.Drawing.Point(863, 126);
            this.departmentsButton.Name = ResourceStrings.GetString2(290427);
            this.departmentsButton.SelectedAmount = 0;
            this.departmentsButton.Size = new System.Drawing.Size(118, 28);
            this.departmentsButton.TabIndex = 21;
            this.departmentsButton.TotalAmount = 0;
            this.departmentsButton._buttonClickedEvent += EditDepartments;
            // 
            // pathologistQuantityButton
            // 
            this.pathologistQuantityButton.ButtonText = ResourceStrings.GetString2(286897);
            this.pathologistQuantityButton.Enabled = false;
            this.pathologistQuantityButton.Location = new System.Drawing.Point(863, 155);
            this.pathologistQuantityButton.Name = ResourceStrings.GetString2(287528);
            this.pathologistQuantityButton.SelectedAmount = 0;
            this.pathologistQuantityButton.Size = new System.Drawing.Size(118, 28);
            this.pathologistQuantityButton.TabIndex = 22;
            this.pathologistQuantityButton.TotalAmount = 0;
            this.pathologistQuantityButton._buttonClickedEvent += OnPathologistButtonClick;
            // 
            // labDirectorsButton
            // 
            this.labDirectorsButton.ButtonText = ResourceStrings.GetString2(286973);
            this.labDirectorsButton.Enabled = false;
            this.labDirectorsButton.Location = new System.Drawing.Point(863, 184);
            this.labDirectorsButton.Name = ResourceStrings.GetString2(287559);
            this.labDirectorsButton.SelectedAmount = 0;
            this.labDirectorsButton.Size = new System.Drawing.Size(118, 28);
            this.labDirectorsButton.TabIndex = 23;
            this.labDirectorsButton.TotalAmount = 0;
            this.labDirectorsButton._buttonClickedEvent += OnPhysicianButtonClick;
            // 
            // orderPrefixEdit
            // 
            this.orderPrefixEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.orderPrefixEdit.Location = new System.Drawing.Point(381, 219);
            this.orderPrefixEdit.Name = ResourceStrings.GetString2(290454);
            this.orderPrefixEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.orderPrefixEdit.SaveLiteral = true;
            this.orderPrefixEdit.Size = new System.Drawing.Size(39, 20);
            this.orderPrefixEdit.TabIndex = 10;
            // 
            // orderPrefixLabel
            // 
            this.orderPrefixLabel.Appearance.FontSizeDelta = 1;
            this.orderPrefixLabel.Appearance.Options.UseFont = true;
            this.orderPrefixLabel.Location = new System.Drawing.Point(310, 221);
            this.orderPrefixLabel.Name = ResourceStrings.GetString2(197876);
            this.orderPrefixLabel.Size = new System.Drawing.Size(65, 14);
            this.orderPrefixLabel.TabIndex = 66;
            this.orderPrefixLabel.Text = ResourceStrings.GetString2(290483);
            // 
            // LocationEditForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1066, 635);
            this.MaximumSize = new System.Drawing.Size(1100, 3000);
            this.MinimumSize = new System.Drawing.Size(1100, 697);
            this.Name = ResourceStrings.GetString2(290508);
            this.Text = ResourceStrings.GetString2(18008);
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
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicareProviderEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicareSubmitterEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicaidSubmitterEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicaidProviderEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cliaEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.npiEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherProvidersEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxonomyCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.federalIdEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPrefixEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
