using LIS.Express.Core.ExpressGridEditEntity;

namespace App.Billing
{
    partial class QcResultsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl _mainControl;
        private DevExpress.XtraEditors.PanelControl _panelControl2;
        private DevExpress.XtraEditors.PanelControl _panelControl3;
        private DevExpress.XtraEditors.PanelControl _panelControl5;
        private DevExpress.XtraEditors.PanelControl _panelControl6;
        private DevExpress.XtraEditors.SimpleButton _buttonShowControls;
        private ExpressGridEditEntity ResultGridView;
        private GridExportPanel SelectedRowsList;
        private DevExpress.XtraEditors.LabelControl BirthDateLabel;
        private DevExpress.XtraEditors.LabelControl SeparatorLabel;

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

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QcResultsForm));
            this._mainControl = new DevExpress.XtraEditors.PanelControl();
            this.BirthDateLabel = new DevExpress.XtraEditors.LabelControl();
            this._buttonShowControls = new DevExpress.XtraEditors.SimpleButton();
            this._panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.ResultGridView = new ExpressGridEditEntity();
            this._panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this._panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.SelectedRowsList = new GridExportPanel();
            this._panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.SeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this._panelControl7 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._mainControl)).BeginInit();
            this._mainControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._panelControl2)).BeginInit();
            this._panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._panelControl5)).BeginInit();
            this._panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._panelControl6)).BeginInit();
            this._panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._panelControl7)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 312);
            this.HeaderPanel.Size = new System.Drawing.Size(1439, 4);
            this.HeaderPanel.Hide();
            // 
            // _mainControl
            // 
            this._mainControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._mainControl.Controls.Add(this.BirthDateLabel);
            this._mainControl.Controls.Add(this._buttonShowControls);
            this._mainControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._mainControl.Location = new System.Drawing.Point(0, 0);
            this._mainControl.Name = "_mainControl";
            this._mainControl.Size = new System.Drawing.Size(1439, 35);
            this._mainControl.TabIndex = 0;
            // 
            // BirthDateLabel
            // 
            this.BirthDateLabel.Appearance.FontSizeDelta = 1;
            this.BirthDateLabel.Appearance.Options.UseFont = true;
            this.BirthDateLabel.Location = new System.Drawing.Point(3, 11);
            this.BirthDateLabel.Name = "_labelControl1";
            this.BirthDateLabel.Size = new System.Drawing.Size(64, 14);
            this.BirthDateLabel.TabIndex = 85;
            this.BirthDateLabel.Text = "Sélection :";
            // 
            // _buttonShowControls
            // 
            this._buttonShowControls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonShowControls.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this._buttonShowControls.Appearance.Options.UseFont = true;
            this._buttonShowControls.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this._buttonShowControls.Location = new System.Drawing.Point(1302, 7);
            this._buttonShowControls.Name = "_buttonShowControls";
            this._buttonShowControls.Size = new System.Drawing.Size(134, 23);
            this._buttonShowControls.TabIndex = 5;
            this._buttonShowControls.Text = "Afficher les analyses";
            this._buttonShowControls.Click += new System.EventHandler(this.RefreshGridResults);
            // 
            // _panelControl2
            // 
            this._panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._panelControl2.Controls.Add(this.ResultGridView);
            this._panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelControl2.Location = new System.Drawing.Point(0, 35);
            this._panelControl2.Name = "_panelControl2";
            this._panelControl2.Padding = new System.Windows.Forms.Padding(3);
            this._panelControl2.Size = new System.Drawing.Size(1439, 249);
            this._panelControl2.TabIndex = 1;
            // 
            // ResultGridView
            // 
            this.ResultGridView.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Vide;
            this.ResultGridView.DataSource = null;
            this.ResultGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultGridView.Location = new System.Drawing.Point(3, 3);
            this.ResultGridView.Name = "_controlResultGrid";
            this.ResultGridView.ReadOnly = false;
            this.ResultGridView.ShowBottomBorder = true;
            this.ResultGridView.ShowRadioButtonFilters = false;
            this.ResultGridView.Size = new System.Drawing.Size(1433, 243);
            this.ResultGridView.TabIndex = 0;
            // 
            // _panelControl3
            // 
            this._panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelControl3.Location = new System.Drawing.Point(0, 0);
            this._panelControl3.Name = "_panelControl3";
            this._panelControl3.Size = new System.Drawing.Size(1439, 0);
            this._panelControl3.TabIndex = 2;
            // 
            // _panelControl5
            // 
            this._panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._panelControl5.Controls.Add(this.SelectedRowsList);
            this._panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelControl5.Location = new System.Drawing.Point(0, 312);
            this._panelControl5.Name = "_panelControl5";
            this._panelControl5.Padding = new System.Windows.Forms.Padding(3);
            this._panelControl5.Size = new System.Drawing.Size(1439, 350);
            this._panelControl5.TabIndex = 3;
            // 
            // SelectedRowsList
            // 
            this.SelectedRowsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectedRowsList.Location = new System.Drawing.Point(3, 3);
            this.SelectedRowsList.Name = "_resultGrid";
            this.SelectedRowsList.Size = new System.Drawing.Size(1433, 344);
            this.SelectedRowsList.TabIndex = 0;
            // 
            // _panelControl6
            // 
            this._panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._panelControl6.Controls.Add(this.SeparatorLabel);
            this._panelControl6.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelControl6.Location = new System.Drawing.Point(0, 284);
            this._panelControl6.Name = "_panelControl6";
            this._panelControl6.Size = new System.Drawing.Size(1439, 28);
            this._panelControl6.TabIndex = 5;
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Appearance.FontSizeDelta = 1;
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Location = new System.Drawing.Point(5, 7);
            this.SeparatorLabel.Name = "_labelControl2";
            this.SeparatorLabel.Size = new System.Drawing.Size(58, 14);
            this.SeparatorLabel.TabIndex = 86;
            this.SeparatorLabel.Text = "Résultats :";
            // 
            // _panelControl7
            // 
            this._panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._panelControl7.Location = new System.Drawing.Point(0, 652);
            this._panelControl7.Name = "_panelControl7";
            this._panelControl7.Size = new System.Drawing.Size(1439, 10);
            this._panelControl7.TabIndex = 4;
            // 
            // QcResultsForm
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
            this.ClientSize = new System.Drawing.Size(1439, 662);
            this.Controls.Add(this._panelControl5);
            this.Controls.Add(this._panelControl7);
            this.Controls.Add(this._panelControl6);
            this.Controls.Add(this._panelControl2);
            this.Controls.Add(this._mainControl);
            this.Controls.Add(this._panelControl3);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("QCResultBrowserForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "QCResultBrowserForm";
            this.Text = "Résultat de contrôle qualité";
            this.Controls.SetChildIndex(this._panelControl3, 0);
            this.Controls.SetChildIndex(this._mainControl, 0);
            this.Controls.SetChildIndex(this._panelControl2, 0);
            this.Controls.SetChildIndex(this._panelControl6, 0);
            this.Controls.SetChildIndex(this._panelControl7, 0);
            this.Controls.SetChildIndex(this._panelControl5, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._mainControl)).EndInit();
            this._mainControl.ResumeLayout(false);
            this._mainControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._panelControl2)).EndInit();
            this._panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._panelControl5)).EndInit();
            this._panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._panelControl6)).EndInit();
            this._panelControl6.ResumeLayout(false);
            this._panelControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._panelControl7)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl _panelControl7;
    }
}
