/*
 * Builds the payment posting screen: a top bar whose buttons call LoadPayments and SavePayments, a
 * grid that fills the middle, and a bottom area whose card and check panels start hidden.
 */
namespace App.Billing {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using AutoMapper;

    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;

    using LIS;
    using LIS.Properties;

    internal partial class PaymentPostingForm :
        ScannerForm {
        /// <summary>
        /// Layout stays suspended until every control is set up, and the SetChildIndex calls order
        /// the docking so the grid fills whatever space is left.
        /// </summary>
        private void InitializeComponent() {
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.expressGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.contentPanel = new DevExpress.XtraEditors.PanelControl();
            this.creditCardPanel = new DevExpress.XtraEditors.PanelControl();
            this.addressLabel = new DevExpress.XtraEditors.LabelControl();
            this.paymentTypeGroup = new DevExpress.XtraEditors.RadioGroup();
            this.dateLabel = new DevExpress.XtraEditors.LabelControl();
            this.expirationDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.cardTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.securityCodeEdit = new MaskedTextEditor();
            this.cardNumberEdit = new MaskedTextEditor();
            this.cardHolderEdit = new MaskedTextEditor();
            this.amountLabel = new DevExpress.XtraEditors.LabelControl();
            this.amountPanel = new DevExpress.XtraEditors.PanelControl();
            this.checkDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.dueDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.checkNumberEdit = new MaskedTextEditor();
            this.cardLabel = new DevExpress.XtraEditors.LabelControl();
            this.cardPanel = new DevExpress.XtraEditors.PanelControl();
            this.addCommentButton = new DevExpress.XtraEditors.SimpleButton();
            this.amountEdit = new DevExpress.XtraEditors.TextEdit();
            this.paymentAmountLabel = new DevExpress.XtraEditors.LabelControl();
            this.paymentMethodCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.methodLabel = new DevExpress.XtraEditors.LabelControl();
            this.addressPanel = new DevExpress.XtraEditors.PanelControl();
            this.addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.cardInfo = new LabeledStatusBox();
            this.cardHolderInfo = new LabeledStatusBox();
            this.billingAddressInfo = new LabeledStatusBox();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.creditCardPanel)).BeginInit();
            this.creditCardPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTypeGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardTypeCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amountPanel)).BeginInit();
            this.amountPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardPanel)).BeginInit();
            this.cardPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPanel)).BeginInit();
            this.addressPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1364, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.saveButton);
            this.topPanel.Controls.Add(this.addButton);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "c1546d2084c0ba2a06936d9af60c9b2d9";
            this.topPanel.Size = new System.Drawing.Size(1364, 36);
            this.topPanel.TabIndex = 1;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.saveButton.Appearance.FontSizeDelta = 1;
            this.saveButton.Appearance.Options.UseFont = true;
            this.saveButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.saveButton.Location = new System.Drawing.Point(1233, 6);
            this.saveButton.Name = "cacb6566d2a75c196ec33c5e2fea4eadf";
            this.saveButton.Size = new System.Drawing.Size(121, 23);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "aeaf8d7f6926b16e3be8eb0eacb95a9e4";
            this.saveButton.Click += new System.EventHandler(this.SavePayments);
            // 
            // addButton
            // 
            this.addButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.addButton.Appearance.FontSizeDelta = 1;
            this.addButton.Appearance.Options.UseFont = true;
            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.addButton.Location = new System.Drawing.Point(1107, 6);
            this.addButton.Name = "cdbcccaf20d9a2854eeab214f92517791";
            this.addButton.Size = new System.Drawing.Size(107, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "ccadf49d32810db6665ce468fda2ec0f4";
            this.addButton.Click += (sender, e) => this.LoadPayments();
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.expressGrid);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 40);
            this.gridPanel.Name = "cbba799ad4fbfc11ced19af799ebdd58c";
            this.gridPanel.Size = new System.Drawing.Size(1364, 387);
            this.gridPanel.TabIndex = 3;
            // 
            // expressGrid
            // 
            this.expressGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.OrderImport;
            this.expressGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressGrid.Location = new System.Drawing.Point(2, 2);
            this.expressGrid.Name = "c7c2fce6a45b8a9a1a29a71e18dca02ed";
            this.expressGrid.ReadOnly = false;
            this.expressGrid.ShowFooter = true;
            this.expressGrid.ShowRadioButtonFilters = true;
            this.expressGrid.Size = new System.Drawing.Size(1360, 383);
            this.expressGrid.TabIndex = 0;
            // 
            // contentPanel
            // 
            this.contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.contentPanel.Controls.Add(this.creditCardPanel);
            this.contentPanel.Controls.Add(this.amountPanel);
            this.contentPanel.Controls.Add(this.cardPanel);
            this.contentPanel.Controls.Add(this.addressPanel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.contentPanel.Location = new System.Drawing.Point(0, 427);
            this.contentPanel.Name = "c59cf2a07a340f6a9c10b2f3a9a2f585b";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.contentPanel.Size = new System.Drawing.Size(1364, 181);
            this.contentPanel.TabIndex = 3;
            // 
            // creditCardPanel
            // 
            this.creditCardPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.creditCardPanel.Controls.Add(this.billingAddressInfo);
            this.creditCardPanel.Controls.Add(this.cardHolderInfo);
            this.creditCardPanel.Controls.Add(this.cardInfo);
            this.creditCardPanel.Controls.Add(this.addressLabel);
            this.creditCardPanel.Controls.Add(this.paymentTypeGroup);
            this.creditCardPanel.Controls.Add(this.dateLabel);
            this.creditCardPanel.Controls.Add(this.expirationDateEdit);
            this.creditCardPanel.Controls.Add(this.cardTypeCombo);
            this.creditCardPanel.Controls.Add(this.securityCodeEdit);
            this.creditCardPanel.Controls.Add(this.cardNumberEdit);
            this.creditCardPanel.Controls.Add(this.cardHolderEdit);
            this.creditCardPanel.Controls.Add(this.amountLabel);
            this.creditCardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.creditCardPanel.Location = new System.Drawing.Point(0, 67);
            this.creditCardPanel.Name = "ca1516a1bb86976c0c6f7a860295a9217";
            this.creditCardPanel.Size = new System.Drawing.Size(806, 114);
            this.creditCardPanel.TabIndex = 3;
            this.creditCardPanel.Visible = false;
            // 
            // addressLabel
            // 
            this.addressLabel.Appearance.FontSizeDelta = 1;
            this.addressLabel.Appearance.Options.UseFont = true;
            this.addressLabel.Location = new System.Drawing.Point(401, 8);
            this.addressLabel.Name = "c023de2d44336051443769546b48f9ba7";
            this.addressLabel.Size = new System.Drawing.Size(110, 14);
            this.addressLabel.TabIndex = 14;
            this.addressLabel.Text = "a4e45ffa837e2f5124360fd8d600a6665";
            // 
            // paymentTypeGroup
            // 
            this.paymentTypeGroup.Location = new System.Drawing.Point(522, 3);
            this.paymentTypeGroup.Name = "c4be235b7d09f64e7b36867a73c234a42";
            this.paymentTypeGroup.Properties.Appearance.FontSizeDelta = 1;
            this.paymentTypeGroup.Properties.Appearance.Options.UseFont = true;
            this.paymentTypeGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paymentTypeGroup.Properties.ColumnIndent = 15;
            this.paymentTypeGroup.Properties.Columns = 2;
            this.paymentTypeGroup.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.paymentTypeGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("a965972b8ef95b09f78c70e9eb13de6be", "a2079d142f23242b50c8f23b185e4651d"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("ab6477638273c4db7230c5d31bd57dc29", "ab6477638273c4db7230c5d31bd57dc29")});
            this.paymentTypeGroup.Size = new System.Drawing.Size(217, 25);
            this.paymentTypeGroup.TabIndex = 12;
            this.paymentTypeGroup.SelectedIndexChanged += new System.EventHandler(this.OnPaymentsChanged);
            // 
            // dateLabel
            // 
            this.dateLabel.Appearance.FontSizeDelta = 1;
            this.dateLabel.Appearance.Options.UseFont = true;
            this.dateLabel.Location = new System.Drawing.Point(13, 65);
            this.dateLabel.Name = "c5d00c9e4a51b11c0790120fdbcffb70a";
            this.dateLabel.Size = new System.Drawing.Size(83, 14);
            this.dateLabel.TabIndex = 11;
            this.dateLabel.Text = "a1fbc19779a5c2c8c4ea6fb6022cca4b8";
            // 
            // expirationDateEdit
            // 
            this.expirationDateEdit.EditValue = null;
            this.expirationDateEdit.Location = new System.Drawing.Point(141, 62);
            this.expirationDateEdit.Name = "cf7323e45fbcf3242ddf25dbc50eab084";
            this.expirationDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.expirationDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.expirationDateEdit.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.TouchUI;
            this.expirationDateEdit.Properties.Mask.EditMask = "G";
            this.expirationDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.expirationDateEdit.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.expirationDateEdit.Size = new System.Drawing.Size(230, 20);
            this.expirationDateEdit.TabIndex = 10;
            // 
            // cardTypeCombo
            // 
            this.cardTypeCombo.Location = new System.Drawing.Point(522, 33);
            this.cardTypeCombo.Name = "c9331b3e00931004567c4b176705810b8";
            this.cardTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cardTypeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cardTypeCombo.Size = new System.Drawing.Size(217, 20);
            this.cardTypeCombo.TabIndex = 9;
            // 
            // securityCodeEdit
            // 
            this.securityCodeEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.securityCodeEdit.EditMask = "";
            this.securityCodeEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.securityCodeEdit.Location = new System.Drawing.Point(522, 62);
            this.securityCodeEdit.Name = "cb1dd24195b9e1346f535cc76c6c91cfc";
            this.securityCodeEdit.ShowPlaceHolderChars = true;
            this.securityCodeEdit.Size = new System.Drawing.Size(217, 20);
            this.securityCodeEdit.TabIndex = 8;
            // 
            // cardNumberEdit
            // 
            this.cardNumberEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.cardNumberEdit.EditMask = "";
            this.cardNumberEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.cardNumberEdit.Location = new System.Drawing.Point(141, 34);
            this.cardNumberEdit.Name = "c343183e0544e07baf2bd2a04e2007a91";
            this.cardNumberEdit.ShowPlaceHolderChars = true;
            this.cardNumberEdit.Size = new System.Drawing.Size(230, 20);
            this.cardNumberEdit.TabIndex = 7;
            // 
            // cardHolderEdit
            // 
            this.cardHolderEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.cardHolderEdit.EditMask = "";
            this.cardHolderEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.cardHolderEdit.Location = new System.Drawing.Point(141, 6);
            this.cardHolderEdit.Name = "cf58889c8e10bb66bb0d9d7863eb4b42b";
            this.cardHolderEdit.ShowPlaceHolderChars = true;
            this.cardHolderEdit.Size = new System.Drawing.Size(230, 20);
            this.cardHolderEdit.TabIndex = 6;
            // 
            // amountLabel
            // 
            this.amountLabel.Appearance.FontSizeDelta = 1;
            this.amountLabel.Appearance.Options.UseFont = true;
            this.amountLabel.Location = new System.Drawing.Point(401, 64);
            this.amountLabel.Name = "cba2022653fbf5b3c76e9ed61c3eaa4b6";
            this.amountLabel.Size = new System.Drawing.Size(76, 14);
            this.amountLabel.TabIndex = 4;
            this.amountLabel.Text = "a00ed53bd92c1256435abe8be9cd9c8d4";
            // 
            // amountPanel
            // 
            this.amountPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.amountPanel.Controls.Add(this.checkDateEdit);
            this.amountPanel.Controls.Add(this.dueDateLabel);
            this.amountPanel.Controls.Add(this.checkNumberEdit);
            this.amountPanel.Controls.Add(this.cardLabel);
            this.amountPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.amountPanel.Location = new System.Drawing.Point(0, 35);
            this.amountPanel.Name = "c23be1c47db4dcc1fcec95ea351b7837a";
            this.amountPanel.Size = new System.Drawing.Size(806, 32);
            this.amountPanel.TabIndex = 2;
            this.amountPanel.Visible = false;
            // 
            // checkDateEdit
            // 
            this.checkDateEdit.EditValue = null;
            this.checkDateEdit.Location = new System.Drawing.Point(522, 6);
            this.checkDateEdit.Name = "c07dcc34ed749c3a99d7b871d1bf816ce";
            this.checkDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkDateEdit.Size = new System.Drawing.Size(217, 20);
            this.checkDateEdit.TabIndex = 4;
            // 
            // dueDateLabel
            // 
            this.dueDateLabel.Appearance.FontSizeDelta = 1;
            this.dueDateLabel.Appearance.Options.UseFont = true;
            this.dueDateLabel.Location = new System.Drawing.Point(401, 9);
            this.dueDateLabel.Name = "ceb455e1e6e0edb674733f0ce8705ef54";
            this.dueDateLabel.Size = new System.Drawing.Size(63, 14);
            this.dueDateLabel.TabIndex = 3;
            this.dueDateLabel.Text = "ab531aeb07be8b647ee41350165e2fa27";
            // 
            // checkNumberEdit
            // 
            this.checkNumberEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.checkNumberEdit.EditMask = "";
            this.checkNumberEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.checkNumberEdit.Location = new System.Drawing.Point(141, 6);
            this.checkNumberEdit.Name = "cda90a2c90ec38cb52e874af8fdc7d0ee";
            this.checkNumberEdit.ShowPlaceHolderChars = true;
            this.checkNumberEdit.Size = new System.Drawing.Size(230, 20);
            this.checkNumberEdit.TabIndex = 2;
            // 
            // cardLabel
            // 
            this.cardLabel.Appearance.FontSizeDelta = 1;
            this.cardLabel.Appearance.Options.UseFont = true;
            this.cardLabel.Location = new System.Drawing.Point(13, 9);
            this.cardLabel.Name = "ce9e9bedad3fe701c14cda9fc505243d9";
            this.cardLabel.Size = new System.Drawing.Size(80, 14);
            this.cardLabel.TabIndex = 1;
            this.cardLabel.Text = "aafaeb536b90f11aabcbf282295cf8a32";
            // 
            // cardPanel
            // 
            this.cardPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cardPanel.Controls.Add(this.addCommentButton);
            this.cardPanel.Controls.Add(this.amountEdit);
            this.cardPanel.Controls.Add(this.paymentAmountLabel);
            this.cardPanel.Controls.Add(this.paymentMethodCombo);
            this.cardPanel.Controls.Add(this.methodLabel);
            this.cardPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cardPanel.Location = new System.Drawing.Point(0, 3);
            this.cardPanel.Name = "c8124c5806b72ec40b67a414c7a5812e1";
            this.cardPanel.Size = new System.Drawing.Size(806, 32);
            this.cardPanel.TabIndex = 1;
            // 
            // addCommentButton
            // 
            this.addCommentButton.Appearance.FontSizeDelta = 1;
            this.addCommentButton.Appearance.Options.UseFont = true;
            this.addCommentButton.Location = new System.Drawing.Point(664, 4);
            this.addCommentButton.Name = "c3f8da8b20fadd47bc88f6fa6c288efb6";
            this.addCommentButton.Size = new System.Drawing.Size(75, 23);
            this.addCommentButton.TabIndex = 4;
            this.addCommentButton.Text = "ac7944931c92ab8c93b0c473c52714ef4";
            this.addCommentButton.Click += new System.EventHandler(this.SavePayments);
            // 
            // amountEdit
            // 
            this.amountEdit.EditValue = "0";
            this.amountEdit.Location = new System.Drawing.Point(522, 6);
            this.amountEdit.Name = "c64a8144e48b342c262e3b09c30aca7b5";
            this.amountEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.amountEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Empty;
            this.amountEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.amountEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.amountEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.amountEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.amountEdit.Properties.MaskSettings.Set("mask", "c");
            this.amountEdit.Properties.MaskSettings.Set("EditMask", "c");
            this.amountEdit.Properties.NullText = "0";
            this.amountEdit.Size = new System.Drawing.Size(125, 20);
            this.amountEdit.TabIndex = 3;
            // 
            // paymentAmountLabel
            // 
            this.paymentAmountLabel.Appearance.FontSizeDelta = 1;
            this.paymentAmountLabel.Appearance.Options.UseFont = true;
            this.paymentAmountLabel.Location = new System.Drawing.Point(401, 8);
            this.paymentAmountLabel.Name = "c42e603b95fab17a8253458fb712cbcc3";
            this.paymentAmountLabel.Size = new System.Drawing.Size(80, 14);
            this.paymentAmountLabel.TabIndex = 2;
            this.paymentAmountLabel.Text = "aebfde8e12305d2bfd960b443961fa084";
            // 
            // paymentMethodCombo
            // 
            this.paymentMethodCombo.Location = new System.Drawing.Point(141, 6);
            this.paymentMethodCombo.Name = "cc0234527dd6fe46223d3b9e5de423522";
            this.paymentMethodCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.paymentMethodCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.paymentMethodCombo.Size = new System.Drawing.Size(230, 20);
            this.paymentMethodCombo.TabIndex = 1;
            this.paymentMethodCombo.SelectedIndexChanged += new System.EventHandler(this.UpdatePanelVisibility);
            // 
            // methodLabel
            // 
            this.methodLabel.Appearance.FontSizeDelta = 1;
            this.methodLabel.Appearance.Options.UseFont = true;
            this.methodLabel.Location = new System.Drawing.Point(13, 7);
            this.methodLabel.Name = "c536684e680b8c6221411e0e7290bc5de";
            this.methodLabel.Size = new System.Drawing.Size(94, 14);
            this.methodLabel.TabIndex = 0;
            this.methodLabel.Text = "a1de405429e9a8ba8a7a68f671420db88";
            // 
            // addressPanel
            // 
            this.addressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.addressPanel.Controls.Add(this.addressControl);
            this.addressPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.addressPanel.Location = new System.Drawing.Point(806, 3);
            this.addressPanel.Name = "cae2fe5431ddeff8806e97a2b9daaa19a";
            this.addressPanel.Size = new System.Drawing.Size(558, 178);
            this.addressPanel.TabIndex = 0;
            // 
            // addressControl
            // 
            this.addressControl.Address = "";
            this.addressControl.Caption = "aef50f401f78f380ec800869b5c83915f";
            this.addressControl.CityLabel = "";
            this.addressControl.CountryLabel = "";
            this.addressControl.IgnoredOnSearch = false;
            this.addressControl.Location = new System.Drawing.Point(0, 1);
            this.addressControl.Name = "c4ce28bb555b4789d5256e5221ea558cc";
            this.addressControl.ShowStarAddress = false;
            this.addressControl.Size = new System.Drawing.Size(400, 146);
            this.addressControl.StateLabel = "";
            this.addressControl.TabIndex = 0;
            this.addressControl.UseDefaultCountry = false;
            this.addressControl.Visible = false;
            this.addressControl.ZipCodeExtra = "";
            this.addressControl.ZipCodeLabel = "";
            // 
            // cardInfo
            // 
            this.cardInfo.LabelText = "ad86cea04e7c606903e18735e5aec108b";
            this.cardInfo.Location = new System.Drawing.Point(13, 8);
            this.cardInfo.Name = "a11e420a8d5a761acc7ea3e3939c7c70c";
            this.cardInfo.BadgeVisible = true;
            this.cardInfo.ShowLabelToolTips = true;
            this.cardInfo.Size = new System.Drawing.Size(113, 14);
            this.cardInfo.TabIndex = 15;
            this.cardInfo.TabStop = false;
            this.cardInfo.LabelToolTip = "";
            this.cardInfo.LabelUseMnemonic = false;
            // 
            // cardHolderInfo
            // 
            this.cardHolderInfo.LabelText = "ab9a287e455ee28f6f4f1ff6a560aae40";
            this.cardHolderInfo.Location = new System.Drawing.Point(13, 36);
            this.cardHolderInfo.Name = "c31a49e9c9b6748b1fd3c8c7d4c5aad6d";
            this.cardHolderInfo.BadgeVisible = true;
            this.cardHolderInfo.ShowLabelToolTips = true;
            this.cardHolderInfo.Size = new System.Drawing.Size(121, 14);
            this.cardHolderInfo.TabIndex = 16;
            this.cardHolderInfo.TabStop = false;
            this.cardHolderInfo.LabelToolTip = "";
            this.cardHolderInfo.LabelUseMnemonic = false;
            // 
            // billingAddressInfo
            // 
            this.billingAddressInfo.LabelText = "a8fbc5374151c7bd26e40673409ed4093";
            this.billingAddressInfo.Location = new System.Drawing.Point(401, 36);
            this.billingAddressInfo.Name = "c239df5c342d1cba218fcaebe7b6c8708";
            this.billingAddressInfo.BadgeVisible = true;
            this.billingAddressInfo.ShowLabelToolTips = true;
            this.billingAddressInfo.Size = new System.Drawing.Size(107, 14);
            this.billingAddressInfo.TabIndex = 17;
            this.billingAddressInfo.TabStop = false;
            this.billingAddressInfo.LabelToolTip = "";
            this.billingAddressInfo.LabelUseMnemonic = false;
            // 
            // PaymentPostingForm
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
            this.Controls.Add(this.contentPanel);
            this.Name = "ca74e70f5abecbda5b426d2a4d49bd79d";
            this.Text = "d0840b6bf7af5710f6b9ac157b89d8b0f";
            this.Controls.SetChildIndex(this.contentPanel, 0);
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
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.creditCardPanel)).EndInit();
            this.creditCardPanel.ResumeLayout(false);
            this.creditCardPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTypeGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardTypeCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amountPanel)).EndInit();
            this.amountPanel.ResumeLayout(false);
            this.amountPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardPanel)).EndInit();
            this.cardPanel.ResumeLayout(false);
            this.cardPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPanel)).EndInit();
            this.addressPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
