namespace App.Billing
{
	partial class TestAbnSettingsForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}
			_providerService = null;
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestAbnSettingsForm));
			this.ToolTips = new DevExpress.Utils.ToolTipController(this.components);
			this.HeaderPanel = new DevExpress.XtraEditors.PanelControl();
			this.mainPanel = new DevExpress.XtraEditors.PanelControl();
			this.commentsPanel = new DevExpress.XtraEditors.PanelControl();
			this.commentsEditor = new LIS.Express.Controls.ExpressCommentPanel();
			this.optionsPanel = new DevExpress.XtraEditors.PanelControl();
			this.chkResearchOnly = new DevExpress.XtraEditors.CheckEdit();
			this.lblOptions = new DevExpress.XtraEditors.LabelControl();
			this.chkFrequencyOfValue = new DevExpress.XtraEditors.CheckEdit();
			this.buttonsPanel = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnSave = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.commentsPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkResearchOnly.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkFrequencyOfValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
			this.HeaderPanel.Margin = new System.Windows.Forms.Padding(5);
			this.HeaderPanel.Name = ResourceStrings.GetString2(136181);
			this.HeaderPanel.Size = new System.Drawing.Size(711, 4);
			this.HeaderPanel.TabIndex = 0;
			// 
			// mainPanel
			// 
			this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.mainPanel.Controls.Add(this.commentsPanel);
			this.mainPanel.Controls.Add(this.optionsPanel);
			this.mainPanel.Controls.Add(this.buttonsPanel);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 0);
			this.mainPanel.Name = ResourceStrings.GetString2(14564);
			this.mainPanel.Size = new System.Drawing.Size(711, 224);
			this.mainPanel.TabIndex = 1;
			// 
			// commentsPanel
			// 
			this.commentsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.commentsPanel.Controls.Add(this.commentsEditor);
			this.commentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.commentsPanel.Location = new System.Drawing.Point(0, 33);
			this.commentsPanel.Name = ResourceStrings.GetString2(135108);
			this.commentsPanel.Size = new System.Drawing.Size(711, 159);
			this.commentsPanel.TabIndex = 5;
			// 
			// commentsEditor
			// 
			this.commentsEditor.CommentsText = "";
			this.commentsEditor.Dock = System.Windows.Forms.DockStyle.Left;
			this.commentsEditor.Enabled = false;
			this.commentsEditor.FormattedText = "";
			this.commentsEditor.IgnoredOnSearch = false;
			this.commentsEditor.Location = new System.Drawing.Point(0, 0);
			this.commentsEditor.Name = ResourceStrings.GetString2(328659);
			this.commentsEditor.PlaneText = ResourceStrings.GetString2(105620);
			this.commentsEditor.ShowCommentButton = true;
			this.commentsEditor.Size = new System.Drawing.Size(714, 159);
			this.commentsEditor.TabIndex = 191;
			// 
			// optionsPanel
			// 
			this.optionsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.optionsPanel.Controls.Add(this.chkResearchOnly);
			this.optionsPanel.Controls.Add(this.lblOptions);
			this.optionsPanel.Controls.Add(this.chkFrequencyOfValue);
			this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.optionsPanel.Location = new System.Drawing.Point(0, 0);
			this.optionsPanel.Name = ResourceStrings.GetString2(109167);
			this.optionsPanel.Size = new System.Drawing.Size(711, 33);
			this.optionsPanel.TabIndex = 0;
			// 
			// chkResearchOnly
			// 
			this.chkResearchOnly.Location = new System.Drawing.Point(620, 10);
			this.chkResearchOnly.Name = ResourceStrings.GetString2(328682);
			this.chkResearchOnly.Properties.Caption = ResourceStrings.GetString2(328723);
			this.chkResearchOnly.Size = new System.Drawing.Size(98, 19);
			this.chkResearchOnly.TabIndex = 28;
			this.chkResearchOnly.CheckedChanged += new System.EventHandler(this.ChkBox_CheckedChanged);
			// 
			// lblOptions
			// 
			this.lblOptions.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOptions.Appearance.Options.UseFont = true;
			this.lblOptions.Location = new System.Drawing.Point(1, 10);
			this.lblOptions.Name = ResourceStrings.GetString2(106327);
			this.lblOptions.Size = new System.Drawing.Size(39, 14);
			this.lblOptions.TabIndex = 27;
			this.lblOptions.Text = ResourceStrings.GetString2(328750);
			// 
			// chkFrequencyOfValue
			// 
			this.chkFrequencyOfValue.Location = new System.Drawing.Point(480, 10);
			this.chkFrequencyOfValue.Name = ResourceStrings.GetString2(328763);
			this.chkFrequencyOfValue.Properties.Caption = ResourceStrings.GetString2(328820);
			this.chkFrequencyOfValue.Size = new System.Drawing.Size(140, 19);
			this.chkFrequencyOfValue.TabIndex = 26;
			this.chkFrequencyOfValue.CheckedChanged += new System.EventHandler(this.ChkBox_CheckedChanged);
			// 
			// buttonsPanel
			// 
			this.buttonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonsPanel.Controls.Add(this.btnCancel);
			this.buttonsPanel.Controls.Add(this.btnSave);
			this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonsPanel.Location = new System.Drawing.Point(0, 192);
			this.buttonsPanel.Name = ResourceStrings.GetString2(109585);
			this.buttonsPanel.Size = new System.Drawing.Size(711, 32);
			this.buttonsPanel.TabIndex = 10;
			// 
			// btnCancel
			// 
			this.btnCancel.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
			this.btnCancel.Location = new System.Drawing.Point(591, 5);
			this.btnCancel.Name = ResourceStrings.GetString2(109711);
			this.btnCancel.Size = new System.Drawing.Size(120, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = ResourceStrings.GetString2(106295);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
			this.btnSave.Location = new System.Drawing.Point(461, 5);
			this.btnSave.Name = ResourceStrings.GetString2(246495);
			this.btnSave.Size = new System.Drawing.Size(120, 23);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = ResourceStrings.GetString2(69289);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// TestAbnSettingsForm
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
			this.ClientSize = new System.Drawing.Size(711, 224);
			this.Controls.Add(this.mainPanel);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(328863))));
			this.IconOptions.ShowIcon = false;
			this.MinimumSize = new System.Drawing.Size(745, 286);
			this.Name = ResourceStrings.GetString2(328926);
			this.Text = ResourceStrings.GetString2(23671);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commentsPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkResearchOnly.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkFrequencyOfValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl mainPanel;
		private DevExpress.XtraEditors.PanelControl optionsPanel;
		private DevExpress.XtraEditors.PanelControl buttonsPanel;
		private DevExpress.XtraEditors.CheckEdit chkFrequencyOfValue;
		private DevExpress.XtraEditors.PanelControl commentsPanel;
		private LIS.Express.Controls.ExpressCommentPanel commentsEditor;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnSave;
		private DevExpress.XtraEditors.LabelControl lblOptions;
		private DevExpress.XtraEditors.CheckEdit chkResearchOnly;
		private new DevExpress.Utils.ToolTipController ToolTips;
		private new DevExpress.XtraEditors.PanelControl HeaderPanel;
	}
}
