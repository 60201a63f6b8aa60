#pragma warning disable CS1587

namespace App.Billing
{
    partial class AnnouncementSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl FirstCaption;
        private DevExpress.XtraEditors.CheckEdit ceOnlyAuthenticated;
        private DateRangeSelector dpPeriod;
        private DevExpress.XtraEditors.MemoEdit meAnnouncementText;
        private LabeledStatusBox FirstToggle;
        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnnouncementSettingsForm));
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.ceOnlyAuthenticated = new DevExpress.XtraEditors.CheckEdit();
            this.dpPeriod = new DateRangeSelector();
            this.meAnnouncementText = new DevExpress.XtraEditors.MemoEdit();
            this.FirstToggle = new LabeledStatusBox();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOnlyAuthenticated.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meAnnouncementText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Controls.Add(this.meAnnouncementText);
            this.topPanel.Controls.Add(this.FirstCaption);
            this.topPanel.Controls.Add(this.ceOnlyAuthenticated);
            this.topPanel.Controls.Add(this.dpPeriod);
            this.topPanel.Size = new System.Drawing.Size(781, 275);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.dpPeriod, 0);
            this.topPanel.Controls.SetChildIndex(this.ceOnlyAuthenticated, 0);
            this.topPanel.Controls.SetChildIndex(this.FirstCaption, 0);
            this.topPanel.Controls.SetChildIndex(this.meAnnouncementText, 0);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(781, 239);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(692, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 275);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 104);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new System.Drawing.Size(781, 235);
            this.grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(781, 4);
            // 
            // FirstCaption
            // 
            this.FirstCaption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FirstCaption.Appearance.Options.UseFont = true;
            this.FirstCaption.Location = new System.Drawing.Point(12, 196);
            this.FirstCaption.Name = "labelControl15";
            this.FirstCaption.Size = new System.Drawing.Size(90, 13);
            this.FirstCaption.TabIndex = 100;
            this.FirstCaption.Text = "Order in portal";
            // 
            // ceOnlyAuthenticated
            // 
            this.ceOnlyAuthenticated.Location = new System.Drawing.Point(122, 193);
            this.ceOnlyAuthenticated.Name = "ceOnlyAuthenticated";
            this.ceOnlyAuthenticated.Properties.Caption = "";
            this.ceOnlyAuthenticated.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ceOnlyAuthenticated.Size = new System.Drawing.Size(17, 19);
            this.ceOnlyAuthenticated.TabIndex = 2;
            // 
            // dpPeriod
            // 
            this.dpPeriod.LabelWidth = 110;
            this.dpPeriod.EndDate = new System.Nullable<System.DateTime>();
            this.dpPeriod.Location = new System.Drawing.Point(12, 123);
            this.dpPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.dpPeriod.Name = "dpPeriod";
            this.dpPeriod.Size = new System.Drawing.Size(290, 50);
            this.dpPeriod.StartDate = new System.Nullable<System.DateTime>();
            this.dpPeriod.TabIndex = 1;
            // 
            // meAnnouncementText
            // 
            this.meAnnouncementText.Location = new System.Drawing.Point(122, 24);
            this.meAnnouncementText.Name = "meAnnouncementText";
            this.meAnnouncementText.Size = new System.Drawing.Size(545, 74);
            this.meAnnouncementText.TabIndex = 0;
            // 
            // FirstToggle
            // 
            this.FirstToggle.LabelText = "";
            this.FirstToggle.Location = new System.Drawing.Point(12, 25);
            this.FirstToggle.Name = "seSortOrder";
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.ShowLabelToolTips = true;
            this.FirstToggle.Size = new System.Drawing.Size(104, 26);
            this.FirstToggle.TabIndex = 102;
            this.FirstToggle.TabStop = false;
            this.FirstToggle.LabelToolTip = "";
            this.FirstToggle.LabelUseMnemonic = false;
            // 
            // AnnouncementSettingsForm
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
            this.ClientSize = new System.Drawing.Size(781, 518);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("WebPortalAnnouncementDetails.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(815, 3000);
            this.MinimumSize = new System.Drawing.Size(815, 580);
            this.Name = "WebPortalAnnouncementDetails";
            this.Text = "Sample details";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOnlyAuthenticated.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meAnnouncementText.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
