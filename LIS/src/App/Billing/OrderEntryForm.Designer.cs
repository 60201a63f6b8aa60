namespace App.Billing
{
    partial class OrderEntryForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region VS Generated

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderEntryForm));
            this.PanelContainer = new DevExpress.XtraEditors.PanelControl();
            this.PatientGrid = new RelationSelector();
            this.DateFilter2 = new DateRangeSelector();
            this.TestGrid = new RelationSelector();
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
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelContainer)).BeginInit();
            this.PanelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.PanelContainer);
            this.topPanel.Size = new System.Drawing.Size(966, 168);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.PanelContainer, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 172);
            this.gridPanel.Size = new System.Drawing.Size(966, 316);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(876, 0);
            this.rightPanel.Size = new System.Drawing.Size(90, 168);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(90, 76);
            this.toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 76);
            this.statusPanel.Size = new System.Drawing.Size(90, 92);
            this.statusPanel.TabIndex = 1;
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusSwitcher.Appearance.Options.UseFont = true;
            this.statusSwitcher.Location = new System.Drawing.Point(16, 0);
            this.statusSwitcher.Size = new System.Drawing.Size(74, 0);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            this.toolbar.Location = new System.Drawing.Point(14, 10);
            this.toolbar.State = CommentPermissions.Export;
            this.toolbar.Size = new System.Drawing.Size(76, 134);
            // 
            // grid
            // 
            this.grid.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new System.Drawing.Size(966, 312);
            this.grid.ShowFooter = false;
            // 
            // FooterPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(966, 4);
            // 
            // PanelContainer
            // 
            this.PanelContainer.Appearance.BackColor = System.Drawing.Color.White;
            this.PanelContainer.Appearance.Options.UseBackColor = true;
            this.PanelContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PanelContainer.Controls.Add(this.PatientGrid);
            this.PanelContainer.Controls.Add(this.DateFilter2);
            this.PanelContainer.Controls.Add(this.TestGrid);
            this.PanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelContainer.Location = new System.Drawing.Point(0, 0);
            this.PanelContainer.Name = "gridPanel";
            this.PanelContainer.Size = new System.Drawing.Size(876, 168);
            this.PanelContainer.TabIndex = 0;
            // 
            // PatientGrid
            // 
            this.PatientGrid.CheckText = ResourceStrings.GetString2(18281);
            this.PatientGrid.IsChecked = false;
            this.PatientGrid.IgnoredOnSearch = true;
            this.PatientGrid.Location = new System.Drawing.Point(265, 8);
            this.PatientGrid.Margin = new System.Windows.Forms.Padding(0);
            this.PatientGrid.Name = "gridHistory";
            this.PatientGrid.CheckPanelVisible = true;
            this.PatientGrid.ShowLoadingForm = true;
            this.PatientGrid.WarningVisible = true;
            this.PatientGrid.Size = new System.Drawing.Size(300, 153);
            this.PatientGrid.TabIndex = 9;
            this.PatientGrid.UseSelectable = false;
            // 
            // DateFilter2
            // 
            this.DateFilter2.LabelWidth = 68;
            this.DateFilter2.EndDate = null;
            this.DateFilter2.Location = new System.Drawing.Point(0, 5);
            this.DateFilter2.Margin = new System.Windows.Forms.Padding(0);
            this.DateFilter2.Name = "gridPatient";
            this.DateFilter2.Size = new System.Drawing.Size(256, 74);
            this.DateFilter2.StartDate = null;
            this.DateFilter2.TabIndex = 8;
            // 
            // TestGrid
            // 
            this.TestGrid.CheckText = ResourceStrings.GetString2(18050);
            this.TestGrid.IsChecked = false;
            this.TestGrid.IgnoredOnSearch = true;
            this.TestGrid.Location = new System.Drawing.Point(574, 8);
            this.TestGrid.Margin = new System.Windows.Forms.Padding(0);
            this.TestGrid.Name = "gridTests";
            this.TestGrid.CheckPanelVisible = true;
            this.TestGrid.ShowLoadingForm = true;
            this.TestGrid.WarningVisible = true;
            this.TestGrid.Size = new System.Drawing.Size(300, 153);
            this.TestGrid.TabIndex = 7;
            this.TestGrid.UseSelectable = false;
            // 
            // OrderEntryForm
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
            this.ClientSize = new System.Drawing.Size(966, 488);
            this.FormHelpSection = ErrorCode.Code153;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("PatientSearchControl.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1000, 3000);
            this.MinimumSize = new System.Drawing.Size(1000, 550);
            this.Source = CommentPermissions.Export;
            this.Name = "PatientSearchControl";
            this.Text = "Hledat pacienta";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelContainer)).EndInit();
            this.PanelContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
