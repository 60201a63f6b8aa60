namespace App.Billing
{
    internal partial class BlankRequisitionHistoryForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl pnlTop;
        private DevExpress.XtraEditors.PanelControl pnlHistory;
        private DevExpress.XtraEditors.ListBoxControl lbHistory;
        private DevExpress.XtraEditors.SimpleButton btnFilter;
        private DevExpress.XtraEditors.PanelControl pnlDateRange;
        private DateRangeSelector dtpListDate;
        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.LabelControl lblYearCountAmount;
        private DevExpress.XtraEditors.LabelControl lblMonthCountAmount;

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
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.btnFilter = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDateRange = new DevExpress.XtraEditors.PanelControl();
            this.dtpListDate = new DateRangeSelector();
            this.pnlHistory = new DevExpress.XtraEditors.PanelControl();
            this.lbHistory = new DevExpress.XtraEditors.ListBoxControl();
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.lblYearCountAmount = new DevExpress.XtraEditors.LabelControl();
            this.lblMonthCountAmount = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDateRange)).BeginInit();
            this.pnlDateRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHistory)).BeginInit();
            this.pnlHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(380, 4);
            // 
            // pnlTop
            // 
            this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.btnFilter);
            this.pnlTop.Controls.Add(this.pnlDateRange);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 4);
            this.pnlTop.Name = ResourceStrings.GetString2(105724);
            this.pnlTop.Size = new System.Drawing.Size(380, 113);
            this.pnlTop.TabIndex = 1;
            // 
            // btnFilter
            // 
            this.btnFilter.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            this.btnFilter.Location = new System.Drawing.Point(275, 82);
            this.btnFilter.Name = ResourceStrings.GetString2(261985);
            this.btnFilter.Size = new System.Drawing.Size(96, 23);
            this.btnFilter.TabIndex = 88;
            this.btnFilter.Text = ResourceStrings.GetString2(61887);
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // pnlDateRange
            // 
            this.pnlDateRange.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlDateRange.Controls.Add(this.dtpListDate);
            this.pnlDateRange.Location = new System.Drawing.Point(7, 5);
            this.pnlDateRange.Name = ResourceStrings.GetString2(176901);
            this.pnlDateRange.Size = new System.Drawing.Size(367, 70);
            this.pnlDateRange.TabIndex = 87;
            // 
            // dtpListDate
            // 
            this.dtpListDate.LabelWidth = 90;
            this.dtpListDate.EndDate = null;
            this.dtpListDate.Location = new System.Drawing.Point(11, 6);
            this.dtpListDate.Margin = new System.Windows.Forms.Padding(0);
            this.dtpListDate.Name = ResourceStrings.GetString2(169223);
            this.dtpListDate.Size = new System.Drawing.Size(344, 50);
            this.dtpListDate.StartDate = null;
            this.dtpListDate.TabIndex = 0;
            // 
            // pnlHistory
            // 
            this.pnlHistory.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlHistory.Controls.Add(this.lbHistory);
            this.pnlHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHistory.Location = new System.Drawing.Point(0, 117);
            this.pnlHistory.Name = ResourceStrings.GetString2(169448);
            this.pnlHistory.Padding = new System.Windows.Forms.Padding(5);
            this.pnlHistory.Size = new System.Drawing.Size(380, 261);
            this.pnlHistory.TabIndex = 2;
            // 
            // lbHistory
            // 
            this.lbHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbHistory.Location = new System.Drawing.Point(5, 5);
            this.lbHistory.Name = ResourceStrings.GetString2(262004);
            this.lbHistory.Size = new System.Drawing.Size(370, 251);
            this.lbHistory.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottom.Controls.Add(this.lblYearCountAmount);
            this.pnlBottom.Controls.Add(this.lblMonthCountAmount);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 378);
            this.pnlBottom.Name = ResourceStrings.GetString2(209034);
            this.pnlBottom.Size = new System.Drawing.Size(380, 83);
            this.pnlBottom.TabIndex = 3;
            // 
            // lblYearCountAmount
            // 
            this.lblYearCountAmount.Appearance.FontSizeDelta = 1;
            this.lblYearCountAmount.Appearance.Options.UseFont = true;
            this.lblYearCountAmount.Location = new System.Drawing.Point(23, 33);
            this.lblYearCountAmount.Name = ResourceStrings.GetString2(262029);
            this.lblYearCountAmount.Size = new System.Drawing.Size(71, 14);
            this.lblYearCountAmount.TabIndex = 91;
            this.lblYearCountAmount.Text = ResourceStrings.GetString2(262056);
            // 
            // lblMonthCountAmount
            // 
            this.lblMonthCountAmount.Appearance.FontSizeDelta = 1;
            this.lblMonthCountAmount.Appearance.Options.UseFont = true;
            this.lblMonthCountAmount.Location = new System.Drawing.Point(23, 10);
            this.lblMonthCountAmount.Name = ResourceStrings.GetString2(262081);
            this.lblMonthCountAmount.Size = new System.Drawing.Size(61, 14);
            this.lblMonthCountAmount.TabIndex = 90;
            this.lblMonthCountAmount.Text = ResourceStrings.GetString2(262110);
            // 
            // btnClose
            // 
            this.btnClose.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this.btnClose.Location = new System.Drawing.Point(275, 48);
            this.btnClose.Name = ResourceStrings.GetString2(14471);
            this.btnClose.Size = new System.Drawing.Size(96, 23);
            this.btnClose.TabIndex = 89;
            this.btnClose.Text = ResourceStrings.GetString2(98680);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // BlankRequisitionHistoryForm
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
            this.ClientSize = new System.Drawing.Size(380, 461);
            this.Controls.Add(this.pnlHistory);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(414, 523);
            this.MinimumSize = new System.Drawing.Size(414, 523);
            this.Name = ResourceStrings.GetString2(262131);
            this.Text = ResourceStrings.GetString2(215237);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.pnlTop, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.pnlHistory, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDateRange)).EndInit();
            this.pnlDateRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlHistory)).EndInit();
            this.pnlHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
