/*
 * Hosts caller-supplied panels in a borderless fill area beneath the header inherited from
 * ScannerForm, and detaches them when the form closes.
 */
using System.Windows.Forms;
namespace App.Billing;

internal class PanelHostForm : ScannerForm
{
	private System.ComponentModel.IContainer components;

	private DevExpress.XtraEditors.PanelControl contentPanel;

	public PanelHostForm()
	{
		InitializeComponent();
	}

	public void AddContent(DevExpress.XtraEditors.PanelControl panel)
	{
		contentPanel.Controls.Add(panel);
		// Fill docking makes the added panel take the whole content area.
		panel.Dock = DockStyle.Fill;
	}

	protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
	{
		// Removing the hosted panels keeps the form's later disposal from disposing them, so they
		// stay with the caller.
		contentPanel.Controls.Clear();
		base.OnClosing(e);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		contentPanel = new DevExpress.XtraEditors.PanelControl();
		((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
		((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
		((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
		((System.ComponentModel.ISupportInitialize)contentPanel).BeginInit();
		SuspendLayout();
		HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
		HeaderPanel.Appearance.Options.UseBackColor = true;
		contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		contentPanel.Dock = DockStyle.Fill;
		contentPanel.Location = new System.Drawing.Point(0, 4);
		contentPanel.Name = ResourceStrings.GetString2(14564);
		contentPanel.Size = new System.Drawing.Size(272, 219);
		contentPanel.TabIndex = 1;
		Appearance.BackColor = System.Drawing.Color.White;
		Appearance.ForeColor = System.Drawing.Color.Black;
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseFont = true;
		Appearance.Options.UseForeColor = true;
		Appearance.Options.UseTextOptions = true;
		Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(272, 223);
		Controls.Add(contentPanel);
		Name = ResourceStrings.GetString2(150796);
		Text = ResourceStrings.GetString2(150796);
		Controls.SetChildIndex(HeaderPanel, 0);
		Controls.SetChildIndex(contentPanel, 0);
		((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
		((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
		((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
		((System.ComponentModel.ISupportInitialize)contentPanel).EndInit();
		ResumeLayout(performLayout: false);
	}
}
