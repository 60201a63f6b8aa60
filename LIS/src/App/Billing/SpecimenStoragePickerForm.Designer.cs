namespace App.Billing
{
    partial class SpecimenStoragePickerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridCustomControl1 = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1301, 4);
            // 
            // gridCustomControl1
            // 
            this.gridCustomControl1.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Xpo;
            this.gridCustomControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCustomControl1.Editable = false;
            this.gridCustomControl1.Location = new System.Drawing.Point(0, 4);
            this.gridCustomControl1.Name = "gridCustomControl1";
            this.gridCustomControl1.ReadOnly = true;
            this.gridCustomControl1.ShowBottomBorder = true;
            this.gridCustomControl1.ShowRadioButtonFilters = false;
            this.gridCustomControl1.Size = new System.Drawing.Size(1301, 387);
            this.gridCustomControl1.TabIndex = 1;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.panelControl1.Controls.Add(this.btnReset);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 391);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1301, 40);
            this.panelControl1.TabIndex = 2;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(1218, 6);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(80, 23);
            this.btnReset.TabIndex = 0;
            this.btnReset.Text = "Ok";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // SpecimenStoragePickerForm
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
            this.ClientSize = new System.Drawing.Size(1301, 431);
            this.Controls.Add(this.gridCustomControl1);
            this.Controls.Add(this.panelControl1);
            this.MaximumSize = new System.Drawing.Size(1335, 3000);
            this.MinimumSize = new System.Drawing.Size(1335, 493);
            this.Name = "SpecimenRackManageForm";
            this.Text = "Auto Populate";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.gridCustomControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity gridCustomControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnReset;

        #endregion
    }
}
