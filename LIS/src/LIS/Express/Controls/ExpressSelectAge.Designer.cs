namespace LIS.Express.Controls
{
    partial class ExpressSelectAge
    {
        private System.ComponentModel.IContainer components;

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

        private void InitializeComponent()
        {
            this.cboDays = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboMonths = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboYears = new DevExpress.XtraEditors.ComboBoxEdit();
            this.SeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.MobileLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cboDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboYears.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cboDays
            // 
            this.cboDays.Location = new System.Drawing.Point(142, 22);
            this.cboDays.Name = App.Billing.ResourceStrings.GetString2(293490);
            this.cboDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDays.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboDays.Size = new System.Drawing.Size(44, 20);
            this.cboDays.TabIndex = 13;
            // 
            // cboMonths
            // 
            this.cboMonths.Location = new System.Drawing.Point(74, 22);
            this.cboMonths.Name = App.Billing.ResourceStrings.GetString2(366092);
            this.cboMonths.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboMonths.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboMonths.Size = new System.Drawing.Size(44, 20);
            this.cboMonths.TabIndex = 12;
            // 
            // cboYears
            // 
            this.cboYears.Location = new System.Drawing.Point(6, 22);
            this.cboYears.Name = App.Billing.ResourceStrings.GetString2(366111);
            this.cboYears.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboYears.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboYears.Size = new System.Drawing.Size(44, 20);
            this.cboYears.TabIndex = 11;
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Location = new System.Drawing.Point(145, 7);
            this.SeparatorLabel.Name = App.Billing.ResourceStrings.GetString2(160634);
            this.SeparatorLabel.Size = new System.Drawing.Size(24, 13);
            this.SeparatorLabel.TabIndex = 10;
            this.SeparatorLabel.Text = App.Billing.ResourceStrings.GetString2(293429);
            // 
            // FirstCaption
            // 
            this.FirstCaption.Location = new System.Drawing.Point(77, 7);
            this.FirstCaption.Name = App.Billing.ResourceStrings.GetString2(160096);
            this.FirstCaption.Size = new System.Drawing.Size(35, 13);
            this.FirstCaption.TabIndex = 9;
            this.FirstCaption.Text = App.Billing.ResourceStrings.GetString2(366128);
            // 
            // MobileLabel
            // 
            this.MobileLabel.Location = new System.Drawing.Point(9, 7);
            this.MobileLabel.Name = App.Billing.ResourceStrings.GetString2(159249);
            this.MobileLabel.Size = new System.Drawing.Size(27, 13);
            this.MobileLabel.TabIndex = 8;
            this.MobileLabel.Text = App.Billing.ResourceStrings.GetString2(366141);
            // 
            // ExpressSelectAge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboDays);
            this.Controls.Add(this.cboMonths);
            this.Controls.Add(this.cboYears);
            this.Controls.Add(this.SeparatorLabel);
            this.Controls.Add(this.FirstCaption);
            this.Controls.Add(this.MobileLabel);
            this.Name = App.Billing.ResourceStrings.GetString2(366152);
            this.Size = new System.Drawing.Size(193, 49);
            ((System.ComponentModel.ISupportInitialize)(this.cboDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboYears.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.ComboBoxEdit cboDays;
        private DevExpress.XtraEditors.ComboBoxEdit cboMonths;
        private DevExpress.XtraEditors.ComboBoxEdit cboYears;
        private DevExpress.XtraEditors.LabelControl SeparatorLabel;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
        private DevExpress.XtraEditors.LabelControl MobileLabel;
    }
}
