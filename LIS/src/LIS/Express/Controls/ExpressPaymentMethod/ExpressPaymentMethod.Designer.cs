using App.Billing;

namespace LIS.Express.Controls.ExpressPaymentMethod
{
    partial class ExpressPaymentMethod
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CreditCardPanel = new DevExpress.XtraEditors.PanelControl();
            this.lblExpirationDate = new DevExpress.XtraEditors.LabelControl();
            this.expirationDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.ComboBoxCreditCardType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.securityCodeBox = new MaskedTextEditor();
            this.cardNumberBox = new MaskedTextEditor();
            this.cardHolderBox = new MaskedTextEditor();
            this.lblCreditCardType = new DevExpress.XtraEditors.LabelControl();
            this.lblSecurityCode = new DevExpress.XtraEditors.LabelControl();
            this.lblCardNumber = new DevExpress.XtraEditors.LabelControl();
            this.lblCardHolder = new DevExpress.XtraEditors.LabelControl();
            this.CheckPanel = new DevExpress.XtraEditors.PanelControl();
            this.CheckDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.lblCheckDate = new DevExpress.XtraEditors.LabelControl();
            this.CheckNumberEdit = new MaskedTextEditor();
            this.lblCheckNumber = new DevExpress.XtraEditors.LabelControl();
            this.PaymentMethodPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.txtAmount = new DevExpress.XtraEditors.TextEdit();
            this.lblAmount = new DevExpress.XtraEditors.LabelControl();
            this.paymentMethodEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblPaymentMethod = new DevExpress.XtraEditors.LabelControl();
            this.LeftPanel = new System.Windows.Forms.Panel();
            this.NameAddressPanel = new DevExpress.XtraEditors.PanelControl();
            this.ExpressAddressControl1 = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            ((System.ComponentModel.ISupportInitialize)(this.CreditCardPanel)).BeginInit();
            this.CreditCardPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxCreditCardType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckPanel)).BeginInit();
            this.CheckPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CheckDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentMethodPanel)).BeginInit();
            this.PaymentMethodPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodEdit.Properties)).BeginInit();
            this.LeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NameAddressPanel)).BeginInit();
            this.NameAddressPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CreditCardPanel
            // 
            this.CreditCardPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CreditCardPanel.Controls.Add(this.lblExpirationDate);
            this.CreditCardPanel.Controls.Add(this.expirationDateEdit);
            this.CreditCardPanel.Controls.Add(this.ComboBoxCreditCardType);
            this.CreditCardPanel.Controls.Add(this.securityCodeBox);
            this.CreditCardPanel.Controls.Add(this.cardNumberBox);
            this.CreditCardPanel.Controls.Add(this.cardHolderBox);
            this.CreditCardPanel.Controls.Add(this.lblCreditCardType);
            this.CreditCardPanel.Controls.Add(this.lblSecurityCode);
            this.CreditCardPanel.Controls.Add(this.lblCardNumber);
            this.CreditCardPanel.Controls.Add(this.lblCardHolder);
            this.CreditCardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CreditCardPanel.Location = new System.Drawing.Point(0, 64);
            this.CreditCardPanel.Name = ResourceStrings.GetString2(336666);
            this.CreditCardPanel.Size = new System.Drawing.Size(569, 121);
            this.CreditCardPanel.TabIndex = 6;
            this.CreditCardPanel.Visible = false;
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.Appearance.FontSizeDelta = 1;
            this.lblExpirationDate.Appearance.Options.UseFont = true;
            this.lblExpirationDate.Location = new System.Drawing.Point(304, 94);
            this.lblExpirationDate.Name = ResourceStrings.GetString2(193091);
            this.lblExpirationDate.Size = new System.Drawing.Size(83, 14);
            this.lblExpirationDate.TabIndex = 11;
            this.lblExpirationDate.Text = ResourceStrings.GetString2(265721);
            // 
            // expirationDateEdit
            // 
            this.expirationDateEdit.EditValue = null;
            this.expirationDateEdit.Location = new System.Drawing.Point(391, 91);
            this.expirationDateEdit.Name = ResourceStrings.GetString2(336788);
            this.expirationDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.expirationDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.expirationDateEdit.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.TouchUI;
            this.expirationDateEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(252501);
            this.expirationDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.expirationDateEdit.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.expirationDateEdit.Size = new System.Drawing.Size(151, 20);
            this.expirationDateEdit.TabIndex = 10;
            // 
            // ComboBoxCreditCardType
            // 
            this.ComboBoxCreditCardType.Location = new System.Drawing.Point(126, 91);
            this.ComboBoxCreditCardType.Name = ResourceStrings.GetString2(336825);
            this.ComboBoxCreditCardType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBoxCreditCardType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ComboBoxCreditCardType.Size = new System.Drawing.Size(162, 20);
            this.ComboBoxCreditCardType.TabIndex = 9;
            // 
            // securityCodeBox
            // 
            this.securityCodeBox.DisabledForeColor = System.Drawing.Color.Empty;
            this.securityCodeBox.EditMask = "";
            this.securityCodeBox.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.securityCodeBox.Location = new System.Drawing.Point(126, 62);
            this.securityCodeBox.Name = ResourceStrings.GetString2(336850);
            this.securityCodeBox.ShowPlaceHolderChars = true;
            this.securityCodeBox.Size = new System.Drawing.Size(416, 20);
            this.securityCodeBox.TabIndex = 8;
            // 
            // cardNumberBox
            // 
            this.cardNumberBox.DisabledForeColor = System.Drawing.Color.Empty;
            this.cardNumberBox.EditMask = "";
            this.cardNumberBox.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.cardNumberBox.Location = new System.Drawing.Point(126, 34);
            this.cardNumberBox.Name = ResourceStrings.GetString2(336881);
            this.cardNumberBox.ShowPlaceHolderChars = true;
            this.cardNumberBox.Size = new System.Drawing.Size(416, 20);
            this.cardNumberBox.TabIndex = 7;
            // 
            // cardHolderBox
            // 
            this.cardHolderBox.DisabledForeColor = System.Drawing.Color.Empty;
            this.cardHolderBox.EditMask = "";
            this.cardHolderBox.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.cardHolderBox.Location = new System.Drawing.Point(126, 6);
            this.cardHolderBox.Name = ResourceStrings.GetString2(336918);
            this.cardHolderBox.ShowPlaceHolderChars = true;
            this.cardHolderBox.Size = new System.Drawing.Size(416, 20);
            this.cardHolderBox.TabIndex = 6;
            // 
            // lblCreditCardType
            // 
            this.lblCreditCardType.Appearance.FontSizeDelta = 1;
            this.lblCreditCardType.Appearance.Options.UseFont = true;
            this.lblCreditCardType.Location = new System.Drawing.Point(5, 93);
            this.lblCreditCardType.Name = ResourceStrings.GetString2(188198);
            this.lblCreditCardType.Size = new System.Drawing.Size(28, 14);
            this.lblCreditCardType.TabIndex = 5;
            this.lblCreditCardType.Text = ResourceStrings.GetString2(173193);
            // 
            // lblSecurityCode
            // 
            this.lblSecurityCode.Appearance.FontSizeDelta = 1;
            this.lblSecurityCode.Appearance.Options.UseFont = true;
            this.lblSecurityCode.Location = new System.Drawing.Point(5, 66);
            this.lblSecurityCode.Name = ResourceStrings.GetString2(188171);
            this.lblSecurityCode.Size = new System.Drawing.Size(76, 14);
            this.lblSecurityCode.TabIndex = 4;
            this.lblSecurityCode.Text = ResourceStrings.GetString2(336957);
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.Appearance.FontSizeDelta = 1;
            this.lblCardNumber.Appearance.Options.UseFont = true;
            this.lblCardNumber.Location = new System.Drawing.Point(5, 37);
            this.lblCardNumber.Name = ResourceStrings.GetString2(193251);
            this.lblCardNumber.Size = new System.Drawing.Size(107, 14);
            this.lblCardNumber.TabIndex = 3;
            this.lblCardNumber.Text = ResourceStrings.GetString2(337391);
            // 
            // lblCardHolder
            // 
            this.lblCardHolder.Appearance.FontSizeDelta = 1;
            this.lblCardHolder.Appearance.Options.UseFont = true;
            this.lblCardHolder.Location = new System.Drawing.Point(5, 9);
            this.lblCardHolder.Name = ResourceStrings.GetString2(193332);
            this.lblCardHolder.Size = new System.Drawing.Size(99, 14);
            this.lblCardHolder.TabIndex = 2;
            this.lblCardHolder.Text = ResourceStrings.GetString2(337354);
            // 
            // CheckPanel
            // 
            this.CheckPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CheckPanel.Controls.Add(this.CheckDateEdit);
            this.CheckPanel.Controls.Add(this.lblCheckDate);
            this.CheckPanel.Controls.Add(this.CheckNumberEdit);
            this.CheckPanel.Controls.Add(this.lblCheckNumber);
            this.CheckPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CheckPanel.Location = new System.Drawing.Point(0, 32);
            this.CheckPanel.Name = ResourceStrings.GetString2(336984);
            this.CheckPanel.Size = new System.Drawing.Size(569, 32);
            this.CheckPanel.TabIndex = 5;
            this.CheckPanel.Visible = false;
            // 
            // CheckDateEdit
            // 
            this.CheckDateEdit.EditValue = null;
            this.CheckDateEdit.Location = new System.Drawing.Point(392, 6);
            this.CheckDateEdit.Name = ResourceStrings.GetString2(337013);
            this.CheckDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CheckDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CheckDateEdit.Size = new System.Drawing.Size(150, 20);
            this.CheckDateEdit.TabIndex = 4;
            // 
            // lblCheckDate
            // 
            this.lblCheckDate.Appearance.FontSizeDelta = 1;
            this.lblCheckDate.Appearance.Options.UseFont = true;
            this.lblCheckDate.Location = new System.Drawing.Point(305, 8);
            this.lblCheckDate.Name = ResourceStrings.GetString2(187994);
            this.lblCheckDate.Size = new System.Drawing.Size(63, 14);
            this.lblCheckDate.TabIndex = 3;
            this.lblCheckDate.Text = ResourceStrings.GetString2(337040);
            // 
            // CheckNumberEdit
            // 
            this.CheckNumberEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.CheckNumberEdit.EditMask = "";
            this.CheckNumberEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.CheckNumberEdit.Location = new System.Drawing.Point(127, 6);
            this.CheckNumberEdit.Name = ResourceStrings.GetString2(337061);
            this.CheckNumberEdit.ShowPlaceHolderChars = true;
            this.CheckNumberEdit.Size = new System.Drawing.Size(162, 20);
            this.CheckNumberEdit.TabIndex = 2;
            // 
            // lblCheckNumber
            // 
            this.lblCheckNumber.Appearance.FontSizeDelta = 1;
            this.lblCheckNumber.Appearance.Options.UseFont = true;
            this.lblCheckNumber.Location = new System.Drawing.Point(6, 9);
            this.lblCheckNumber.Name = ResourceStrings.GetString2(187967);
            this.lblCheckNumber.Size = new System.Drawing.Size(80, 14);
            this.lblCheckNumber.TabIndex = 1;
            this.lblCheckNumber.Text = ResourceStrings.GetString2(337090);
            // 
            // PaymentMethodPanel
            // 
            this.PaymentMethodPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PaymentMethodPanel.Controls.Add(this.btnSave);
            this.PaymentMethodPanel.Controls.Add(this.txtAmount);
            this.PaymentMethodPanel.Controls.Add(this.lblAmount);
            this.PaymentMethodPanel.Controls.Add(this.paymentMethodEdit);
            this.PaymentMethodPanel.Controls.Add(this.lblPaymentMethod);
            this.PaymentMethodPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PaymentMethodPanel.Location = new System.Drawing.Point(0, 0);
            this.PaymentMethodPanel.Name = ResourceStrings.GetString2(337115);
            this.PaymentMethodPanel.Size = new System.Drawing.Size(569, 32);
            this.PaymentMethodPanel.TabIndex = 4;
            // 
            // btnSave
            // 
            this.btnSave.Appearance.FontSizeDelta = 1;
            this.btnSave.Appearance.Options.UseFont = true;
            this.btnSave.Location = new System.Drawing.Point(467, 4);
            this.btnSave.Name = ResourceStrings.GetString2(320412);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = ResourceStrings.GetString2(320429);
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // txtAmount
            // 
            this.txtAmount.EditValue = "0.00";
            this.txtAmount.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Empty;
            this.txtAmount.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAmount.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtAmount.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAmount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAmount.Properties.MaskSettings.Set(ResourceStrings.GetString2(321488), typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtAmount.Properties.MaskSettings.Set(ResourceStrings.GetString2(337152), ResourceStrings.GetString2(337193));
            this.txtAmount.Properties.MaskSettings.Set(ResourceStrings.GetString2(149451), ResourceStrings.GetString2(337224));
            this.txtAmount.Properties.NullText = "0.00";
            this.txtAmount.Location = new System.Drawing.Point(392, 6);
            this.txtAmount.Name = ResourceStrings.GetString2(294826);
            this.txtAmount.Size = new System.Drawing.Size(69, 20);
            this.txtAmount.TabIndex = 3;
            // 
            // lblAmount
            // 
            this.lblAmount.Appearance.FontSizeDelta = 1;
            this.lblAmount.Appearance.Options.UseFont = true;
            this.lblAmount.Location = new System.Drawing.Point(305, 8);
            this.lblAmount.Name = ResourceStrings.GetString2(161377);
            this.lblAmount.Size = new System.Drawing.Size(80, 14);
            this.lblAmount.TabIndex = 2;
            this.lblAmount.Text = ResourceStrings.GetString2(337245);
            // 
            // paymentMethodEdit
            // 
            this.paymentMethodEdit.Location = new System.Drawing.Point(127, 6);
            this.paymentMethodEdit.Name = ResourceStrings.GetString2(337272);
            this.paymentMethodEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.paymentMethodEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.paymentMethodEdit.Size = new System.Drawing.Size(162, 20);
            this.paymentMethodEdit.TabIndex = 1;
            this.paymentMethodEdit.SelectedIndexChanged += new System.EventHandler(this.PaymentMethodEdit_SelectedIndexChanged);
            // 
            // lblPaymentMethod
            // 
            this.lblPaymentMethod.Appearance.FontSizeDelta = 1;
            this.lblPaymentMethod.Appearance.Options.UseFont = true;
            this.lblPaymentMethod.Location = new System.Drawing.Point(6, 7);
            this.lblPaymentMethod.Name = ResourceStrings.GetString2(159249);
            this.lblPaymentMethod.Size = new System.Drawing.Size(94, 14);
            this.lblPaymentMethod.TabIndex = 0;
            this.lblPaymentMethod.Text = ResourceStrings.GetString2(171367);
            // 
            // LeftPanel
            // 
            this.LeftPanel.Controls.Add(this.CreditCardPanel);
            this.LeftPanel.Controls.Add(this.CheckPanel);
            this.LeftPanel.Controls.Add(this.PaymentMethodPanel);
            this.LeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftPanel.Location = new System.Drawing.Point(0, 0);
            this.LeftPanel.Name = ResourceStrings.GetString2(144222);
            this.LeftPanel.Size = new System.Drawing.Size(569, 185);
            this.LeftPanel.TabIndex = 7;
            // 
            // NameAddressPanel
            // 
            this.NameAddressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.NameAddressPanel.Controls.Add(this.ExpressAddressControl1);
            this.NameAddressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NameAddressPanel.Location = new System.Drawing.Point(569, 0);
            this.NameAddressPanel.Name = ResourceStrings.GetString2(379304);
            this.NameAddressPanel.Size = new System.Drawing.Size(417, 185);
            this.NameAddressPanel.TabIndex = 8;
            this.NameAddressPanel.Visible = false;
            // 
            // ExpressAddressControl1
            // 
            this.ExpressAddressControl1.Address = "";
            this.ExpressAddressControl1.Caption = ResourceStrings.GetString2(149663);
            this.ExpressAddressControl1.CityLabel = "";
            this.ExpressAddressControl1.CountryLabel = "";
            this.ExpressAddressControl1.IgnoredOnSearch = false;
            this.ExpressAddressControl1.Location = new System.Drawing.Point(3, 15);
            this.ExpressAddressControl1.Name = ResourceStrings.GetString2(379343);
            this.ExpressAddressControl1.Size = new System.Drawing.Size(400, 146);
            this.ExpressAddressControl1.StateLabel = "";
            this.ExpressAddressControl1.TabIndex = 1;
            this.ExpressAddressControl1.UseDefaultCountry = false;
            this.ExpressAddressControl1.ZipCodeExtra = "";
            this.ExpressAddressControl1.ZipCodeLabel = "";
            // 
            // ExpressPaymentMethod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.NameAddressPanel);
            this.Controls.Add(this.LeftPanel);
            this.Name = ResourceStrings.GetString2(379374);
            this.Size = new System.Drawing.Size(986, 185);
            ((System.ComponentModel.ISupportInitialize)(this.CreditCardPanel)).EndInit();
            this.CreditCardPanel.ResumeLayout(false);
            this.CreditCardPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxCreditCardType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckPanel)).EndInit();
            this.CheckPanel.ResumeLayout(false);
            this.CheckPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CheckDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentMethodPanel)).EndInit();
            this.PaymentMethodPanel.ResumeLayout(false);
            this.PaymentMethodPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodEdit.Properties)).EndInit();
            this.LeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NameAddressPanel)).EndInit();
            this.NameAddressPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl CreditCardPanel;
        private DevExpress.XtraEditors.LabelControl lblExpirationDate;
        internal DevExpress.XtraEditors.DateEdit expirationDateEdit;
        private DevExpress.XtraEditors.ComboBoxEdit ComboBoxCreditCardType;
        internal MaskedTextEditor securityCodeBox;
        internal MaskedTextEditor cardNumberBox;
        internal MaskedTextEditor cardHolderBox;
        private DevExpress.XtraEditors.LabelControl lblCreditCardType;
        private DevExpress.XtraEditors.LabelControl lblSecurityCode;
        private DevExpress.XtraEditors.LabelControl lblCardNumber;
        private DevExpress.XtraEditors.LabelControl lblCardHolder;
        private DevExpress.XtraEditors.PanelControl CheckPanel;
        private DevExpress.XtraEditors.DateEdit CheckDateEdit;
        private DevExpress.XtraEditors.LabelControl lblCheckDate;
        private MaskedTextEditor CheckNumberEdit;
        private DevExpress.XtraEditors.LabelControl lblCheckNumber;
        private DevExpress.XtraEditors.PanelControl PaymentMethodPanel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.TextEdit txtAmount;
        private DevExpress.XtraEditors.LabelControl lblAmount;
        internal DevExpress.XtraEditors.ComboBoxEdit paymentMethodEdit;
        private DevExpress.XtraEditors.LabelControl lblPaymentMethod;
        private System.Windows.Forms.Panel LeftPanel;
        private DevExpress.XtraEditors.PanelControl NameAddressPanel;
        private LIS.Express.Controls.AddressControl.ExpressAddressControl ExpressAddressControl1;
    }
}
