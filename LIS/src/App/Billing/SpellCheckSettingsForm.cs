/*
 * Shows a small dialog with one checkbox for a stored text-editor spell-check flag, and saves that
 * flag back. CreateAsync builds the form, and the constructor wires up the controls. It then
 * awaits LoadDataAsync, which reads the stored setting on a worker thread and fills the checkbox.
 * On Save, SaveForm clears the field errors, builds a new setting from the checkbox, and stores it
 * on a worker thread behind a splash screen. Only when the store reports success does the dialog
 * close.
 */
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using LIS.Services.Setting;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{

    [Area(typeof(InstrumentMenuItem))]
    internal class SpellCheckSettingsForm : ScannerForm
    {

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl _pnlSettings;
        private DevExpress.XtraEditors.PanelControl _pnlButtons;
        private DevExpress.XtraEditors.GroupControl _grpSettings;
        private DevExpress.XtraEditors.SimpleButton _cmdClose;
        private DevExpress.XtraEditors.SimpleButton _cmdSave;
        private DevExpress.XtraEditors.CheckEdit _chkSpellCheck;
        private DevExpress.XtraEditors.LabelControl FirstCaption;

        #region Constructor

        /// <summary>
        /// Private so callers must go through CreateAsync. InitializeComponent must run first
        /// because LoadResource sets a property on _chkSpellCheck.
        /// </summary>
        private SpellCheckSettingsForm()
        {
            InitializeComponent();
            LoadResource();
        }

        /// <summary>
        /// Awaiting this gives a form whose checkbox already shows the stored value before it is
        /// displayed.
        /// </summary>
        public static Task<SpellCheckSettingsForm> CreateAsync()
        {
            SpellCheckSettingsForm instance = new SpellCheckSettingsForm();
            return instance.GetInstanceAyscxAsync();
        }

        private async Task<SpellCheckSettingsForm> GetInstanceAyscxAsync()
        {
            await LoadDataAsync();
            return this;
        }

        #endregion Constructor

        #region Event Functions

        private async void SaveForm(object? sender, EventArgs e)
        {
            if (this.SetValueAsync() == false) return;
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.SplashUpdateData, LIS.Properties.Resources.SplashUpdateDataCancel, false, false, ParentFormState.Unlocked);
            // The checkbox is read here on the UI thread, so the worker thread below never touches
            // a control.
            TextEditorSetting TextEditorSetting = CreateTextEditorSetting();

            var result = await Task.Run<Boolean>(() =>
            {
                if (TextEditorSetting != null)
                {
                    return SettingsStore.SaveSetting<TextEditorSetting>(TextEditorSetting);
                }
                return false;
            });

            SplashHelper.CloseSplash(true);

            // On failure the message is shown and the form stays open, so the user can try again.
            if (!result)
            {

                var Result = MessageDialogs.ShowMessage(LIS.Properties.Resources.UpdateEntityFailed,
                                               ReviewStage.Submitted,
                                               MessageBoxButtons.OK,
                                               string.Empty, this);

                return;
            }
            Close();
            return;
        }

        private void CloseForm(object? sender, EventArgs e)
        {
            this.Close();
        }

        #endregion Event Functions

        #region Private functions

        private void LoadResource()
        {
            _chkSpellCheck.ToolTip = LocalizedStrings.SettingChatAgentScriptURL;
        }

        /// <summary>
        /// If no setting is stored, a new TextEditorSetting supplies the default SpellCheck value.
        /// The checkbox is assigned after the await, on the calling context.
        /// </summary>
        private async Task LoadDataAsync()
        {
            TextEditorSetting TextEditorSettingData = await Task.Run(() =>
            {
                TextEditorSetting? setting = SettingsStore.LoadSetting<TextEditorSetting>();
                if (setting is null)
                {
                    setting = new TextEditorSetting();
                }
                return setting;
            });
            _chkSpellCheck.Checked = TextEditorSettingData.SpellCheck;
        }

        private void ClearErrors()
        {
            ClearFieldError(_chkSpellCheck);
        }

        /// <summary>
        /// Clears earlier error marks and always returns true, so SaveForm always goes on to save.
        /// </summary>
        private bool SetValueAsync()
        {
            ClearErrors();
            return true;
        }

        private TextEditorSetting CreateTextEditorSetting()
        {
            return new TextEditorSetting()
            {
                SpellCheck = _chkSpellCheck.Checked
            };
        }

        #endregion Private functions

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout stacks a 4 px header, the 99 px settings panel and the 36 px button panel,
        /// which gives the 139 px client height (4 + 99 + 36).
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpellCheckSettingsForm));
            this._pnlSettings = new DevExpress.XtraEditors.PanelControl();
            this._grpSettings = new DevExpress.XtraEditors.GroupControl();
            this._pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this._cmdClose = new DevExpress.XtraEditors.SimpleButton();
            this._cmdSave = new DevExpress.XtraEditors.SimpleButton();
            this._chkSpellCheck = new DevExpress.XtraEditors.CheckEdit();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pnlSettings)).BeginInit();
            this._pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpSettings)).BeginInit();
            this._grpSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pnlButtons)).BeginInit();
            this._pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chkSpellCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(352, 4);
            // 
            // _pnlSettings
            // 
            this._pnlSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pnlSettings.Controls.Add(this._grpSettings);
            this._pnlSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlSettings.Location = new System.Drawing.Point(0, 4);
            this._pnlSettings.Name = ResourceStrings.GetString2(188983);
            this._pnlSettings.Size = new System.Drawing.Size(352, 99);
            this._pnlSettings.TabIndex = 2;
            // 
            // _grpSettings
            // 
            this._grpSettings.Controls.Add(this.FirstCaption);
            this._grpSettings.Controls.Add(this._chkSpellCheck);
            this._grpSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grpSettings.Location = new System.Drawing.Point(0, 0);
            this._grpSettings.Name = ResourceStrings.GetString2(189020);
            this._grpSettings.Size = new System.Drawing.Size(352, 99);
            this._grpSettings.TabIndex = 0;
            // 
            // _pnlButtons
            // 
            this._pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pnlButtons.Controls.Add(this._cmdClose);
            this._pnlButtons.Controls.Add(this._cmdSave);
            this._pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlButtons.Location = new System.Drawing.Point(0, 103);
            this._pnlButtons.Name = ResourceStrings.GetString2(148385);
            this._pnlButtons.Size = new System.Drawing.Size(352, 36);
            this._pnlButtons.TabIndex = 6;
            // 
            // _cmdClose
            // 
            this._cmdClose.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this._cmdClose.Location = new System.Drawing.Point(277, 6);
            this._cmdClose.Name = ResourceStrings.GetString2(106276);
            this._cmdClose.Size = new System.Drawing.Size(75, 23);
            this._cmdClose.TabIndex = 1;
            this._cmdClose.Text = ResourceStrings.GetString2(106295);
            this._cmdClose.Click += new System.EventHandler(this.CloseForm);
            // 
            // _cmdSave
            // 
            this._cmdSave.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this._cmdSave.Location = new System.Drawing.Point(188, 6);
            this._cmdSave.Name = ResourceStrings.GetString2(106261);
            this._cmdSave.Size = new System.Drawing.Size(80, 23);
            this._cmdSave.TabIndex = 0;
            this._cmdSave.Text = ResourceStrings.GetString2(69289);
            this._cmdSave.Click += new System.EventHandler(this.SaveForm);
            // 
            // _chkSpellCheck
            // 
            this._chkSpellCheck.Location = new System.Drawing.Point(127, 40);
            this._chkSpellCheck.Name = ResourceStrings.GetString2(192081);
            this._chkSpellCheck.Properties.Caption = "";
            this._chkSpellCheck.Size = new System.Drawing.Size(31, 19);
            this._chkSpellCheck.TabIndex = 0;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Location = new System.Drawing.Point(64, 43);
            this.FirstCaption.Name = ResourceStrings.GetString2(160096);
            this.FirstCaption.Size = new System.Drawing.Size(57, 13);
            this.FirstCaption.TabIndex = 1;
            this.FirstCaption.Text = ResourceStrings.GetString2(192108);
            // 
            // SpellCheckSettingsForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 139);
            this.Controls.Add(this._pnlButtons);
            this.Controls.Add(this._pnlSettings);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(192131))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(192208);
            this.Text = ResourceStrings.GetString2(192251);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this._pnlSettings, 0);
            this.Controls.SetChildIndex(this._pnlButtons, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pnlSettings)).EndInit();
            this._pnlSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._grpSettings)).EndInit();
            this._grpSettings.ResumeLayout(false);
            this._grpSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pnlButtons)).EndInit();
            this._pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._chkSpellCheck.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
