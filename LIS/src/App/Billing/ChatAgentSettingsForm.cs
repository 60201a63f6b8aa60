using DevExpress.XtraSplashScreen;
using LIS.Services.Setting;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Settings / Chat agent: the URL of the chat agent script, stored as the IASetting record.
    /// Built like SpellCheckSettingsForm: CreateAsync loads the stored value before the form is
    /// shown, Save writes it back.
    /// </summary>
    [Area(typeof(InstrumentMenuItem))]
    internal class ChatAgentSettingsForm : ScannerForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl _pnlSettings;
        private DevExpress.XtraEditors.PanelControl _pnlButtons;
        private DevExpress.XtraEditors.GroupControl _grpSettings;
        private DevExpress.XtraEditors.SimpleButton _cmdClose;
        private DevExpress.XtraEditors.SimpleButton _cmdSave;
        private DevExpress.XtraEditors.TextEdit _txtScriptUrl;
        private DevExpress.XtraEditors.LabelControl FirstCaption;

        private ChatAgentSettingsForm()
        {
            InitializeComponent();
            _txtScriptUrl.ToolTip = LocalizedStrings.SettingChatAgentScriptURL;
        }

        public static Task<ChatAgentSettingsForm> CreateAsync()
        {
            ChatAgentSettingsForm instance = new ChatAgentSettingsForm();
            return instance.LoadAsync();
        }

        private async Task<ChatAgentSettingsForm> LoadAsync()
        {
            // A missing record shows an empty URL.
            IASetting setting = await Task.Run(() => SettingsStore.LoadSetting<IASetting>()) ?? new IASetting();
            _txtScriptUrl.Text = setting.ChatAgentScriptURL;
            return this;
        }

        private async void SaveForm(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.SplashUpdateData, LIS.Properties.Resources.SplashUpdateDataCancel, false, false, ParentFormState.Unlocked);
            IASetting setting = new IASetting() { ChatAgentScriptURL = _txtScriptUrl.Text };
            bool result = await Task.Run(() => SettingsStore.SaveSetting<IASetting>(setting));
            SplashHelper.CloseSplash(true);

            // A failed save keeps the form open so the user can retry or close.
            if (!result)
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                return;
            }
            Close();
        }

        private void CloseForm(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._pnlSettings = new DevExpress.XtraEditors.PanelControl();
            this._grpSettings = new DevExpress.XtraEditors.GroupControl();
            this._pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this._cmdClose = new DevExpress.XtraEditors.SimpleButton();
            this._cmdSave = new DevExpress.XtraEditors.SimpleButton();
            this._txtScriptUrl = new DevExpress.XtraEditors.TextEdit();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this._pnlSettings)).BeginInit();
            this._pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpSettings)).BeginInit();
            this._grpSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pnlButtons)).BeginInit();
            this._pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtScriptUrl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _pnlSettings
            // 
            this._pnlSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pnlSettings.Controls.Add(this._grpSettings);
            this._pnlSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlSettings.Name = "_pnlSettings";
            this._pnlSettings.Size = new System.Drawing.Size(452, 99);
            this._pnlSettings.TabIndex = 2;
            // 
            // _grpSettings
            // 
            this._grpSettings.Controls.Add(this.FirstCaption);
            this._grpSettings.Controls.Add(this._txtScriptUrl);
            this._grpSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grpSettings.Name = "_grpSettings";
            this._grpSettings.Text = "Chat agent";
            this._grpSettings.TabIndex = 0;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Location = new System.Drawing.Point(14, 43);
            this.FirstCaption.Name = "FirstCaption";
            this.FirstCaption.Size = new System.Drawing.Size(57, 13);
            this.FirstCaption.TabIndex = 1;
            this.FirstCaption.Text = "Script URL";
            // 
            // _txtScriptUrl
            // 
            this._txtScriptUrl.Location = new System.Drawing.Point(80, 40);
            this._txtScriptUrl.Name = "_txtScriptUrl";
            this._txtScriptUrl.Size = new System.Drawing.Size(356, 20);
            this._txtScriptUrl.TabIndex = 0;
            // 
            // _pnlButtons
            // 
            this._pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pnlButtons.Controls.Add(this._cmdClose);
            this._pnlButtons.Controls.Add(this._cmdSave);
            this._pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlButtons.Name = "_pnlButtons";
            this._pnlButtons.TabIndex = 6;
            // 
            // _cmdClose
            // 
            this._cmdClose.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this._cmdClose.Location = new System.Drawing.Point(377, 6);
            this._cmdClose.Name = "_cmdClose";
            this._cmdClose.Size = new System.Drawing.Size(75, 23);
            this._cmdClose.TabIndex = 1;
            this._cmdClose.Text = "Close";
            this._cmdClose.Click += new System.EventHandler(this.CloseForm);
            // 
            // _cmdSave
            // 
            this._cmdSave.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this._cmdSave.Location = new System.Drawing.Point(288, 6);
            this._cmdSave.Name = "_cmdSave";
            this._cmdSave.Size = new System.Drawing.Size(80, 23);
            this._cmdSave.TabIndex = 0;
            this._cmdSave.Text = "Save";
            this._cmdSave.Click += new System.EventHandler(this.SaveForm);
            // 
            // ChatAgentSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 139);
            this.Controls.Add(this._pnlButtons);
            this.Controls.Add(this._pnlSettings);
            this.Name = "ChatAgentSettingsForm";
            this.Text = "Chat Agent Settings";
            ((System.ComponentModel.ISupportInitialize)(this._pnlSettings)).EndInit();
            this._pnlSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._grpSettings)).EndInit();
            this._grpSettings.ResumeLayout(false);
            this._grpSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pnlButtons)).EndInit();
            this._pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._txtScriptUrl.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
