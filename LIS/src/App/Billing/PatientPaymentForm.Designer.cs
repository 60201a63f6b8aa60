namespace App.Billing
{
	partial class PatientPaymentForm
	{
		private void InitializeComponent()
		{
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.postButton = new DevExpress.XtraEditors.SimpleButton();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.paymentGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.checksumPanel = new DevExpress.XtraEditors.PanelControl();
            this.cardPanel = new DevExpress.XtraEditors.PanelControl();
            this.addressLabel = new DevExpress.XtraEditors.LabelControl();
            this.filterRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.filterLabel = new DevExpress.XtraEditors.LabelControl();
            this.expirationDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.cardTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.amountColumn = new MaskedTextEditor();
            this.cardNumberBox = new MaskedTextEditor();
            this.balanceColumn = new MaskedTextEditor();
            this.fromDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.checkPanel = new DevExpress.XtraEditors.PanelControl();
            this.checkDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.toDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.amountEdit = new MaskedTextEditor();
            this.amountLabel = new DevExpress.XtraEditors.LabelControl();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.amountEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.paymentMethodLabel = new DevExpress.XtraEditors.LabelControl();
            this.paymentMethodCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cardTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.addressPanel = new DevExpress.XtraEditors.PanelControl();
            this.addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.cardHolderField = new LabeledStatusBox();
            this.cardNumberField = new LabeledStatusBox();
            this.expirationField = new LabeledStatusBox();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checksumPanel)).BeginInit();
            this.checksumPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cardPanel)).BeginInit();
            this.cardPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardTypeCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPanel)).BeginInit();
            this.checkPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPanel)).BeginInit();
            this.addressPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1364, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.postButton);
            this.topPanel.Controls.Add(this.addButton);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(1364, 36);
            this.topPanel.TabIndex = 1;
            // 
            // postButton
            // 
            this.postButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.postButton.Appearance.FontSizeDelta = 1;
            this.postButton.Appearance.Options.UseFont = true;
            this.postButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.postButton.Location = new System.Drawing.Point(1233, 6);
            this.postButton.Name = "postButton";
            this.postButton.Size = new System.Drawing.Size(121, 23);
            this.postButton.TabIndex = 1;
            this.postButton.Text = "LabelSaveInvoice";
            this.postButton.Click += (sender, e) => this.SubmitPayment();
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Appearance.FontSizeDelta = 1;
            this.addButton.Appearance.Options.UseFont = true;
            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.addButton.Location = new System.Drawing.Point(1107, 6);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(107, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "LabelFilter";
            this.addButton.Click += (sender, e) => this.SearchTransactions();
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.paymentGrid);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 40);
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Size = new System.Drawing.Size(1364, 387);
            this.gridPanel.TabIndex = 3;
            // 
            // paymentGrid
            // 
            this.paymentGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Invoice;
            this.paymentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paymentGrid.Location = new System.Drawing.Point(2, 2);
            this.paymentGrid.Name = "paymentGrid";
            this.paymentGrid.ReadOnly = false;
            this.paymentGrid.ShowFooter = true;
            this.paymentGrid.ShowRadioButtonFilters = true;
            this.paymentGrid.Size = new System.Drawing.Size(1360, 383);
            this.paymentGrid.TabIndex = 0;
            // 
            // checksumPanel
            // 
            this.checksumPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checksumPanel.Controls.Add(this.cardPanel);
            this.checksumPanel.Controls.Add(this.checkPanel);
            this.checksumPanel.Controls.Add(this.buttonPanel);
            this.checksumPanel.Controls.Add(this.addressPanel);
            this.checksumPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.checksumPanel.Location = new System.Drawing.Point(0, 427);
            this.checksumPanel.Name = "checksumPanel";
            this.checksumPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.checksumPanel.Size = new System.Drawing.Size(1364, 181);
            this.checksumPanel.TabIndex = 3;
            // 
            // cardPanel
            // 
            this.cardPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cardPanel.Controls.Add(this.expirationField);
            this.cardPanel.Controls.Add(this.cardNumberField);
            this.cardPanel.Controls.Add(this.cardHolderField);
            this.cardPanel.Controls.Add(this.addressLabel);
            this.cardPanel.Controls.Add(this.filterRadioGroup);
            this.cardPanel.Controls.Add(this.filterLabel);
            this.cardPanel.Controls.Add(this.expirationDateEdit);
            this.cardPanel.Controls.Add(this.cardTypeCombo);
            this.cardPanel.Controls.Add(this.amountColumn);
            this.cardPanel.Controls.Add(this.cardNumberBox);
            this.cardPanel.Controls.Add(this.balanceColumn);
            this.cardPanel.Controls.Add(this.fromDateLabel);
            this.cardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cardPanel.Location = new System.Drawing.Point(0, 67);
            this.cardPanel.Name = "cardPanel";
            this.cardPanel.Size = new System.Drawing.Size(806, 114);
            this.cardPanel.TabIndex = 3;
            this.cardPanel.Visible = false;
            // 
            // addressLabel
            // 
            this.addressLabel.Appearance.FontSizeDelta = 1;
            this.addressLabel.Appearance.Options.UseFont = true;
            this.addressLabel.Location = new System.Drawing.Point(401, 8);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(110, 14);
            this.addressLabel.TabIndex = 14;
            this.addressLabel.Text = "InvoiceStatusCaption";
            // 
            // filterRadioGroup
            // 
            this.filterRadioGroup.Location = new System.Drawing.Point(522, 3);
            this.filterRadioGroup.Name = "filterRadioGroup";
            this.filterRadioGroup.Properties.Appearance.FontSizeDelta = 1;
            this.filterRadioGroup.Properties.Appearance.Options.UseFont = true;
            this.filterRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterRadioGroup.Properties.ColumnIndent = 15;
            this.filterRadioGroup.Properties.Columns = 2;
            this.filterRadioGroup.Properties.ItemHorzAlignment = default(DevExpress.XtraEditors.RadioItemHorzAlignment);
            this.filterRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("A", "ClientInformation"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("LabelAddress", "LabelAddress")});
            this.filterRadioGroup.Size = new System.Drawing.Size(217, 25);
            this.filterRadioGroup.TabIndex = 12;
            this.filterRadioGroup.SelectedIndexChanged += new System.EventHandler(this.OnPatientSelectionChanged);
            // 
            // filterLabel
            // 
            this.filterLabel.Appearance.FontSizeDelta = 1;
            this.filterLabel.Appearance.Options.UseFont = true;
            this.filterLabel.Location = new System.Drawing.Point(13, 65);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new System.Drawing.Size(83, 14);
            this.filterLabel.TabIndex = 11;
            this.filterLabel.Text = "InvoiceDateTime";
            // 
            // expirationDateEdit
            // 
            this.expirationDateEdit.EditValue = null;
            this.expirationDateEdit.Location = new System.Drawing.Point(141, 62);
            this.expirationDateEdit.Name = "expirationDateEdit";
            this.expirationDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.expirationDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.expirationDateEdit.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Vista;
            this.expirationDateEdit.Properties.Mask.EditMask = "g";
            this.expirationDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.expirationDateEdit.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.expirationDateEdit.Size = new System.Drawing.Size(230, 20);
            this.expirationDateEdit.TabIndex = 10;
            // 
            // cardTypeCombo
            // 
            this.cardTypeCombo.Location = new System.Drawing.Point(522, 33);
            this.cardTypeCombo.Name = "cardTypeCombo";
            this.cardTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cardTypeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cardTypeCombo.Size = new System.Drawing.Size(217, 20);
            this.cardTypeCombo.TabIndex = 9;
            // 
            // amountColumn
            // 
            this.amountColumn.DisabledForeColor = System.Drawing.Color.Empty;
            this.amountColumn.EditMask = "";
            this.amountColumn.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.amountColumn.Location = new System.Drawing.Point(522, 62);
            this.amountColumn.Name = "amountColumn";
            this.amountColumn.ShowPlaceHolderChars = true;
            this.amountColumn.Size = new System.Drawing.Size(217, 20);
            this.amountColumn.TabIndex = 8;
            // 
            // cardNumberBox
            // 
            this.cardNumberBox.DisabledForeColor = System.Drawing.Color.Empty;
            this.cardNumberBox.EditMask = "";
            this.cardNumberBox.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.cardNumberBox.Location = new System.Drawing.Point(141, 34);
            this.cardNumberBox.Name = "cardNumberBox";
            this.cardNumberBox.ShowPlaceHolderChars = true;
            this.cardNumberBox.Size = new System.Drawing.Size(230, 20);
            this.cardNumberBox.TabIndex = 7;
            // 
            // balanceColumn
            // 
            this.balanceColumn.DisabledForeColor = System.Drawing.Color.Empty;
            this.balanceColumn.EditMask = "";
            this.balanceColumn.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.balanceColumn.Location = new System.Drawing.Point(141, 6);
            this.balanceColumn.Name = "balanceColumn";
            this.balanceColumn.ShowPlaceHolderChars = true;
            this.balanceColumn.Size = new System.Drawing.Size(230, 20);
            this.balanceColumn.TabIndex = 6;
            // 
            // fromDateLabel
            // 
            this.fromDateLabel.Appearance.FontSizeDelta = 1;
            this.fromDateLabel.Appearance.Options.UseFont = true;
            this.fromDateLabel.Location = new System.Drawing.Point(401, 64);
            this.fromDateLabel.Name = "fromDateLabel";
            this.fromDateLabel.Size = new System.Drawing.Size(76, 14);
            this.fromDateLabel.TabIndex = 4;
            this.fromDateLabel.Text = "ReportLabelName";
            // 
            // checkPanel
            // 
            this.checkPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkPanel.Controls.Add(this.checkDateEdit);
            this.checkPanel.Controls.Add(this.toDateLabel);
            this.checkPanel.Controls.Add(this.amountEdit);
            this.checkPanel.Controls.Add(this.amountLabel);
            this.checkPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkPanel.Location = new System.Drawing.Point(0, 35);
            this.checkPanel.Name = "checkPanel";
            this.checkPanel.Size = new System.Drawing.Size(806, 32);
            this.checkPanel.TabIndex = 2;
            this.checkPanel.Visible = false;
            // 
            // checkDateEdit
            // 
            this.checkDateEdit.EditValue = null;
            this.checkDateEdit.Location = new System.Drawing.Point(522, 6);
            this.checkDateEdit.Name = "checkDateEdit";
            this.checkDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkDateEdit.Size = new System.Drawing.Size(217, 20);
            this.checkDateEdit.TabIndex = 4;
            // 
            // toDateLabel
            // 
            this.toDateLabel.Appearance.FontSizeDelta = 1;
            this.toDateLabel.Appearance.Options.UseFont = true;
            this.toDateLabel.Location = new System.Drawing.Point(401, 9);
            this.toDateLabel.Name = "toDateLabel";
            this.toDateLabel.Size = new System.Drawing.Size(63, 14);
            this.toDateLabel.TabIndex = 3;
            this.toDateLabel.Text = "InvoiceDate";
            // 
            // amountEdit
            // 
            this.amountEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.amountEdit.EditMask = "";
            this.amountEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.amountEdit.Location = new System.Drawing.Point(141, 6);
            this.amountEdit.Name = "amountEdit";
            this.amountEdit.ShowPlaceHolderChars = true;
            this.amountEdit.Size = new System.Drawing.Size(230, 20);
            this.amountEdit.TabIndex = 2;
            // 
            // amountLabel
            // 
            this.amountLabel.Appearance.FontSizeDelta = 1;
            this.amountLabel.Appearance.Options.UseFont = true;
            this.amountLabel.Location = new System.Drawing.Point(13, 9);
            this.amountLabel.Name = "amountLabel";
            this.amountLabel.Size = new System.Drawing.Size(80, 14);
            this.amountLabel.TabIndex = 1;
            this.amountLabel.Text = "InvoiceNumber";
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.amountEdit2);
            this.buttonPanel.Controls.Add(this.paymentMethodLabel);
            this.buttonPanel.Controls.Add(this.paymentMethodCombo);
            this.buttonPanel.Controls.Add(this.cardTypeLabel);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Location = new System.Drawing.Point(0, 3);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(806, 32);
            this.buttonPanel.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Appearance.FontSizeDelta = 1;
            this.cancelButton.Appearance.Options.UseFont = true;
            this.cancelButton.Location = new System.Drawing.Point(664, 4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "simpleButton2";
            this.cancelButton.Click += new System.EventHandler(this.PostPayment2);
            // 
            // amountEdit2
            // 
            this.amountEdit2.EditValue = "M";
            this.amountEdit2.Location = new System.Drawing.Point(522, 6);
            this.amountEdit2.Name = "amountEdit2";
            this.amountEdit2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.amountEdit2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Empty;
            this.amountEdit2.Properties.Appearance.Options.UseTextOptions = true;
            this.amountEdit2.Properties.Appearance.Options.UseTextOptions = true;
            this.amountEdit2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.amountEdit2.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.amountEdit2.Properties.MaskSettings.Set("mask", "c");
            this.amountEdit2.Properties.MaskSettings.Set("MaskType", "Numeric");
            this.amountEdit2.Properties.NullText = "M";
            this.amountEdit2.Size = new System.Drawing.Size(125, 20);
            this.amountEdit2.TabIndex = 3;
            // 
            // paymentMethodLabel
            // 
            this.paymentMethodLabel.Appearance.FontSizeDelta = 1;
            this.paymentMethodLabel.Appearance.Options.UseFont = true;
            this.paymentMethodLabel.Location = new System.Drawing.Point(401, 8);
            this.paymentMethodLabel.Name = "paymentMethodLabel";
            this.paymentMethodLabel.Size = new System.Drawing.Size(80, 14);
            this.paymentMethodLabel.TabIndex = 2;
            this.paymentMethodLabel.Text = "Marcacoes";
            // 
            // paymentMethodCombo
            // 
            this.paymentMethodCombo.Location = new System.Drawing.Point(141, 6);
            this.paymentMethodCombo.Name = "paymentMethodCombo";
            this.paymentMethodCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.paymentMethodCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.paymentMethodCombo.Size = new System.Drawing.Size(230, 20);
            this.paymentMethodCombo.TabIndex = 1;
            this.paymentMethodCombo.SelectedIndexChanged += new System.EventHandler(this.UpdatePanelVisibility);
            // 
            // cardTypeLabel
            // 
            this.cardTypeLabel.Appearance.FontSizeDelta = 1;
            this.cardTypeLabel.Appearance.Options.UseFont = true;
            this.cardTypeLabel.Location = new System.Drawing.Point(13, 7);
            this.cardTypeLabel.Name = "cardTypeLabel";
            this.cardTypeLabel.Size = new System.Drawing.Size(94, 14);
            this.cardTypeLabel.TabIndex = 0;
            this.cardTypeLabel.Text = "Tipo de Documento";
            // 
            // addressPanel
            // 
            this.addressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.addressPanel.Controls.Add(this.addressControl);
            this.addressPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.addressPanel.Location = new System.Drawing.Point(806, 3);
            this.addressPanel.Name = "addressPanel";
            this.addressPanel.Size = new System.Drawing.Size(558, 178);
            this.addressPanel.TabIndex = 0;
            // 
            // addressControl
            // 
            this.addressControl.Address = "";
            this.addressControl.Caption = "Morada de Envio da Factura";
            this.addressControl.CityLabel = "";
            this.addressControl.CountryLabel = "";
            this.addressControl.IgnoredOnSearch = false;
            this.addressControl.Location = new System.Drawing.Point(0, 1);
            this.addressControl.Name = "addressControl";
            this.addressControl.ShowStarAddress = false;
            this.addressControl.Size = new System.Drawing.Size(400, 146);
            this.addressControl.StateLabel = "";
            this.addressControl.TabIndex = 0;
            this.addressControl.UseDefaultCountry = false;
            this.addressControl.Visible = false;
            this.addressControl.ZipCodeExtra = "";
            this.addressControl.ZipCodeLabel = "";
            // 
            // cardHolderField
            // 
            this.cardHolderField.LabelText = "MissingEntitiesExpressClient";
            this.cardHolderField.Location = new System.Drawing.Point(13, 8);
            this.cardHolderField.Name = "cardHolderField";
            this.cardHolderField.BadgeVisible = true;
            this.cardHolderField.ShowLabelToolTips = true;
            this.cardHolderField.Size = new System.Drawing.Size(113, 14);
            this.cardHolderField.TabIndex = 15;
            this.cardHolderField.TabStop = false;
            this.cardHolderField.LabelToolTip = "";
            this.cardHolderField.LabelUseMnemonic = false;
            // 
            // cardNumberField
            // 
            this.cardNumberField.LabelText = "Invoice";
            this.cardNumberField.Location = new System.Drawing.Point(13, 36);
            this.cardNumberField.Name = "cardNumberField";
            this.cardNumberField.BadgeVisible = true;
            this.cardNumberField.ShowLabelToolTips = true;
            this.cardNumberField.Size = new System.Drawing.Size(121, 14);
            this.cardNumberField.TabIndex = 16;
            this.cardNumberField.TabStop = false;
            this.cardNumberField.LabelToolTip = "";
            this.cardNumberField.LabelUseMnemonic = false;
            // 
            // expirationField
            // 
            this.expirationField.LabelText = "";
            this.expirationField.Location = new System.Drawing.Point(401, 36);
            this.expirationField.Name = "expirationField";
            this.expirationField.BadgeVisible = true;
            this.expirationField.ShowLabelToolTips = true;
            this.expirationField.Size = new System.Drawing.Size(107, 14);
            this.expirationField.TabIndex = 17;
            this.expirationField.TabStop = false;
            this.expirationField.LabelToolTip = "";
            this.expirationField.LabelUseMnemonic = false;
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
            this.ClientSize = new System.Drawing.Size(1364, 608);
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.checksumPanel);
            this.Name = "PatientPaymentForm";
            this.Text = "InvoicesMain";
            this.Controls.SetChildIndex(this.checksumPanel, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.gridPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checksumPanel)).EndInit();
            this.checksumPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cardPanel)).EndInit();
            this.cardPanel.ResumeLayout(false);
            this.cardPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardTypeCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPanel)).EndInit();
            this.checkPanel.ResumeLayout(false);
            this.checkPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPanel)).EndInit();
            this.addressPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
