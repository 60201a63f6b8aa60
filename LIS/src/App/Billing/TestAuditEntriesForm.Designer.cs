using System.ComponentModel;

namespace App.Billing
{
    partial class TestAuditEntriesForm
    {
        private IContainer components;

        protected RelationSelector Grid2;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestAuditEntriesForm));
            this.Grid2 = new App.Billing.RelationSelector();
            ((System.ComponentModel.ISupportInitialize)this.MainPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.gridPanel).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.rightPanel).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.toolbarPanel).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.statusPanel).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.MainPanel.Appearance.Options.UseBackColor = true;
            this.MainPanel.Controls.Add(this.Grid2);
            this.MainPanel.Size = new System.Drawing.Size(623, 168);
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(713, 168);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Size = new System.Drawing.Size(713, 316);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(623, 0);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(134603), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusSwitcher.Appearance.Options.UseFont = true;
            // 
            // grid
            // 
            this.grid.SecondaryPanelVisible = true;
            this.grid.Size = new System.Drawing.Size(713, 312);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(713, 4);
            // 
            // Grid2
            // 
            this.Grid2.CheckText = ResourceStrings.GetString2(18281);
            this.Grid2.IsChecked = false;
            this.Grid2.IgnoredOnSearch = true;
            this.Grid2.Location = new System.Drawing.Point(0, 5);
            this.Grid2.Margin = new System.Windows.Forms.Padding(0);
            this.Grid2.Name = ResourceStrings.GetString2(160153);
            this.Grid2.CheckPanelVisible = true;
            this.Grid2.ShowLoadingForm = true;
            this.Grid2.WarningVisible = true;
            this.Grid2.Size = new System.Drawing.Size(600, 153);
            this.Grid2.TabIndex = 4;
            this.Grid2.UseSelectable = false;
            // 
            // TestAuditEntriesForm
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
            this.ClientSize = new System.Drawing.Size(713, 488);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(301179))));
            this.IconOptions.ShowIcon = false;
            this.MinimumSize = new System.Drawing.Size(34, 550);
            this.Name = ResourceStrings.GetString2(301240);
            this.Text = ResourceStrings.GetString2(301267);
            ((System.ComponentModel.ISupportInitialize)this.MainPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.gridPanel).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.rightPanel).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.toolbarPanel).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.statusPanel).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
