using System.ComponentModel;
using DevExpress.XtraEditors;
using LIS.Express.Controls.ExpressPaymentMethod;
using LIS.Express.Core.ExpressGridEditEntity;

namespace App.Billing
{
    partial class PaymentInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentInsuranceForm));
            this.PaymentPanel = new DevExpress.XtraEditors.PanelControl();
            this.ChargeView = new SearchLookUpControl();
            this.TotalLabel = new DevExpress.XtraEditors.LabelControl();
            this.InvoiceView = new SearchLookUpControl();
            this.BalanceLabel = new DevExpress.XtraEditors.LabelControl();
            this.InvoiceGrid = new ExpressGridEditEntity();
            this.AllocationPanel = new DevExpress.XtraEditors.PanelControl();
            this.PostButton = new DevExpress.XtraEditors.SimpleButton();
            this.CloseButton = new DevExpress.XtraEditors.SimpleButton();
            this.ClearButton = new DevExpress.XtraEditors.SimpleButton();
            this.RefreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.ButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.TitleButton = new DevExpress.XtraEditors.SimpleButton();
            this.EditToggleButton = new DevExpress.XtraEditors.SimpleButton();
            this.ApplyButton = new DevExpress.XtraEditors.SimpleButton();
            this.paymentMethodEditor = new LIS.Express.Controls.ExpressPaymentMethod.ExpressPaymentMethod();
            this.HeaderPanel3 = new DevExpress.XtraEditors.PanelControl();
            this.ChargePanel = new DevExpress.XtraEditors.PanelControl();
            this.ChargeGrid = new ExpressGridEditEntity();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentPanel)).BeginInit();
            this.PaymentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AllocationPanel)).BeginInit();
            this.AllocationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).BeginInit();
            this.ButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel3)).BeginInit();
            this.HeaderPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChargePanel)).BeginInit();
            this.ChargePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1305, 4);
            // 
            // PaymentPanel
            // 
            this.PaymentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PaymentPanel.Controls.Add(this.ChargeView);
            this.PaymentPanel.Controls.Add(this.TotalLabel);
            this.PaymentPanel.Controls.Add(this.InvoiceView);
            this.PaymentPanel.Controls.Add(this.BalanceLabel);
            this.PaymentPanel.Controls.Add(this.InvoiceGrid);
            this.PaymentPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PaymentPanel.Location = new System.Drawing.Point(0, 35);
            this.PaymentPanel.Name = ResourceStrings.GetString2(342777);
            this.PaymentPanel.Size = new System.Drawing.Size(1305, 259);
            this.PaymentPanel.TabIndex = 5;
            // 
            // ChargeView
            // 
            this.ChargeView.DesignTimeElementType = null;
            this.ChargeView.SelectedId = null;
            this.ChargeView.IgnoredOnSearch = false;
            this.ChargeView.Location = new System.Drawing.Point(1184, 7);
            this.ChargeView.MaximumSize = new System.Drawing.Size(1000, 24);
            this.ChargeView.MinimumSize = new System.Drawing.Size(100, 24);
            this.ChargeView.Name = ResourceStrings.GetString2(332334);
            this.ChargeView.Size = new System.Drawing.Size(111, 24);
            this.ChargeView.TabIndex = 7;
            this.ChargeView.ToolTipText = "";
            // 
            // TotalLabel
            // 
            this.TotalLabel.Location = new System.Drawing.Point(1112, 11);
            this.TotalLabel.Name = ResourceStrings.GetString2(160634);
            this.TotalLabel.Size = new System.Drawing.Size(70, 13);
            this.TotalLabel.TabIndex = 4;
            this.TotalLabel.Text = ResourceStrings.GetString2(18130);
            // 
            // InvoiceView
            // 
            this.InvoiceView.DesignTimeElementType = null;
            this.InvoiceView.SelectedId = null;
            this.InvoiceView.IgnoredOnSearch = false;
            this.InvoiceView.Location = new System.Drawing.Point(958, 6);
            this.InvoiceView.MaximumSize = new System.Drawing.Size(1000, 24);
            this.InvoiceView.MinimumSize = new System.Drawing.Size(100, 24);
            this.InvoiceView.Name = ResourceStrings.GetString2(332375);
            this.InvoiceView.Size = new System.Drawing.Size(125, 24);
            this.InvoiceView.TabIndex = 6;
            this.InvoiceView.ToolTipText = "";
            // 
            // BalanceLabel
            // 
            this.BalanceLabel.Location = new System.Drawing.Point(867, 11);
            this.BalanceLabel.Name = ResourceStrings.GetString2(160096);
            this.BalanceLabel.Size = new System.Drawing.Size(85, 13);
            this.BalanceLabel.TabIndex = 3;
            this.BalanceLabel.Text = ResourceStrings.GetString2(17642);
            // 
            // InvoiceGrid
            // 
            this.InvoiceGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.DispositionToOrderGrid;
            this.InvoiceGrid.DataSource = null;
            this.InvoiceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InvoiceGrid.Location = new System.Drawing.Point(0, 0);
            this.InvoiceGrid.Name = ResourceStrings.GetString2(342818);
            this.InvoiceGrid.ReadOnly = false;
            this.InvoiceGrid.ShowBottomBorder = true;
            this.InvoiceGrid.ShowFooter = true;
            this.InvoiceGrid.ShowRadioButtonFilters = false;
            this.InvoiceGrid.Size = new System.Drawing.Size(1305, 259);
            this.InvoiceGrid.TabIndex = 0;
            // 
            // AllocationPanel
            // 
            this.AllocationPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.AllocationPanel.Appearance.Options.UseBackColor = true;
            this.AllocationPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.AllocationPanel.Controls.Add(this.PostButton);
            this.AllocationPanel.Controls.Add(this.CloseButton);
            this.AllocationPanel.Controls.Add(this.ClearButton);
            this.AllocationPanel.Controls.Add(this.RefreshButton);
            this.AllocationPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AllocationPanel.Location = new System.Drawing.Point(0, 294);
            this.AllocationPanel.Name = ResourceStrings.GetString2(342843);
            this.AllocationPanel.Size = new System.Drawing.Size(1305, 36);
            this.AllocationPanel.TabIndex = 6;
            // 
            // PostButton
            // 
            this.PostButton.Enabled = false;
            this.PostButton.Location = new System.Drawing.Point(421, 7);
            this.PostButton.Name = ResourceStrings.GetString2(342880);
            this.PostButton.Size = new System.Drawing.Size(134, 23);
            this.PostButton.TabIndex = 7;
            this.PostButton.Text = ResourceStrings.GetString2(120370);
            this.PostButton.Click += delegate { this.UploadPayment(); };
            // 
            // CloseButton
            // 
            this.CloseButton.Enabled = false;
            this.CloseButton.Location = new System.Drawing.Point(281, 7);
            this.CloseButton.Name = ResourceStrings.GetString2(343401);
            this.CloseButton.Size = new System.Drawing.Size(134, 23);
            this.CloseButton.TabIndex = 6;
            this.CloseButton.Text = ResourceStrings.GetString2(169616);
            this.CloseButton.Click += new System.EventHandler(this.ApplyPaymentAmounts);
            // 
            // ClearButton
            // 
            this.ClearButton.Enabled = false;
            this.ClearButton.Location = new System.Drawing.Point(141, 7);
            this.ClearButton.Name = ResourceStrings.GetString2(342929);
            this.ClearButton.Size = new System.Drawing.Size(134, 23);
            this.ClearButton.TabIndex = 5;
            this.ClearButton.Text = ResourceStrings.GetString2(56488);
            this.ClearButton.Click += new System.EventHandler(this.ApplyPaymentAmounts);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Enabled = false;
            this.RefreshButton.Location = new System.Drawing.Point(1, 7);
            this.RefreshButton.Name = ResourceStrings.GetString2(343416);
            this.RefreshButton.Size = new System.Drawing.Size(134, 23);
            this.RefreshButton.TabIndex = 4;
            this.RefreshButton.Text = ResourceStrings.GetString2(337555);
            this.RefreshButton.Click += new System.EventHandler(this.ApplyAdjustmentAmounts);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ButtonPanel.Controls.Add(this.TitleButton);
            this.ButtonPanel.Controls.Add(this.EditToggleButton);
            this.ButtonPanel.Controls.Add(this.ApplyButton);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonPanel.Location = new System.Drawing.Point(0, 4);
            this.ButtonPanel.Name = ResourceStrings.GetString2(158770);
            this.ButtonPanel.Size = new System.Drawing.Size(1305, 31);
            this.ButtonPanel.TabIndex = 11;
            // 
            // TitleButton
            // 
            this.TitleButton.Enabled = false;
            this.TitleButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.TitleButton.Location = new System.Drawing.Point(1159, 3);
            this.TitleButton.Name = ResourceStrings.GetString2(336612);
            this.TitleButton.Size = new System.Drawing.Size(134, 23);
            this.TitleButton.TabIndex = 4;
            this.TitleButton.Text = ResourceStrings.GetString2(329571);
            this.TitleButton.Click += new System.EventHandler(this.ButtonOkClick);
            // 
            // EditToggleButton
            // 
            this.EditToggleButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.EditToggleButton.Location = new System.Drawing.Point(1019, 3);
            this.EditToggleButton.Name = ResourceStrings.GetString2(169358);
            this.EditToggleButton.Size = new System.Drawing.Size(134, 23);
            this.EditToggleButton.TabIndex = 3;
            this.EditToggleButton.Text = ResourceStrings.GetString2(61887);
            this.EditToggleButton.Click += new System.EventHandler(this.ActionButtonLoadDataClick);
            // 
            // ApplyButton
            // 
            this.ApplyButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.ApplyButton.Location = new System.Drawing.Point(599, 3);
            this.ApplyButton.Name = ResourceStrings.GetString2(342972);
            this.ApplyButton.Size = new System.Drawing.Size(134, 23);
            this.ApplyButton.TabIndex = 0;
            this.ApplyButton.Text = ResourceStrings.GetString2(342987);
            this.ApplyButton.Visible = false;
            // 
            // paymentMethodEditor
            // 
            this.paymentMethodEditor.Location = new System.Drawing.Point(5, 5);
            this.paymentMethodEditor.Name = ResourceStrings.GetString2(343435);
            this.paymentMethodEditor.Size = new System.Drawing.Size(1089, 166);
            this.paymentMethodEditor.TabIndex = 1;
            // 
            // HeaderPanel3
            // 
            this.HeaderPanel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.HeaderPanel3.Controls.Add(this.paymentMethodEditor);
            this.HeaderPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.HeaderPanel3.Location = new System.Drawing.Point(0, 555);
            this.HeaderPanel3.Name = ResourceStrings.GetString2(343464);
            this.HeaderPanel3.Size = new System.Drawing.Size(1305, 174);
            this.HeaderPanel3.TabIndex = 2;
            // 
            // ChargePanel
            // 
            this.ChargePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ChargePanel.Controls.Add(this.ChargeGrid);
            this.ChargePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChargePanel.Location = new System.Drawing.Point(0, 330);
            this.ChargePanel.Name = ResourceStrings.GetString2(342996);
            this.ChargePanel.Size = new System.Drawing.Size(1305, 225);
            this.ChargePanel.TabIndex = 3;
            // 
            // ChargeGrid
            // 
            this.ChargeGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.DispositionToOrderGrid;
            this.ChargeGrid.DataSource = null;
            this.ChargeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChargeGrid.Location = new System.Drawing.Point(0, 0);
            this.ChargeGrid.Name = ResourceStrings.GetString2(339321);
            this.ChargeGrid.ReadOnly = false;
            this.ChargeGrid.ShowBottomBorder = true;
            this.ChargeGrid.ShowRadioButtonFilters = false;
            this.ChargeGrid.Size = new System.Drawing.Size(1305, 225);
            this.ChargeGrid.TabIndex = 2;
            // 
            // PaymentInsuranceForm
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
            this.ClientSize = new System.Drawing.Size(1305, 729);
            this.Controls.Add(this.ChargePanel);
            this.Controls.Add(this.HeaderPanel3);
            this.Controls.Add(this.AllocationPanel);
            this.Controls.Add(this.PaymentPanel);
            this.Controls.Add(this.ButtonPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(343501))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(343592);
            this.Text = ResourceStrings.GetString2(120832);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.ButtonPanel, 0);
            this.Controls.SetChildIndex(this.PaymentPanel, 0);
            this.Controls.SetChildIndex(this.AllocationPanel, 0);
            this.Controls.SetChildIndex(this.HeaderPanel3, 0);
            this.Controls.SetChildIndex(this.ChargePanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentPanel)).EndInit();
            this.PaymentPanel.ResumeLayout(false);
            this.PaymentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AllocationPanel)).EndInit();
            this.AllocationPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).EndInit();
            this.ButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel3)).EndInit();
            this.HeaderPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChargePanel)).EndInit();
            this.ChargePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
