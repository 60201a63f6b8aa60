namespace App.Billing
{
    partial class DateRangeSelector
    {
        
        private void InitializeComponent()
        {
            this.controlDateRangeSelectorEnd = new DateTimeSelector();
            this.controlDateRangeSelectorStart = new DateTimeSelector();
            this.lblStart = new DevExpress.XtraEditors.LabelControl();
            this.lblEnd = new DevExpress.XtraEditors.LabelControl();
            this.pbMain = new DevExpress.XtraEditors.PanelControl();
            this.panelDateRange = new DevExpress.XtraEditors.PanelControl();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.panelLabel = new DevExpress.XtraEditors.PanelControl();
            this.label = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).BeginInit();
            this.pbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDateRange)).BeginInit();
            this.panelDateRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelLabel)).BeginInit();
            this.panelLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlDateRangeSelectorEnd
            // 
            this.controlDateRangeSelectorEnd.AllowEmptyDate = true;
            this.controlDateRangeSelectorEnd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlDateRangeSelectorEnd.LastHourOfDay = false;
            this.controlDateRangeSelectorEnd.Location = new System.Drawing.Point(0, 27);
            this.controlDateRangeSelectorEnd.Margin = new System.Windows.Forms.Padding(0);
            this.controlDateRangeSelectorEnd.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.controlDateRangeSelectorEnd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.controlDateRangeSelectorEnd.Name = "controlDateRangeSelectorEnd";
            this.controlDateRangeSelectorEnd.TimeVisible = true;
            this.controlDateRangeSelectorEnd.Size = new System.Drawing.Size(254, 23);
            this.controlDateRangeSelectorEnd.TabIndex = 1;
            this.controlDateRangeSelectorEnd.Tag = "DateTimePicker";
            // 
            // controlDateRangeSelectorStart
            // 
            this.controlDateRangeSelectorStart.AllowEmptyDate = true;
            this.controlDateRangeSelectorStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.controlDateRangeSelectorStart.LastHourOfDay = false;
            this.controlDateRangeSelectorStart.Location = new System.Drawing.Point(0, 0);
            this.controlDateRangeSelectorStart.Margin = new System.Windows.Forms.Padding(0);
            this.controlDateRangeSelectorStart.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.controlDateRangeSelectorStart.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.controlDateRangeSelectorStart.Name = "controlDateRangeSelectorStart";
            this.controlDateRangeSelectorStart.TimeVisible = true;
            this.controlDateRangeSelectorStart.Size = new System.Drawing.Size(254, 23);
            this.controlDateRangeSelectorStart.TabIndex = 0;
            this.controlDateRangeSelectorStart.Tag = "DateTimePicker";
            // 
            // lblStart
            // 
            this.lblStart.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStart.Appearance.Options.UseFont = true;
            this.lblStart.Location = new System.Drawing.Point(1, 31);
            this.lblStart.Margin = new System.Windows.Forms.Padding(0);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(44, 13);
            this.lblStart.TabIndex = 143;
            this.lblStart.Text = "Rango fin:";
            // 
            // lblEnd
            // 
            this.lblEnd.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnd.Appearance.Options.UseFont = true;
            this.lblEnd.Location = new System.Drawing.Point(1, 5);
            this.lblEnd.Margin = new System.Windows.Forms.Padding(0);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(50, 13);
            this.lblEnd.TabIndex = 136;
            this.lblEnd.Text = "Rango inicio:";
            // 
            // pbMain
            // 
            this.pbMain.AutoSize = true;
            this.pbMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pbMain.Controls.Add(this.panelDateRange);
            this.pbMain.Controls.Add(this.label);
            this.pbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbMain.Location = new System.Drawing.Point(0, 0);
            this.pbMain.Margin = new System.Windows.Forms.Padding(0);
            this.pbMain.Name = "pbMain";
            this.pbMain.Size = new System.Drawing.Size(312, 68);
            this.pbMain.TabIndex = 144;
            // 
            // panelDateRange
            // 
            this.panelDateRange.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDateRange.Controls.Add(this.topPanel);
            this.panelDateRange.Controls.Add(this.panelLabel);
            this.panelDateRange.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDateRange.Location = new System.Drawing.Point(0, 18);
            this.panelDateRange.Name = "panelDateRange";
            this.panelDateRange.Size = new System.Drawing.Size(312, 50);
            this.panelDateRange.TabIndex = 145;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.controlDateRangeSelectorStart);
            this.topPanel.Controls.Add(this.controlDateRangeSelectorEnd);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(58, 0);
            this.topPanel.Name = "panelEnd";
            this.topPanel.Size = new System.Drawing.Size(254, 50);
            this.topPanel.TabIndex = 144;
            // 
            // panelLabel
            // 
            this.panelLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLabel.Controls.Add(this.lblEnd);
            this.panelLabel.Controls.Add(this.lblStart);
            this.panelLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLabel.Location = new System.Drawing.Point(0, 0);
            this.panelLabel.Name = "panelLabel";
            this.panelLabel.Size = new System.Drawing.Size(58, 50);
            this.panelLabel.TabIndex = 145;
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(2, 0);
            this.label.Margin = new System.Windows.Forms.Padding(0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(23, 13);
            this.label.TabIndex = 2;
            this.label.Text = "Etiqueta";
            // 
            // DateRangeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DateRangeSelector";
            this.Size = new System.Drawing.Size(312, 68);
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).EndInit();
            this.pbMain.ResumeLayout(false);
            this.pbMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDateRange)).EndInit();
            this.panelDateRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelLabel)).EndInit();
            this.panelLabel.ResumeLayout(false);
            this.panelLabel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private DateTimeSelector controlDateRangeSelectorEnd;
        private DateTimeSelector controlDateRangeSelectorStart;
        private DevExpress.XtraEditors.LabelControl lblStart;
        private DevExpress.XtraEditors.LabelControl lblEnd;
        private DevExpress.XtraEditors.PanelControl pbMain;
        private DevExpress.XtraEditors.LabelControl label;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl panelDateRange;
        private DevExpress.XtraEditors.PanelControl panelLabel;
    }
}
