/*
 * Edits a web portal result-entry setting made of an on/off radio group and three role checkboxes.
 * The constructor fills the controls from the stored setting, or from a new default instance when
 * none is stored. Turning the radio group off disables the role group and unchecks all three
 * boxes. Save validates, shows a splash while writing a new setting built from the controls, and
 * closes the form only when the store reports success.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using LIS.Services.Setting.WebPortalSetting;
using System;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(InstrumentMenuItem))]
    internal class ResultEntrySettingsForm : ScannerForm
    {
        private System.ComponentModel.IContainer components;
        private PanelControl pnlButtons;
        private SimpleButton btnCancel;
        private SimpleButton btnSave;
        private GroupControl gcResultEntryUser;
        private CheckEdit chkSuperUser;
        private CheckEdit chkAdmin;
        private RadioGroup rgWebPortalResultEntryEnabled;
        private CheckEdit chkClientBasic;

        public ResultEntrySettingsForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the controls and wires the radio
            // group's change handler.
            LoadSettingControls();
        }

        private void LoadSettingControls()
        {
            var webPortalResultEntrySetting = SettingsStore.LoadSetting<WebPortalResultEntrySetting>();
            // Null means nothing is stored yet, so the defaults of a new instance are shown.
            if (webPortalResultEntrySetting == null)
            {
                webPortalResultEntrySetting = new WebPortalResultEntrySetting();
            }
            // The radio value is set before the checkboxes, so any change handler it raises runs
            // before the stored role values are applied.
            this.rgWebPortalResultEntryEnabled.EditValue = webPortalResultEntrySetting.ResultEntryEnabled;
            this.chkSuperUser.Checked = webPortalResultEntrySetting.ResultEntrySuperUser;
            this.chkAdmin.Checked = webPortalResultEntrySetting.ResultEntryClientAdmin;
            this.chkClientBasic.Checked = webPortalResultEntrySetting.ResultEntryClientBasic;
        }

        private Boolean IsValidData()
        {
            // Clears the previous error first, so a corrected form no longer shows the icon.
            ClearFormErrors();
            Boolean returnValue = true;
            // The cast relies on EditValue holding a Boolean, since both radio items use true or
            // false as their values.
            if ((Boolean)this.rgWebPortalResultEntryEnabled.EditValue)
            {
                // For example, enabled with all three boxes unchecked puts an error on the group
                // and blocks the save; disabled passes with none checked.
                if (!this.chkClientBasic.Checked && !this.chkAdmin.Checked && !this.chkSuperUser.Checked)
                {
                    SetFieldError(this.gcResultEntryUser, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    returnValue = false;
                }
            }
            return returnValue;
        }

        private void ClearFormErrors()
        {
            ClearFieldError(this.gcResultEntryUser);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!IsValidData())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Unlocked);
            bool saved = SettingsStore.SaveSetting(new WebPortalResultEntrySetting()
            {
                ResultEntryEnabled = (Boolean)this.rgWebPortalResultEntryEnabled.EditValue,
                ResultEntrySuperUser = this.chkSuperUser.Checked,
                ResultEntryClientAdmin = this.chkAdmin.Checked,
                ResultEntryClientBasic = this.chkClientBasic.Checked
            });
            SplashHelper.CloseSplash(true);
            // On failure the form stays open with the user's choices, so the save can be retried.
            if (!saved)
            {
                MessageDialogs.ShowMessage(Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                return;
            }
            Close();
        }

        private void rgWebPortalResultEntryEnabled_EditValueChanged(object sender, EventArgs e)
        {
            Boolean enable = (Boolean)this.rgWebPortalResultEntryEnabled.EditValue;
            this.gcResultEntryUser.Enabled = enable;
            // Clearing the boxes means a disabled setting is saved with no roles selected.
            if (!enable)
            {
                this.chkClientBasic.Checked = false;
                this.chkAdmin.Checked = false;
                this.chkSuperUser.Checked = false;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultEntrySettingsForm));
            this.pnlButtons = new PanelControl();
            this.btnCancel = new SimpleButton();
            this.btnSave = new SimpleButton();
            this.gcResultEntryUser = new GroupControl();
            this.chkSuperUser = new CheckEdit();
            this.chkAdmin = new CheckEdit();
            this.rgWebPortalResultEntryEnabled = new RadioGroup();
            this.chkClientBasic = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcResultEntryUser)).BeginInit();
            this.gcResultEntryUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSuperUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdmin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgWebPortalResultEntryEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkClientBasic.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(317, 4);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 132);
            this.pnlButtons.Name = ResourceStrings.GetString2(196809);
            this.pnlButtons.Size = new System.Drawing.Size(317, 35);
            this.pnlButtons.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.ImageOptions.Image = Resources.cancel_oclimg16;
            this.btnCancel.Location = new System.Drawing.Point(237, 9);
            this.btnCancel.Name = ResourceStrings.GetString2(106276);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = ResourceStrings.GetString2(106295);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.ImageOptions.Image = Resources.save_oclimg16;
            this.btnSave.Location = new System.Drawing.Point(150, 9);
            this.btnSave.Name = ResourceStrings.GetString2(135146);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = ResourceStrings.GetString2(69289);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // gcResultEntryUser
            // 
            this.gcResultEntryUser.Controls.Add(this.chkClientBasic);
            this.gcResultEntryUser.Controls.Add(this.chkSuperUser);
            this.gcResultEntryUser.Controls.Add(this.chkAdmin);
            this.gcResultEntryUser.Location = new System.Drawing.Point(119, 12);
            this.gcResultEntryUser.Name = ResourceStrings.GetString2(196824);
            this.gcResultEntryUser.Size = new System.Drawing.Size(182, 114);
            this.gcResultEntryUser.TabIndex = 14;
            this.gcResultEntryUser.Text = ResourceStrings.GetString2(196861);
            // 
            // chkSuperUser
            // 
            this.chkSuperUser.Location = new System.Drawing.Point(19, 28);
            this.chkSuperUser.Name = ResourceStrings.GetString2(196886);
            this.chkSuperUser.Properties.Appearance.FontSizeDelta = 1;
            this.chkSuperUser.Properties.Appearance.Options.UseFont = true;
            this.chkSuperUser.Properties.Caption = ResourceStrings.GetString2(196911);
            this.chkSuperUser.Size = new System.Drawing.Size(140, 20);
            this.chkSuperUser.TabIndex = 3;
            // 
            // chkAdmin
            // 
            this.chkAdmin.Location = new System.Drawing.Point(19, 53);
            this.chkAdmin.Name = ResourceStrings.GetString2(196932);
            this.chkAdmin.Properties.Appearance.FontSizeDelta = 1;
            this.chkAdmin.Properties.Appearance.Options.UseFont = true;
            this.chkAdmin.Properties.Caption = ResourceStrings.GetString2(196961);
            this.chkAdmin.Size = new System.Drawing.Size(140, 20);
            this.chkAdmin.TabIndex = 4;
            // 
            // rgWebPortalResultEntryEnabled
            // 
            this.rgWebPortalResultEntryEnabled.EditValue = true;
            this.rgWebPortalResultEntryEnabled.Location = new System.Drawing.Point(12, 21);
            this.rgWebPortalResultEntryEnabled.Name = ResourceStrings.GetString2(196986);
            this.rgWebPortalResultEntryEnabled.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgWebPortalResultEntryEnabled.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(187529)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(false, ResourceStrings.GetString2(187544))});
            this.rgWebPortalResultEntryEnabled.Size = new System.Drawing.Size(78, 63);
            this.rgWebPortalResultEntryEnabled.TabIndex = 13;
            this.rgWebPortalResultEntryEnabled.EditValueChanged += new EventHandler(this.rgWebPortalResultEntryEnabled_EditValueChanged);
            // 
            // chkClientBasic
            // 
            this.chkClientBasic.Location = new System.Drawing.Point(19, 79);
            this.chkClientBasic.Name = ResourceStrings.GetString2(197033);
            this.chkClientBasic.Properties.Appearance.FontSizeDelta = 1;
            this.chkClientBasic.Properties.Appearance.Options.UseFont = true;
            this.chkClientBasic.Properties.Caption = ResourceStrings.GetString2(197062);
            this.chkClientBasic.Size = new System.Drawing.Size(140, 20);
            this.chkClientBasic.TabIndex = 5;
            // 
            // ResultEntrySettingsForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 167);
            this.Controls.Add(this.gcResultEntryUser);
            this.Controls.Add(this.rgWebPortalResultEntryEnabled);
            this.Controls.Add(this.pnlButtons);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(197087))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(197184);
            this.Text = ResourceStrings.GetString2(197247);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.Controls.SetChildIndex(this.rgWebPortalResultEntryEnabled, 0);
            this.Controls.SetChildIndex(this.gcResultEntryUser, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcResultEntryUser)).EndInit();
            this.gcResultEntryUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkSuperUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdmin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgWebPortalResultEntryEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkClientBasic.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
