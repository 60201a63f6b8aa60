namespace App.Billing
{
    internal partial class PaymentEntryForm : ScannerForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.applyButton = new DevExpress.XtraEditors.SimpleButton();
            this.autoAllocateButton = new DevExpress.XtraEditors.SimpleButton();
            this.checksumPanel = new DevExpress.XtraEditors.PanelControl();
            this.creditCardPanel = new DevExpress.XtraEditors.PanelControl();
            this.paymentTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.paymentTypeGroup = new DevExpress.XtraEditors.RadioGroup();
            this.paymentDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.expirationDateBox = new DevExpress.XtraEditors.DateEdit();
            this.cardTypeBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.securityCodeBox = new MaskedTextEditor();
            this.cardHolderEdit = new MaskedTextEditor();
            this.cardHolderBox = new MaskedTextEditor();
            this.billingInfo = new LabeledStatusBox();
            this.totalLabel = new DevExpress.XtraEditors.LabelControl();
            this.shippingInfo = new LabeledStatusBox();
            this.contactInfo = new LabeledStatusBox();
            this.cardPanel = new DevExpress.XtraEditors.PanelControl();
            this.checkDateBox = new DevExpress.XtraEditors.DateEdit();
            this.cardTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.checkNumberBox = new MaskedTextEditor();
            this.expiryLabel = new DevExpress.XtraEditors.LabelControl();
            this.paymentPanel = new DevExpress.XtraEditors.PanelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.amountEdit = new DevExpress.XtraEditors.TextEdit();
            this.amountLabel = new DevExpress.XtraEditors.LabelControl();
            this.paymentMethodEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.paymentMethodLabel = new DevExpress.XtraEditors.LabelControl();
            this.addressPanel = new DevExpress.XtraEditors.PanelControl();
            this.addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridEditor = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checksumPanel)).BeginInit();
            this.checksumPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.creditCardPanel)).BeginInit();
            this.creditCardPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTypeGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateBox.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardTypeBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardPanel)).BeginInit();
            this.cardPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateBox.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentPanel)).BeginInit();
            this.paymentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPanel)).BeginInit();
            this.addressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1364, 4);
            // 
            // headerPanel
            // 
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel.Controls.Add(this.applyButton);
            this.headerPanel.Controls.Add(this.autoAllocateButton);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 4);
            this.headerPanel.Name = "c149b117af7fef19302f087c976373a30";
            this.headerPanel.Size = new System.Drawing.Size(1364, 36);
            this.headerPanel.TabIndex = 1;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Appearance.FontSizeDelta = 1;
            this.applyButton.Appearance.Options.UseFont = true;
            this.applyButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.applyButton.Location = new System.Drawing.Point(1233, 6);
            this.applyButton.Name = "c62627c6a155fef416dbb2846a9b3552e";
            this.applyButton.Size = new System.Drawing.Size(121, 23);
            this.applyButton.TabIndex = 1;
            this.applyButton.Text = "Revert";
            this.applyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // autoAllocateButton
            // 
            this.autoAllocateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.autoAllocateButton.Appearance.FontSizeDelta = 1;
            this.autoAllocateButton.Appearance.Options.UseFont = true;
            this.autoAllocateButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.autoAllocateButton.Location = new System.Drawing.Point(1107, 6);
            this.autoAllocateButton.Name = "ce0555f2f0c954a8eaa905eaf68e0c11c";
            this.autoAllocateButton.Size = new System.Drawing.Size(107, 23);
            this.autoAllocateButton.TabIndex = 0;
            this.autoAllocateButton.Text = "Search";
            this.autoAllocateButton.Click += new System.EventHandler(this.simpleButtonStart_Click);
            // 
            // checksumPanel
            // 
            this.checksumPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checksumPanel.Controls.Add(this.creditCardPanel);
            this.checksumPanel.Controls.Add(this.cardPanel);
            this.checksumPanel.Controls.Add(this.paymentPanel);
            this.checksumPanel.Controls.Add(this.addressPanel);
            this.checksumPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.checksumPanel.Location = new System.Drawing.Point(0, 427);
            this.checksumPanel.Name = "cc30a6be1e7f63620163db2ddd1fab5b5";
            this.checksumPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.checksumPanel.Size = new System.Drawing.Size(1364, 181);
            this.checksumPanel.TabIndex = 2;
            // 
            // creditCardPanel
            // 
            this.creditCardPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.creditCardPanel.Controls.Add(this.paymentTypeLabel);
            this.creditCardPanel.Controls.Add(this.paymentTypeGroup);
            this.creditCardPanel.Controls.Add(this.paymentDateLabel);
            this.creditCardPanel.Controls.Add(this.expirationDateBox);
            this.creditCardPanel.Controls.Add(this.cardTypeBox);
            this.creditCardPanel.Controls.Add(this.securityCodeBox);
            this.creditCardPanel.Controls.Add(this.cardHolderEdit);
            this.creditCardPanel.Controls.Add(this.cardHolderBox);
            this.creditCardPanel.Controls.Add(this.billingInfo);
            this.creditCardPanel.Controls.Add(this.totalLabel);
            this.creditCardPanel.Controls.Add(this.shippingInfo);
            this.creditCardPanel.Controls.Add(this.contactInfo);
            this.creditCardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.creditCardPanel.Location = new System.Drawing.Point(0, 67);
            this.creditCardPanel.Name = "cbb19f066c4eba03e72064c12c1e5ca40";
            this.creditCardPanel.Size = new System.Drawing.Size(806, 114);
            this.creditCardPanel.TabIndex = 3;
            this.creditCardPanel.Visible = false;
            // 
            // paymentTypeLabel
            // 
            this.paymentTypeLabel.Appearance.FontSizeDelta = 1;
            this.paymentTypeLabel.Appearance.Options.UseFont = true;
            this.paymentTypeLabel.Location = new System.Drawing.Point(399, 8);
            this.paymentTypeLabel.Name = "c02a3e8439e379c00c90b5f95aac3acd1";
            this.paymentTypeLabel.Size = new System.Drawing.Size(110, 14);
            this.paymentTypeLabel.TabIndex = 13;
            this.paymentTypeLabel.Text = "Date Validation";
            // 
            // paymentTypeGroup
            // 
            this.paymentTypeGroup.Location = new System.Drawing.Point(522, 3);
            this.paymentTypeGroup.Name = "ccbb0c70154aaf0641b6adc2b173b807a";
            this.paymentTypeGroup.Properties.Appearance.FontSizeDelta = 1;
            this.paymentTypeGroup.Properties.Appearance.Options.UseFont = true;
            this.paymentTypeGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paymentTypeGroup.Properties.ColumnIndent = 15;
            this.paymentTypeGroup.Properties.Columns = 2;
            this.paymentTypeGroup.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Center;
            this.paymentTypeGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("cdcc870883196ec4ec3d2547e90601c2c", "ce313aa7d7ca417e8b80c957e8ef4cf6c"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("c5464dd3f45a5e9dda06300fcde59f4f6", "c5464dd3f45a5e9dda06300fcde59f4f6")});
            this.paymentTypeGroup.Size = new System.Drawing.Size(217, 25);
            this.paymentTypeGroup.TabIndex = 12;
            this.paymentTypeGroup.SelectedIndexChanged += new System.EventHandler(this.OnPaymentTypeChanged);
            // 
            // paymentDateLabel
            // 
            this.paymentDateLabel.Appearance.FontSizeDelta = 1;
            this.paymentDateLabel.Appearance.Options.UseFont = true;
            this.paymentDateLabel.Location = new System.Drawing.Point(20, 65);
            this.paymentDateLabel.Name = "cf8ec6c9e8e5ceef1310d51838bfc402c";
            this.paymentDateLabel.Size = new System.Drawing.Size(83, 14);
            this.paymentDateLabel.TabIndex = 11;
            this.paymentDateLabel.Text = "Time of Arrival";
            // 
            // expirationDateBox
            // 
            this.expirationDateBox.EditValue = null;
            this.expirationDateBox.Location = new System.Drawing.Point(141, 62);
            this.expirationDateBox.Name = "c02c03d47c18c1e1499278720848190f1";
            this.expirationDateBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.expirationDateBox.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.expirationDateBox.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Vista;
            this.expirationDateBox.Properties.Mask.EditMask = "cacb758dcbe4ddeefd924207f338859e9";
            this.expirationDateBox.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.expirationDateBox.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.expirationDateBox.Size = new System.Drawing.Size(230, 20);
            this.expirationDateBox.TabIndex = 10;
            // 
            // cardTypeBox
            // 
            this.cardTypeBox.Location = new System.Drawing.Point(522, 33);
            this.cardTypeBox.Name = "cdc53ded3d6cb748ad13f5e933f27cad3";
            this.cardTypeBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cardTypeBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cardTypeBox.Size = new System.Drawing.Size(217, 20);
            this.cardTypeBox.TabIndex = 9;
            // 
            // securityCodeBox
            // 
            this.securityCodeBox.DisabledForeColor = System.Drawing.Color.Empty;
            this.securityCodeBox.EditMask = "";
            this.securityCodeBox.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.securityCodeBox.Location = new System.Drawing.Point(522, 62);
            this.securityCodeBox.Name = "c8beaa16a9b953e53486b93bcc54d15d4";
            this.securityCodeBox.ShowPlaceHolderChars = true;
            this.securityCodeBox.Size = new System.Drawing.Size(217, 20);
            this.securityCodeBox.TabIndex = 8;
            // 
            // cardHolderEdit
            // 
            this.cardHolderEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.cardHolderEdit.EditMask = "";
            this.cardHolderEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.cardHolderEdit.Location = new System.Drawing.Point(141, 34);
            this.cardHolderEdit.Name = "ca131c3eb0704ca6ff3e61cec760c637c";
            this.cardHolderEdit.ShowPlaceHolderChars = true;
            this.cardHolderEdit.Size = new System.Drawing.Size(230, 20);
            this.cardHolderEdit.TabIndex = 7;
            // 
            // cardHolderBox
            // 
            this.cardHolderBox.DisabledForeColor = System.Drawing.Color.Empty;
            this.cardHolderBox.EditMask = "";
            this.cardHolderBox.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.cardHolderBox.Location = new System.Drawing.Point(141, 6);
            this.cardHolderBox.Name = "c198aa03b36ff00c555b30b1dfd9c2c03";
            this.cardHolderBox.ShowPlaceHolderChars = true;
            this.cardHolderBox.Size = new System.Drawing.Size(230, 20);
            this.cardHolderBox.TabIndex = 6;
            // 
            // billingInfo
            // 
            this.billingInfo.Location = new System.Drawing.Point(399, 36);
            this.billingInfo.Name = "c27a9423ad698f1caeb2ad23b2df03a15";
            this.billingInfo.Size = new System.Drawing.Size(107, 14);
            this.billingInfo.TabIndex = 5;
            this.billingInfo.BadgeVisible = true;
            this.billingInfo.LabelText = "cf34821c0c3a580777975124f7f42e92d";
            // 
            // totalLabel
            // 
            this.totalLabel.Appearance.FontSizeDelta = 1;
            this.totalLabel.Appearance.Options.UseFont = true;
            this.totalLabel.Location = new System.Drawing.Point(399, 64);
            this.totalLabel.Name = "cdb03e6794555930186406e71904ce872";
            this.totalLabel.Size = new System.Drawing.Size(76, 14);
            this.totalLabel.TabIndex = 4;
            this.totalLabel.Text = "ETA (Date)";
            // 
            // shippingInfo
            // 
            this.shippingInfo.Location = new System.Drawing.Point(20, 36);
            this.shippingInfo.Name = "c4791be4f75f205b66942beca755fb5aa";
            this.shippingInfo.Size = new System.Drawing.Size(121, 14);
            this.shippingInfo.TabIndex = 3;
            this.shippingInfo.BadgeVisible = true;
            this.shippingInfo.LabelText = "c2c7830f76ff64ddd5d52ddf65db7fa72";
            // 
            // contactInfo
            // 
            this.contactInfo.Location = new System.Drawing.Point(20, 9);
            this.contactInfo.Name = "ccb68afa7573b353ceaf67d207e36bd44";
            this.contactInfo.Size = new System.Drawing.Size(113, 14);
            this.contactInfo.TabIndex = 2;
            this.contactInfo.BadgeVisible = true;
            this.contactInfo.LabelText = "c2e231648fdc94ed977bd3e0c5f4d8444";
            // 
            // cardPanel
            // 
            this.cardPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cardPanel.Controls.Add(this.checkDateBox);
            this.cardPanel.Controls.Add(this.cardTypeLabel);
            this.cardPanel.Controls.Add(this.checkNumberBox);
            this.cardPanel.Controls.Add(this.expiryLabel);
            this.cardPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cardPanel.Location = new System.Drawing.Point(0, 35);
            this.cardPanel.Name = "cb50f817fe1995c800bc9a07e111b08c3";
            this.cardPanel.Size = new System.Drawing.Size(806, 32);
            this.cardPanel.TabIndex = 2;
            this.cardPanel.Visible = false;
            // 
            // checkDateBox
            // 
            this.checkDateBox.EditValue = null;
            this.checkDateBox.Location = new System.Drawing.Point(522, 6);
            this.checkDateBox.Name = "cd1e121ade821e29062462b1f86dff77d";
            this.checkDateBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkDateBox.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkDateBox.Size = new System.Drawing.Size(217, 20);
            this.checkDateBox.TabIndex = 4;
            // 
            // cardTypeLabel
            // 
            this.cardTypeLabel.Appearance.FontSizeDelta = 1;
            this.cardTypeLabel.Appearance.Options.UseFont = true;
            this.cardTypeLabel.Location = new System.Drawing.Point(399, 9);
            this.cardTypeLabel.Name = "c82a9c8842ee5f58b22e81fece2fd2ed9";
            this.cardTypeLabel.Size = new System.Drawing.Size(63, 14);
            this.cardTypeLabel.TabIndex = 3;
            this.cardTypeLabel.Text = "ETA (Time)";
            // 
            // checkNumberBox
            // 
            this.checkNumberBox.DisabledForeColor = System.Drawing.Color.Empty;
            this.checkNumberBox.EditMask = "";
            this.checkNumberBox.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.checkNumberBox.Location = new System.Drawing.Point(141, 6);
            this.checkNumberBox.Name = "c782b508588136a1fb2de9f2a8d79f303";
            this.checkNumberBox.ShowPlaceHolderChars = true;
            this.checkNumberBox.Size = new System.Drawing.Size(230, 20);
            this.checkNumberBox.TabIndex = 2;
            // 
            // expiryLabel
            // 
            this.expiryLabel.Appearance.FontSizeDelta = 1;
            this.expiryLabel.Appearance.Options.UseFont = true;
            this.expiryLabel.Location = new System.Drawing.Point(20, 9);
            this.expiryLabel.Name = "c1f7e7399ef73135574180f108b25dd64";
            this.expiryLabel.Size = new System.Drawing.Size(80, 14);
            this.expiryLabel.TabIndex = 1;
            this.expiryLabel.Text = "Arrival Details";
            // 
            // paymentPanel
            // 
            this.paymentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paymentPanel.Controls.Add(this.cancelButton);
            this.paymentPanel.Controls.Add(this.amountEdit);
            this.paymentPanel.Controls.Add(this.amountLabel);
            this.paymentPanel.Controls.Add(this.paymentMethodEdit);
            this.paymentPanel.Controls.Add(this.paymentMethodLabel);
            this.paymentPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.paymentPanel.Location = new System.Drawing.Point(0, 3);
            this.paymentPanel.Name = "ca5741eb2750eba1226549a09d1f1194f";
            this.paymentPanel.Size = new System.Drawing.Size(806, 32);
            this.paymentPanel.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Appearance.FontSizeDelta = 1;
            this.cancelButton.Appearance.Options.UseFont = true;
            this.cancelButton.Location = new System.Drawing.Point(664, 4);
            this.cancelButton.Name = "cbb19b13c805ee49a13d962fe189c11fe";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Edit";
            this.cancelButton.Click += new System.EventHandler(this.PostPayments);
            // 
            // amountEdit
            // 
            this.amountEdit.EditValue = "";
            this.amountEdit.Location = new System.Drawing.Point(522, 6);
            this.amountEdit.Name = "c76e3097935ec416fcc12cba39e40c09d";
            this.amountEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.amountEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Empty;
            this.amountEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.amountEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.amountEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.amountEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.amountEdit.Properties.MaskSettings.Set("MaskManagerSignature", "cd01fb50f019f150d");
            this.amountEdit.Properties.MaskSettings.Set("ExtractToStringTargetType", typeof(decimal));
            this.amountEdit.Properties.NullText = "";
            this.amountEdit.Size = new System.Drawing.Size(125, 20);
            this.amountEdit.TabIndex = 3;
            // 
            // amountLabel
            // 
            this.amountLabel.Appearance.FontSizeDelta = 1;
            this.amountLabel.Appearance.Options.UseFont = true;
            this.amountLabel.Location = new System.Drawing.Point(399, 8);
            this.amountLabel.Name = "c4689ea5c875c71dd89abb590e676d2f7";
            this.amountLabel.Size = new System.Drawing.Size(80, 14);
            this.amountLabel.TabIndex = 2;
            this.amountLabel.Text = "Residence No";
            // 
            // paymentMethodEdit
            // 
            this.paymentMethodEdit.Location = new System.Drawing.Point(141, 6);
            this.paymentMethodEdit.Name = "c8d7c23f41db970d5b2f77b5fd491a0d5";
            this.paymentMethodEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.paymentMethodEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.paymentMethodEdit.Size = new System.Drawing.Size(230, 20);
            this.paymentMethodEdit.TabIndex = 1;
            this.paymentMethodEdit.SelectedIndexChanged += new System.EventHandler(this.UpdatePaymentPanels);
            // 
            // paymentMethodLabel
            // 
            this.paymentMethodLabel.Appearance.FontSizeDelta = 1;
            this.paymentMethodLabel.Appearance.Options.UseFont = true;
            this.paymentMethodLabel.Location = new System.Drawing.Point(20, 7);
            this.paymentMethodLabel.Name = "cd0ce28f5a2578486256a6f11f6bfea0d";
            this.paymentMethodLabel.Size = new System.Drawing.Size(94, 14);
            this.paymentMethodLabel.TabIndex = 0;
            this.paymentMethodLabel.Text = "Previous Pickups";
            // 
            // addressPanel
            // 
            this.addressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.addressPanel.Controls.Add(this.addressControl);
            this.addressPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.addressPanel.Location = new System.Drawing.Point(806, 3);
            this.addressPanel.Name = "c28a9a55190172f44de63fe1df55319ee";
            this.addressPanel.Size = new System.Drawing.Size(558, 178);
            this.addressPanel.TabIndex = 0;
            // 
            // addressControl
            // 
            this.addressControl.Address = "";
            this.addressControl.Caption = "Client Address";
            this.addressControl.CityLabel = "";
            this.addressControl.CountryLabel = "";
            this.addressControl.IgnoredOnSearch = false;
            this.addressControl.Location = new System.Drawing.Point(0, 1);
            this.addressControl.Name = "cf4e1028e38fb7191ffc6eed95600254e";
            this.addressControl.Size = new System.Drawing.Size(400, 146);
            this.addressControl.StateLabel = "";
            this.addressControl.TabIndex = 0;
            this.addressControl.UseDefaultCountry = false;
            this.addressControl.Visible = false;
            this.addressControl.ZipCodeExtra = "";
            this.addressControl.ZipCodeLabel = "";
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.gridEditor);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 40);
            this.gridPanel.Name = "c4f1e002f1c0299ac8c4c81023f72f5c4";
            this.gridPanel.Size = new System.Drawing.Size(1364, 387);
            this.gridPanel.TabIndex = 3;
            // 
            // gridEditor
            // 
            this.gridEditor.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Unknown;
            this.gridEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEditor.Location = new System.Drawing.Point(2, 2);
            this.gridEditor.Name = "c74301892b94d291b7a9222db3a3acb94";
            this.gridEditor.ReadOnly = false;
            this.gridEditor.ShowFooter = true;
            this.gridEditor.ShowRadioButtonFilters = true;
            this.gridEditor.Size = new System.Drawing.Size(1360, 383);
            this.gridEditor.TabIndex = 0;
            // 
            // PaymentEntryForm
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
            this.Controls.Add(this.checksumPanel);
            this.Controls.Add(this.headerPanel);
            this.Name = "cb5f5e43c3a65424bfb9ec8f6b090bea3";
            this.Text = "Orders";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.checksumPanel, 0);
            this.Controls.SetChildIndex(this.gridPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checksumPanel)).EndInit();
            this.checksumPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.creditCardPanel)).EndInit();
            this.creditCardPanel.ResumeLayout(false);
            this.creditCardPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTypeGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateBox.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardTypeBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardPanel)).EndInit();
            this.cardPanel.ResumeLayout(false);
            this.cardPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateBox.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentPanel)).EndInit();
            this.paymentPanel.ResumeLayout(false);
            this.paymentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPanel)).EndInit();
            this.addressPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
