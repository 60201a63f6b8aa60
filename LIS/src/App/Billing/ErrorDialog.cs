/*
 * Shows a fixed-size error window with the system error icon, a read-only message box, a read-only
 * details box, a close button and an optional download button. The constructor builds the controls
 * first and fills them afterwards, because the fields stay null until InitializeComponent runs.
 * Both buttons end by closing the window.
 */
namespace App.Billing
{
	using System;
	using System.Drawing;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.ComponentModel;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;

	internal class ErrorDialog : ScannerForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel buttonPanel;
		private DevExpress.XtraEditors.SimpleButton downloadButton;
		private DevExpress.XtraEditors.SimpleButton closeButton;
		private System.Windows.Forms.PictureBox iconPictureBox;
		private DevExpress.XtraEditors.MemoEdit messageMemo;
		private DevExpress.XtraEditors.MemoEdit detailsMemo;

		/// <summary>
		/// Details default to empty and the download button stays hidden unless asked for.
		/// </summary>
		public ErrorDialog(string message, string details = "", bool showDownload = false)
		{
			this.InitializeComponent();
			this.iconPictureBox.Image = SystemIcons.Error.ToBitmap();
			this.messageMemo.Text = message;
			this.detailsMemo.Text = details;
			// Only visibility changes here, so a hidden download button still keeps its place to
			// the left of Close.
			this.downloadButton.Visible = showDownload;
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}

		private void DownloadButton_Click(object sender, System.EventArgs e)
		{
			// Opens the address with the shell's default handler, then closes the dialog.
			Process.Start(LicenseMessages.UrlDownloadVersion);
			base.Close();
		}

		/// <summary>
		/// Only the designer container is disposed here; the base class handles its own parts.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			bool disposeManaged = disposing;
			if (disposeManaged)
			{
				bool hasComponents = components != null;
				if (hasComponents)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Minimum and maximum sizes are both 525 by 237, so the window cannot be resized, and
		/// neither memo shows a scroll bar for long text.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.downloadButton = new DevExpress.XtraEditors.SimpleButton();
			this.closeButton = new DevExpress.XtraEditors.SimpleButton();
			this.iconPictureBox = new System.Windows.Forms.PictureBox();
			this.messageMemo = new DevExpress.XtraEditors.MemoEdit();
			this.detailsMemo = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
			this.buttonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.iconPictureBox).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.messageMemo.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.detailsMemo.Properties).BeginInit();
			base.SuspendLayout();
			this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new Size(491, 4);
			this.buttonPanel.Controls.Add(this.downloadButton);
			this.buttonPanel.Controls.Add(this.closeButton);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.Location = new Point(0, 145);
			this.buttonPanel.Name = ResourceStrings.GetString2(144222);
			this.buttonPanel.Size = new Size(491, 30);
			this.buttonPanel.TabIndex = 1;
			this.downloadButton.Location = new Point(314, 3);
			this.downloadButton.Name = ResourceStrings.GetString2(144235);
			this.downloadButton.Size = new Size(75, 23);
			this.downloadButton.TabIndex = 1;
			this.downloadButton.Text = ResourceStrings.GetString2(144256);
			this.downloadButton.Click += new System.EventHandler(this.DownloadButton_Click);
			this.closeButton.Location = new Point(395, 3);
			this.closeButton.Name = ResourceStrings.GetString2(106276);
			this.closeButton.Size = new Size(75, 23);
			this.closeButton.TabIndex = 0;
			this.closeButton.Text = ResourceStrings.GetString2(144273);
			this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.iconPictureBox.ErrorImage = null;
			this.iconPictureBox.Location = new Point(23, 15);
			this.iconPictureBox.Name = ResourceStrings.GetString2(144286);
			this.iconPictureBox.Size = new Size(44, 41);
			this.iconPictureBox.TabIndex = 7;
			this.iconPictureBox.TabStop = false;
			this.messageMemo.Location = new Point(73, 15);
			this.messageMemo.Name = ResourceStrings.GetString2(144307);
			this.messageMemo.Properties.Appearance.BackColor = SystemColors.Window;
			this.messageMemo.Properties.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.messageMemo.Properties.Appearance.Options.UseBackColor = true;
			this.messageMemo.Properties.Appearance.Options.UseFont = true;
			this.messageMemo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this.messageMemo.Properties.ReadOnly = true;
			this.messageMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.messageMemo.Size = new Size(397, 74);
			this.messageMemo.TabIndex = 8;
			this.detailsMemo.Location = new Point(73, 95);
			this.detailsMemo.Name = ResourceStrings.GetString2(144328);
			this.detailsMemo.Properties.Appearance.BackColor = SystemColors.Window;
			this.detailsMemo.Properties.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.detailsMemo.Properties.Appearance.Options.UseBackColor = true;
			this.detailsMemo.Properties.Appearance.Options.UseFont = true;
			this.detailsMemo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this.detailsMemo.Properties.ReadOnly = true;
			this.detailsMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.detailsMemo.Size = new Size(397, 37);
			this.detailsMemo.TabIndex = 9;
			base.Appearance.BackColor = Color.White;
			base.Appearance.ForeColor = Color.Black;
			base.Appearance.Options.UseBackColor = true;
			base.Appearance.Options.UseFont = true;
			base.Appearance.Options.UseForeColor = true;
			base.Appearance.Options.UseTextOptions = true;
			base.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new Size(491, 175);
			base.Controls.Add(this.detailsMemo);
			base.Controls.Add(this.messageMemo);
			base.Controls.Add(this.iconPictureBox);
			base.Controls.Add(this.buttonPanel);
			base.HelpButton = false;
			base.IconOptions.Icon = (Icon)componentResourceManager.GetObject(ResourceStrings.GetString2(144363));
			base.IconOptions.ShowIcon = false;
			base.MaximumSize = new Size(525, 237);
			base.MinimizeBox = false;
			base.MinimumSize = new Size(525, 237);
			base.Name = ResourceStrings.GetString2(144452);
			base.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = ResourceStrings.GetString2(144507);
			base.Controls.SetChildIndex(this.HeaderPanel, 0);
			base.Controls.SetChildIndex(this.buttonPanel, 0);
			base.Controls.SetChildIndex(this.iconPictureBox, 0);
			base.Controls.SetChildIndex(this.messageMemo, 0);
			base.Controls.SetChildIndex(this.detailsMemo, 0);
			((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
			((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
			((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
			this.buttonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.iconPictureBox).EndInit();
			((System.ComponentModel.ISupportInitialize)this.messageMemo.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.detailsMemo.Properties).EndInit();
			base.ResumeLayout(false);
		}
	}
}
