using App.Billing;

namespace LIS.Express.Controls.Patient
{
    partial class ExpressBirthDateAge
    {
        private System.ComponentModel.IContainer components = null;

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
            this.pnlAge = new DevExpress.XtraEditors.PanelControl();
            this.lblAge = new DevExpress.XtraEditors.LabelControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.pnlDate = new DevExpress.XtraEditors.PanelControl();
            this.cxDateBirthDateOfBirth = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAge)).BeginInit();
            this.pnlAge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDate)).BeginInit();
            this.pnlDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cxDateBirthDateOfBirth.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cxDateBirthDateOfBirth.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAge
            // 
            this.pnlAge.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlAge.Controls.Add(this.lblAge);
            this.pnlAge.Controls.Add(this.lblTitle);
            this.pnlAge.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAge.Location = new System.Drawing.Point(172, 0);
            this.pnlAge.Name = ResourceStrings.GetString2(377852);
            this.pnlAge.Size = new System.Drawing.Size(73, 20);
            this.pnlAge.TabIndex = 0;
            // 
            // lblAge
            // 
            this.lblAge.Appearance.FontSizeDelta = 1;
            this.lblAge.Appearance.Options.UseFont = true;
            this.lblAge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAge.Location = new System.Drawing.Point(28, 0);
            this.lblAge.Name = ResourceStrings.GetString2(377869);
            this.lblAge.Padding = new System.Windows.Forms.Padding(3);
            this.lblAge.Size = new System.Drawing.Size(13, 20);
            this.lblAge.TabIndex = 1;
            this.lblAge.Text = ResourceStrings.GetString2(82410);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.FontSizeDelta = 1;
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = ResourceStrings.GetString2(370104);
            this.lblTitle.Padding = new System.Windows.Forms.Padding(3);
            this.lblTitle.Size = new System.Drawing.Size(28, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = ResourceStrings.GetString2(107028);
            // 
            // pnlDate
            // 
            this.pnlDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlDate.Controls.Add(this.cxDateBirthDateOfBirth);
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDate.Location = new System.Drawing.Point(0, 0);
            this.pnlDate.Name = ResourceStrings.GetString2(377898);
            this.pnlDate.Size = new System.Drawing.Size(172, 20);
            this.pnlDate.TabIndex = 1;
            // 
            // cxDateBirthDateOfBirth
            // 
            this.cxDateBirthDateOfBirth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cxDateBirthDateOfBirth.EditValue = null;
            this.cxDateBirthDateOfBirth.Location = new System.Drawing.Point(0, 0);
            this.cxDateBirthDateOfBirth.Name = ResourceStrings.GetString2(377917);
            this.cxDateBirthDateOfBirth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cxDateBirthDateOfBirth.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.cxDateBirthDateOfBirth.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cxDateBirthDateOfBirth.Properties.DisplayFormat.FormatString = ResourceStrings.GetString2(377934);
            this.cxDateBirthDateOfBirth.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.cxDateBirthDateOfBirth.Properties.EditFormat.FormatString = ResourceStrings.GetString2(13978);
            this.cxDateBirthDateOfBirth.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.cxDateBirthDateOfBirth.Properties.Mask.EditMask = ResourceStrings.GetString2(377934);
            this.cxDateBirthDateOfBirth.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.cxDateBirthDateOfBirth.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.cxDateBirthDateOfBirth.Size = new System.Drawing.Size(172, 20);
            this.cxDateBirthDateOfBirth.TabIndex = 0;
            this.cxDateBirthDateOfBirth.EditValueChanged += new System.EventHandler(this.cxDateBirthDateOfBirth_EditValueChanged);
            // 
            // ExpressBirthDateAge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDate);
            this.Controls.Add(this.pnlAge);
            this.Name = ResourceStrings.GetString2(377963);
            this.Size = new System.Drawing.Size(245, 20);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAge)).EndInit();
            this.pnlAge.ResumeLayout(false);
            this.pnlAge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDate)).EndInit();
            this.pnlDate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cxDateBirthDateOfBirth.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cxDateBirthDateOfBirth.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl pnlAge;
        private DevExpress.XtraEditors.PanelControl pnlDate;
        private DevExpress.XtraEditors.DateEdit cxDateBirthDateOfBirth;
        private DevExpress.XtraEditors.LabelControl lblAge;
        private DevExpress.XtraEditors.LabelControl lblTitle;
    }
}
