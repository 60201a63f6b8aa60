namespace App.Billing
{
	partial class TestPickerForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestPickerForm));
			this.pnlDataHolder = new DevExpress.XtraEditors.PanelControl();
			this.pnlBody = new DevExpress.XtraEditors.PanelControl();
			this.TestsChecker = new TestTreeControl();
			this.pnlTopHeader = new DevExpress.XtraEditors.PanelControl();
			this.TestsPicker = new TestPickerControl();
			this.pnlBottomHeader = new DevExpress.XtraEditors.PanelControl();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDataHolder)).BeginInit();
			this.pnlDataHolder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlBody)).BeginInit();
			this.pnlBody.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTopHeader)).BeginInit();
			this.pnlTopHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlBottomHeader)).BeginInit();
			this.pnlBottomHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new System.Drawing.Size(715, 4);
			// 
			// pnlDataHolder
			// 
			this.pnlDataHolder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlDataHolder.Controls.Add(this.pnlBody);
			this.pnlDataHolder.Controls.Add(this.pnlTopHeader);
			this.pnlDataHolder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDataHolder.Location = new System.Drawing.Point(0, 4);
			this.pnlDataHolder.Name = "pnlDataHolder";
			this.pnlDataHolder.Size = new System.Drawing.Size(715, 437);
			this.pnlDataHolder.TabIndex = 1;
			// 
			// pnlBody
			// 
			this.pnlBody.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlBody.Controls.Add(this.TestsChecker);
			this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBody.Location = new System.Drawing.Point(0, 51);
			this.pnlBody.Name = "pnlBody";
			this.pnlBody.Size = new System.Drawing.Size(715, 386);
			this.pnlBody.TabIndex = 3;
			// 
			// TestsChecker
			// 
			this.TestsChecker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TestsChecker.ButtonsVisible = true;
			this.TestsChecker.ButtonsHidden = false;
			this.TestsChecker.Location = new System.Drawing.Point(0, 0);
			this.TestsChecker.Name = "TestsChecker";
			this.TestsChecker.ShowCheckBoxes = false;
			this.TestsChecker.Size = new System.Drawing.Size(715, 386);
			this.TestsChecker.TabIndex = 1;
			// 
			// pnlTopHeader
			// 
			this.pnlTopHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTopHeader.Controls.Add(this.TestsPicker);
			this.pnlTopHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTopHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlTopHeader.Name = "pnlTopHeader";
			this.pnlTopHeader.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.pnlTopHeader.Size = new System.Drawing.Size(715, 51);
			this.pnlTopHeader.TabIndex = 2;
			// 
			// TestsPicker
			// 
			this.TestsPicker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TestsPicker.Location = new System.Drawing.Point(0, 0);
			this.TestsPicker.Name = "TestsPicker";
			this.TestsPicker.Size = new System.Drawing.Size(712, 51);
			this.TestsPicker.TabIndex = 0;
			// 
			// pnlBottomHeader
			// 
			this.pnlBottomHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlBottomHeader.Controls.Add(this.btnOK);
			this.pnlBottomHeader.Controls.Add(this.btnCancel);
			this.pnlBottomHeader.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomHeader.Location = new System.Drawing.Point(0, 441);
			this.pnlBottomHeader.Name = "pnlBottomHeader";
			this.pnlBottomHeader.Size = new System.Drawing.Size(715, 38);
			this.pnlBottomHeader.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.ImageOptions.Image = global::LIS.Properties.Resources.Add;
			this.btnOK.Location = new System.Drawing.Point(553, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "Add";
			this.btnOK.Click += new System.EventHandler(this.OnAddClicked);
			// 
			// btnCancel
			// 
			this.btnCancel.ImageOptions.Image = global::LIS.Properties.Resources.Cancel2;
			this.btnCancel.Location = new System.Drawing.Point(634, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.OnCancelClicked);
			// 
			// Appearance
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
			this.ClientSize = new System.Drawing.Size(715, 479);
			this.Controls.Add(this.pnlDataHolder);
			this.Controls.Add(this.pnlBottomHeader);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("Icon")));
			this.IconOptions.ShowIcon = false;
			this.Name = "ExpressViewOrderClientTestAddForm";
			this.Text = "Add Tests";
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			this.Controls.SetChildIndex(this.pnlBottomHeader, 0);
			this.Controls.SetChildIndex(this.pnlDataHolder, 0);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDataHolder)).EndInit();
			this.pnlDataHolder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlBody)).EndInit();
			this.pnlBody.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlTopHeader)).EndInit();
			this.pnlTopHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlBottomHeader)).EndInit();
			this.pnlBottomHeader.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl pnlBody;
		private DevExpress.XtraEditors.PanelControl pnlTopHeader;
		private DevExpress.XtraEditors.PanelControl pnlBottomHeader;
		private DevExpress.XtraEditors.PanelControl pnlDataHolder;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private TestPickerControl TestsPicker;
		private TestTreeControl TestsChecker;
	}
}
