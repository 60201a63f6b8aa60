namespace App.Billing
{
    partial class NotificationSettingsForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
            private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.CheckEdit chbNotifyDelinquentPatient;
        private DevExpress.XtraEditors.CheckEdit chbNotifyPendingCollectionLetter;
        private DevExpress.XtraEditors.CheckEdit chbNotifyFailedRequisitionTransmission;
        private DevExpress.XtraEditors.CheckEdit chbNotifyFailedOrderTransmission;
        private DevExpress.XtraEditors.CheckEdit chbNotifyExpiredQCLot;
        private DevExpress.XtraEditors.CheckEdit chbNotifyPendingCall;
        private DevExpress.XtraEditors.CheckEdit chbNotifyDelinquentClient;
        private DevExpress.XtraEditors.CheckEdit chbNotifyOrderWithPendingBilling;
        private DevExpress.XtraEditors.CheckEdit chbNotifyMissingInfoUpdated;
        private DevExpress.XtraEditors.CheckEdit chbNotifyPendingOnlinePayment;
        private DevExpress.XtraEditors.CheckEdit chbNotifyTATViolation;
        private DevExpress.XtraEditors.LabelControl lblTimeInterval;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtTimeInterval;
        private DevExpress.XtraEditors.GroupControl grpInterval;
        private DevExpress.XtraEditors.LabelControl lblMinTimeInterval;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtOrderPendingForBillingDays;
        private DevExpress.XtraEditors.LabelControl lblHour;
        private DevExpress.XtraEditors.TimeEdit dtRefTat;
        private DevExpress.XtraEditors.ComboBoxEdit cmbReferenceDate;
        private DevExpress.XtraEditors.SpinEdit spnDayInterval;
        private DevExpress.XtraEditors.LabelControl lblTATReferenceDate;
        private DevExpress.XtraEditors.LabelControl lblDays;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationSettingsForm));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions timeEditStartTimeButton_ImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject timeEditStartTimeButton_SerializableAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject timeEditStartTimeButton_SerializableAppearance1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject timeEditStartTimeButton_SerializableAppearance2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject timeEditStartTimeButton_SerializableAppearance3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.chbNotifyDelinquentPatient = new DevExpress.XtraEditors.CheckEdit();
            this.chbNotifyPendingCollectionLetter = new DevExpress.XtraEditors.CheckEdit();
            this.chbNotifyFailedRequisitionTransmission = new DevExpress.XtraEditors.CheckEdit();
            this.chbNotifyFailedOrderTransmission = new DevExpress.XtraEditors.CheckEdit();
            this.chbNotifyExpiredQCLot = new DevExpress.XtraEditors.CheckEdit();
            this.chbNotifyPendingCall = new DevExpress.XtraEditors.CheckEdit();
            this.chbNotifyDelinquentClient = new DevExpress.XtraEditors.CheckEdit();
            this.chbNotifyOrderWithPendingBilling = new DevExpress.XtraEditors.CheckEdit();
            this.chbNotifyMissingInfoUpdated = new DevExpress.XtraEditors.CheckEdit();
            this.chbNotifyPendingOnlinePayment = new DevExpress.XtraEditors.CheckEdit();
            this.chbNotifyTATViolation = new DevExpress.XtraEditors.CheckEdit();
            this.lblTimeInterval = new DevExpress.XtraEditors.LabelControl();
            this.txtTimeInterval = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.grpInterval = new DevExpress.XtraEditors.GroupControl();
            this.lblDays = new DevExpress.XtraEditors.LabelControl();
            this.lblTATReferenceDate = new DevExpress.XtraEditors.LabelControl();
            this.spnDayInterval = new DevExpress.XtraEditors.SpinEdit();
            this.cmbReferenceDate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblHour = new DevExpress.XtraEditors.LabelControl();
            this.dtRefTat = new DevExpress.XtraEditors.TimeEdit();
            this.txtOrderPendingForBillingDays = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lblMinTimeInterval = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyDelinquentPatient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyPendingCollectionLetter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyFailedRequisitionTransmission.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyFailedOrderTransmission.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyExpiredQCLot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyPendingCall.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyDelinquentClient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyOrderWithPendingBilling.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyMissingInfoUpdated.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyPendingOnlinePayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyTATViolation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpInterval)).BeginInit();
            this.grpInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnDayInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbReferenceDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefTat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderPendingForBillingDays.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(367, 4);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.ImageOptions.Image")));
            this.cancelButton.Location = new System.Drawing.Point(286, 424);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("okButton.ImageOptions.Image")));
            this.okButton.Location = new System.Drawing.Point(186, 424);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "&Save";
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // chbNotifyDelinquentPatient
            // 
            this.chbNotifyDelinquentPatient.Location = new System.Drawing.Point(17, 171);
            this.chbNotifyDelinquentPatient.Name = "chbNotifyDelinquentPatient";
            this.chbNotifyDelinquentPatient.Properties.Appearance.FontSizeDelta = 1;
            this.chbNotifyDelinquentPatient.Properties.Appearance.Options.UseFont = true;
            this.chbNotifyDelinquentPatient.Properties.Caption = "Delinquent Patient ";
            this.chbNotifyDelinquentPatient.Size = new System.Drawing.Size(180, 19);
            this.chbNotifyDelinquentPatient.TabIndex = 5;
            // 
            // chbNotifyPendingCollectionLetter
            // 
            this.chbNotifyPendingCollectionLetter.Location = new System.Drawing.Point(17, 144);
            this.chbNotifyPendingCollectionLetter.Name = "chbNotifyPendingCollectionLetter";
            this.chbNotifyPendingCollectionLetter.Properties.Appearance.FontSizeDelta = 1;
            this.chbNotifyPendingCollectionLetter.Properties.Appearance.Options.UseFont = true;
            this.chbNotifyPendingCollectionLetter.Properties.Caption = "Pending Collection Letter ";
            this.chbNotifyPendingCollectionLetter.Size = new System.Drawing.Size(180, 19);
            this.chbNotifyPendingCollectionLetter.TabIndex = 4;
            // 
            // chbNotifyFailedRequisitionTransmission
            // 
            this.chbNotifyFailedRequisitionTransmission.Location = new System.Drawing.Point(17, 117);
            this.chbNotifyFailedRequisitionTransmission.Name = "chbNotifyFailedRequisitionTransmission";
            this.chbNotifyFailedRequisitionTransmission.Properties.Appearance.FontSizeDelta = 1;
            this.chbNotifyFailedRequisitionTransmission.Properties.Appearance.Options.UseFont = true;
            this.chbNotifyFailedRequisitionTransmission.Properties.Caption = "Requisition Failed Transmission ";
            this.chbNotifyFailedRequisitionTransmission.Size = new System.Drawing.Size(180, 19);
            this.chbNotifyFailedRequisitionTransmission.TabIndex = 3;
            // 
            // chbNotifyFailedOrderTransmission
            // 
            this.chbNotifyFailedOrderTransmission.Location = new System.Drawing.Point(17, 90);
            this.chbNotifyFailedOrderTransmission.Name = "chbNotifyFailedOrderTransmission";
            this.chbNotifyFailedOrderTransmission.Properties.Appearance.FontSizeDelta = 1;
            this.chbNotifyFailedOrderTransmission.Properties.Appearance.Options.UseFont = true;
            this.chbNotifyFailedOrderTransmission.Properties.Caption = "Order Failed Transmission ";
            this.chbNotifyFailedOrderTransmission.Size = new System.Drawing.Size(180, 19);
            this.chbNotifyFailedOrderTransmission.TabIndex = 2;
            // 
            // chbNotifyExpiredQCLot
            // 
            this.chbNotifyExpiredQCLot.Location = new System.Drawing.Point(17, 63);
            this.chbNotifyExpiredQCLot.Name = "chbNotifyExpiredQCLot";
            this.chbNotifyExpiredQCLot.Properties.Appearance.FontSizeDelta = 1;
            this.chbNotifyExpiredQCLot.Properties.Appearance.Options.UseFont = true;
            this.chbNotifyExpiredQCLot.Properties.Caption = "Expired QC Lot ";
            this.chbNotifyExpiredQCLot.Size = new System.Drawing.Size(180, 19);
            this.chbNotifyExpiredQCLot.TabIndex = 1;
            // 
            // chbNotifyPendingCall
            // 
            this.chbNotifyPendingCall.Location = new System.Drawing.Point(17, 36);
            this.chbNotifyPendingCall.Name = "chbNotifyPendingCall";
            this.chbNotifyPendingCall.Properties.Appearance.FontSizeDelta = 1;
            this.chbNotifyPendingCall.Properties.Appearance.Options.UseFont = true;
            this.chbNotifyPendingCall.Properties.Caption = "Pending Call ";
            this.chbNotifyPendingCall.Size = new System.Drawing.Size(168, 19);
            this.chbNotifyPendingCall.TabIndex = 0;
            // 
            // chbNotifyDelinquentClient
            // 
            this.chbNotifyDelinquentClient.Location = new System.Drawing.Point(17, 198);
            this.chbNotifyDelinquentClient.Name = "chbNotifyDelinquentClient";
            this.chbNotifyDelinquentClient.Properties.Appearance.FontSizeDelta = 1;
            this.chbNotifyDelinquentClient.Properties.Appearance.Options.UseFont = true;
            this.chbNotifyDelinquentClient.Properties.Caption = "Delinquent Client ";
            this.chbNotifyDelinquentClient.Size = new System.Drawing.Size(180, 19);
            this.chbNotifyDelinquentClient.TabIndex = 6;
            // 
            // chbNotifyOrderWithPendingBilling
            // 
            this.chbNotifyOrderWithPendingBilling.Location = new System.Drawing.Point(17, 225);
            this.chbNotifyOrderWithPendingBilling.Name = "chbNotifyOrderWithPendingBilling";
            this.chbNotifyOrderWithPendingBilling.Properties.Appearance.FontSizeDelta = 1;
            this.chbNotifyOrderWithPendingBilling.Properties.Appearance.Options.UseFont = true;
            this.chbNotifyOrderWithPendingBilling.Properties.Caption = "Order with Pending Billing ";
            this.chbNotifyOrderWithPendingBilling.Size = new System.Drawing.Size(180, 19);
            this.chbNotifyOrderWithPendingBilling.TabIndex = 7;
            // 
            // chbNotifyMissingInfoUpdated
            // 
            this.chbNotifyMissingInfoUpdated.Location = new System.Drawing.Point(17, 279);
            this.chbNotifyMissingInfoUpdated.Name = "chbNotifyMissingInfoUpdated";
            this.chbNotifyMissingInfoUpdated.Properties.Appearance.FontSizeDelta = 1;
            this.chbNotifyMissingInfoUpdated.Properties.Appearance.Options.UseFont = true;
            this.chbNotifyMissingInfoUpdated.Properties.Caption = "Missing info review requests";
            this.chbNotifyMissingInfoUpdated.Size = new System.Drawing.Size(180, 19);
            this.chbNotifyMissingInfoUpdated.TabIndex = 10;
            // 
            // chbNotifyPendingOnlinePayment
            // 
            this.chbNotifyPendingOnlinePayment.Location = new System.Drawing.Point(17, 252);
            this.chbNotifyPendingOnlinePayment.Name = "chbNotifyPendingOnlinePayment";
            this.chbNotifyPendingOnlinePayment.Properties.Appearance.FontSizeDelta = 1;
            this.chbNotifyPendingOnlinePayment.Properties.Appearance.Options.UseFont = true;
            this.chbNotifyPendingOnlinePayment.Properties.Caption = "Pending Online Payment";
            this.chbNotifyPendingOnlinePayment.Size = new System.Drawing.Size(180, 19);
            this.chbNotifyPendingOnlinePayment.TabIndex = 9;
            // 
            // chbNotifyTATViolation
            // 
            this.chbNotifyTATViolation.Location = new System.Drawing.Point(16, 306);
            this.chbNotifyTATViolation.Name = "chbNotifyTATViolation";
            this.chbNotifyTATViolation.Properties.Appearance.FontSizeDelta = 1;
            this.chbNotifyTATViolation.Properties.Appearance.Options.UseFont = true;
            this.chbNotifyTATViolation.Properties.Caption = "TAT Violation";
            this.chbNotifyTATViolation.Size = new System.Drawing.Size(133, 19);
            this.chbNotifyTATViolation.TabIndex = 11;
            // 
            // lblTimeInterval
            // 
            this.lblTimeInterval.Appearance.FontSizeDelta = 1;
            this.lblTimeInterval.Appearance.Options.UseFont = true;
            this.lblTimeInterval.Location = new System.Drawing.Point(17, 18);
            this.lblTimeInterval.Name = "lblTimeInterval";
            this.lblTimeInterval.Size = new System.Drawing.Size(70, 14);
            this.lblTimeInterval.TabIndex = 65;
            this.lblTimeInterval.Text = "Interval: ";
            // 
            // txtTimeInterval
            // 
            this.txtTimeInterval.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Number;
            this.txtTimeInterval.Location = new System.Drawing.Point(93, 15);
            this.txtTimeInterval.Name = "txtTimeInterval";
            this.txtTimeInterval.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTimeInterval.Properties.Mask.EditMask = "\\d+";
            this.txtTimeInterval.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.txtTimeInterval.SaveLiteral = true;
            this.txtTimeInterval.Size = new System.Drawing.Size(56, 20);
            this.txtTimeInterval.TabIndex = 0;
            // 
            // grpInterval
            // 
            this.grpInterval.Controls.Add(this.lblDays);
            this.grpInterval.Controls.Add(this.lblTATReferenceDate);
            this.grpInterval.Controls.Add(this.spnDayInterval);
            this.grpInterval.Controls.Add(this.cmbReferenceDate);
            this.grpInterval.Controls.Add(this.lblHour);
            this.grpInterval.Controls.Add(this.dtRefTat);
            this.grpInterval.Controls.Add(this.txtOrderPendingForBillingDays);
            this.grpInterval.Controls.Add(this.chbNotifyTATViolation);
            this.grpInterval.Controls.Add(this.chbNotifyPendingCall);
            this.grpInterval.Controls.Add(this.chbNotifyMissingInfoUpdated);
            this.grpInterval.Controls.Add(this.chbNotifyExpiredQCLot);
            this.grpInterval.Controls.Add(this.chbNotifyPendingOnlinePayment);
            this.grpInterval.Controls.Add(this.chbNotifyFailedOrderTransmission);
            this.grpInterval.Controls.Add(this.chbNotifyOrderWithPendingBilling);
            this.grpInterval.Controls.Add(this.chbNotifyFailedRequisitionTransmission);
            this.grpInterval.Controls.Add(this.chbNotifyDelinquentClient);
            this.grpInterval.Controls.Add(this.chbNotifyPendingCollectionLetter);
            this.grpInterval.Controls.Add(this.chbNotifyDelinquentPatient);
            this.grpInterval.Location = new System.Drawing.Point(0, 45);
            this.grpInterval.Name = "grpInterval";
            this.grpInterval.Size = new System.Drawing.Size(361, 370);
            this.grpInterval.TabIndex = 1;
            this.grpInterval.Text = "Choose which notifications to display";
            // 
            // lblDays
            // 
            this.lblDays.Location = new System.Drawing.Point(208, 336);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(23, 13);
            this.lblDays.TabIndex = 71;
            this.lblDays.Text = "Days";
            // 
            // lblTATReferenceDate
            // 
            this.lblTATReferenceDate.Location = new System.Drawing.Point(35, 336);
            this.lblTATReferenceDate.Name = "lblTATReferenceDate";
            this.lblTATReferenceDate.Size = new System.Drawing.Size(79, 13);
            this.lblTATReferenceDate.TabIndex = 70;
            this.lblTATReferenceDate.Text = "TAT Base On Day";
            // 
            // spnDayInterval
            // 
            this.spnDayInterval.EditValue = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.spnDayInterval.Location = new System.Drawing.Point(120, 333);
            this.spnDayInterval.Name = "spnDayInterval";
            this.spnDayInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnDayInterval.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spnDayInterval.Properties.Mask.EditMask = "n0";
            this.spnDayInterval.Properties.MaxValue = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.spnDayInterval.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnDayInterval.Size = new System.Drawing.Size(82, 20);
            this.spnDayInterval.TabIndex = 69;
            // 
            // cmbReferenceDate
            // 
            this.cmbReferenceDate.Location = new System.Drawing.Point(251, 307);
            this.cmbReferenceDate.Name = "cmbReferenceDate";
            this.cmbReferenceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbReferenceDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbReferenceDate.Size = new System.Drawing.Size(100, 20);
            this.cmbReferenceDate.TabIndex = 13;
            // 
            // lblHour
            // 
            this.lblHour.Appearance.FontSizeDelta = 1;
            this.lblHour.Appearance.Options.UseFont = true;
            this.lblHour.Location = new System.Drawing.Point(208, 309);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(21, 14);
            this.lblHour.TabIndex = 68;
            this.lblHour.Text = "Hour";
            // 
            // dtRefTat
            // 
            this.dtRefTat.EditValue = new System.DateTime(2019, 10, 31, 0, 0, 0, 0);
            this.dtRefTat.Location = new System.Drawing.Point(120, 305);
            this.dtRefTat.Name = "dtRefTat";
            timeEditStartTimeButton_ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            this.dtRefTat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Reset", -1, true, true, false, timeEditStartTimeButton_ImageOptions, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), timeEditStartTimeButton_SerializableAppearance, timeEditStartTimeButton_SerializableAppearance1, timeEditStartTimeButton_SerializableAppearance2, timeEditStartTimeButton_SerializableAppearance3, "Reset", 16, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.dtRefTat.Properties.Mask.EditMask = "HH:mm";
            this.dtRefTat.Properties.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
            this.dtRefTat.Size = new System.Drawing.Size(82, 22);
            this.dtRefTat.TabIndex = 12;
            this.dtRefTat.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.DtRefTat_ButtonClick);
            // 
            // txtOrderPendingForBillingDays
            // 
            this.txtOrderPendingForBillingDays.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Number;
            this.txtOrderPendingForBillingDays.Location = new System.Drawing.Point(203, 224);
            this.txtOrderPendingForBillingDays.Name = "txtOrderPendingForBillingDays";
            this.txtOrderPendingForBillingDays.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOrderPendingForBillingDays.Properties.Mask.EditMask = "\\d+";
            this.txtOrderPendingForBillingDays.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.txtOrderPendingForBillingDays.SaveLiteral = true;
            this.txtOrderPendingForBillingDays.Size = new System.Drawing.Size(34, 20);
            this.txtOrderPendingForBillingDays.TabIndex = 8;
            // 
            // lblMinTimeInterval
            // 
            this.lblMinTimeInterval.Appearance.FontSizeDelta = 1;
            this.lblMinTimeInterval.Appearance.Options.UseFont = true;
            this.lblMinTimeInterval.Location = new System.Drawing.Point(159, 18);
            this.lblMinTimeInterval.Name = "lblMinTimeInterval";
            this.lblMinTimeInterval.Size = new System.Drawing.Size(43, 14);
            this.lblMinTimeInterval.TabIndex = 67;
            this.lblMinTimeInterval.Text = "Minutes";
            // 
            // NotificationSettingsForm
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
            this.ClientSize = new System.Drawing.Size(367, 459);
            this.Controls.Add(this.lblMinTimeInterval);
            this.Controls.Add(this.grpInterval);
            this.Controls.Add(this.lblTimeInterval);
            this.Controls.Add(this.txtTimeInterval);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("NotificationSettingsForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "NotificationSettingsForm";
            this.Text = "Notification Settings";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.txtTimeInterval, 0);
            this.Controls.SetChildIndex(this.lblTimeInterval, 0);
            this.Controls.SetChildIndex(this.grpInterval, 0);
            this.Controls.SetChildIndex(this.lblMinTimeInterval, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyDelinquentPatient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyPendingCollectionLetter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyFailedRequisitionTransmission.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyFailedOrderTransmission.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyExpiredQCLot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyPendingCall.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyDelinquentClient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyOrderWithPendingBilling.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyMissingInfoUpdated.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyPendingOnlinePayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbNotifyTATViolation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpInterval)).EndInit();
            this.grpInterval.ResumeLayout(false);
            this.grpInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnDayInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbReferenceDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefTat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderPendingForBillingDays.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
