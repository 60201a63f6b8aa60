/*
 * Edits one stored URL setting for the Ixtevo link in a single text field. The constructor builds
 * the controls and then fills the field from the settings store. On save, the entered URL is
 * checked first; a bad one only shows a message. A good one is saved on a worker thread behind a
 * locked splash, and the form closes only if the save succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using LIS.Services.Setting;

namespace App.Billing;

[Area(typeof(InstrumentMenuItem))]
internal class IxtevoSettingsForm2 : EntityEditForm2
{
	private IContainer components;

	private LabeledStatusBox primaryButton;

	private LabelControl urlLabel;

	private TextEdit urlTextEdit;

	public IxtevoSettingsForm2()
	{
		InitializeComponent();
		InitializeData();
		// ResetState writes to urlTextEdit, so it must run after InitializeComponent has created
		// the control.
		ResetState();
	}

	protected override void InitializeData()
	{
	}

	protected override void ResetState()
	{
		// A missing stored setting falls back to an empty one, so the field starts with its
		// default URL.
		IxtevoSetting ixtevoSetting = SettingsStore.LoadSetting<IxtevoSetting>() ?? new IxtevoSetting();
		urlTextEdit.Text = ixtevoSetting.Url;
	}

	protected override object CreateEntity()
	{
		return new IxtevoSetting
		{
			Url = urlTextEdit.Text
		};
	}

	protected void ValidateUrl(CancelEventArgs e)
	{
		RequiredErrorProvider.Clear();
		// The fixed API path is appended only to test the result as an absolute URI, so the
		// entered text must be a base address that still forms a valid URL with that suffix; the
		// suffix is never saved.
		e.Cancel = !Uri.IsWellFormedUriString(urlTextEdit.Text + "/api/public/offline/v1/formsdata", UriKind.Absolute);
	}

	protected override async void OnSaveClick(object sender, EventArgs e)
	{
		CancelEventArgs cancelEventArgs = new CancelEventArgs();
		ValidateUrl(cancelEventArgs);
		if (cancelEventArgs.Cancel)
		{
			MessageDialogs.ShowMessage(Resources.InvalidIxteVoURLSetting, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
		}
		else
		{
			SplashHelper.ShowSplashForm(this, true, true, "Please wait...", null, false, false, ParentFormState.Locked);
			// The entity is built on the UI thread before Task.Run, so the worker never reads the
			// text box.
			IxtevoSetting dataAsObject = CreateEntity() as IxtevoSetting;
			// Saving runs off the UI thread so the splash stays responsive; a null entity counts
			// as a failed save rather than throwing.
			if (!await Task.Run(() => dataAsObject != null && SettingsStore.SaveSetting(dataAsObject)))
			{
				// The splash is closed on both paths before any dialog, otherwise the message box
				// would sit behind the locked parent.
				SplashHelper.CloseSplash(true);
				MessageDialogs.ShowMessage(Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
			}
			else
			{
				SplashHelper.CloseSplash(true);
				Close();
			}
		}
	}

	protected override void OnLoad(EventArgs e)
	{
		HookInputControls(mainPanel);
		base.OnLoad(e);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Each BeginInit is matched by an EndInit at the end, so the inherited panels and providers
	/// apply their settings as one batch.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(IxtevoSettingsForm2));
		primaryButton = new LabeledStatusBox();
		urlTextEdit = new TextEdit();
		urlLabel = new LabelControl();
		((ISupportInitialize)mainPanel).BeginInit();
		((ISupportInitialize)RequiredErrorProvider).BeginInit();
		((ISupportInitialize)RecommendedErrorProvider).BeginInit();
		((ISupportInitialize)HeaderPanel).BeginInit();
		((ISupportInitialize)urlTextEdit.Properties).BeginInit();
		SuspendLayout();
		mainPanel.BorderStyle = BorderStyles.NoBorder;
		mainPanel.Controls.Add(urlLabel);
		mainPanel.Controls.Add(urlTextEdit);
		mainPanel.Dock = DockStyle.Fill;
		mainPanel.Location = new Point(0, 4);
		mainPanel.Name = "fmNewForm";
		mainPanel.Size = new Size(263, 77);
		mainPanel.TabIndex = 3;
		HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
		HeaderPanel.Appearance.Options.UseBackColor = true;
		HeaderPanel.BorderStyle = BorderStyles.NoBorder;
		HeaderPanel.Dock = DockStyle.Top;
		HeaderPanel.Location = new Point(0, 0);
		HeaderPanel.Margin = new Padding(4);
		HeaderPanel.Name = "_resizableControl1";
		HeaderPanel.Size = new Size(263, 4);
		HeaderPanel.TabIndex = 0;
		primaryButton.AutoSize = true;
		primaryButton.LabelText = "Save";
		primaryButton.Location = new Point(42, 21);
		primaryButton.Name = "_primaryButton1";
		primaryButton.BadgeVisible = false;
		primaryButton.Size = new Size(67, 19);
		primaryButton.TabIndex = 6;
		primaryButton.TabStop = false;
		primaryButton.Tag = "Save";
		primaryButton.LabelUseMnemonic = false;
		urlTextEdit.Location = new Point(26, 8);
		urlTextEdit.Name = "Ixtevo_URL";
		urlTextEdit.Size = new Size(237, 20);
		urlTextEdit.TabIndex = 3;
		urlLabel.Location = new Point(0, 11);
		urlLabel.Name = "defaultSiteLabel";
		urlLabel.Size = new Size(13, 13);
		urlLabel.TabIndex = 4;
		urlLabel.Text = "URL";
		base.Appearance.BackColor = Color.White;
		base.Appearance.ForeColor = Color.Black;
		base.Appearance.Options.UseBackColor = true;
		base.Appearance.Options.UseFont = true;
		base.Appearance.Options.UseForeColor = true;
		base.Appearance.Options.UseTextOptions = true;
		base.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(263, 81);
		base.IconOptions.Icon = (Icon)resources.GetObject("$this.IconOptions.Icon");
		base.IconOptions.ShowIcon = false;
		MaximumSize = new Size(796, 387);
		Name = "IxteVoServerSettingForm";
		Text = "Setting URL";
		((ISupportInitialize)mainPanel).EndInit();
		((ISupportInitialize)RequiredErrorProvider).EndInit();
		((ISupportInitialize)RecommendedErrorProvider).EndInit();
		((ISupportInitialize)HeaderPanel).EndInit();
		((ISupportInitialize)urlTextEdit.Properties).EndInit();
		ResumeLayout(performLayout: false);
	}
}
