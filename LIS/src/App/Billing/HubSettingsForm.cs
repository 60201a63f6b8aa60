/*
 * Edits a hub setting that holds a local and a remote URL. Callers obtain the form through
 * CreateForm, which builds the controls and then awaits FillLoad; FillLoad reads the stored
 * setting on a worker task, falls back to a new HubSetting when none is stored, and copies both
 * URLs into the text boxes. Save validates both fields, shows a locked splash, writes the setting
 * on a worker task, and closes the form only when the save succeeds.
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
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Properties;
using LIS.Services.Setting;

namespace App.Billing;

[Area(typeof(InstrumentMenuItem))]
internal class HubSettingsForm : ScannerForm
{
    private IContainer components;
    private PanelControl panelContent;
    private PanelControl panelButtons;
    private GroupControl groupControl;
    private LabelControl labelLocal;
    private AdvancedTextEdit valueSettingLocal;
    private SimpleButton btnClose;
    private SimpleButton btnSave;
    private AdvancedTextEdit valueSettingRemote;
    private LabelControl labelRemote;

    private HubSettingsForm()
    {
        InitializeComponent();
        InitializeToolTips();
    }

    /// <summary>
    /// The constructor is private, so this factory is the way to get a form. The returned task
    /// completes only after the stored values are in the text boxes.
    /// </summary>
    public static Task<HubSettingsForm> CreateForm()
    {
        HubSettingsForm form = new HubSettingsForm();
        return form.InitializeAsync();
    }

    private async Task<HubSettingsForm> InitializeAsync()
    {
        await FillLoad();
        return this;
    }

    private void InitializeToolTips()
    {
        valueSettingLocal.ToolTip = LocalizedStrings.SettingHubURlLocal;
        valueSettingRemote.ToolTip = LocalizedStrings.SettingHubURlRemote;

    }

    private async Task FillLoad()
    {
        // The settings read runs off the calling thread. The text box assignments after the await
        // rely on resuming on the thread that started FillLoad.
        var data = await Task.Run(() => SettingsStore.LoadSetting<HubSetting>() ?? new HubSetting());
        valueSettingLocal.Text = data.Url;
        valueSettingRemote.Text = data.RemoteUrl;
    }

    /// <summary>
    /// Removes error marks left by an earlier validation, so a corrected field loses its icon.
    /// </summary>
    private void MarkErrorProvider()
    {
        ClearFieldError(valueSettingLocal);
        ClearFieldError(valueSettingRemote);
    }

    private Boolean IsValid()
    {
        MarkErrorProvider();
        bool result = true;

        if (string.IsNullOrEmpty(valueSettingLocal.Text))
        {
            SetFieldError(valueSettingLocal, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            result = false;
        }

        if (string.IsNullOrEmpty(valueSettingRemote.Text))
        {
            SetFieldError(valueSettingRemote, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            result = false;
        }

        if (!string.IsNullOrEmpty(valueSettingLocal.Text))
        {
            if (!IsValidURL(valueSettingLocal.Text))
            {
                SetFieldError(valueSettingLocal, ReviewStage.Submitted, Resources.InvalidURL, ErrorIconAlignment.MiddleRight);
                result = false;
            }
        }

        if (!string.IsNullOrEmpty(valueSettingRemote.Text))
        {
            if (!IsValidURL(valueSettingRemote.Text))
            {
                SetFieldError(valueSettingRemote, ReviewStage.Submitted, Resources.InvalidURL, ErrorIconAlignment.MiddleRight);
                result = false;
            }
        }

        return result;
    }

    private bool IsValidURL(string url)
    {
        return Uri.TryCreate(url, UriKind.Absolute, out Uri uriResult) &&
               (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
    }

    private HubSetting GetEntities()
    {
        return new HubSetting
        {
            Url = valueSettingLocal.Text,
            RemoteUrl = valueSettingRemote.Text,
        };
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// On failure the splash is closed before the message, and the form stays open so the user can
    /// retry.
    /// </summary>
    private async void btnSave_Click(object sender, EventArgs e)
    {

        if (!IsValid())
            return;

        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(187390), false, false, ParentFormState.Locked);
        var setting = GetEntities();

        // A null setting and a false result from SaveSetting are both treated as failure.
        if (!await Task.Run(() => setting != null && SettingsStore.SaveSetting<HubSetting>(setting)))
        {
            SplashHelper.CloseSplash(true);
            MessageDialogs.ShowMessage(Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            return;
        }
        SplashHelper.CloseSplash(true);
        Close();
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
    /// Each BeginInit or SuspendLayout here is paired with an EndInit or ResumeLayout at the end.
    /// Content is docked to the top, and the button panel fills the rest.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(HubSettingsForm));
        panelContent = new PanelControl();
        groupControl = new GroupControl();
        valueSettingRemote = new AdvancedTextEdit();
        labelRemote = new LabelControl();
        valueSettingLocal = new AdvancedTextEdit();
        labelLocal = new LabelControl();
        panelButtons = new PanelControl();
        btnClose = new SimpleButton();
        btnSave = new SimpleButton();
        ((ISupportInitialize)RequiredErrorProvider).BeginInit();
        ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
        ((ISupportInitialize)HeaderPanel).BeginInit();
        ((ISupportInitialize)panelContent).BeginInit();
        panelContent.SuspendLayout();
        ((ISupportInitialize)groupControl).BeginInit();
        groupControl.SuspendLayout();
        ((ISupportInitialize)valueSettingRemote.Properties).BeginInit();
        ((ISupportInitialize)valueSettingLocal.Properties).BeginInit();
        ((ISupportInitialize)panelButtons).BeginInit();
        panelButtons.SuspendLayout();
        SuspendLayout();

        HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
        HeaderPanel.Appearance.Options.UseBackColor = true;
        HeaderPanel.Size = new Size(352, 4);

        panelContent.BorderStyle = BorderStyles.NoBorder;
        panelContent.Controls.Add(groupControl);
        panelContent.Dock = DockStyle.Top;
        panelContent.Location = new Point(0, 4);
        panelContent.Name = ResourceStrings.GetString2(188983);
        panelContent.Size = new Size(352, 99);
        panelContent.TabIndex = 2;

        groupControl.Controls.Add(valueSettingRemote);
        groupControl.Controls.Add(labelRemote);
        groupControl.Controls.Add(valueSettingLocal);
        groupControl.Controls.Add(labelLocal);
        groupControl.Dock = DockStyle.Fill;
        groupControl.Location = new Point(0, 0);
        groupControl.Name = ResourceStrings.GetString2(189020);
        groupControl.Size = new Size(352, 99);
        groupControl.TabIndex = 0;

        valueSettingRemote.CharacterCasing = CharacterCasing.Normal;
        valueSettingRemote.Format = TextFormat.Text;
        valueSettingRemote.Location = new Point(81, 61);
        valueSettingRemote.Name = ResourceStrings.GetString2(191911);
        valueSettingRemote.SaveLiteral = true;
        valueSettingRemote.Size = new Size(246, 20);
        valueSettingRemote.TabIndex = 2;

        labelRemote.Location = new Point(12, 64);
        labelRemote.Name = ResourceStrings.GetString2(160096);
        labelRemote.Size = new Size(53, 13);
        labelRemote.TabIndex = 3;
        labelRemote.Text = ResourceStrings.GetString2(191936);

        valueSettingLocal.CharacterCasing = CharacterCasing.Normal;
        valueSettingLocal.Format = TextFormat.Text;
        valueSettingLocal.Location = new Point(81, 22);
        valueSettingLocal.Name = ResourceStrings.GetString2(191957);
        valueSettingLocal.SaveLiteral = true;
        valueSettingLocal.Size = new Size(246, 20);
        valueSettingLocal.TabIndex = 1;

        labelLocal.Location = new Point(12, 25);
        labelLocal.Name = ResourceStrings.GetString2(160634);
        labelLocal.Size = new Size(40, 13);
        labelLocal.TabIndex = 1;
        labelLocal.Text = ResourceStrings.GetString2(191970);

        panelButtons.BorderStyle = BorderStyles.NoBorder;
        panelButtons.Controls.Add(btnClose);
        panelButtons.Controls.Add(btnSave);
        panelButtons.Dock = DockStyle.Fill;
        panelButtons.Location = new Point(0, 103);
        panelButtons.Name = ResourceStrings.GetString2(148385);
        panelButtons.Size = new Size(352, 36);
        panelButtons.TabIndex = 6;

        btnClose.ImageOptions.Image = Resources.cancel_oclimg16;
        btnClose.Location = new Point(277, 6);
        btnClose.Name = ResourceStrings.GetString2(106276);
        btnClose.Size = new Size(75, 23);
        btnClose.TabIndex = 1;
        btnClose.Text = ResourceStrings.GetString2(106295);
        btnClose.Click += new EventHandler(btnClose_Click);

        btnSave.ImageOptions.Image = Resources.save_oclimg16;
        btnSave.Location = new Point(188, 6);
        btnSave.Name = ResourceStrings.GetString2(106261);
        btnSave.Size = new Size(80, 23);
        btnSave.TabIndex = 0;
        btnSave.Text = ResourceStrings.GetString2(69289);
        btnSave.Click += new EventHandler(btnSave_Click);

        Appearance.BackColor = Color.White;
        Appearance.ForeColor = Color.Black;
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        Appearance.Options.UseTextOptions = true;
        Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(352, 139);
        Controls.Add(panelButtons);
        Controls.Add(panelContent);
        IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(191989));
        IconOptions.ShowIcon = false;
        Name = ResourceStrings.GetString2(192052);
        Text = ResourceStrings.GetString2(132173);
        Controls.SetChildIndex(HeaderPanel, 0);
        Controls.SetChildIndex(panelContent, 0);
        Controls.SetChildIndex(panelButtons, 0);

        ((ISupportInitialize)RequiredErrorProvider).EndInit();
        ((ISupportInitialize)RecommendedErrorProvider).EndInit();
        ((ISupportInitialize)HeaderPanel).EndInit();
        ((ISupportInitialize)panelContent).EndInit();
        panelContent.ResumeLayout(false);
        ((ISupportInitialize)groupControl).EndInit();
        groupControl.ResumeLayout(false);
        groupControl.PerformLayout();
        ((ISupportInitialize)valueSettingRemote.Properties).EndInit();
        ((ISupportInitialize)valueSettingLocal.Properties).EndInit();
        ((ISupportInitialize)panelButtons).EndInit();
        panelButtons.ResumeLayout(false);
        ResumeLayout(false);
    }
}
