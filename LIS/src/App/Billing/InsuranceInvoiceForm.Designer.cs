#pragma warning disable SA1028 // Code should not contain trailing whitespace

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            applyButton = new DevExpress.XtraEditors.SimpleButton();
            chargeGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            invoicePanel = new DevExpress.XtraEditors.PanelControl();
            actionButton = new DevExpress.XtraEditors.SimpleButton();
            chargePanel = new DevExpress.XtraEditors.PanelControl();
            filterLabelPanel = new DevExpress.XtraEditors.PanelControl();
            filterLabel = new DevExpress.XtraEditors.LabelControl();
            bottomPanel = new DevExpress.XtraEditors.PanelControl();
            gridPanel = new DevExpress.XtraEditors.PanelControl();
            statusLabel = new DevExpress.XtraEditors.LabelControl();
            refreshTimer = new System.Windows.Forms.Timer(components);
            invoiceGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            chargesPanel = new DevExpress.XtraEditors.PanelControl();
            readOnlyGridPanel = new DevExpress.XtraEditors.PanelControl();
            contentPanel = new DevExpress.XtraEditors.PanelControl();
            txtClaimNumber = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();

            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();

            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();

            ((System.ComponentModel.ISupportInitialize)invoicePanel).BeginInit();
            invoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chargePanel).BeginInit();
            chargePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)filterLabelPanel).BeginInit();
            filterLabelPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bottomPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chargesPanel).BeginInit();
            chargesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)readOnlyGridPanel).BeginInit();
            readOnlyGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)contentPanel).BeginInit();
            contentPanel.SuspendLayout();
            SuspendLayout();
            //
            // HeaderPanel
            //
            ((DevExpress.XtraEditors.XtraScrollableControl)HeaderPanel).Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            ((DevExpress.XtraEditors.XtraScrollableControl)HeaderPanel).Appearance.Options.UseBackColor = true;
            ((System.Windows.Forms.Control)HeaderPanel).Size = new System.Drawing.Size(1305, 4);
            //
            // applyButton
            //
            applyButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            applyButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            applyButton.Appearance.Options.UseFont = true;
            applyButton.Enabled = false;
            applyButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            applyButton.Location = new System.Drawing.Point(1168, 4);
            applyButton.Name = "btnLeft";
            applyButton.Size = new System.Drawing.Size(134, 23);
            applyButton.TabIndex = 3;
            applyButton.Text = "Delete Selected Mnemonics";
            applyButton.Click += OnFormActivated;
            //
            // chargeGrid
            //
            chargeGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            chargeGrid.DataSource = null;
            chargeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            chargeGrid.Location = new System.Drawing.Point(0, 0);
            chargeGrid.Name = "grdLeft";
            chargeGrid.ReadOnly = true;
            chargeGrid.ShowRadioButtonFilters = true;
            chargeGrid.Size = new System.Drawing.Size(1305, 251);
            chargeGrid.TabIndex = 0;
            //
            // invoicePanel
            //
            invoicePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            invoicePanel.Controls.Add((System.Windows.Forms.Control)applyButton);
            invoicePanel.Controls.Add((System.Windows.Forms.Control)actionButton);
            invoicePanel.Controls.Add((System.Windows.Forms.Control)txtClaimNumber);
            invoicePanel.Dock = System.Windows.Forms.DockStyle.Top;
            invoicePanel.Location = new System.Drawing.Point(0, 0);
            invoicePanel.Name = "ucHeader";
            invoicePanel.Size = new System.Drawing.Size(1305, 32);
            invoicePanel.TabIndex = 4;
            //
            // actionButton
            //
            actionButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            actionButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            actionButton.Appearance.Options.UseFont = true;
            actionButton.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            actionButton.Location = new System.Drawing.Point(1028, 4);
            actionButton.Name = "btnRight";
            actionButton.Size = new System.Drawing.Size(134, 23);
            actionButton.TabIndex = 2;
            actionButton.Text = "View Selected Mnemonics";
            actionButton.Click += OnFormLoaded;
            //
            // txtClaimNumber
            //
            txtClaimNumber.Location = new System.Drawing.Point(4, 5);
            txtClaimNumber.Name = "txtClaimNumber";
            txtClaimNumber.Size = new System.Drawing.Size(160, 20);
            txtClaimNumber.TabIndex = 1;
            //
            // chargePanel
            //
            chargePanel.Appearance.BackColor = System.Drawing.Color.White;
            chargePanel.Appearance.Options.UseBackColor = true;
            chargePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            chargePanel.Controls.Add((System.Windows.Forms.Control)filterLabelPanel);
            chargePanel.Controls.Add((System.Windows.Forms.Control)bottomPanel);
            chargePanel.Controls.Add((System.Windows.Forms.Control)gridPanel);
            chargePanel.Dock = System.Windows.Forms.DockStyle.Top;
            chargePanel.Location = new System.Drawing.Point(0, 263);
            chargePanel.Name = "pnlRight";
            chargePanel.Size = new System.Drawing.Size(1305, 43);
            chargePanel.TabIndex = 6;
            //
            // filterLabelPanel
            //
            filterLabelPanel.AutoSize = true;
            filterLabelPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            filterLabelPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            filterLabelPanel.Controls.Add((System.Windows.Forms.Control)filterLabel);
            filterLabelPanel.Dock = System.Windows.Forms.DockStyle.Right;
            filterLabelPanel.Location = new System.Drawing.Point(1074, 0);
            filterLabelPanel.Name = "pnlLR";
            filterLabelPanel.Size = new System.Drawing.Size(114, 43);
            filterLabelPanel.TabIndex = 4;
            //
            // filterLabel
            //
            filterLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            filterLabel.Appearance.Options.UseFont = true;
            filterLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            filterLabel.Location = new System.Drawing.Point(0, 0);
            filterLabel.Name = "lblLeft";
            filterLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            filterLabel.Size = new System.Drawing.Size(114, 19);
            filterLabel.TabIndex = 1;
            filterLabel.Text = "1 of 1";
            //
            // bottomPanel
            //
            bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            bottomPanel.Dock = System.Windows.Forms.DockStyle.Right;
            bottomPanel.Location = new System.Drawing.Point(1188, 0);
            bottomPanel.Name = "pnlLeft";
            bottomPanel.Size = new System.Drawing.Size(18, 43);
            bottomPanel.TabIndex = 3;
            //
            // gridPanel
            //
            gridPanel.AutoSize = true;
            gridPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gridPanel.Controls.Add((System.Windows.Forms.Control)statusLabel);
            gridPanel.Dock = System.Windows.Forms.DockStyle.Right;
            gridPanel.Location = new System.Drawing.Point(1206, 0);
            gridPanel.Name = "pnlRightMain";
            gridPanel.Size = new System.Drawing.Size(99, 43);
            gridPanel.TabIndex = 2;
            //
            // statusLabel
            //
            statusLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            statusLabel.Appearance.Options.UseFont = true;
            statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            statusLabel.Location = new System.Drawing.Point(0, 0);
            statusLabel.Name = "lblRight";
            statusLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            statusLabel.Size = new System.Drawing.Size(99, 19);
            statusLabel.TabIndex = 0;
            statusLabel.Text = "---";
            //
            // refreshTimer
            //
            refreshTimer.Enabled = true;
            refreshTimer.Interval = 150;
            refreshTimer.Tick += OnAnimationTick;
            //
            // invoiceGrid
            //
            invoiceGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            invoiceGrid.DataSource = null;
            invoiceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            invoiceGrid.Location = new System.Drawing.Point(0, 0);
            invoiceGrid.Name = "grdRight";
            invoiceGrid.ReadOnly = false;
            invoiceGrid.ShowRadioButtonFilters = true;
            invoiceGrid.Size = new System.Drawing.Size(1305, 231);
            invoiceGrid.TabIndex = 0;
            //
            // chargesPanel
            //
            chargesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            chargesPanel.Controls.Add((System.Windows.Forms.Control)invoiceGrid);
            chargesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            chargesPanel.Location = new System.Drawing.Point(0, 32);
            chargesPanel.Name = "pnlGridRightMiddle";
            chargesPanel.Size = new System.Drawing.Size(1305, 231);
            chargesPanel.TabIndex = 7;
            //
            // readOnlyGridPanel
            //
            readOnlyGridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            readOnlyGridPanel.Controls.Add((System.Windows.Forms.Control)chargeGrid);
            readOnlyGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            readOnlyGridPanel.Location = new System.Drawing.Point(0, 306);
            readOnlyGridPanel.Name = "pnlLeftMain";
            readOnlyGridPanel.Size = new System.Drawing.Size(1305, 251);
            readOnlyGridPanel.TabIndex = 8;
            //
            // contentPanel
            //
            contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            contentPanel.Controls.Add((System.Windows.Forms.Control)readOnlyGridPanel);
            contentPanel.Controls.Add((System.Windows.Forms.Control)chargePanel);
            contentPanel.Controls.Add((System.Windows.Forms.Control)chargesPanel);
            contentPanel.Controls.Add((System.Windows.Forms.Control)invoicePanel);
            contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            contentPanel.Location = new System.Drawing.Point(0, 4);
            contentPanel.Name = "pnlMiddle";
            contentPanel.Size = new System.Drawing.Size(1305, 557);
            contentPanel.TabIndex = 1;
            //
            // InsuranceInvoiceForm
            //
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1305, 561);
            Controls.Add((System.Windows.Forms.Control)contentPanel);
            MaximumSize = new System.Drawing.Size(1339, 3000);
            MinimumSize = new System.Drawing.Size(1339, 623);
            Name = "TransferBackandForthBetweenListboxes";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Text = "";
            Controls.SetChildIndex((System.Windows.Forms.Control)HeaderPanel, 0);
            Controls.SetChildIndex((System.Windows.Forms.Control)contentPanel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();

            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();

            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();

            ((System.ComponentModel.ISupportInitialize)invoicePanel).EndInit();
            invoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chargePanel).EndInit();
            chargePanel.ResumeLayout(false);
            chargePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)filterLabelPanel).EndInit();
            filterLabelPanel.ResumeLayout(false);
            filterLabelPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bottomPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            gridPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chargesPanel).EndInit();
            chargesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)readOnlyGridPanel).EndInit();
            readOnlyGridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)contentPanel).EndInit();
            contentPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
