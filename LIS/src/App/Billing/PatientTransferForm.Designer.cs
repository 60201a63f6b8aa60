namespace App.Billing
{
    partial class PatientTransferForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientTransferForm));
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.buttonMerge = new DevExpress.XtraEditors.SimpleButton();
            this.buttonClear = new DevExpress.XtraEditors.SimpleButton();
            this.buttonExchange = new DevExpress.XtraEditors.SimpleButton();
            this.patientSourcePanel = new DevExpress.XtraEditors.PanelControl();
            this.labelPatientSrcCountPriceRule = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientSrcCountCallRule = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientSrcCountInvoicePerDiems = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientSrcCountInvoices = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientSrcCountRequsitions = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientSrcCountStandingOrders = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientSrcCountTransactions = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientSrcCountOrders = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientSrcClient = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientSrcBirthDate = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientSrcName = new DevExpress.XtraEditors.LabelControl();
            this.buttonChooseSrc = new DevExpress.XtraEditors.SimpleButton();
            this.patientDestinationPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelPatientTargetcountPriceRule = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientTargetcountCallRule = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientTargetcountInvoicePerDiems = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientTargetcountInvoices = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientTargetcountRequsitions = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientTargetcountStandingOrders = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientTargetcountTransactions = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientTargetCountOrders = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientTargetClient = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientTargetBirthDate = new DevExpress.XtraEditors.LabelControl();
            this.labelPatientTargetName = new DevExpress.XtraEditors.LabelControl();
            this.buttonChooseTarget = new DevExpress.XtraEditors.SimpleButton();
            this.buttonAudit = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.patientSourcePanel)).BeginInit();
            this.patientSourcePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.patientDestinationPanel)).BeginInit();
            this.patientDestinationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(647, 4);
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.topPanel);
            this.mainPanel.Controls.Add(this.patientSourcePanel);
            this.mainPanel.Controls.Add(this.patientDestinationPanel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 4);
            this.mainPanel.Name = ResourceStrings.GetString2(164953);
            this.mainPanel.Size = new System.Drawing.Size(647, 303);
            this.mainPanel.TabIndex = 1;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.buttonAudit);
            this.topPanel.Controls.Add(this.buttonMerge);
            this.topPanel.Controls.Add(this.buttonClear);
            this.topPanel.Controls.Add(this.buttonExchange);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(244, 0);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new System.Drawing.Size(159, 303);
            this.topPanel.TabIndex = 5;
            // 
            // buttonMerge
            // 
            this.buttonMerge.Enabled = false;
            this.buttonMerge.ImageOptions.Image = global::LIS.Properties.Resources.ArrowLeft;
            this.buttonMerge.Location = new System.Drawing.Point(32, 212);
            this.buttonMerge.Name = ResourceStrings.GetString2(164986);
            this.buttonMerge.Size = new System.Drawing.Size(96, 23);
            this.buttonMerge.TabIndex = 3;
            this.buttonMerge.Text = ResourceStrings.GetString2(165009);
            this.buttonMerge.Click += new System.EventHandler(this.buttonMerge_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Enabled = false;
            this.buttonClear.Location = new System.Drawing.Point(32, 241);
            this.buttonClear.Name = ResourceStrings.GetString2(165026);
            this.buttonClear.Size = new System.Drawing.Size(96, 23);
            this.buttonClear.TabIndex = 4;
            this.buttonClear.Text = ResourceStrings.GetString2(165043);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonExchange
            // 
            this.buttonExchange.Enabled = false;
            this.buttonExchange.ImageOptions.Image = global::LIS.Properties.Resources.Swap;
            this.buttonExchange.Location = new System.Drawing.Point(32, 183);
            this.buttonExchange.Name = ResourceStrings.GetString2(165054);
            this.buttonExchange.Size = new System.Drawing.Size(96, 23);
            this.buttonExchange.TabIndex = 2;
            this.buttonExchange.Text = ResourceStrings.GetString2(165075);
            this.buttonExchange.Click += new System.EventHandler(this.buttonExchange_Click);
            // 
            // patientSourcePanel
            // 
            this.patientSourcePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.patientSourcePanel.Controls.Add(this.labelPatientSrcCountPriceRule);
            this.patientSourcePanel.Controls.Add(this.labelPatientSrcCountCallRule);
            this.patientSourcePanel.Controls.Add(this.labelPatientSrcCountInvoicePerDiems);
            this.patientSourcePanel.Controls.Add(this.labelPatientSrcCountInvoices);
            this.patientSourcePanel.Controls.Add(this.labelPatientSrcCountRequsitions);
            this.patientSourcePanel.Controls.Add(this.labelPatientSrcCountStandingOrders);
            this.patientSourcePanel.Controls.Add(this.labelPatientSrcCountTransactions);
            this.patientSourcePanel.Controls.Add(this.labelPatientSrcCountOrders);
            this.patientSourcePanel.Controls.Add(this.labelPatientSrcClient);
            this.patientSourcePanel.Controls.Add(this.labelPatientSrcBirthDate);
            this.patientSourcePanel.Controls.Add(this.labelPatientSrcName);
            this.patientSourcePanel.Controls.Add(this.buttonChooseSrc);
            this.patientSourcePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.patientSourcePanel.Location = new System.Drawing.Point(0, 0);
            this.patientSourcePanel.Name = ResourceStrings.GetString2(165088);
            this.patientSourcePanel.Size = new System.Drawing.Size(244, 303);
            this.patientSourcePanel.TabIndex = 1;
            // 
            // labelPatientSrcCountPriceRule
            // 
            this.labelPatientSrcCountPriceRule.Location = new System.Drawing.Point(35, 269);
            this.labelPatientSrcCountPriceRule.Name = ResourceStrings.GetString2(165115);
            this.labelPatientSrcCountPriceRule.Size = new System.Drawing.Size(0, 13);
            this.labelPatientSrcCountPriceRule.TabIndex = 14;
            // 
            // labelPatientSrcCountCallRule
            // 
            this.labelPatientSrcCountCallRule.Location = new System.Drawing.Point(35, 246);
            this.labelPatientSrcCountCallRule.Name = ResourceStrings.GetString2(165160);
            this.labelPatientSrcCountCallRule.Size = new System.Drawing.Size(0, 13);
            this.labelPatientSrcCountCallRule.TabIndex = 13;
            // 
            // labelPatientSrcCountInvoicePerDiems
            // 
            this.labelPatientSrcCountInvoicePerDiems.Location = new System.Drawing.Point(35, 223);
            this.labelPatientSrcCountInvoicePerDiems.Name = ResourceStrings.GetString2(165199);
            this.labelPatientSrcCountInvoicePerDiems.Size = new System.Drawing.Size(0, 13);
            this.labelPatientSrcCountInvoicePerDiems.TabIndex = 12;
            // 
            // labelPatientSrcCountInvoices
            // 
            this.labelPatientSrcCountInvoices.Location = new System.Drawing.Point(35, 200);
            this.labelPatientSrcCountInvoices.Name = ResourceStrings.GetString2(165248);
            this.labelPatientSrcCountInvoices.Size = new System.Drawing.Size(0, 13);
            this.labelPatientSrcCountInvoices.TabIndex = 11;
            // 
            // labelPatientSrcCountRequsitions
            // 
            this.labelPatientSrcCountRequsitions.Location = new System.Drawing.Point(35, 177);
            this.labelPatientSrcCountRequsitions.Name = ResourceStrings.GetString2(165283);
            this.labelPatientSrcCountRequsitions.Size = new System.Drawing.Size(0, 13);
            this.labelPatientSrcCountRequsitions.TabIndex = 10;
            // 
            // labelPatientSrcCountStandingOrders
            // 
            this.labelPatientSrcCountStandingOrders.Location = new System.Drawing.Point(35, 154);
            this.labelPatientSrcCountStandingOrders.Name = ResourceStrings.GetString2(165332);
            this.labelPatientSrcCountStandingOrders.Size = new System.Drawing.Size(0, 13);
            this.labelPatientSrcCountStandingOrders.TabIndex = 9;
            // 
            // labelPatientSrcCountTransactions
            // 
            this.labelPatientSrcCountTransactions.Location = new System.Drawing.Point(35, 131);
            this.labelPatientSrcCountTransactions.Name = ResourceStrings.GetString2(165383);
            this.labelPatientSrcCountTransactions.Size = new System.Drawing.Size(0, 13);
            this.labelPatientSrcCountTransactions.TabIndex = 8;
            // 
            // labelPatientSrcCountOrders
            // 
            this.labelPatientSrcCountOrders.Location = new System.Drawing.Point(35, 108);
            this.labelPatientSrcCountOrders.Name = ResourceStrings.GetString2(165432);
            this.labelPatientSrcCountOrders.Size = new System.Drawing.Size(0, 13);
            this.labelPatientSrcCountOrders.TabIndex = 7;
            // 
            // labelPatientSrcClient
            // 
            this.labelPatientSrcClient.Location = new System.Drawing.Point(35, 85);
            this.labelPatientSrcClient.Name = ResourceStrings.GetString2(165469);
            this.labelPatientSrcClient.Size = new System.Drawing.Size(0, 13);
            this.labelPatientSrcClient.TabIndex = 6;
            // 
            // labelPatientSrcBirthDate
            // 
            this.labelPatientSrcBirthDate.Location = new System.Drawing.Point(35, 62);
            this.labelPatientSrcBirthDate.Name = ResourceStrings.GetString2(165502);
            this.labelPatientSrcBirthDate.Size = new System.Drawing.Size(0, 13);
            this.labelPatientSrcBirthDate.TabIndex = 5;
            // 
            // labelPatientSrcName
            // 
            this.labelPatientSrcName.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 8.25F, System.Drawing.FontStyle.Bold);
            this.labelPatientSrcName.Appearance.Options.UseFont = true;
            this.labelPatientSrcName.Location = new System.Drawing.Point(35, 38);
            this.labelPatientSrcName.Name = ResourceStrings.GetString2(161303);
            this.labelPatientSrcName.Size = new System.Drawing.Size(110, 13);
            this.labelPatientSrcName.TabIndex = 4;
            this.labelPatientSrcName.Text = ResourceStrings.GetString2(164555);
            // 
            // buttonChooseSrc
            // 
            this.buttonChooseSrc.Location = new System.Drawing.Point(35, 8);
            this.buttonChooseSrc.Name = ResourceStrings.GetString2(165529);
            this.buttonChooseSrc.Size = new System.Drawing.Size(173, 23);
            this.buttonChooseSrc.TabIndex = 3;
            this.buttonChooseSrc.Text = ResourceStrings.GetString2(161194);
            this.buttonChooseSrc.Click += new System.EventHandler(this.PatinetMergeLocalView_Load);
            // 
            // patientDestinationPanel
            // 
            this.patientDestinationPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.patientDestinationPanel.Controls.Add(this.labelPatientTargetcountPriceRule);
            this.patientDestinationPanel.Controls.Add(this.labelPatientTargetcountCallRule);
            this.patientDestinationPanel.Controls.Add(this.labelPatientTargetcountInvoicePerDiems);
            this.patientDestinationPanel.Controls.Add(this.labelPatientTargetcountInvoices);
            this.patientDestinationPanel.Controls.Add(this.labelPatientTargetcountRequsitions);
            this.patientDestinationPanel.Controls.Add(this.labelPatientTargetcountStandingOrders);
            this.patientDestinationPanel.Controls.Add(this.labelPatientTargetcountTransactions);
            this.patientDestinationPanel.Controls.Add(this.labelPatientTargetCountOrders);
            this.patientDestinationPanel.Controls.Add(this.labelPatientTargetClient);
            this.patientDestinationPanel.Controls.Add(this.labelPatientTargetBirthDate);
            this.patientDestinationPanel.Controls.Add(this.labelPatientTargetName);
            this.patientDestinationPanel.Controls.Add(this.buttonChooseTarget);
            this.patientDestinationPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.patientDestinationPanel.Location = new System.Drawing.Point(403, 0);
            this.patientDestinationPanel.Name = ResourceStrings.GetString2(165566);
            this.patientDestinationPanel.Size = new System.Drawing.Size(244, 303);
            this.patientDestinationPanel.TabIndex = 0;
            // 
            // labelPatientTargetcountPriceRule
            // 
            this.labelPatientTargetcountPriceRule.Location = new System.Drawing.Point(36, 269);
            this.labelPatientTargetcountPriceRule.Name = ResourceStrings.GetString2(165593);
            this.labelPatientTargetcountPriceRule.Size = new System.Drawing.Size(0, 13);
            this.labelPatientTargetcountPriceRule.TabIndex = 24;
            // 
            // labelPatientTargetcountCallRule
            // 
            this.labelPatientTargetcountCallRule.Location = new System.Drawing.Point(36, 246);
            this.labelPatientTargetcountCallRule.Name = ResourceStrings.GetString2(165640);
            this.labelPatientTargetcountCallRule.Size = new System.Drawing.Size(0, 13);
            this.labelPatientTargetcountCallRule.TabIndex = 23;
            // 
            // labelPatientTargetcountInvoicePerDiems
            // 
            this.labelPatientTargetcountInvoicePerDiems.Location = new System.Drawing.Point(36, 223);
            this.labelPatientTargetcountInvoicePerDiems.Name = ResourceStrings.GetString2(165681);
            this.labelPatientTargetcountInvoicePerDiems.Size = new System.Drawing.Size(0, 13);
            this.labelPatientTargetcountInvoicePerDiems.TabIndex = 22;
            // 
            // labelPatientTargetcountInvoices
            // 
            this.labelPatientTargetcountInvoices.Location = new System.Drawing.Point(36, 200);
            this.labelPatientTargetcountInvoices.Name = ResourceStrings.GetString2(165732);
            this.labelPatientTargetcountInvoices.Size = new System.Drawing.Size(0, 13);
            this.labelPatientTargetcountInvoices.TabIndex = 21;
            // 
            // labelPatientTargetcountRequsitions
            // 
            this.labelPatientTargetcountRequsitions.Location = new System.Drawing.Point(36, 177);
            this.labelPatientTargetcountRequsitions.Name = ResourceStrings.GetString2(165769);
            this.labelPatientTargetcountRequsitions.Size = new System.Drawing.Size(0, 13);
            this.labelPatientTargetcountRequsitions.TabIndex = 20;
            // 
            // labelPatientTargetcountStandingOrders
            // 
            this.labelPatientTargetcountStandingOrders.Location = new System.Drawing.Point(36, 154);
            this.labelPatientTargetcountStandingOrders.Name = ResourceStrings.GetString2(165820);
            this.labelPatientTargetcountStandingOrders.Size = new System.Drawing.Size(0, 13);
            this.labelPatientTargetcountStandingOrders.TabIndex = 19;
            // 
            // labelPatientTargetcountTransactions
            // 
            this.labelPatientTargetcountTransactions.Location = new System.Drawing.Point(36, 131);
            this.labelPatientTargetcountTransactions.Name = ResourceStrings.GetString2(165873);
            this.labelPatientTargetcountTransactions.Size = new System.Drawing.Size(0, 13);
            this.labelPatientTargetcountTransactions.TabIndex = 18;
            // 
            // labelPatientTargetCountOrders
            // 
            this.labelPatientTargetCountOrders.Location = new System.Drawing.Point(36, 108);
            this.labelPatientTargetCountOrders.Name = ResourceStrings.GetString2(165924);
            this.labelPatientTargetCountOrders.Size = new System.Drawing.Size(0, 13);
            this.labelPatientTargetCountOrders.TabIndex = 17;
            // 
            // labelPatientTargetClient
            // 
            this.labelPatientTargetClient.Location = new System.Drawing.Point(36, 85);
            this.labelPatientTargetClient.Name = ResourceStrings.GetString2(165963);
            this.labelPatientTargetClient.Size = new System.Drawing.Size(0, 13);
            this.labelPatientTargetClient.TabIndex = 16;
            // 
            // labelPatientTargetBirthDate
            // 
            this.labelPatientTargetBirthDate.Location = new System.Drawing.Point(36, 62);
            this.labelPatientTargetBirthDate.Name = ResourceStrings.GetString2(165998);
            this.labelPatientTargetBirthDate.Size = new System.Drawing.Size(0, 13);
            this.labelPatientTargetBirthDate.TabIndex = 15;
            // 
            // labelPatientTargetName
            // 
            this.labelPatientTargetName.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 8.25F, System.Drawing.FontStyle.Bold);
            this.labelPatientTargetName.Appearance.Options.UseFont = true;
            this.labelPatientTargetName.Location = new System.Drawing.Point(36, 38);
            this.labelPatientTargetName.Name = ResourceStrings.GetString2(166027);
            this.labelPatientTargetName.Size = new System.Drawing.Size(110, 13);
            this.labelPatientTargetName.TabIndex = 5;
            this.labelPatientTargetName.Text = ResourceStrings.GetString2(164555);
            // 
            // buttonChooseTarget
            // 
            this.buttonChooseTarget.Location = new System.Drawing.Point(36, 8);
            this.buttonChooseTarget.Name = ResourceStrings.GetString2(166072);
            this.buttonChooseTarget.Size = new System.Drawing.Size(173, 23);
            this.buttonChooseTarget.TabIndex = 4;
            this.buttonChooseTarget.Text = ResourceStrings.GetString2(166111);
            this.buttonChooseTarget.Click += new System.EventHandler(this.buttonChooseSrc_Click);
            // 
            // buttonAudit
            // 
            this.buttonAudit.Location = new System.Drawing.Point(32, 268);
            this.buttonAudit.Name = ResourceStrings.GetString2(166146);
            this.buttonAudit.Size = new System.Drawing.Size(96, 23);
            this.buttonAudit.TabIndex = 5;
            this.buttonAudit.Text = ResourceStrings.GetString2(16023);
            this.buttonAudit.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // PatientTransferForm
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
            this.ClientSize = new System.Drawing.Size(647, 307);
            this.Controls.Add(this.mainPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(166163))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(166236);
            this.Text = ResourceStrings.GetString2(16444);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.patientSourcePanel)).EndInit();
            this.patientSourcePanel.ResumeLayout(false);
            this.patientSourcePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.patientDestinationPanel)).EndInit();
            this.patientDestinationPanel.ResumeLayout(false);
            this.patientDestinationPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraEditors.PanelControl patientSourcePanel;
        private DevExpress.XtraEditors.PanelControl patientDestinationPanel;
        private DevExpress.XtraEditors.SimpleButton buttonExchange;
        private DevExpress.XtraEditors.SimpleButton buttonClear;
        private DevExpress.XtraEditors.SimpleButton buttonMerge;
        private DevExpress.XtraEditors.SimpleButton buttonChooseSrc;
        private DevExpress.XtraEditors.SimpleButton buttonChooseTarget;
        private DevExpress.XtraEditors.LabelControl labelPatientSrcName;
        private DevExpress.XtraEditors.LabelControl labelPatientTargetName;
        private DevExpress.XtraEditors.LabelControl labelPatientSrcCountPriceRule;
        private DevExpress.XtraEditors.LabelControl labelPatientSrcCountCallRule;
        private DevExpress.XtraEditors.LabelControl labelPatientSrcCountInvoicePerDiems;
        private DevExpress.XtraEditors.LabelControl labelPatientSrcCountInvoices;
        private DevExpress.XtraEditors.LabelControl labelPatientSrcCountRequsitions;
        private DevExpress.XtraEditors.LabelControl labelPatientSrcCountStandingOrders;
        private DevExpress.XtraEditors.LabelControl labelPatientSrcCountTransactions;
        private DevExpress.XtraEditors.LabelControl labelPatientSrcCountOrders;
        private DevExpress.XtraEditors.LabelControl labelPatientSrcClient;
        private DevExpress.XtraEditors.LabelControl labelPatientSrcBirthDate;
        private DevExpress.XtraEditors.LabelControl labelPatientTargetcountPriceRule;
        private DevExpress.XtraEditors.LabelControl labelPatientTargetcountCallRule;
        private DevExpress.XtraEditors.LabelControl labelPatientTargetcountInvoicePerDiems;
        private DevExpress.XtraEditors.LabelControl labelPatientTargetcountInvoices;
        private DevExpress.XtraEditors.LabelControl labelPatientTargetcountRequsitions;
        private DevExpress.XtraEditors.LabelControl labelPatientTargetcountStandingOrders;
        private DevExpress.XtraEditors.LabelControl labelPatientTargetcountTransactions;
        private DevExpress.XtraEditors.LabelControl labelPatientTargetCountOrders;
        private DevExpress.XtraEditors.LabelControl labelPatientTargetClient;
        private DevExpress.XtraEditors.LabelControl labelPatientTargetBirthDate;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.SimpleButton buttonAudit;
    }
}
