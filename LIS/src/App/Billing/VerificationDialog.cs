/*
 * Loads the toxicology wording and two report flags into a fixed-size dialog, lets the user edit
 * them, and saves them in the background. The constructor builds the controls, then LoadSettings
 * fills the two text boxes and keeps the report setting object in reportSettings. OK validates
 * both text boxes and copies the radio and check values into that object. It then runs Save on a
 * worker task behind a splash and closes with DialogResult.OK only when both store calls succeed.
 * Cancel closes without saving anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Properties;

namespace App.Billing
{
    [Area(typeof(InstrumentMenuItem))]
    internal class VerificationDialog : ScannerForm
    {
        /// <summary>
        /// Read once in LoadSettings and changed in place by btnOk_Click. The same instance goes to
        /// SaveReportSetting, so any field the dialog does not show is passed back as it was
        /// loaded.
        /// </summary>
        private ReportSettings2 reportSettings;
        private IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private TextEdit txtInconsistentToxicology;
        private TextEdit txtConsistentToxicology;
        private LabelControl FirstCaption;
        private LabelControl GenderLabel;
        private GroupControl grpToxicology;
        private GroupControl grpInconsistency;
        private RadioGroup cmbInconsistency;
        private GroupControl grpPresumptive;
        private CheckEdit ckPE;
        private LabelControl SeparatorLabel;
        private SimpleButton btnInconsistencyInfo;
        private SimpleButton btnPresumptiveInfo;

        public VerificationDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the stored values replace the designer defaults.
            LoadSettings();

            // Set after InitializeComponent to replace the tooltips assigned there.
            btnInconsistencyInfo.ToolTip = string.Format(Resources.ToxicologySetting_RxVerificationInconsistent, ResourceStrings.GetString2(145930));
            btnPresumptiveInfo.ToolTip = Resources.ToxicologySetting_PresumptiveResult;
        }

        private async void btnOk_Click(object sender, EventArgs e)
        {
            // A true result means a field is empty; the dialog stays open with error icons, and no
            // splash is shown.
            if (this.ValidateRequiredFields())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Unlocked);
            // The radio items carry the values false and true, so EditValue casts to bool. Values
            // are copied onto reportSettings here, on the UI thread, before the background save
            // reads them.
            this.reportSettings.RXVerificationInconsistency = (bool) this.cmbInconsistency.EditValue;
            this.reportSettings.PresumptiveResult = (bool)this.ckPE.EditValue;
            // Both store calls run on a thread-pool thread, and the await resumes on the UI
            // thread, so the splash and form calls below run on their own thread.
            var isSuccess = await Task.Run(this.Save);
            // The splash is closed before any message box so the message is not hidden behind it.
            SplashHelper.CloseSplash(true);

            // On failure the dialog stays open so the user can retry without losing edits.
            if (!isSuccess)
            {
                MessageDialogs.ShowMessage(Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            // In the designer btnOk has DialogResult.None, so the form closes only here after a
            // successful save; the caller of ShowDialog sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // In the designer btnCancel has DialogResult.Cancel. The flags are copied to
            // reportSettings only in btnOk_Click, so closing here stores no edits.
            this.Close();
        }

        private void LoadSettings()
        {
            // Only the two wording strings are taken from the result setting. The report setting
            // object is kept whole for the later save.
            var settings = SettingsStore.GetResultSetting();
            this.txtConsistentToxicology.Text = settings.ConsistentToxicology;
            this.txtInconsistentToxicology.Text = settings.InconsistentToxicology;
            this.reportSettings = SettingsStore.GetReportSetting();
            // The value is a bool matching one of the radio items, false or true, which lets
            // btnOk_Click cast it back.
            this.cmbInconsistency.EditValue = this.reportSettings.RXVerificationInconsistency;
            this.ckPE.EditValue = this.reportSettings.PresumptiveResult;
        }

        /// <summary>
        /// Returns true when at least one field is empty, so a true result means "do not save".
        /// Both fields are checked so every empty one is flagged at once.
        /// </summary>
        public bool ValidateRequiredFields()
        {
            var isValidateError = false;
            if (string.IsNullOrEmpty(this.txtConsistentToxicology.Text))
            {
                this.SetFieldError(this.txtConsistentToxicology, ReviewStage.Submitted,
                    Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                isValidateError = true;
            }

            if (string.IsNullOrEmpty(this.txtInconsistentToxicology.Text))
            {
                this.SetFieldError(this.txtInconsistentToxicology, ReviewStage.Submitted,
                    Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                isValidateError = true;
            }

            return isValidateError;
        }

        /// <summary>
        /// Report settings are saved first; if that fails the wording is not saved, but if the
        /// wording save fails the report settings stay saved.
        /// </summary>
        private bool Save()
        {
            if (!SettingsStore.SaveReportSetting(this.reportSettings))
            {
                return false;
            }
            return SettingsStore.SaveToxicologyText(this.txtConsistentToxicology.Text, this.txtInconsistentToxicology.Text);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer component container is released only on an explicit dispose;
            // base.Dispose runs in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three stacked groups above the OK and Cancel buttons. Both text boxes use
        /// CharacterCasing.Upper, so typed wording becomes upper case. Each BeginInit or
        /// SuspendLayout at the top is matched by an EndInit or ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VerificationDialog));
            this.FirstCaption = new LabelControl();
            this.GenderLabel = new LabelControl();
            this.txtInconsistentToxicology = new TextEdit();
            this.txtConsistentToxicology = new TextEdit();
            this.btnCancel = new SimpleButton();
            this.btnOk = new SimpleButton();
            this.grpToxicology = new GroupControl();
            this.grpInconsistency = new GroupControl();
            this.btnInconsistencyInfo = new SimpleButton();
            this.cmbInconsistency = new RadioGroup();
            this.grpPresumptive = new GroupControl();
            this.btnPresumptiveInfo = new SimpleButton();
            this.ckPE = new CheckEdit();
            this.SeparatorLabel = new LabelControl();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.txtInconsistentToxicology.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtConsistentToxicology.Properties)).BeginInit();
            ((ISupportInitialize)(this.grpToxicology)).BeginInit();
            this.grpToxicology.SuspendLayout();
            ((ISupportInitialize)(this.grpInconsistency)).BeginInit();
            this.grpInconsistency.SuspendLayout();
            ((ISupportInitialize)(this.cmbInconsistency.Properties)).BeginInit();
            ((ISupportInitialize)(this.grpPresumptive)).BeginInit();
            this.grpPresumptive.SuspendLayout();
            ((ISupportInitialize)(this.ckPE.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(327, 4);
            // 
            // FirstCaption
            // 
            this.FirstCaption.Appearance.FontSizeDelta = 1;
            this.FirstCaption.Appearance.Options.UseFont = true;
            this.FirstCaption.Location = new Point(14, 73);
            this.FirstCaption.Name = ResourceStrings.GetString2(160096);
            this.FirstCaption.Size = new Size(67, 14);
            this.FirstCaption.TabIndex = 65;
            this.FirstCaption.Text = ResourceStrings.GetString2(200279);
            // 
            // GenderLabel
            // 
            this.GenderLabel.Appearance.FontSizeDelta = 1;
            this.GenderLabel.Appearance.Options.UseFont = true;
            this.GenderLabel.Location = new Point(29, 34);
            this.GenderLabel.Name = ResourceStrings.GetString2(187967);
            this.GenderLabel.Size = new Size(52, 14);
            this.GenderLabel.TabIndex = 64;
            this.GenderLabel.Text = ResourceStrings.GetString2(200300);
            // 
            // txtInconsistentToxicology
            // 
            this.txtInconsistentToxicology.EditValue = ResourceStrings.GetString2(200317);
            this.txtInconsistentToxicology.Location = new Point(101, 70);
            this.txtInconsistentToxicology.Name = ResourceStrings.GetString2(200338);
            this.txtInconsistentToxicology.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtInconsistentToxicology.Size = new Size(200, 20);
            this.txtInconsistentToxicology.TabIndex = 1;
            // 
            // txtConsistentToxicology
            // 
            this.txtConsistentToxicology.EditValue = ResourceStrings.GetString2(200365);
            this.txtConsistentToxicology.Location = new Point(101, 32);
            this.txtConsistentToxicology.Name = ResourceStrings.GetString2(200382);
            this.txtConsistentToxicology.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtConsistentToxicology.Size = new Size(200, 20);
            this.txtConsistentToxicology.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.GetString2(193570));
            this.btnCancel.Location = new Point(252, 286);
            this.btnCancel.Name = ResourceStrings.GetString2(106276);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = ResourceStrings.GetString2(105709);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.None;
            this.btnOk.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.GetString2(190827));
            this.btnOk.Location = new Point(160, 286);
            this.btnOk.Name = ResourceStrings.GetString2(106261);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = ResourceStrings.GetString2(83204);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // grpToxicology
            // 
            this.grpToxicology.Controls.Add(this.FirstCaption);
            this.grpToxicology.Controls.Add(this.GenderLabel);
            this.grpToxicology.Controls.Add(this.txtConsistentToxicology);
            this.grpToxicology.Controls.Add(this.txtInconsistentToxicology);
            this.grpToxicology.Location = new Point(0, 7);
            this.grpToxicology.Name = ResourceStrings.GetString2(186628);
            this.grpToxicology.Size = new Size(327, 106);
            this.grpToxicology.TabIndex = 3;
            this.grpToxicology.Text = ResourceStrings.GetString2(200405);
            // 
            // grpInconsistency
            // 
            this.grpInconsistency.Controls.Add(this.btnInconsistencyInfo);
            this.grpInconsistency.Controls.Add(this.cmbInconsistency);
            this.grpInconsistency.Location = new Point(0, 115);
            this.grpInconsistency.Name = ResourceStrings.GetString2(200436);
            this.grpInconsistency.Size = new Size(327, 106);
            this.grpInconsistency.TabIndex = 4;
            this.grpInconsistency.Text = ResourceStrings.GetString2(200463);
            // 
            // btnInconsistencyInfo
            // 
            this.btnInconsistencyInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInconsistencyInfo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnInconsistencyInfo.ImageOptions.Image = Resources.info_icon_16;
            this.btnInconsistencyInfo.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnInconsistencyInfo.Location = new Point(302, 13);
            this.btnInconsistencyInfo.Name = ResourceStrings.GetString2(200522);
            this.btnInconsistencyInfo.Size = new Size(20, 20);
            this.btnInconsistencyInfo.TabIndex = 92;
            this.btnInconsistencyInfo.ToolTip = ResourceStrings.GetString2(200571);
            // 
            // cmbInconsistency
            // 
            this.cmbInconsistency.EditValue = true;
            this.cmbInconsistency.Location = new Point(29, 25);
            this.cmbInconsistency.Name = ResourceStrings.GetString2(200626);
            this.cmbInconsistency.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmbInconsistency.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(false, ResourceStrings.GetString2(112325)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(200665))});
            this.cmbInconsistency.Size = new Size(78, 63);
            this.cmbInconsistency.TabIndex = 14;
            // 
            // grpPresumptive
            // 
            this.grpPresumptive.Controls.Add(this.btnPresumptiveInfo);
            this.grpPresumptive.Controls.Add(this.ckPE);
            this.grpPresumptive.Controls.Add(this.SeparatorLabel);
            this.grpPresumptive.Location = new Point(0, 224);
            this.grpPresumptive.Name = ResourceStrings.GetString2(200674);
            this.grpPresumptive.Size = new Size(327, 53);
            this.grpPresumptive.TabIndex = 5;
            // 
            // btnPresumptiveInfo
            // 
            this.btnPresumptiveInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPresumptiveInfo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnPresumptiveInfo.ImageOptions.Image = Resources.info_icon_16;
            this.btnPresumptiveInfo.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPresumptiveInfo.Location = new Point(302, 23);
            this.btnPresumptiveInfo.Name = ResourceStrings.GetString2(200701);
            this.btnPresumptiveInfo.Size = new Size(20, 20);
            this.btnPresumptiveInfo.TabIndex = 93;
            this.btnPresumptiveInfo.ToolTip = ResourceStrings.GetString2(200571);
            // 
            // ckPE
            // 
            this.ckPE.Location = new Point(283, 23);
            this.ckPE.Margin = new System.Windows.Forms.Padding(2);
            this.ckPE.Name = ResourceStrings.GetString2(200756);
            this.ckPE.Properties.Caption = "";
            this.ckPE.Size = new Size(18, 20);
            this.ckPE.TabIndex = 66;
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Appearance.FontSizeDelta = 1;
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Appearance.Options.UseTextOptions = true;
            this.SeparatorLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.SeparatorLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.SeparatorLabel.Location = new Point(11, 18);
            this.SeparatorLabel.Name = ResourceStrings.GetString2(160634);
            this.SeparatorLabel.Size = new Size(254, 29);
            this.SeparatorLabel.TabIndex = 65;
            this.SeparatorLabel.Text = ResourceStrings.GetString2(200797);
            // 
            // VerificationDialog
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(327, 321);
            this.Controls.Add(this.grpPresumptive);
            this.Controls.Add(this.grpInconsistency);
            this.Controls.Add(this.grpToxicology);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(200929));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new Size(464, 483);
            this.MinimumSize = new Size(318, 342);
            this.Name = ResourceStrings.GetString2(201008);
            this.Resizable = false;
            this.SizeCustomGripStyle = SizeGripStyle.Hide;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = ResourceStrings.GetString2(130650);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.grpToxicology, 0);
            this.Controls.SetChildIndex(this.grpInconsistency, 0);
            this.Controls.SetChildIndex(this.grpPresumptive, 0);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.txtInconsistentToxicology.Properties)).EndInit();
            ((ISupportInitialize)(this.txtConsistentToxicology.Properties)).EndInit();
            ((ISupportInitialize)(this.grpToxicology)).EndInit();
            this.grpToxicology.ResumeLayout(false);
            this.grpToxicology.PerformLayout();
            ((ISupportInitialize)(this.grpInconsistency)).EndInit();
            this.grpInconsistency.ResumeLayout(false);
            ((ISupportInitialize)(this.cmbInconsistency.Properties)).EndInit();
            ((ISupportInitialize)(this.grpPresumptive)).EndInit();
            this.grpPresumptive.ResumeLayout(false);
            ((ISupportInitialize)(this.ckPE.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
