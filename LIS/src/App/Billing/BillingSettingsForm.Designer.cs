namespace App.Billing
{
    partial class BillingSettingsForm
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingSettingsForm));
            this.pnlMaximumDXsAllowed = new DevExpress.XtraEditors.PanelControl();
            this.grpMaximumDXsAllowed = new DevExpress.XtraEditors.GroupControl();
            this.txtMaximumDXsAllowed = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lblMaximumDXsAllowed = new DevExpress.XtraEditors.LabelControl();
            this.pnlHL7BillingExportMode = new DevExpress.XtraEditors.PanelControl();
            this.grpHL7BillingExportMode = new DevExpress.XtraEditors.GroupControl();
            this.rgHL7BillingExportMode = new DevExpress.XtraEditors.RadioGroup();
            this.pnlOnlinePayments = new DevExpress.XtraEditors.PanelControl();
            this.grpOnlinePayments = new DevExpress.XtraEditors.GroupControl();
            this.txtURL = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.chkIncludeURL = new DevExpress.XtraEditors.CheckEdit();
            this.lblURL = new DevExpress.XtraEditors.LabelControl();
            this.pnlDelinquentDays = new DevExpress.XtraEditors.PanelControl();
            this.grpDelinquentDays = new DevExpress.XtraEditors.GroupControl();
            this.txtClientDelinquentDays = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.txtPatientDelinquentDays = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lblPatientDays = new DevExpress.XtraEditors.LabelControl();
            this.lblClientDays = new DevExpress.XtraEditors.LabelControl();
            this.lblPatientDelinquentDays = new DevExpress.XtraEditors.LabelControl();
            this.lblClientDelinquentDays = new DevExpress.XtraEditors.LabelControl();
            this.pnlOnHoldTransactions = new DevExpress.XtraEditors.PanelControl();
            this.grpOnHoldTransactions = new DevExpress.XtraEditors.GroupControl();
            this.chkRemoveOnHoldTransactions = new DevExpress.XtraEditors.CheckEdit();
            this.pnlMoreThan1CPT = new DevExpress.XtraEditors.PanelControl();
            this.grpMoreThan1CPT = new DevExpress.XtraEditors.GroupControl();
            this.rgMoreThan1CPT = new DevExpress.XtraEditors.RadioGroup();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMaximumDXsAllowed)).BeginInit();
            this.pnlMaximumDXsAllowed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMaximumDXsAllowed)).BeginInit();
            this.grpMaximumDXsAllowed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaximumDXsAllowed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHL7BillingExportMode)).BeginInit();
            this.pnlHL7BillingExportMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpHL7BillingExportMode)).BeginInit();
            this.grpHL7BillingExportMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgHL7BillingExportMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOnlinePayments)).BeginInit();
            this.pnlOnlinePayments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpOnlinePayments)).BeginInit();
            this.grpOnlinePayments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDelinquentDays)).BeginInit();
            this.pnlDelinquentDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDelinquentDays)).BeginInit();
            this.grpDelinquentDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientDelinquentDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatientDelinquentDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOnHoldTransactions)).BeginInit();
            this.pnlOnHoldTransactions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpOnHoldTransactions)).BeginInit();
            this.grpOnHoldTransactions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoveOnHoldTransactions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMoreThan1CPT)).BeginInit();
            this.pnlMoreThan1CPT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMoreThan1CPT)).BeginInit();
            this.grpMoreThan1CPT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgMoreThan1CPT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(402, 4);
            // 
            // pnlMaximumDXsAllowed
            // 
            this.pnlMaximumDXsAllowed.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMaximumDXsAllowed.Controls.Add(this.grpMaximumDXsAllowed);
            this.pnlMaximumDXsAllowed.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMaximumDXsAllowed.Location = new System.Drawing.Point(0, 4);
            this.pnlMaximumDXsAllowed.Name = ResourceStrings.GetString2(188628);
            this.pnlMaximumDXsAllowed.Size = new System.Drawing.Size(402, 50);
            this.pnlMaximumDXsAllowed.TabIndex = 0;
            // 
            // grpMaximumDXsAllowed
            // 
            this.grpMaximumDXsAllowed.Controls.Add(this.txtMaximumDXsAllowed);
            this.grpMaximumDXsAllowed.Controls.Add(this.lblMaximumDXsAllowed);
            this.grpMaximumDXsAllowed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMaximumDXsAllowed.Location = new System.Drawing.Point(0, 0);
            this.grpMaximumDXsAllowed.Name = ResourceStrings.GetString2(188645);
            this.grpMaximumDXsAllowed.Size = new System.Drawing.Size(402, 50);
            this.grpMaximumDXsAllowed.TabIndex = 0;
            this.grpMaximumDXsAllowed.Text = ResourceStrings.GetString2(188662);
            // 
            // txtMaximumDXsAllowed
            // 
            this.txtMaximumDXsAllowed.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtMaximumDXsAllowed.Location = new System.Drawing.Point(258, 22);
            this.txtMaximumDXsAllowed.Name = ResourceStrings.GetString2(188697);
            this.txtMaximumDXsAllowed.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMaximumDXsAllowed.SaveLiteral = true;
            this.txtMaximumDXsAllowed.Size = new System.Drawing.Size(109, 20);
            this.txtMaximumDXsAllowed.TabIndex = 0;
            // 
            // lblMaximumDXsAllowed
            // 
            this.lblMaximumDXsAllowed.Location = new System.Drawing.Point(12, 25);
            this.lblMaximumDXsAllowed.Name = ResourceStrings.GetString2(160096);
            this.lblMaximumDXsAllowed.Size = new System.Drawing.Size(238, 13);
            this.lblMaximumDXsAllowed.TabIndex = 0;
            this.lblMaximumDXsAllowed.Text = ResourceStrings.GetString2(188722);
            // 
            // pnlHL7BillingExportMode
            // 
            this.pnlHL7BillingExportMode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlHL7BillingExportMode.Controls.Add(this.grpHL7BillingExportMode);
            this.pnlHL7BillingExportMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHL7BillingExportMode.Location = new System.Drawing.Point(0, 54);
            this.pnlHL7BillingExportMode.Name = ResourceStrings.GetString2(188817);
            this.pnlHL7BillingExportMode.Size = new System.Drawing.Size(402, 88);
            this.pnlHL7BillingExportMode.TabIndex = 1;
            // 
            // grpHL7BillingExportMode
            // 
            this.grpHL7BillingExportMode.Controls.Add(this.rgHL7BillingExportMode);
            this.grpHL7BillingExportMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpHL7BillingExportMode.Location = new System.Drawing.Point(0, 0);
            this.grpHL7BillingExportMode.Name = ResourceStrings.GetString2(188846);
            this.grpHL7BillingExportMode.Size = new System.Drawing.Size(402, 88);
            this.grpHL7BillingExportMode.TabIndex = 0;
            this.grpHL7BillingExportMode.Text = ResourceStrings.GetString2(188863);
            // 
            // rgHL7BillingExportMode
            // 
            this.rgHL7BillingExportMode.Location = new System.Drawing.Point(5, 25);
            this.rgHL7BillingExportMode.Name = ResourceStrings.GetString2(188898);
            this.rgHL7BillingExportMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgHL7BillingExportMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(188915)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(188950))});
            this.rgHL7BillingExportMode.Size = new System.Drawing.Size(215, 58);
            this.rgHL7BillingExportMode.TabIndex = 0;
            // 
            // pnlOnlinePayments
            // 
            this.pnlOnlinePayments.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlOnlinePayments.Controls.Add(this.grpOnlinePayments);
            this.pnlOnlinePayments.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOnlinePayments.Location = new System.Drawing.Point(0, 142);
            this.pnlOnlinePayments.Name = ResourceStrings.GetString2(188983);
            this.pnlOnlinePayments.Size = new System.Drawing.Size(402, 82);
            this.pnlOnlinePayments.TabIndex = 2;
            // 
            // grpOnlinePayments
            // 
            this.grpOnlinePayments.Controls.Add(this.txtURL);
            this.grpOnlinePayments.Controls.Add(this.chkIncludeURL);
            this.grpOnlinePayments.Controls.Add(this.lblURL);
            this.grpOnlinePayments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpOnlinePayments.Location = new System.Drawing.Point(0, 0);
            this.grpOnlinePayments.Name = ResourceStrings.GetString2(189020);
            this.grpOnlinePayments.Size = new System.Drawing.Size(402, 82);
            this.grpOnlinePayments.TabIndex = 0;
            this.grpOnlinePayments.Text = ResourceStrings.GetString2(189045);
            // 
            // txtURL
            // 
            this.txtURL.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtURL.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtURL.Location = new System.Drawing.Point(129, 50);
            this.txtURL.Name = ResourceStrings.GetString2(189088);
            this.txtURL.SaveLiteral = true;
            this.txtURL.Size = new System.Drawing.Size(238, 20);
            this.txtURL.TabIndex = 1;
            // 
            // chkIncludeURL
            // 
            this.chkIncludeURL.Location = new System.Drawing.Point(11, 25);
            this.chkIncludeURL.Name = ResourceStrings.GetString2(189135);
            this.chkIncludeURL.Properties.Caption = ResourceStrings.GetString2(189182);
            this.chkIncludeURL.Size = new System.Drawing.Size(252, 19);
            this.chkIncludeURL.TabIndex = 0;
            this.chkIncludeURL.CheckedChanged += new System.EventHandler(this.chkIncludeURL_CheckedChanged);
            // 
            // lblURL
            // 
            this.lblURL.Location = new System.Drawing.Point(12, 53);
            this.lblURL.Name = ResourceStrings.GetString2(160634);
            this.lblURL.Size = new System.Drawing.Size(101, 13);
            this.lblURL.TabIndex = 1;
            this.lblURL.Text = ResourceStrings.GetString2(189271);
            // 
            // pnlDelinquentDays
            // 
            this.pnlDelinquentDays.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlDelinquentDays.Controls.Add(this.grpDelinquentDays);
            this.pnlDelinquentDays.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDelinquentDays.Location = new System.Drawing.Point(0, 224);
            this.pnlDelinquentDays.Name = ResourceStrings.GetString2(189310);
            this.pnlDelinquentDays.Size = new System.Drawing.Size(402, 78);
            this.pnlDelinquentDays.TabIndex = 3;
            // 
            // grpDelinquentDays
            // 
            this.grpDelinquentDays.Controls.Add(this.txtClientDelinquentDays);
            this.grpDelinquentDays.Controls.Add(this.txtPatientDelinquentDays);
            this.grpDelinquentDays.Controls.Add(this.lblPatientDays);
            this.grpDelinquentDays.Controls.Add(this.lblClientDays);
            this.grpDelinquentDays.Controls.Add(this.lblPatientDelinquentDays);
            this.grpDelinquentDays.Controls.Add(this.lblClientDelinquentDays);
            this.grpDelinquentDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDelinquentDays.Location = new System.Drawing.Point(0, 0);
            this.grpDelinquentDays.Name = ResourceStrings.GetString2(189333);
            this.grpDelinquentDays.Size = new System.Drawing.Size(402, 78);
            this.grpDelinquentDays.TabIndex = 0;
            this.grpDelinquentDays.Text = ResourceStrings.GetString2(189356);
            // 
            // txtClientDelinquentDays
            // 
            this.txtClientDelinquentDays.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtClientDelinquentDays.Location = new System.Drawing.Point(167, 22);
            this.txtClientDelinquentDays.Name = ResourceStrings.GetString2(189379);
            this.txtClientDelinquentDays.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClientDelinquentDays.SaveLiteral = true;
            this.txtClientDelinquentDays.Size = new System.Drawing.Size(69, 20);
            this.txtClientDelinquentDays.TabIndex = 0;
            // 
            // txtPatientDelinquentDays
            // 
            this.txtPatientDelinquentDays.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtPatientDelinquentDays.Location = new System.Drawing.Point(167, 48);
            this.txtPatientDelinquentDays.Name = ResourceStrings.GetString2(189418);
            this.txtPatientDelinquentDays.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPatientDelinquentDays.SaveLiteral = true;
            this.txtPatientDelinquentDays.Size = new System.Drawing.Size(69, 20);
            this.txtPatientDelinquentDays.TabIndex = 1;
            // 
            // lblPatientDays
            // 
            this.lblPatientDays.Location = new System.Drawing.Point(242, 51);
            this.lblPatientDays.Name = ResourceStrings.GetString2(189459);
            this.lblPatientDays.Size = new System.Drawing.Size(22, 13);
            this.lblPatientDays.TabIndex = 4;
            this.lblPatientDays.Text = ResourceStrings.GetString2(187594);
            // 
            // lblClientDays
            // 
            this.lblClientDays.Location = new System.Drawing.Point(242, 25);
            this.lblClientDays.Name = ResourceStrings.GetString2(189488);
            this.lblClientDays.Size = new System.Drawing.Size(22, 13);
            this.lblClientDays.TabIndex = 2;
            this.lblClientDays.Text = ResourceStrings.GetString2(187594);
            // 
            // lblPatientDelinquentDays
            // 
            this.lblPatientDelinquentDays.Location = new System.Drawing.Point(12, 51);
            this.lblPatientDelinquentDays.Name = ResourceStrings.GetString2(161377);
            this.lblPatientDelinquentDays.Size = new System.Drawing.Size(145, 13);
            this.lblPatientDelinquentDays.TabIndex = 3;
            this.lblPatientDelinquentDays.Text = ResourceStrings.GetString2(189515);
            // 
            // lblClientDelinquentDays
            // 
            this.lblClientDelinquentDays.Location = new System.Drawing.Point(12, 25);
            this.lblClientDelinquentDays.Name = ResourceStrings.GetString2(159249);
            this.lblClientDelinquentDays.Size = new System.Drawing.Size(138, 13);
            this.lblClientDelinquentDays.TabIndex = 2;
            this.lblClientDelinquentDays.Text = ResourceStrings.GetString2(189574);
            // 
            // pnlOnHoldTransactions
            // 
            this.pnlOnHoldTransactions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlOnHoldTransactions.Controls.Add(this.grpOnHoldTransactions);
            this.pnlOnHoldTransactions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOnHoldTransactions.Location = new System.Drawing.Point(0, 302);
            this.pnlOnHoldTransactions.Name = ResourceStrings.GetString2(189631);
            this.pnlOnHoldTransactions.Size = new System.Drawing.Size(402, 55);
            this.pnlOnHoldTransactions.TabIndex = 4;
            // 
            // grpOnHoldTransactions
            // 
            this.grpOnHoldTransactions.Controls.Add(this.chkRemoveOnHoldTransactions);
            this.grpOnHoldTransactions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpOnHoldTransactions.Location = new System.Drawing.Point(0, 0);
            this.grpOnHoldTransactions.Name = ResourceStrings.GetString2(189666);
            this.grpOnHoldTransactions.Size = new System.Drawing.Size(402, 55);
            this.grpOnHoldTransactions.TabIndex = 0;
            this.grpOnHoldTransactions.Text = ResourceStrings.GetString2(147732);
            // 
            // chkRemoveOnHoldTransactions
            // 
            this.chkRemoveOnHoldTransactions.Location = new System.Drawing.Point(12, 25);
            this.chkRemoveOnHoldTransactions.Name = ResourceStrings.GetString2(189699);
            this.chkRemoveOnHoldTransactions.Properties.Caption = ResourceStrings.GetString2(189740);
            this.chkRemoveOnHoldTransactions.Size = new System.Drawing.Size(200, 19);
            this.chkRemoveOnHoldTransactions.TabIndex = 0;
            // 
            // pnlMoreThan1CPT
            // 
            this.pnlMoreThan1CPT.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMoreThan1CPT.Controls.Add(this.grpMoreThan1CPT);
            this.pnlMoreThan1CPT.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMoreThan1CPT.Location = new System.Drawing.Point(0, 357);
            this.pnlMoreThan1CPT.Name = ResourceStrings.GetString2(189809);
            this.pnlMoreThan1CPT.Size = new System.Drawing.Size(402, 121);
            this.pnlMoreThan1CPT.TabIndex = 5;
            // 
            // grpMoreThan1CPT
            // 
            this.grpMoreThan1CPT.Controls.Add(this.rgMoreThan1CPT);
            this.grpMoreThan1CPT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMoreThan1CPT.Location = new System.Drawing.Point(0, 0);
            this.grpMoreThan1CPT.Name = ResourceStrings.GetString2(189838);
            this.grpMoreThan1CPT.Size = new System.Drawing.Size(402, 121);
            this.grpMoreThan1CPT.TabIndex = 0;
            this.grpMoreThan1CPT.Text = ResourceStrings.GetString2(189855);
            // 
            // rgMoreThan1CPT
            // 
            this.rgMoreThan1CPT.Location = new System.Drawing.Point(5, 21);
            this.rgMoreThan1CPT.Name = ResourceStrings.GetString2(189940);
            this.rgMoreThan1CPT.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgMoreThan1CPT.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(189957)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(190006)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(190049)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(190146))});
            this.rgMoreThan1CPT.Size = new System.Drawing.Size(259, 94);
            this.rgMoreThan1CPT.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(0, 478);
            this.pnlButtons.Name = ResourceStrings.GetString2(148385);
            this.pnlButtons.Size = new System.Drawing.Size(402, 37);
            this.pnlButtons.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
            this.btnCancel.Location = new System.Drawing.Point(319, 6);
            this.btnCancel.Name = ResourceStrings.GetString2(106276);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = ResourceStrings.GetString2(106295);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.btnSave.Location = new System.Drawing.Point(237, 6);
            this.btnSave.Name = ResourceStrings.GetString2(106261);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = ResourceStrings.GetString2(69289);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // BillingSettingsForm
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
            this.ClientSize = new System.Drawing.Size(402, 515);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlMoreThan1CPT);
            this.Controls.Add(this.pnlOnHoldTransactions);
            this.Controls.Add(this.pnlDelinquentDays);
            this.Controls.Add(this.pnlOnlinePayments);
            this.Controls.Add(this.pnlHL7BillingExportMode);
            this.Controls.Add(this.pnlMaximumDXsAllowed);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(190239))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(190312);
            this.Text = ResourceStrings.GetString2(130558);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.pnlMaximumDXsAllowed, 0);
            this.Controls.SetChildIndex(this.pnlHL7BillingExportMode, 0);
            this.Controls.SetChildIndex(this.pnlOnlinePayments, 0);
            this.Controls.SetChildIndex(this.pnlDelinquentDays, 0);
            this.Controls.SetChildIndex(this.pnlOnHoldTransactions, 0);
            this.Controls.SetChildIndex(this.pnlMoreThan1CPT, 0);
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMaximumDXsAllowed)).EndInit();
            this.pnlMaximumDXsAllowed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpMaximumDXsAllowed)).EndInit();
            this.grpMaximumDXsAllowed.ResumeLayout(false);
            this.grpMaximumDXsAllowed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaximumDXsAllowed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHL7BillingExportMode)).EndInit();
            this.pnlHL7BillingExportMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpHL7BillingExportMode)).EndInit();
            this.grpHL7BillingExportMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgHL7BillingExportMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOnlinePayments)).EndInit();
            this.pnlOnlinePayments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpOnlinePayments)).EndInit();
            this.grpOnlinePayments.ResumeLayout(false);
            this.grpOnlinePayments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDelinquentDays)).EndInit();
            this.pnlDelinquentDays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDelinquentDays)).EndInit();
            this.grpDelinquentDays.ResumeLayout(false);
            this.grpDelinquentDays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientDelinquentDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatientDelinquentDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOnHoldTransactions)).EndInit();
            this.pnlOnHoldTransactions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpOnHoldTransactions)).EndInit();
            this.grpOnHoldTransactions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoveOnHoldTransactions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMoreThan1CPT)).EndInit();
            this.pnlMoreThan1CPT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpMoreThan1CPT)).EndInit();
            this.grpMoreThan1CPT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgMoreThan1CPT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl pnlMaximumDXsAllowed;
        private DevExpress.XtraEditors.PanelControl pnlHL7BillingExportMode;
        private DevExpress.XtraEditors.PanelControl pnlOnlinePayments;
        private DevExpress.XtraEditors.PanelControl pnlDelinquentDays;
        private DevExpress.XtraEditors.PanelControl pnlOnHoldTransactions;
        private DevExpress.XtraEditors.PanelControl pnlMoreThan1CPT;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.GroupControl grpMaximumDXsAllowed;
        private DevExpress.XtraEditors.GroupControl grpHL7BillingExportMode;
        private DevExpress.XtraEditors.GroupControl grpOnlinePayments;
        private DevExpress.XtraEditors.GroupControl grpDelinquentDays;
        private DevExpress.XtraEditors.GroupControl grpOnHoldTransactions;
        private DevExpress.XtraEditors.GroupControl grpMoreThan1CPT;
        private DevExpress.XtraEditors.LabelControl lblMaximumDXsAllowed;
        private DevExpress.XtraEditors.LabelControl lblURL;
        private DevExpress.XtraEditors.LabelControl lblPatientDays;
        private DevExpress.XtraEditors.LabelControl lblClientDays;
        private DevExpress.XtraEditors.LabelControl lblPatientDelinquentDays;
        private DevExpress.XtraEditors.LabelControl lblClientDelinquentDays;
        private DevExpress.XtraEditors.CheckEdit chkIncludeURL;
        private DevExpress.XtraEditors.CheckEdit chkRemoveOnHoldTransactions;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtURL;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.RadioGroup rgHL7BillingExportMode;
        private DevExpress.XtraEditors.RadioGroup rgMoreThan1CPT;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtMaximumDXsAllowed;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtClientDelinquentDays;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtPatientDelinquentDays;
    }
}
