namespace App.Billing
{
    partial class ReferenceLabSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblAccountId = new DevExpress.XtraEditors.LabelControl();
            this.teAccountId = new MaskedTextEditor();
            this.chkEnableExport = new DevExpress.XtraEditors.CheckEdit();
            this.chkEnableImport = new DevExpress.XtraEditors.CheckEdit();
            this.tcSettings = new DevExpress.XtraTab.XtraTabControl();
            this.tpImport = new DevExpress.XtraTab.XtraTabPage();
            this.teImportConfigurationPath = new MaskedTextEditor();
            this.lblImportConfigurationPath = new DevExpress.XtraEditors.LabelControl();
            this.btnImportScheduler = new DevExpress.XtraEditors.SimpleButton();
            this.teImportFailPath = new MaskedTextEditor();
            this.lblImportFailPath = new DevExpress.XtraEditors.LabelControl();
            this.teImportSuccessPath = new MaskedTextEditor();
            this.lblImportSuccessPath = new DevExpress.XtraEditors.LabelControl();
            this.cbeMessageProvider = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeSendFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMessageProvider = new DevExpress.XtraEditors.LabelControl();
            this.lblSendFormat = new DevExpress.XtraEditors.LabelControl();
            this.teSendingApplication = new MaskedTextEditor();
            this.lblSendingApplication = new DevExpress.XtraEditors.LabelControl();
            this.tpExport = new DevExpress.XtraTab.XtraTabPage();
            this.teExportConfigurationPath = new MaskedTextEditor();
            this.lblExportConfigurationPath = new DevExpress.XtraEditors.LabelControl();
            this.btnExportScheduler = new DevExpress.XtraEditors.SimpleButton();
            this.teExportFailPath = new MaskedTextEditor();
            this.lblExportFailPath = new DevExpress.XtraEditors.LabelControl();
            this.teExportSuccessPath = new MaskedTextEditor();
            this.lblExportSuccessPath = new DevExpress.XtraEditors.LabelControl();
            this.cbeMessageTarget = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeReceiveFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMessageTarget = new DevExpress.XtraEditors.LabelControl();
            this.lblReceiveFormat = new DevExpress.XtraEditors.LabelControl();
            this.teReceivingApplication = new MaskedTextEditor();
            this.lblReceivingApplication = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableExport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableImport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcSettings)).BeginInit();
            this.tcSettings.SuspendLayout();
            this.tpImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeMessageProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSendFormat.Properties)).BeginInit();
            this.tpExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeMessageTarget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeReceiveFormat.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(535, 4);
            // 
            // lblAccountId
            // 
            this.lblAccountId.Appearance.FontSizeDelta = 1;
            this.lblAccountId.Appearance.Options.UseFont = true;
            this.lblAccountId.Location = new System.Drawing.Point(12, 22);
            this.lblAccountId.Name = ResourceStrings.GetString2(160096);
            this.lblAccountId.Size = new System.Drawing.Size(62, 14);
            this.lblAccountId.TabIndex = 1;
            this.lblAccountId.Text = ResourceStrings.GetString2(287870);
            // 
            // teAccountId
            // 
            this.teAccountId.DisabledForeColor = System.Drawing.Color.Empty;
            this.teAccountId.EditMask = "";
            this.teAccountId.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.teAccountId.Location = new System.Drawing.Point(133, 20);
            this.teAccountId.Name = ResourceStrings.GetString2(201779);
            this.teAccountId.ShowPlaceHolderChars = true;
            this.teAccountId.Size = new System.Drawing.Size(246, 20);
            this.teAccountId.TabIndex = 0;
            // 
            // chkEnableExport
            // 
            this.chkEnableExport.Location = new System.Drawing.Point(12, 55);
            this.chkEnableExport.Name = ResourceStrings.GetString2(287891);
            this.chkEnableExport.Properties.Appearance.FontSizeDelta = 1;
            this.chkEnableExport.Properties.Appearance.Options.UseFont = true;
            this.chkEnableExport.Properties.Caption = ResourceStrings.GetString2(287934);
            this.chkEnableExport.Size = new System.Drawing.Size(205, 19);
            this.chkEnableExport.TabIndex = 1;
            // 
            // chkEnableImport
            // 
            this.chkEnableImport.Location = new System.Drawing.Point(12, 80);
            this.chkEnableImport.Name = ResourceStrings.GetString2(287999);
            this.chkEnableImport.Properties.Appearance.FontSizeDelta = 1;
            this.chkEnableImport.Properties.Appearance.Options.UseFont = true;
            this.chkEnableImport.Properties.Caption = ResourceStrings.GetString2(288042);
            this.chkEnableImport.Size = new System.Drawing.Size(205, 19);
            this.chkEnableImport.TabIndex = 2;
            // 
            // tcSettings
            // 
            this.tcSettings.Location = new System.Drawing.Point(0, 133);
            this.tcSettings.Name = ResourceStrings.GetString2(184624);
            this.tcSettings.SelectedTabPage = this.tpExport;
            this.tcSettings.Size = new System.Drawing.Size(535, 208);
            this.tcSettings.TabIndex = 3;
            this.tcSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpExport,
            this.tpImport});
            // 
            // tpImport
            // 
            this.tpImport.Controls.Add(this.teImportConfigurationPath);
            this.tpImport.Controls.Add(this.lblImportConfigurationPath);
            this.tpImport.Controls.Add(this.btnImportScheduler);
            this.tpImport.Controls.Add(this.teImportFailPath);
            this.tpImport.Controls.Add(this.lblImportFailPath);
            this.tpImport.Controls.Add(this.teImportSuccessPath);
            this.tpImport.Controls.Add(this.lblImportSuccessPath);
            this.tpImport.Controls.Add(this.cbeMessageProvider);
            this.tpImport.Controls.Add(this.cbeSendFormat);
            this.tpImport.Controls.Add(this.lblMessageProvider);
            this.tpImport.Controls.Add(this.lblSendFormat);
            this.tpImport.Controls.Add(this.teSendingApplication);
            this.tpImport.Controls.Add(this.lblSendingApplication);
            this.tpImport.Name = ResourceStrings.GetString2(288107);
            this.tpImport.Size = new System.Drawing.Size(533, 183);
            this.tpImport.Text = ResourceStrings.GetString2(288142);
            // 
            // teImportConfigurationPath
            // 
            this.teImportConfigurationPath.DisabledForeColor = System.Drawing.Color.Empty;
            this.teImportConfigurationPath.EditMask = "";
            this.teImportConfigurationPath.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.teImportConfigurationPath.Location = new System.Drawing.Point(132, 97);
            this.teImportConfigurationPath.Name = ResourceStrings.GetString2(288171);
            this.teImportConfigurationPath.ShowPlaceHolderChars = true;
            this.teImportConfigurationPath.Size = new System.Drawing.Size(246, 20);
            this.teImportConfigurationPath.TabIndex = 28;
            // 
            // lblImportConfigurationPath
            // 
            this.lblImportConfigurationPath.Appearance.FontSizeDelta = 1;
            this.lblImportConfigurationPath.Appearance.Options.UseFont = true;
            this.lblImportConfigurationPath.Location = new System.Drawing.Point(11, 100);
            this.lblImportConfigurationPath.Name = ResourceStrings.GetString2(197724);
            this.lblImportConfigurationPath.Size = new System.Drawing.Size(62, 14);
            this.lblImportConfigurationPath.TabIndex = 27;
            this.lblImportConfigurationPath.Text = ResourceStrings.GetString2(288210);
            // 
            // btnImportScheduler
            // 
            this.btnImportScheduler.ImageOptions.Image = global::LIS.Properties.Resources.SchedulerPreview_img16;
            this.btnImportScheduler.Location = new System.Drawing.Point(403, 18);
            this.btnImportScheduler.Name = ResourceStrings.GetString2(288233);
            this.btnImportScheduler.Size = new System.Drawing.Size(108, 23);
            this.btnImportScheduler.TabIndex = 26;
            this.btnImportScheduler.Text = ResourceStrings.GetString2(288268);
            this.btnImportScheduler.Click += new System.EventHandler(this.btnImportScheduler_Click);
            // 
            // teImportFailPath
            // 
            this.teImportFailPath.DisabledForeColor = System.Drawing.Color.Empty;
            this.teImportFailPath.EditMask = "";
            this.teImportFailPath.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.teImportFailPath.Location = new System.Drawing.Point(132, 149);
            this.teImportFailPath.Name = ResourceStrings.GetString2(288285);
            this.teImportFailPath.ShowPlaceHolderChars = true;
            this.teImportFailPath.Size = new System.Drawing.Size(246, 20);
            this.teImportFailPath.TabIndex = 25;
            // 
            // lblImportFailPath
            // 
            this.lblImportFailPath.Appearance.FontSizeDelta = 1;
            this.lblImportFailPath.Appearance.Options.UseFont = true;
            this.lblImportFailPath.Location = new System.Drawing.Point(11, 151);
            this.lblImportFailPath.Name = ResourceStrings.GetString2(193332);
            this.lblImportFailPath.Size = new System.Drawing.Size(53, 14);
            this.lblImportFailPath.TabIndex = 24;
            this.lblImportFailPath.Text = ResourceStrings.GetString2(288324);
            // 
            // teImportSuccessPath
            // 
            this.teImportSuccessPath.DisabledForeColor = System.Drawing.Color.Empty;
            this.teImportSuccessPath.EditMask = "";
            this.teImportSuccessPath.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.teImportSuccessPath.Location = new System.Drawing.Point(132, 123);
            this.teImportSuccessPath.Name = ResourceStrings.GetString2(288347);
            this.teImportSuccessPath.ShowPlaceHolderChars = true;
            this.teImportSuccessPath.Size = new System.Drawing.Size(246, 20);
            this.teImportSuccessPath.TabIndex = 23;
            // 
            // lblImportSuccessPath
            // 
            this.lblImportSuccessPath.Appearance.FontSizeDelta = 1;
            this.lblImportSuccessPath.Appearance.Options.UseFont = true;
            this.lblImportSuccessPath.Location = new System.Drawing.Point(11, 125);
            this.lblImportSuccessPath.Name = ResourceStrings.GetString2(193251);
            this.lblImportSuccessPath.Size = new System.Drawing.Size(80, 14);
            this.lblImportSuccessPath.TabIndex = 22;
            this.lblImportSuccessPath.Text = ResourceStrings.GetString2(288392);
            // 
            // cbeMessageProvider
            // 
            this.cbeMessageProvider.Location = new System.Drawing.Point(132, 71);
            this.cbeMessageProvider.Name = ResourceStrings.GetString2(288421);
            this.cbeMessageProvider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeMessageProvider.Size = new System.Drawing.Size(246, 20);
            this.cbeMessageProvider.TabIndex = 20;
            // 
            // cbeSendFormat
            // 
            this.cbeSendFormat.Location = new System.Drawing.Point(132, 45);
            this.cbeSendFormat.Name = ResourceStrings.GetString2(288486);
            this.cbeSendFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeSendFormat.Size = new System.Drawing.Size(246, 20);
            this.cbeSendFormat.TabIndex = 19;
            // 
            // lblMessageProvider
            // 
            this.lblMessageProvider.Appearance.FontSizeDelta = 1;
            this.lblMessageProvider.Appearance.Options.UseFont = true;
            this.lblMessageProvider.Location = new System.Drawing.Point(11, 74);
            this.lblMessageProvider.Name = ResourceStrings.GetString2(188171);
            this.lblMessageProvider.Size = new System.Drawing.Size(88, 14);
            this.lblMessageProvider.TabIndex = 18;
            this.lblMessageProvider.Text = ResourceStrings.GetString2(288535);
            // 
            // lblSendFormat
            // 
            this.lblSendFormat.Appearance.FontSizeDelta = 1;
            this.lblSendFormat.Appearance.Options.UseFont = true;
            this.lblSendFormat.Location = new System.Drawing.Point(11, 47);
            this.lblSendFormat.Name = ResourceStrings.GetString2(188198);
            this.lblSendFormat.Size = new System.Drawing.Size(79, 14);
            this.lblSendFormat.TabIndex = 17;
            this.lblSendFormat.Text = ResourceStrings.GetString2(288566);
            // 
            // teSendingApplication
            // 
            this.teSendingApplication.DisabledForeColor = System.Drawing.Color.Empty;
            this.teSendingApplication.EditMask = "";
            this.teSendingApplication.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.teSendingApplication.Location = new System.Drawing.Point(132, 19);
            this.teSendingApplication.Name = ResourceStrings.GetString2(288593);
            this.teSendingApplication.ShowPlaceHolderChars = true;
            this.teSendingApplication.Size = new System.Drawing.Size(246, 20);
            this.teSendingApplication.TabIndex = 16;
            // 
            // lblSendingApplication
            // 
            this.lblSendingApplication.Appearance.FontSizeDelta = 1;
            this.lblSendingApplication.Appearance.Options.UseFont = true;
            this.lblSendingApplication.Location = new System.Drawing.Point(11, 22);
            this.lblSendingApplication.Name = ResourceStrings.GetString2(193091);
            this.lblSendingApplication.Size = new System.Drawing.Size(70, 14);
            this.lblSendingApplication.TabIndex = 15;
            this.lblSendingApplication.Text = ResourceStrings.GetString2(288620);
            // 
            // tpExport
            // 
            this.tpExport.Controls.Add(this.teExportConfigurationPath);
            this.tpExport.Controls.Add(this.lblExportConfigurationPath);
            this.tpExport.Controls.Add(this.btnExportScheduler);
            this.tpExport.Controls.Add(this.teExportFailPath);
            this.tpExport.Controls.Add(this.lblExportFailPath);
            this.tpExport.Controls.Add(this.teExportSuccessPath);
            this.tpExport.Controls.Add(this.lblExportSuccessPath);
            this.tpExport.Controls.Add(this.cbeMessageTarget);
            this.tpExport.Controls.Add(this.cbeReceiveFormat);
            this.tpExport.Controls.Add(this.lblMessageTarget);
            this.tpExport.Controls.Add(this.lblReceiveFormat);
            this.tpExport.Controls.Add(this.teReceivingApplication);
            this.tpExport.Controls.Add(this.lblReceivingApplication);
            this.tpExport.Name = ResourceStrings.GetString2(288643);
            this.tpExport.Size = new System.Drawing.Size(533, 183);
            this.tpExport.Text = ResourceStrings.GetString2(288678);
            // 
            // teExportConfigurationPath
            // 
            this.teExportConfigurationPath.DisabledForeColor = System.Drawing.Color.Empty;
            this.teExportConfigurationPath.EditMask = "";
            this.teExportConfigurationPath.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.teExportConfigurationPath.Location = new System.Drawing.Point(132, 97);
            this.teExportConfigurationPath.Name = ResourceStrings.GetString2(288705);
            this.teExportConfigurationPath.ShowPlaceHolderChars = true;
            this.teExportConfigurationPath.Size = new System.Drawing.Size(246, 20);
            this.teExportConfigurationPath.TabIndex = 3;
            // 
            // lblExportConfigurationPath
            // 
            this.lblExportConfigurationPath.Appearance.FontSizeDelta = 1;
            this.lblExportConfigurationPath.Appearance.Options.UseFont = true;
            this.lblExportConfigurationPath.Location = new System.Drawing.Point(11, 100);
            this.lblExportConfigurationPath.Name = ResourceStrings.GetString2(197876);
            this.lblExportConfigurationPath.Size = new System.Drawing.Size(62, 14);
            this.lblExportConfigurationPath.TabIndex = 29;
            this.lblExportConfigurationPath.Text = ResourceStrings.GetString2(288210);
            // 
            // btnExportScheduler
            // 
            this.btnExportScheduler.ImageOptions.Image = global::LIS.Properties.Resources.SchedulerPreview_img16;
            this.btnExportScheduler.Location = new System.Drawing.Point(403, 18);
            this.btnExportScheduler.Name = ResourceStrings.GetString2(288744);
            this.btnExportScheduler.Size = new System.Drawing.Size(108, 23);
            this.btnExportScheduler.TabIndex = 6;
            this.btnExportScheduler.Text = ResourceStrings.GetString2(288268);
            this.btnExportScheduler.Click += new System.EventHandler(this.btnExportScheduler_Click);
            // 
            // teExportFailPath
            // 
            this.teExportFailPath.DisabledForeColor = System.Drawing.Color.Empty;
            this.teExportFailPath.EditMask = "";
            this.teExportFailPath.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.teExportFailPath.Location = new System.Drawing.Point(132, 149);
            this.teExportFailPath.Name = ResourceStrings.GetString2(288779);
            this.teExportFailPath.ShowPlaceHolderChars = true;
            this.teExportFailPath.Size = new System.Drawing.Size(246, 20);
            this.teExportFailPath.TabIndex = 5;
            // 
            // lblExportFailPath
            // 
            this.lblExportFailPath.Appearance.FontSizeDelta = 1;
            this.lblExportFailPath.Appearance.Options.UseFont = true;
            this.lblExportFailPath.Location = new System.Drawing.Point(11, 151);
            this.lblExportFailPath.Name = ResourceStrings.GetString2(187994);
            this.lblExportFailPath.Size = new System.Drawing.Size(53, 14);
            this.lblExportFailPath.TabIndex = 13;
            this.lblExportFailPath.Text = ResourceStrings.GetString2(288324);
            // 
            // teExportSuccessPath
            // 
            this.teExportSuccessPath.DisabledForeColor = System.Drawing.Color.Empty;
            this.teExportSuccessPath.EditMask = "";
            this.teExportSuccessPath.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.teExportSuccessPath.Location = new System.Drawing.Point(132, 123);
            this.teExportSuccessPath.Name = ResourceStrings.GetString2(288818);
            this.teExportSuccessPath.ShowPlaceHolderChars = true;
            this.teExportSuccessPath.Size = new System.Drawing.Size(246, 20);
            this.teExportSuccessPath.TabIndex = 4;
            // 
            // lblExportSuccessPath
            // 
            this.lblExportSuccessPath.Appearance.FontSizeDelta = 1;
            this.lblExportSuccessPath.Appearance.Options.UseFont = true;
            this.lblExportSuccessPath.Location = new System.Drawing.Point(11, 125);
            this.lblExportSuccessPath.Name = ResourceStrings.GetString2(187967);
            this.lblExportSuccessPath.Size = new System.Drawing.Size(80, 14);
            this.lblExportSuccessPath.TabIndex = 11;
            this.lblExportSuccessPath.Text = ResourceStrings.GetString2(288392);
            // 
            // cbeMessageTarget
            // 
            this.cbeMessageTarget.Location = new System.Drawing.Point(132, 71);
            this.cbeMessageTarget.Name = ResourceStrings.GetString2(288863);
            this.cbeMessageTarget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeMessageTarget.Size = new System.Drawing.Size(246, 20);
            this.cbeMessageTarget.TabIndex = 2;
            // 
            // cbeReceiveFormat
            // 
            this.cbeReceiveFormat.Location = new System.Drawing.Point(132, 45);
            this.cbeReceiveFormat.Name = ResourceStrings.GetString2(288928);
            this.cbeReceiveFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeReceiveFormat.Size = new System.Drawing.Size(246, 20);
            this.cbeReceiveFormat.TabIndex = 1;
            // 
            // lblMessageTarget
            // 
            this.lblMessageTarget.Appearance.FontSizeDelta = 1;
            this.lblMessageTarget.Appearance.Options.UseFont = true;
            this.lblMessageTarget.Location = new System.Drawing.Point(11, 74);
            this.lblMessageTarget.Name = ResourceStrings.GetString2(161377);
            this.lblMessageTarget.Size = new System.Drawing.Size(88, 14);
            this.lblMessageTarget.TabIndex = 6;
            this.lblMessageTarget.Text = ResourceStrings.GetString2(288535);
            // 
            // lblReceiveFormat
            // 
            this.lblReceiveFormat.Appearance.FontSizeDelta = 1;
            this.lblReceiveFormat.Appearance.Options.UseFont = true;
            this.lblReceiveFormat.Location = new System.Drawing.Point(11, 47);
            this.lblReceiveFormat.Name = ResourceStrings.GetString2(159249);
            this.lblReceiveFormat.Size = new System.Drawing.Size(78, 14);
            this.lblReceiveFormat.TabIndex = 5;
            this.lblReceiveFormat.Text = ResourceStrings.GetString2(288977);
            // 
            // teReceivingApplication
            // 
            this.teReceivingApplication.DisabledForeColor = System.Drawing.Color.Empty;
            this.teReceivingApplication.EditMask = "";
            this.teReceivingApplication.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.teReceivingApplication.Location = new System.Drawing.Point(132, 19);
            this.teReceivingApplication.Name = ResourceStrings.GetString2(289004);
            this.teReceivingApplication.ShowPlaceHolderChars = true;
            this.teReceivingApplication.Size = new System.Drawing.Size(246, 20);
            this.teReceivingApplication.TabIndex = 0;
            // 
            // lblReceivingApplication
            // 
            this.lblReceivingApplication.Appearance.FontSizeDelta = 1;
            this.lblReceivingApplication.Appearance.Options.UseFont = true;
            this.lblReceivingApplication.Location = new System.Drawing.Point(11, 21);
            this.lblReceivingApplication.Name = ResourceStrings.GetString2(160634);
            this.lblReceivingApplication.Size = new System.Drawing.Size(77, 14);
            this.lblReceivingApplication.TabIndex = 3;
            this.lblReceivingApplication.Text = ResourceStrings.GetString2(289035);
            // 
            // btnSave
            // 
            this.btnSave.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.btnSave.Location = new System.Drawing.Point(271, 358);
            this.btnSave.Name = ResourceStrings.GetString2(106261);
            this.btnSave.Size = new System.Drawing.Size(108, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = ResourceStrings.GetString2(69289);
            this.btnSave.Click += new System.EventHandler(this.ReferenceLabConfigurationDlgOkButton_ClickAsync);
            // 
            // btnCancel
            // 
            this.btnCancel.ImageOptions.Image = global::LIS.Properties.Resources.Cancel2;
            this.btnCancel.Location = new System.Drawing.Point(404, 358);
            this.btnCancel.Name = ResourceStrings.GetString2(106276);
            this.btnCancel.Size = new System.Drawing.Size(108, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = ResourceStrings.GetString2(106295);
            this.btnCancel.Click += new System.EventHandler(this.ReferenceLabConfigurationDlgCancelButton_Click);
            // 
            // ReferenceLabSettingsForm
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
            this.ClientSize = new System.Drawing.Size(535, 383);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tcSettings);
            this.Controls.Add(this.chkEnableImport);
            this.Controls.Add(this.chkEnableExport);
            this.Controls.Add(this.teAccountId);
            this.Controls.Add(this.lblAccountId);
            this.MaximumSize = new System.Drawing.Size(569, 445);
            this.MinimumSize = new System.Drawing.Size(569, 445);
            this.Name = ResourceStrings.GetString2(289062);
            this.Text = ResourceStrings.GetString2(287640);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.lblAccountId, 0);
            this.Controls.SetChildIndex(this.teAccountId, 0);
            this.Controls.SetChildIndex(this.chkEnableExport, 0);
            this.Controls.SetChildIndex(this.chkEnableImport, 0);
            this.Controls.SetChildIndex(this.tcSettings, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableExport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableImport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcSettings)).EndInit();
            this.tcSettings.ResumeLayout(false);
            this.tpImport.ResumeLayout(false);
            this.tpImport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeMessageProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSendFormat.Properties)).EndInit();
            this.tpExport.ResumeLayout(false);
            this.tpExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeMessageTarget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeReceiveFormat.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblAccountId;
        private MaskedTextEditor teAccountId;
        private DevExpress.XtraEditors.CheckEdit chkEnableExport;
        private DevExpress.XtraEditors.CheckEdit chkEnableImport;
        private DevExpress.XtraTab.XtraTabControl tcSettings;
        private DevExpress.XtraTab.XtraTabPage tpImport;
        private DevExpress.XtraTab.XtraTabPage tpExport;
        private MaskedTextEditor teReceivingApplication;
        private DevExpress.XtraEditors.LabelControl lblReceivingApplication;
        private DevExpress.XtraEditors.LabelControl lblMessageTarget;
        private DevExpress.XtraEditors.LabelControl lblReceiveFormat;
        private DevExpress.XtraEditors.ComboBoxEdit cbeMessageTarget;
        private DevExpress.XtraEditors.ComboBoxEdit cbeReceiveFormat;
        private MaskedTextEditor teExportSuccessPath;
        private DevExpress.XtraEditors.LabelControl lblExportSuccessPath;
        private MaskedTextEditor teExportFailPath;
        private DevExpress.XtraEditors.LabelControl lblExportFailPath;
        private MaskedTextEditor teImportFailPath;
        private DevExpress.XtraEditors.LabelControl lblImportFailPath;
        private MaskedTextEditor teImportSuccessPath;
        private DevExpress.XtraEditors.LabelControl lblImportSuccessPath;
        private DevExpress.XtraEditors.ComboBoxEdit cbeMessageProvider;
        private DevExpress.XtraEditors.ComboBoxEdit cbeSendFormat;
        private DevExpress.XtraEditors.LabelControl lblMessageProvider;
        private DevExpress.XtraEditors.LabelControl lblSendFormat;
        private MaskedTextEditor teSendingApplication;
        private DevExpress.XtraEditors.LabelControl lblSendingApplication;
        private DevExpress.XtraEditors.SimpleButton btnExportScheduler;
        private DevExpress.XtraEditors.SimpleButton btnImportScheduler;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private MaskedTextEditor teImportConfigurationPath;
        private DevExpress.XtraEditors.LabelControl lblImportConfigurationPath;
        private MaskedTextEditor teExportConfigurationPath;
        private DevExpress.XtraEditors.LabelControl lblExportConfigurationPath;
    }
}
