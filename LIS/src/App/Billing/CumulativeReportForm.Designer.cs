
namespace App.Billing
{
    internal partial class CumulativeReportForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.rgvIncluirResultadosExcluyentes = new DevExpress.XtraEditors.RadioGroup();
            this.secondaryTestLookup = new LookupPanel();
            this.testLookup = new LookupPanel();
            this.patientLookup = new RelationSelector();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.DateRangeFilter = new DateRangeSelector();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgvIncluirResultadosExcluyentes.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(423, 4);
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.rgvIncluirResultadosExcluyentes);
            this.pnlMain.Controls.Add(this.secondaryTestLookup);
            this.pnlMain.Controls.Add(this.testLookup);
            this.pnlMain.Controls.Add(this.patientLookup);
            this.pnlMain.Controls.Add(this.btnPrint);
            this.pnlMain.Controls.Add(this.DateRangeFilter);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(423, 688);
            this.pnlMain.TabIndex = 0;
            // 
            // rgvIncluirResultadosExcluyentes
            // 
            this.rgvIncluirResultadosExcluyentes.Location = new System.Drawing.Point(0, 371);
            this.rgvIncluirResultadosExcluyentes.Name = "rgvIncluirResultadosExcluyentes";
            this.rgvIncluirResultadosExcluyentes.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgvIncluirResultadosExcluyentes.Properties.Appearance.Options.UseBackColor = true;
            this.rgvIncluirResultadosExcluyentes.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgvIncluirResultadosExcluyentes.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "None"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Selected")});
            this.rgvIncluirResultadosExcluyentes.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.rgvIncluirResultadosExcluyentes.Size = new System.Drawing.Size(401, 31);
            this.rgvIncluirResultadosExcluyentes.TabIndex = 850;
            this.rgvIncluirResultadosExcluyentes.SelectedIndexChanged += new System.EventHandler(this.OnRadioGroupIncluirResultClick);
            // 
            // secondaryTestLookup
            // 
            this.secondaryTestLookup.CaptionText = "Clients";
            this.secondaryTestLookup.SelectAll = false;
            this.secondaryTestLookup.Enabled = false;
            this.secondaryTestLookup.IgnoredOnSearch = true;
            this.secondaryTestLookup.Location = new System.Drawing.Point(0, 400);
            this.secondaryTestLookup.Margin = new System.Windows.Forms.Padding(0);
            this.secondaryTestLookup.Name = "secondaryTestLookup";
            this.secondaryTestLookup.ShowCheckPanel = true;
            this.secondaryTestLookup.ShowSelectColumn = true;
            this.secondaryTestLookup.ShowRequiredMark = true;
            this.secondaryTestLookup.Size = new System.Drawing.Size(404, 175);
            this.secondaryTestLookup.TabIndex = 849;
            this.secondaryTestLookup.ExcludeInactive = false;
            this.secondaryTestLookup.UseSelectable = false;
            // 
            // testLookup
            // 
            this.testLookup.CaptionText = Labels.Test;
            this.testLookup.SelectAll = false;
            this.testLookup.Enabled = false;
            this.testLookup.IgnoredOnSearch = true;
            this.testLookup.Location = new System.Drawing.Point(0, 188);
            this.testLookup.Margin = new System.Windows.Forms.Padding(0);
            this.testLookup.Name = "testLookup";
            this.testLookup.ShowCheckPanel = true;
            this.testLookup.ShowSelectColumn = true;
            this.testLookup.ShowRequiredMark = true;
            this.testLookup.Size = new System.Drawing.Size(404, 175);
            this.testLookup.TabIndex = 848;
            this.testLookup.ExcludeInactive = false;
            this.testLookup.UseSelectable = false;
            // 
            // patientLookup
            // 
            this.patientLookup.CheckText = "Patients";
            this.patientLookup.IsChecked = false;
            this.patientLookup.Enabled = false;
            this.patientLookup.IgnoredOnSearch = true;
            this.patientLookup.Location = new System.Drawing.Point(0, 5);
            this.patientLookup.Margin = new System.Windows.Forms.Padding(0);
            this.patientLookup.Name = "patientLookup";
            this.patientLookup.CheckPanelVisible = true;
            this.patientLookup.ShowLoadingForm = true;
            this.patientLookup.WarningVisible = true;
            this.patientLookup.Size = new System.Drawing.Size(404, 175);
            this.patientLookup.TabIndex = 847;
            this.patientLookup.UseSelectable = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.ImageOptions.Image = LIS.Properties.Resources.print_oclimg16;
            this.btnPrint.Location = new System.Drawing.Point(329, 653);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.OnButtonPrintClick);
            // 
            // DateRangeFilter
            // 
            this.DateRangeFilter.LabelWidth = 58;
            this.DateRangeFilter.EndDate = null;
            this.DateRangeFilter.Location = new System.Drawing.Point(0, 578);
            this.DateRangeFilter.Margin = new System.Windows.Forms.Padding(0);
            this.DateRangeFilter.Name = "DateRangeFilter";
            this.DateRangeFilter.Size = new System.Drawing.Size(256, 70);
            this.DateRangeFilter.StartDate = null;
            this.DateRangeFilter.TabIndex = 3;
            // 
            // CumulativeReportForm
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
            this.ClientSize = new System.Drawing.Size(423, 692);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(444, 623);
            this.Name = "CumulativeReportForm";
            this.Resizable = false;
            this.Text = "Cumulative Report";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgvIncluirResultadosExcluyentes.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl pnlMain;
        private DateRangeSelector DateRangeFilter;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        protected RelationSelector patientLookup;
        protected LookupPanel testLookup;
        protected LookupPanel secondaryTestLookup;
        private DevExpress.XtraEditors.RadioGroup rgvIncluirResultadosExcluyentes;
    }
}
