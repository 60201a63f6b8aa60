/*
 * Creates the form's editors, labels and buttons, lays them out, and wires button handlers.
 */
namespace App.Billing {
    internal partial class CustomerDetailsForm : GridForm {
        /// <summary>
        /// Layout and initialization stay suspended until every property is set.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerDetailsForm));
            this.noteEditor = new LabeledStatusBox();
            this.codeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.contactsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.codeLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
            this.secondaryNoteEditor = new LabeledStatusBox();
            this.nameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.medicareProviderEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.commentControl = new CommentButton();
            this.npiLabel = new DevExpress.XtraEditors.LabelControl();
            this.cliaLabel = new DevExpress.XtraEditors.LabelControl();
            this.medicareSubmitterEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.medicaidSubmitterEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.medicaidProviderLabel = new DevExpress.XtraEditors.LabelControl();
            this.medicaidProviderEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.medicareSubmitterLabel = new DevExpress.XtraEditors.LabelControl();
            this.cliaEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.npiEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.otherProvidersLabel = new DevExpress.XtraEditors.LabelControl();
            this.otherProvidersEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.federalIdLabel = new DevExpress.XtraEditors.LabelControl();
            this.faxEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.emailLabel = new DevExpress.XtraEditors.LabelControl();
            this.emailEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.phoneEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.faxLabel = new DevExpress.XtraEditors.LabelControl();
            this.addressLabel = new DevExpress.XtraEditors.LabelControl();
            this.addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.federalIdEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.phoneLabel = new DevExpress.XtraEditors.LabelControl();
            this.pathologistCountButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.labDirectorsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.attachLogoButton = new DevExpress.XtraEditors.SimpleButton();
            this.logoCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.logoFileLabel = new MaskedTextEditor();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.federalIdEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.closeButton);
            this.topPanel.Controls.Add(this.browseButton);
            this.topPanel.Controls.Add(this.logoFileLabel);
            this.topPanel.Controls.Add(this.logoCaptionLabel);
            this.topPanel.Controls.Add(this.attachLogoButton);
            this.topPanel.Controls.Add(this.clearButton);
            this.topPanel.Controls.Add(this.labDirectorsButton);
            this.topPanel.Controls.Add(this.pathologistCountButton);
            this.topPanel.Controls.Add(this.federalIdEdit);
            this.topPanel.Controls.Add(this.phoneLabel);
            this.topPanel.Controls.Add(this.faxEdit);
            this.topPanel.Controls.Add(this.emailLabel);
            this.topPanel.Controls.Add(this.emailEdit);
            this.topPanel.Controls.Add(this.phoneEdit);
            this.topPanel.Controls.Add(this.faxLabel);
            this.topPanel.Controls.Add(this.addressLabel);
            this.topPanel.Controls.Add(this.addressControl);
            this.topPanel.Controls.Add(this.otherProvidersEdit);
            this.topPanel.Controls.Add(this.federalIdLabel);
            this.topPanel.Controls.Add(this.npiEdit);
            this.topPanel.Controls.Add(this.otherProvidersLabel);
            this.topPanel.Controls.Add(this.cliaEdit);
            this.topPanel.Controls.Add(this.medicaidSubmitterEdit);
            this.topPanel.Controls.Add(this.medicaidProviderLabel);
            this.topPanel.Controls.Add(this.medicaidProviderEdit);
            this.topPanel.Controls.Add(this.medicareSubmitterLabel);
            this.topPanel.Controls.Add(this.medicareSubmitterEdit);
            this.topPanel.Controls.Add(this.cliaLabel);
            this.topPanel.Controls.Add(this.npiLabel);
            this.topPanel.Controls.Add(this.commentControl);
            this.topPanel.Controls.Add(this.medicareProviderEdit);
            this.topPanel.Controls.Add(this.descriptionMemo);
            this.topPanel.Controls.Add(this.nameLabel);
            this.topPanel.Controls.Add(this.codeLabel);
            this.topPanel.Controls.Add(this.contactsButton);
            this.topPanel.Controls.Add(this.nameEdit);
            this.topPanel.Controls.Add(this.codeEdit);
            this.topPanel.Controls.Add(this.secondaryNoteEditor);
            this.topPanel.Controls.Add(this.noteEditor);
            this.topPanel.Size = new System.Drawing.Size(1066, 327);
            this.topPanel.Controls.SetChildIndex(this.noteEditor, 0);
            this.topPanel.Controls.SetChildIndex(this.secondaryNoteEditor, 0);
            this.topPanel.Controls.SetChildIndex(this.codeEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.nameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.contactsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.codeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.nameLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.descriptionMemo, 0);
            this.topPanel.Controls.SetChildIndex(this.medicareProviderEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.commentControl, 0);
            this.topPanel.Controls.SetChildIndex(this.npiLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.cliaLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.medicareSubmitterEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.medicareSubmitterLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.medicaidProviderEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.medicaidProviderLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.medicaidSubmitterEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.cliaEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.otherProvidersLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.npiEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.federalIdLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.otherProvidersEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.addressControl, 0);
            this.topPanel.Controls.SetChildIndex(this.addressLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.faxLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.phoneEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.emailEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.emailLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.faxEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.phoneLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.federalIdEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.pathologistCountButton, 0);
            this.topPanel.Controls.SetChildIndex(this.labDirectorsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.clearButton, 0);
            this.topPanel.Controls.SetChildIndex(this.attachLogoButton, 0);
            this.topPanel.Controls.SetChildIndex(this.logoCaptionLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.logoFileLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.browseButton, 0);
            this.topPanel.Controls.SetChildIndex(this.closeButton, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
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
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1066, 300);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1066, 4);
            // 
            // noteEditor
            // 
            this.noteEditor.Appearance.FontSizeDelta = 1;
            this.noteEditor.Appearance.Options.UseFont = true;
            this.noteEditor.LabelText = global::App.Billing.ResourceStrings.GetString2(160893);
            this.noteEditor.Location = new System.Drawing.Point(15, 15);
            this.noteEditor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.noteEditor.Name = global::App.Billing.ResourceStrings.GetString2(158997);
            this.noteEditor.BadgeVisible = true;
            this.noteEditor.ShowLabelToolTips = true;
            this.noteEditor.Size = new System.Drawing.Size(52, 26);
            this.noteEditor.TabIndex = 25;
            this.noteEditor.TabStop = false;
            this.noteEditor.LabelToolTip = "";
            this.noteEditor.LabelUseMnemonic = false;
            // 
            // codeEdit
            // 
            this.codeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.codeEdit.Location = new System.Drawing.Point(134, 12);
            this.codeEdit.Name = global::App.Billing.ResourceStrings.GetString2(183360);
            this.codeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codeEdit.SaveLiteral = true;
            this.codeEdit.Size = new System.Drawing.Size(286, 20);
            this.codeEdit.TabIndex = 0;
            // 
            // contactsButton
            // 
            this.contactsButton.ButtonText = global::App.Billing.ResourceStrings.GetString2(17821);
            this.contactsButton.Enabled = false;
            this.contactsButton.Location = new System.Drawing.Point(863, 9);
            this.contactsButton.Name = global::App.Billing.ResourceStrings.GetString2(287000);
            this.contactsButton.SelectedAmount = 0;
            this.contactsButton.Size = new System.Drawing.Size(118, 28);
            this.contactsButton.TabIndex = 19;
            this.contactsButton.TotalAmount = 0;
            this.contactsButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.SelectContacts);
            // 
            // codeLabel
            // 
            this.codeLabel.Appearance.FontSizeDelta = 1;
            this.codeLabel.Appearance.Options.UseFont = true;
            this.codeLabel.Location = new System.Drawing.Point(15, 66);
            this.codeLabel.Name = global::App.Billing.ResourceStrings.GetString2(160096);
            this.codeLabel.Size = new System.Drawing.Size(96, 14);
            this.codeLabel.TabIndex = 30;
            this.codeLabel.Text = global::App.Billing.ResourceStrings.GetString2(287023);
            // 
            // nameLabel
            // 
            this.nameLabel.Appearance.FontSizeDelta = 1;
            this.nameLabel.Appearance.Options.UseFont = true;
            this.nameLabel.Location = new System.Drawing.Point(15, 246);
            this.nameLabel.Name = global::App.Billing.ResourceStrings.GetString2(161377);
            this.nameLabel.Size = new System.Drawing.Size(60, 14);
            this.nameLabel.TabIndex = 34;
            this.nameLabel.Text = global::App.Billing.ResourceStrings.GetString2(105570);
            // 
            // descriptionMemo
            // 
            this.descriptionMemo.Location = new System.Drawing.Point(134, 246);
            this.descriptionMemo.Name = global::App.Billing.ResourceStrings.GetString2(146493);
            this.descriptionMemo.Size = new System.Drawing.Size(286, 67);
            this.descriptionMemo.TabIndex = 13;
            // 
            // secondaryNoteEditor
            // 
            this.secondaryNoteEditor.Appearance.FontSizeDelta = 1;
            this.secondaryNoteEditor.Appearance.Options.UseFont = true;
            this.secondaryNoteEditor.LabelText = global::App.Billing.ResourceStrings.GetString2(287058);
            this.secondaryNoteEditor.Location = new System.Drawing.Point(15, 40);
            this.secondaryNoteEditor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.secondaryNoteEditor.Name = global::App.Billing.ResourceStrings.GetString2(158894);
            this.secondaryNoteEditor.BadgeVisible = true;
            this.secondaryNoteEditor.ShowLabelToolTips = true;
            this.secondaryNoteEditor.Size = new System.Drawing.Size(99, 26);
            this.secondaryNoteEditor.TabIndex = 26;
            this.secondaryNoteEditor.TabStop = false;
            this.secondaryNoteEditor.LabelToolTip = "";
            this.secondaryNoteEditor.LabelUseMnemonic = false;
            // 
            // nameEdit
            // 
            this.nameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.nameEdit.Location = new System.Drawing.Point(134, 38);
            this.nameEdit.Name = global::App.Billing.ResourceStrings.GetString2(163924);
            this.nameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.nameEdit.SaveLiteral = true;
            this.nameEdit.Size = new System.Drawing.Size(286, 20);
            this.nameEdit.TabIndex = 1;
            // 
            // medicareProviderEdit
            // 
            this.medicareProviderEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.medicareProviderEdit.Location = new System.Drawing.Point(134, 64);
            this.medicareProviderEdit.Name = global::App.Billing.ResourceStrings.GetString2(287085);
            this.medicareProviderEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.medicareProviderEdit.SaveLiteral = true;
            this.medicareProviderEdit.Size = new System.Drawing.Size(286, 20);
            this.medicareProviderEdit.TabIndex = 2;
            // 
            // commentControl
            // 
            this.commentControl.ButtonText = global::App.Billing.ResourceStrings.GetString2(17804);
            this.commentControl.Enabled = false;
            this.commentControl.Location = new System.Drawing.Point(863, 127);
            this.commentControl.Name = global::App.Billing.ResourceStrings.GetString2(252065);
            this.commentControl.Size = new System.Drawing.Size(118, 23);
            this.commentControl.TabIndex = 24;
            this.commentControl.UseAsyncLoad = false;
            // 
            // npiLabel
            // 
            this.npiLabel.Appearance.FontSizeDelta = 1;
            this.npiLabel.Appearance.Options.UseFont = true;
            this.npiLabel.Location = new System.Drawing.Point(15, 169);
            this.npiLabel.Name = global::App.Billing.ResourceStrings.GetString2(160634);
            this.npiLabel.Size = new System.Drawing.Size(25, 14);
            this.npiLabel.TabIndex = 35;
            this.npiLabel.Text = global::App.Billing.ResourceStrings.GetString2(287124);
            // 
            // cliaLabel
            // 
            this.cliaLabel.Appearance.FontSizeDelta = 1;
            this.cliaLabel.Appearance.Options.UseFont = true;
            this.cliaLabel.Location = new System.Drawing.Point(15, 91);
            this.cliaLabel.Name = global::App.Billing.ResourceStrings.GetString2(159249);
            this.cliaLabel.Size = new System.Drawing.Size(106, 14);
            this.cliaLabel.TabIndex = 36;
            this.cliaLabel.Text = global::App.Billing.ResourceStrings.GetString2(287133);
            // 
            // medicareSubmitterEdit
            // 
            this.medicareSubmitterEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.medicareSubmitterEdit.Location = new System.Drawing.Point(134, 90);
            this.medicareSubmitterEdit.Name = global::App.Billing.ResourceStrings.GetString2(287170);
            this.medicareSubmitterEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.medicareSubmitterEdit.SaveLiteral = true;
            this.medicareSubmitterEdit.Size = new System.Drawing.Size(286, 20);
            this.medicareSubmitterEdit.TabIndex = 4;
            // 
            // medicaidSubmitterEdit
            // 
            this.medicaidSubmitterEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.medicaidSubmitterEdit.Location = new System.Drawing.Point(134, 142);
            this.medicaidSubmitterEdit.Name = global::App.Billing.ResourceStrings.GetString2(287211);
            this.medicaidSubmitterEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.medicaidSubmitterEdit.SaveLiteral = true;
            this.medicaidSubmitterEdit.Size = new System.Drawing.Size(286, 20);
            this.medicaidSubmitterEdit.TabIndex = 6;
            // 
            // medicaidProviderLabel
            // 
            this.medicaidProviderLabel.Appearance.FontSizeDelta = 1;
            this.medicaidProviderLabel.Appearance.Options.UseFont = true;
            this.medicaidProviderLabel.Location = new System.Drawing.Point(15, 143);
            this.medicaidProviderLabel.Name = global::App.Billing.ResourceStrings.GetString2(187967);
            this.medicaidProviderLabel.Size = new System.Drawing.Size(104, 14);
            this.medicaidProviderLabel.TabIndex = 40;
            this.medicaidProviderLabel.Text = global::App.Billing.ResourceStrings.GetString2(287252);
            // 
            // medicaidProviderEdit
            // 
            this.medicaidProviderEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.medicaidProviderEdit.Location = new System.Drawing.Point(134, 116);
            this.medicaidProviderEdit.Name = global::App.Billing.ResourceStrings.GetString2(287289);
            this.medicaidProviderEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.medicaidProviderEdit.SaveLiteral = true;
            this.medicaidProviderEdit.Size = new System.Drawing.Size(286, 20);
            this.medicaidProviderEdit.TabIndex = 5;
            // 
            // medicareSubmitterLabel
            // 
            this.medicareSubmitterLabel.Appearance.FontSizeDelta = 1;
            this.medicareSubmitterLabel.Appearance.Options.UseFont = true;
            this.medicareSubmitterLabel.Location = new System.Drawing.Point(15, 118);
            this.medicareSubmitterLabel.Name = global::App.Billing.ResourceStrings.GetString2(187994);
            this.medicareSubmitterLabel.Size = new System.Drawing.Size(94, 14);
            this.medicareSubmitterLabel.TabIndex = 39;
            this.medicareSubmitterLabel.Text = global::App.Billing.ResourceStrings.GetString2(287328);
            // 
            // cliaEdit
            // 
            this.cliaEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.cliaEdit.Location = new System.Drawing.Point(134, 168);
            this.cliaEdit.Name = global::App.Billing.ResourceStrings.GetString2(287363);
            this.cliaEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cliaEdit.SaveLiteral = true;
            this.cliaEdit.Size = new System.Drawing.Size(115, 20);
            this.cliaEdit.TabIndex = 7;
            // 
            // npiEdit
            // 
            this.npiEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.npiEdit.Location = new System.Drawing.Point(314, 168);
            this.npiEdit.Name = global::App.Billing.ResourceStrings.GetString2(287378);
            this.npiEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.npiEdit.SaveLiteral = true;
            this.npiEdit.Size = new System.Drawing.Size(106, 20);
            this.npiEdit.TabIndex = 8;
            // 
            // otherProvidersLabel
            // 
            this.otherProvidersLabel.Appearance.FontSizeDelta = 1;
            this.otherProvidersLabel.Appearance.Options.UseFont = true;
            this.otherProvidersLabel.Location = new System.Drawing.Point(283, 170);
            this.otherProvidersLabel.Name = global::App.Billing.ResourceStrings.GetString2(193332);
            this.otherProvidersLabel.Size = new System.Drawing.Size(19, 14);
            this.otherProvidersLabel.TabIndex = 43;
            this.otherProvidersLabel.Text = global::App.Billing.ResourceStrings.GetString2(270165);
            // 
            // otherProvidersEdit
            // 
            this.otherProvidersEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.otherProvidersEdit.Location = new System.Drawing.Point(134, 193);
            this.otherProvidersEdit.Name = global::App.Billing.ResourceStrings.GetString2(287391);
            this.otherProvidersEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.otherProvidersEdit.SaveLiteral = true;
            this.otherProvidersEdit.Size = new System.Drawing.Size(286, 20);
            this.otherProvidersEdit.TabIndex = 9;
            // 
            // federalIdLabel
            // 
            this.federalIdLabel.Appearance.FontSizeDelta = 1;
            this.federalIdLabel.Appearance.Options.UseFont = true;
            this.federalIdLabel.Location = new System.Drawing.Point(15, 194);
            this.federalIdLabel.Name = global::App.Billing.ResourceStrings.GetString2(193251);
            this.federalIdLabel.Size = new System.Drawing.Size(85, 14);
            this.federalIdLabel.TabIndex = 45;
            this.federalIdLabel.Text = global::App.Billing.ResourceStrings.GetString2(287424);
            this.federalIdLabel.ToolTip = global::App.Billing.ResourceStrings.GetString2(287455);
            // 
            // faxEdit
            // 
            this.faxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.faxEdit.Location = new System.Drawing.Point(499, 142);
            this.faxEdit.Name = global::App.Billing.ResourceStrings.GetString2(148711);
            this.faxEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.faxEdit.Properties.Mask.EditMask = global::App.Billing.ResourceStrings.GetString2(282171);
            this.faxEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.faxEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.faxEdit.SaveLiteral = true;
            this.faxEdit.Size = new System.Drawing.Size(123, 20);
            this.faxEdit.TabIndex = 15;
            // 
            // emailLabel
            // 
            this.emailLabel.Appearance.FontSizeDelta = 1;
            this.emailLabel.Appearance.Options.UseFont = true;
            this.emailLabel.Location = new System.Drawing.Point(448, 144);
            this.emailLabel.Name = global::App.Billing.ResourceStrings.GetString2(188198);
            this.emailLabel.Size = new System.Drawing.Size(18, 14);
            this.emailLabel.TabIndex = 63;
            this.emailLabel.Text = global::App.Billing.ResourceStrings.GetString2(148619);
            // 
            // emailEdit
            // 
            this.emailEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Email;
            this.emailEdit.Location = new System.Drawing.Point(499, 169);
            this.emailEdit.Name = global::App.Billing.ResourceStrings.GetString2(148724);
            this.emailEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.emailEdit.Properties.Mask.EditMask = global::App.Billing.ResourceStrings.GetString2(192518);
            this.emailEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.emailEdit.SaveLiteral = true;
            this.emailEdit.Size = new System.Drawing.Size(123, 20);
            this.emailEdit.TabIndex = 17;
            // 
            // phoneEdit
            // 
            this.phoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.phoneEdit.Location = new System.Drawing.Point(692, 141);
            this.phoneEdit.Name = global::App.Billing.ResourceStrings.GetString2(148694);
            this.phoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.phoneEdit.Properties.Mask.EditMask = global::App.Billing.ResourceStrings.GetString2(282171);
            this.phoneEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.phoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.phoneEdit.SaveLiteral = true;
            this.phoneEdit.Size = new System.Drawing.Size(147, 20);
            this.phoneEdit.TabIndex = 16;
            // 
            // faxLabel
            // 
            this.faxLabel.Appearance.FontSizeDelta = 1;
            this.faxLabel.Appearance.Options.UseFont = true;
            this.faxLabel.Location = new System.Drawing.Point(448, 172);
            this.faxLabel.Name = global::App.Billing.ResourceStrings.GetString2(281400);
            this.faxLabel.Size = new System.Drawing.Size(27, 14);
            this.faxLabel.TabIndex = 62;
            this.faxLabel.Text = global::App.Billing.ResourceStrings.GetString2(148639);
            // 
            // addressLabel
            // 
            this.addressLabel.Appearance.FontSizeDelta = 1;
            this.addressLabel.Appearance.Options.UseFont = true;
            this.addressLabel.Location = new System.Drawing.Point(629, 143);
            this.addressLabel.Name = global::App.Billing.ResourceStrings.GetString2(193091);
            this.addressLabel.Size = new System.Drawing.Size(35, 14);
            this.addressLabel.TabIndex = 61;
            this.addressLabel.Text = global::App.Billing.ResourceStrings.GetString2(106992);
            // 
            // addressControl
            // 
            this.addressControl.Address = "";
            this.addressControl.Caption = global::App.Billing.ResourceStrings.GetString2(149663);
            this.addressControl.CityLabel = "";
            this.addressControl.CountryLabel = "";
            this.addressControl.IgnoredOnSearch = false;
            this.addressControl.Location = new System.Drawing.Point(442, 9);
            this.addressControl.Name = global::App.Billing.ResourceStrings.GetString2(286500);
            this.addressControl.ShowStarAddress = false;
            this.addressControl.Size = new System.Drawing.Size(397, 127);
            this.addressControl.StateLabel = "";
            this.addressControl.TabIndex = 14;
            this.addressControl.UseDefaultCountry = false;
            this.addressControl.ZipCodeExtra = "";
            this.addressControl.ZipCodeLabel = "";
            // 
            // federalIdEdit
            // 
            this.federalIdEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.federalIdEdit.Location = new System.Drawing.Point(692, 168);
            this.federalIdEdit.Name = global::App.Billing.ResourceStrings.GetString2(287482);
            this.federalIdEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.federalIdEdit.SaveLiteral = true;
            this.federalIdEdit.Size = new System.Drawing.Size(147, 20);
            this.federalIdEdit.TabIndex = 18;
            // 
            // phoneLabel
            // 
            this.phoneLabel.Appearance.FontSizeDelta = 1;
            this.phoneLabel.Appearance.Options.UseFont = true;
            this.phoneLabel.Location = new System.Drawing.Point(628, 171);
            this.phoneLabel.Name = global::App.Billing.ResourceStrings.GetString2(197724);
            this.phoneLabel.Size = new System.Drawing.Size(54, 14);
            this.phoneLabel.TabIndex = 64;
            this.phoneLabel.Text = global::App.Billing.ResourceStrings.GetString2(287507);
            // 
            // pathologistCountButton
            // 
            this.pathologistCountButton.ButtonText = global::App.Billing.ResourceStrings.GetString2(286897);
            this.pathologistCountButton.Enabled = false;
            this.pathologistCountButton.Location = new System.Drawing.Point(863, 37);
            this.pathologistCountButton.Name = global::App.Billing.ResourceStrings.GetString2(287528);
            this.pathologistCountButton.SelectedAmount = 0;
            this.pathologistCountButton.Size = new System.Drawing.Size(118, 28);
            this.pathologistCountButton.TabIndex = 20;
            this.pathologistCountButton.TotalAmount = 0;
            this.pathologistCountButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditPathologists);
            // 
            // labDirectorsButton
            // 
            this.labDirectorsButton.ButtonText = global::App.Billing.ResourceStrings.GetString2(286973);
            this.labDirectorsButton.Enabled = false;
            this.labDirectorsButton.Location = new System.Drawing.Point(863, 66);
            this.labDirectorsButton.Name = global::App.Billing.ResourceStrings.GetString2(287559);
            this.labDirectorsButton.SelectedAmount = 0;
            this.labDirectorsButton.Size = new System.Drawing.Size(118, 28);
            this.labDirectorsButton.TabIndex = 21;
            this.labDirectorsButton.TotalAmount = 0;
            this.labDirectorsButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditPhysicians);
            // 
            // clearButton
            // 
            this.clearButton.Enabled = false;
            this.clearButton.Location = new System.Drawing.Point(863, 98);
            this.clearButton.Name = global::App.Billing.ResourceStrings.GetString2(287584);
            this.clearButton.Size = new System.Drawing.Size(103, 23);
            this.clearButton.TabIndex = 22;
            this.clearButton.Text = global::App.Billing.ResourceStrings.GetString2(18008);
            this.clearButton.Click += new System.EventHandler(this.EditReferenceLabDetails);
            // 
            // attachLogoButton
            // 
            this.attachLogoButton.Enabled = false;
            this.attachLogoButton.Location = new System.Drawing.Point(863, 156);
            this.attachLogoButton.Name = global::App.Billing.ResourceStrings.GetString2(287607);
            this.attachLogoButton.Size = new System.Drawing.Size(103, 23);
            this.attachLogoButton.TabIndex = 23;
            this.attachLogoButton.Text = global::App.Billing.ResourceStrings.GetString2(287640);
            this.attachLogoButton.Click += new System.EventHandler(this.ConfigureReferenceLab_Click);
            // 
            // logoCaptionLabel
            // 
            this.logoCaptionLabel.Appearance.FontSizeDelta = 1;
            this.logoCaptionLabel.Appearance.Options.UseFont = true;
            this.logoCaptionLabel.Location = new System.Drawing.Point(15, 221);
            this.logoCaptionLabel.Name = global::App.Billing.ResourceStrings.GetString2(188171);
            this.logoCaptionLabel.Size = new System.Drawing.Size(27, 14);
            this.logoCaptionLabel.TabIndex = 67;
            this.logoCaptionLabel.Text = global::App.Billing.ResourceStrings.GetString2(203039);
            // 
            // logoFileLabel
            // 
            this.logoFileLabel.InputCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.logoFileLabel.DisabledForeColor = System.Drawing.Color.Empty;
            this.logoFileLabel.EditMask = "";
            this.logoFileLabel.EditorEnabled = false;
            this.logoFileLabel.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.logoFileLabel.Location = new System.Drawing.Point(134, 219);
            this.logoFileLabel.Name = global::App.Billing.ResourceStrings.GetString2(287667);
            this.logoFileLabel.ShowPlaceHolderChars = true;
            this.logoFileLabel.Size = new System.Drawing.Size(168, 20);
            this.logoFileLabel.TabIndex = 10;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(314, 218);
            this.browseButton.Name = global::App.Billing.ResourceStrings.GetString2(287682);
            this.browseButton.Size = new System.Drawing.Size(77, 22);
            this.browseButton.TabIndex = 11;
            this.browseButton.Text = global::App.Billing.ResourceStrings.GetString2(191220);
            this.browseButton.Click += new System.EventHandler(this.BrowseLogoFile);
            // 
            // closeButton
            // 
            this.closeButton.ImageOptions.Image = global::LIS.Properties.Resources.Export;
            this.closeButton.Location = new System.Drawing.Point(397, 218);
            this.closeButton.Name = global::App.Billing.ResourceStrings.GetString2(183171);
            this.closeButton.Size = new System.Drawing.Size(22, 22);
            this.closeButton.TabIndex = 12;
            this.closeButton.Click += new System.EventHandler(this.BrowseExportFolder);
            // 
            // CustomerDetailsForm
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
            this.ClientSize = new System.Drawing.Size(1066, 635);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(global::App.Billing.ResourceStrings.GetString2(287701))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1100, 3000);
            this.MinimumSize = new System.Drawing.Size(1100, 697);
            this.Name = global::App.Billing.ResourceStrings.GetString2(287782);
            this.Text = global::App.Billing.ResourceStrings.GetString2(287829);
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
            ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.federalIdEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
