namespace App.Billing
{
    [global::App.Billing.Area(typeof(global::App.Billing.InstrumentMenuItem))]
    internal partial class OnlinePaymentSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BrowserPaymentMethodCheckEdit = new global::DevExpress.XtraEditors.CheckEdit();
            this.ThirdPartyPaymentMethodCheckEdit = new global::DevExpress.XtraEditors.CheckEdit();
            this.MainTabControl = new global::DevExpress.XtraTab.XtraTabControl();
            this.PaymentMethodTabPage = new global::DevExpress.XtraTab.XtraTabPage();
            this.ExpireDateEdit = new global::DevExpress.XtraEditors.DateEdit();
            this.AccessTokenEditor = new global::App.Billing.MaskedTextEditor();
            this.AccountIdEditor = new global::App.Billing.MaskedTextEditor();
            this.AccountEditor = new global::App.Billing.MaskedTextEditor();
            this.ExpireDateLabel = new global::App.Billing.LabeledStatusBox();
            this.ThirdToggle = new global::App.Billing.LabeledStatusBox();
            this.SecondToggle = new global::App.Billing.LabeledStatusBox();
            this.FirstToggle = new global::App.Billing.LabeledStatusBox();
            this.SaveButton = new global::DevExpress.XtraEditors.SimpleButton();
            ((global::System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.BrowserPaymentMethodCheckEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ThirdPartyPaymentMethodCheckEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.MainTabControl)).BeginInit();
            this.MainTabControl.SuspendLayout();
            this.PaymentMethodTabPage.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.ExpireDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ExpireDateEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(381, 4);
            // 
            // PaymentGateWaySetting_BrowserPaymentMethod
            // 
            this.BrowserPaymentMethodCheckEdit.Location = new System.Drawing.Point(1, 12);
            this.BrowserPaymentMethodCheckEdit.Name = "PaymentGateWaySetting_BrowserPaymentMethod";
            this.BrowserPaymentMethodCheckEdit.Properties.Appearance.FontSizeDelta = 1;
            this.BrowserPaymentMethodCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.BrowserPaymentMethodCheckEdit.Properties.Caption = "روش پرداخت بانکی";
            this.BrowserPaymentMethodCheckEdit.Size = new System.Drawing.Size(168, 19);
            this.BrowserPaymentMethodCheckEdit.TabIndex = 1;
            // 
            // PaymentGateWaySetting_ThirdPartyPaymentMethod
            // 
            this.ThirdPartyPaymentMethodCheckEdit.Location = new System.Drawing.Point(201, 12);
            this.ThirdPartyPaymentMethodCheckEdit.Name = "PaymentGateWaySetting_ThirdPartyPaymentMethod";
            this.ThirdPartyPaymentMethodCheckEdit.Properties.Appearance.FontSizeDelta = 1;
            this.ThirdPartyPaymentMethodCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.ThirdPartyPaymentMethodCheckEdit.Properties.Caption = "پرداخت از طریق واسط بهپرداخت ملت";
            this.ThirdPartyPaymentMethodCheckEdit.Size = new System.Drawing.Size(180, 19);
            this.ThirdPartyPaymentMethodCheckEdit.TabIndex = 2;
            this.ThirdPartyPaymentMethodCheckEdit.CheckedChanged += new global::System.EventHandler(this.ValidationGatewaySettingForm_OnCheckChanged);
            // 
            // PaymentGateWaySetting_TabMain
            // 
            this.MainTabControl.Location = new System.Drawing.Point(0, 50);
            this.MainTabControl.Name = "PaymentGateWaySetting_TabMain";
            this.MainTabControl.SelectedTabPage = this.PaymentMethodTabPage;
            this.MainTabControl.Size = new System.Drawing.Size(381, 150);
            this.MainTabControl.TabIndex = 3;
            this.MainTabControl.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[] {
            this.PaymentMethodTabPage});
            // 
            // PaymentGateWaySetting_TabPagePaymentMethod
            // 
            this.PaymentMethodTabPage.Controls.Add(this.ExpireDateEdit);
            this.PaymentMethodTabPage.Controls.Add(this.AccessTokenEditor);
            this.PaymentMethodTabPage.Controls.Add(this.AccountIdEditor);
            this.PaymentMethodTabPage.Controls.Add(this.AccountEditor);
            this.PaymentMethodTabPage.Controls.Add(this.ExpireDateLabel);
            this.PaymentMethodTabPage.Controls.Add(this.ThirdToggle);
            this.PaymentMethodTabPage.Controls.Add(this.SecondToggle);
            this.PaymentMethodTabPage.Controls.Add(this.FirstToggle);
            this.PaymentMethodTabPage.Name = "PaymentGateWaySetting_TabPagePaymentMethod";
            this.PaymentMethodTabPage.Size = new System.Drawing.Size(379, 125);
            this.PaymentMethodTabPage.Text = "اطلاعات پرداخت";
            // 
            // GateWaySetting_ExpireDate
            // 
            this.ExpireDateEdit.EditValue = null;
            this.ExpireDateEdit.Location = new System.Drawing.Point(129, 93);
            this.ExpireDateEdit.Name = "GateWaySetting_ExpireDate";
            this.ExpireDateEdit.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ExpireDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ExpireDateEdit.Size = new System.Drawing.Size(222, 20);
            this.ExpireDateEdit.TabIndex = 7;
            // 
            // GateWaySetting_AccessToken
            // 
            this.AccessTokenEditor.InputCasing = global::System.Windows.Forms.CharacterCasing.Normal;
            this.AccessTokenEditor.DisabledForeColor = global::System.Drawing.Color.Empty;
            this.AccessTokenEditor.EditMask = "";
            this.AccessTokenEditor.MaskKind = global::DevExpress.XtraEditors.Mask.MaskType.None;
            this.AccessTokenEditor.Location = new System.Drawing.Point(129, 66);
            this.AccessTokenEditor.Name = "GateWaySetting_AccessToken";
            this.AccessTokenEditor.ShowPlaceHolderChars = true;
            this.AccessTokenEditor.Size = new System.Drawing.Size(222, 20);
            this.AccessTokenEditor.TabIndex = 6;
            // 
            // GateWaySetting_AccountId
            // 
            this.AccountIdEditor.InputCasing = global::System.Windows.Forms.CharacterCasing.Normal;
            this.AccountIdEditor.DisabledForeColor = global::System.Drawing.Color.Empty;
            this.AccountIdEditor.EditMask = "";
            this.AccountIdEditor.MaskKind = global::DevExpress.XtraEditors.Mask.MaskType.None;
            this.AccountIdEditor.Location = new System.Drawing.Point(129, 40);
            this.AccountIdEditor.Name = "GateWaySetting_AccountId";
            this.AccountIdEditor.ShowPlaceHolderChars = true;
            this.AccountIdEditor.Size = new System.Drawing.Size(222, 20);
            this.AccountIdEditor.TabIndex = 5;
            // 
            // GateWaySetting_Account
            // 
            this.AccountEditor.InputCasing = global::System.Windows.Forms.CharacterCasing.Normal;
            this.AccountEditor.DisabledForeColor = global::System.Drawing.Color.Empty;
            this.AccountEditor.EditMask = "";
            this.AccountEditor.MaskKind = global::DevExpress.XtraEditors.Mask.MaskType.None;
            this.AccountEditor.Location = new System.Drawing.Point(129, 14);
            this.AccountEditor.Name = "GateWaySetting_Account";
            this.AccountEditor.ShowPlaceHolderChars = true;
            this.AccountEditor.Size = new System.Drawing.Size(222, 20);
            this.AccountEditor.TabIndex = 4;
            // 
            // ExpireDateLabel
            // 
            this.ExpireDateLabel.LabelText = "تاریخ انقضا";
            this.ExpireDateLabel.Location = new System.Drawing.Point(11, 95);
            this.ExpireDateLabel.Name = "c27250951d118f0758b1005b624ab2243";
            this.ExpireDateLabel.BadgeVisible = true;
            this.ExpireDateLabel.Size = new System.Drawing.Size(80, 26);
            this.ExpireDateLabel.TabIndex = 3;
            this.ExpireDateLabel.TabStop = false;
            // 
            // ThirdToggle
            // 
            this.ThirdToggle.LabelText = "توکن دسترسی";
            this.ThirdToggle.Location = new System.Drawing.Point(12, 68);
            this.ThirdToggle.Name = "c90d029f65daed322732372e8d44e81e0";
            this.ThirdToggle.BadgeVisible = true;
            this.ThirdToggle.Size = new System.Drawing.Size(92, 26);
            this.ThirdToggle.TabIndex = 2;
            this.ThirdToggle.TabStop = false;
            // 
            // SecondToggle
            // 
            this.SecondToggle.LabelText = "شماره حساب";
            this.SecondToggle.Location = new System.Drawing.Point(12, 42);
            this.SecondToggle.Name = "c8d7fb493d644f23585c8ca51dfa66e10";
            this.SecondToggle.BadgeVisible = true;
            this.SecondToggle.Size = new System.Drawing.Size(79, 26);
            this.SecondToggle.TabIndex = 1;
            this.SecondToggle.TabStop = false;
            // 
            // FirstToggle
            // 
            this.FirstToggle.LabelText = "حسابت";
            this.FirstToggle.Location = new System.Drawing.Point(12, 15);
            this.FirstToggle.Name = "c80b5eafca6b6bbaf162de220e85cc6ee";
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.Size = new System.Drawing.Size(63, 26);
            this.FirstToggle.TabIndex = 0;
            this.FirstToggle.TabStop = false;
            // 
            // SaveButton
            // 
            this.SaveButton.Appearance.FontSizeDelta = 1;
            this.SaveButton.Appearance.Options.UseFont = true;
            this.SaveButton.Location = new System.Drawing.Point(302, 215);
            this.SaveButton.Name = "c38d9f04eebb9be7b8156f870217bcc9f";
            this.SaveButton.Size = new System.Drawing.Size(78, 23);
            this.SaveButton.TabIndex = 4;
            this.SaveButton.Text = "ذخیره و بستن";
            this.SaveButton.Click += new global::System.EventHandler(this.ValidationGatewaySettingForm_OnClick);
            // 
            // OnlinePaymentSettingsForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 238);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.MainTabControl);
            this.Controls.Add(this.ThirdPartyPaymentMethodCheckEdit);
            this.Controls.Add(this.BrowserPaymentMethodCheckEdit);
            this.MaximumSize = new System.Drawing.Size(415, 300);
            this.MinimumSize = new System.Drawing.Size(415, 300);
            this.Name = "PaymentGateWaySetting";
            this.Text = "تنظیمات درگاه پرداخت";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.BrowserPaymentMethodCheckEdit, 0);
            this.Controls.SetChildIndex(this.ThirdPartyPaymentMethodCheckEdit, 0);
            this.Controls.SetChildIndex(this.MainTabControl, 0);
            this.Controls.SetChildIndex(this.SaveButton, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.BrowserPaymentMethodCheckEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ThirdPartyPaymentMethodCheckEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.MainTabControl)).EndInit();
            this.MainTabControl.ResumeLayout(false);
            this.PaymentMethodTabPage.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.ExpireDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ExpireDateEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit BrowserPaymentMethodCheckEdit;
        private DevExpress.XtraEditors.CheckEdit ThirdPartyPaymentMethodCheckEdit;
        private DevExpress.XtraTab.XtraTabControl MainTabControl;
        private DevExpress.XtraTab.XtraTabPage PaymentMethodTabPage;
        private LabeledStatusBox ExpireDateLabel;
        private LabeledStatusBox ThirdToggle;
        private LabeledStatusBox SecondToggle;
        private LabeledStatusBox FirstToggle;
        private MaskedTextEditor AccessTokenEditor;
        private MaskedTextEditor AccountIdEditor;
        private MaskedTextEditor AccountEditor;
        private DevExpress.XtraEditors.SimpleButton SaveButton;
        private DevExpress.XtraEditors.DateEdit ExpireDateEdit;
    }
}
