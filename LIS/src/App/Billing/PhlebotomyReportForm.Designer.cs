namespace App.Billing
{
	partial class PhlebotomyReportForm
	{
		private System.ComponentModel.IContainer components = null;

		private DateRangeSelector DateRangeFilter;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhlebotomyReportForm));
			this.DateRangeFilter = new DateRangeSelector();
			((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
			this.footerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
			this.buttonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.leftPanel)).BeginInit();
			this.leftPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// footerPanel
			// 
			this.footerPanel.Controls.Add(this.DateRangeFilter);
			this.footerPanel.Location = new System.Drawing.Point(0, 340);
			this.footerPanel.Size = new System.Drawing.Size(423, 76);
			// 
			// buttonPanel
			// 
			this.buttonPanel.Location = new System.Drawing.Point(0, 420);
			this.buttonPanel.Size = new System.Drawing.Size(423, 40);
			// 
			// confirmButton
			// 
			this.confirmButton.Location = new System.Drawing.Point(333, 8);
			// 
			// printButton
			// 
			this.printButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(108370))));
			this.printButton.Location = new System.Drawing.Point(293, 8);
			this.printButton.Visible = false;
			// 
			// leftPanel
			// 
			this.leftPanel.Size = new System.Drawing.Size(423, 416);
			// 
			// splitPanel
			// 
			this.splitPanel.Location = new System.Drawing.Point(423, 0);
			this.splitPanel.Size = new System.Drawing.Size(0, 416);
			// 
			// reportList
			// 
			this.reportList.CaptionText = Labels.EmployeesKey;
			this.reportList.Size = new System.Drawing.Size(423, 340);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new System.Drawing.Size(423, 4);
			// 
			// DateRangeFilter
			// 
			this.DateRangeFilter.LabelWidth = 58;
			this.DateRangeFilter.EndDate = null;
			this.DateRangeFilter.Location = new System.Drawing.Point(0, 3);
			this.DateRangeFilter.Margin = new System.Windows.Forms.Padding(0);
			this.DateRangeFilter.Name = ResourceStrings.GetString2(108477);
			this.DateRangeFilter.Size = new System.Drawing.Size(268, 68);
			this.DateRangeFilter.StartDate = null;
			this.DateRangeFilter.TabIndex = 5;
			// 
			// PhlebotomyReportForm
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
			this.ClientSize = new System.Drawing.Size(423, 460);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(457, 522);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(457, 522);
			this.Name = ResourceStrings.GetString2(109437);
			this.Text = ResourceStrings.GetString2(109474);
			((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
			this.footerPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
			this.buttonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.leftPanel)).EndInit();
			this.leftPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
