using DevExpress.XtraEditors;

namespace App.Billing
{
    partial class LockedOrderTestsForm
    {
        #region Private Fields

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl pnlGridButtons;
        private DevExpress.XtraEditors.SimpleButton btnRefreshManualTests;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity gridEntity;
        private DevExpress.XtraEditors.PanelControl pnlControlBoxOne;

        #endregion Private Fields

        #region Private Methods

        private void InitializeComponent()
        {
            this.pnlGridButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnRefreshManualTests = new DevExpress.XtraEditors.SimpleButton();
            this.gridEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.pnlControlBoxOne = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGridButtons)).BeginInit();
            this.pnlGridButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControlBoxOne)).BeginInit();
            this.pnlControlBoxOne.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(800, 4);
            // 
            // pnlGridButtons
            // 
            this.pnlGridButtons.AutoSize = true;
            this.pnlGridButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlGridButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlGridButtons.Controls.Add(this.btnRefreshManualTests);
            this.pnlGridButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGridButtons.Location = new System.Drawing.Point(0, 4);
            this.pnlGridButtons.Name = "pnlGridButtons";
            this.pnlGridButtons.Size = new System.Drawing.Size(800, 31);
            this.pnlGridButtons.TabIndex = 2;
            // 
            // btnRefreshManualTests
            // 
            this.btnRefreshManualTests.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshManualTests.Enabled = false;
            this.btnRefreshManualTests.Location = new System.Drawing.Point(720, 4);
            this.btnRefreshManualTests.Name = "btnRefreshManualTests";
            this.btnRefreshManualTests.Size = new System.Drawing.Size(75, 24);
            this.btnRefreshManualTests.TabIndex = 0;
            this.btnRefreshManualTests.Text = "Unlock tests";
            this.btnRefreshManualTests.Click += new System.EventHandler(this.btnUnlockSelectedManualTests_Click);
            // 
            // gridEntity
            // 
            this.gridEntity.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Customized;
            this.gridEntity.DataSource = null;
            this.gridEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEntity.Location = new System.Drawing.Point(0, 0);
            this.gridEntity.Name = "gridEntity";
            this.gridEntity.ReadOnly = false;
            this.gridEntity.ShowRadioButtonFilters = true;
            this.gridEntity.Size = new System.Drawing.Size(800, 415);
            this.gridEntity.TabIndex = 3;
            // 
            // pnlControlBoxOne
            // 
            this.pnlControlBoxOne.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlControlBoxOne.Controls.Add(this.gridEntity);
            this.pnlControlBoxOne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlBoxOne.Location = new System.Drawing.Point(0, 35);
            this.pnlControlBoxOne.Name = "pnlControlBoxOne";
            this.pnlControlBoxOne.Size = new System.Drawing.Size(800, 415);
            this.pnlControlBoxOne.TabIndex = 4;
            // 
            // LockedOrderTestsForm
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
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.pnlControlBoxOne);
            this.Controls.Add(this.pnlGridButtons);
            this.IconOptions.ShowIcon = false;
            this.Name = "UnpositionedOrdersControl";
            this.Text = "Manual test locks";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.pnlGridButtons, 0);
            this.Controls.SetChildIndex(this.pnlControlBoxOne, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGridButtons)).EndInit();
            this.pnlGridButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlControlBoxOne)).EndInit();
            this.pnlControlBoxOne.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Private Methods
    }
}
