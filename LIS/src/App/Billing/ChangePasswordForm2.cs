/*
 * Shows a small dialog that sets a new password for one user id, either checking the old password
 * or skipping it, depending on which constructor built it. The save click runs SaveData to check
 * the fields locally, then calls UserAuthenticator on a background task behind a locking splash
 * screen. The form closes only after a successful change or after a reset; a rejected old password
 * keeps it open with an error on that field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal class ChangePasswordForm2 : ScannerForm
    {
        #region Fields

        /// <summary>
        /// User id passed to ChangePassword or ResetPassword; stays 0 when the parameterless
        /// constructor finds no current user.
        /// </summary>
        private readonly int _closingHelpByUser;
        private IContainer components;
        private LabeledStatusBox oldPasswordLabel;
        private LabeledStatusBox newPasswordLabel;
        private LabeledStatusBox confirmPasswordLabel;
        private TextEdit oldPasswordTextEdit;
        private TextEdit confirmPasswordTextEdit;
        private TextEdit newPasswordTextEdit;
        private SimpleButton saveButton;

        #endregion Fields

        #region Constructors

        public ChangePasswordForm2()
        {
            InitializeComponent();
            // Stops here in the designer so the designer never touches UserAuthenticator.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            if (UserAuthenticator.Instance.CurrentUser != null) _closingHelpByUser = UserAuthenticator.Instance.CurrentUser.Id;
            OldPasswordRequired = true;
            FormHelpSection = ErrorCode.Code139;
        }

        public ChangePasswordForm2(int closingHelpByUser)
        {
            InitializeComponent();
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            _closingHelpByUser = closingHelpByUser;
            // Disables the old-password field, so the save click takes the ResetPassword branch.
            OldPasswordRequired = false;
            FormHelpSection = ErrorCode.Code139;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The badge visibility doubles as the mode flag, so it must be set only through this
        /// setter to keep the label and text box enabled in step with it.
        /// </summary>
        private bool OldPasswordRequired
        {
            get { return oldPasswordLabel.BadgeVisible; }
            set
            {
                oldPasswordLabel.BadgeVisible = value;
                oldPasswordLabel.Enabled = value;
                oldPasswordTextEdit.Enabled = value;
            }
        }

        #endregion Properties

        #region Other Methods

        /// <summary>
        /// Only validates and marks fields, returning true when all pass; nothing is saved here.
        /// For example, "abc" fails the six-character check, and the confirm field is then not
        /// compared.
        /// </summary>
        private bool SaveData()
        {
            RequiredErrorProvider.Clear();
            bool valueWrong = false;
            if (string.IsNullOrEmpty(newPasswordTextEdit.Text))
            {
                SetFieldError(newPasswordTextEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                valueWrong = true;
            }
            else if (newPasswordTextEdit.Text.Length < 6)
            {
                SetFieldError(newPasswordTextEdit, ReviewStage.Submitted, LIS.Properties.Resources.PasswordLength, ErrorIconAlignment.MiddleRight);
                valueWrong = true;
            }

            if (!valueWrong)
            {
                // Compared only once the new password has passed, so at most one of the two
                // new-password errors is shown.
                if (newPasswordTextEdit.Text != confirmPasswordTextEdit.Text)
                {
                    SetFieldError(confirmPasswordTextEdit, ReviewStage.Submitted, LIS.Properties.Resources.ConfirmPasswordMustMatch, ErrorIconAlignment.MiddleRight);
                    valueWrong = true;
                }
            }
            return !valueWrong;
        }

        #endregion Other Methods

        #region Event handling

        /// <summary>
        /// The texts are copied to locals before Task.Run so the background work never reads the
        /// controls off the UI thread.
        /// </summary>
        private async void saveButton_Click(object sender, EventArgs e)
        {
            if (SaveData())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                if (OldPasswordRequired)
                {
                    string newPassword = newPasswordTextEdit.Text;
                    string oldPassword = oldPasswordTextEdit.Text;
                    if (!await Task.Run(() => UserAuthenticator.Instance.ChangePassword(_closingHelpByUser, newPassword, oldPassword)))
                    {
                        SetFieldError(oldPasswordTextEdit, ReviewStage.Submitted, LIS.Properties.Resources.OldPasswordIsDifferent, ErrorIconAlignment.MiddleRight);
                        SplashHelper.CloseSplash(true);
                        return;
                    }
                }
                else
                {
                    string newPassword = newPasswordTextEdit.Text;
                    await Task.Run(() => UserAuthenticator.Instance.ResetPassword(_closingHelpByUser, newPassword));
                }
                SplashHelper.CloseSplash(true);
                Close();
            }
        }

        #endregion Event handling

        #region Designer

        /// <summary>
        /// Disposes the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex to 0 brings that control to the front, so the last one called,
        /// saveButton, ends on top.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangePasswordForm2));
            oldPasswordLabel = new LabeledStatusBox();
            newPasswordLabel = new LabeledStatusBox();
            confirmPasswordLabel = new LabeledStatusBox();
            oldPasswordTextEdit = new TextEdit();
            confirmPasswordTextEdit = new TextEdit();
            newPasswordTextEdit = new TextEdit();
            saveButton = new SimpleButton();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)oldPasswordTextEdit.Properties).BeginInit();
            ((ISupportInitialize)confirmPasswordTextEdit.Properties).BeginInit();
            ((ISupportInitialize)newPasswordTextEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(343, 4);
            // 
            // oldPasswordLabel
            // 
            oldPasswordLabel.LabelText = ResourceStrings.GetString2(209376);
            oldPasswordLabel.Location = new Point(13, 13);
            oldPasswordLabel.Name = ResourceStrings.GetString2(307713);
            oldPasswordLabel.BadgeVisible = false;
            oldPasswordLabel.Size = new Size(88, 26);
            oldPasswordLabel.TabIndex = 1;
            oldPasswordLabel.TabStop = false;
            oldPasswordLabel.LabelUseMnemonic = false;
            // 
            // newPasswordLabel
            // 
            newPasswordLabel.LabelText = ResourceStrings.GetString2(209490);
            newPasswordLabel.Location = new Point(12, 42);
            newPasswordLabel.Name = ResourceStrings.GetString2(307730);
            newPasswordLabel.BadgeVisible = false;
            newPasswordLabel.Size = new Size(101, 26);
            newPasswordLabel.TabIndex = 2;
            newPasswordLabel.TabStop = false;
            newPasswordLabel.LabelUseMnemonic = false;
            // 
            // confirmPasswordLabel
            // 
            confirmPasswordLabel.LabelText = ResourceStrings.GetString2(209552);
            confirmPasswordLabel.Location = new Point(13, 68);
            confirmPasswordLabel.Name = ResourceStrings.GetString2(307747);
            confirmPasswordLabel.BadgeVisible = false;
            confirmPasswordLabel.Size = new Size(114, 26);
            confirmPasswordLabel.TabIndex = 3;
            confirmPasswordLabel.TabStop = false;
            confirmPasswordLabel.LabelUseMnemonic = false;
            // 
            // oldPasswordTextEdit
            // 
            oldPasswordTextEdit.Location = new Point(133, 13);
            oldPasswordTextEdit.Name = ResourceStrings.GetString2(307772);
            oldPasswordTextEdit.Properties.PasswordChar = '*';
            oldPasswordTextEdit.Size = new Size(185, 20);
            oldPasswordTextEdit.TabIndex = 1;
            // 
            // confirmPasswordTextEdit
            // 
            confirmPasswordTextEdit.Location = new Point(133, 65);
            confirmPasswordTextEdit.Name = ResourceStrings.GetString2(307801);
            confirmPasswordTextEdit.Properties.PasswordChar = '*';
            confirmPasswordTextEdit.Size = new Size(185, 20);
            confirmPasswordTextEdit.TabIndex = 3;
            // 
            // newPasswordTextEdit
            // 
            newPasswordTextEdit.Location = new Point(133, 39);
            newPasswordTextEdit.Name = ResourceStrings.GetString2(307838);
            newPasswordTextEdit.Properties.PasswordChar = '*';
            newPasswordTextEdit.Size = new Size(185, 20);
            newPasswordTextEdit.TabIndex = 2;
            // 
            // saveButton
            // 
            saveButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            saveButton.Location = new Point(243, 91);
            saveButton.Name = ResourceStrings.GetString2(106261);
            saveButton.Size = new Size(75, 23);
            saveButton.TabIndex = 4;
            saveButton.Text = ResourceStrings.GetString2(69289);
            saveButton.Click += new EventHandler(saveButton_Click);
            // 
            // ChangePasswordForm2
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(343, 122);
            Controls.Add(saveButton);
            Controls.Add(newPasswordTextEdit);
            Controls.Add(confirmPasswordTextEdit);
            Controls.Add(oldPasswordTextEdit);
            Controls.Add(confirmPasswordLabel);
            Controls.Add(newPasswordLabel);
            Controls.Add(oldPasswordLabel);
            IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(307867));
            IconOptions.ShowIcon = false;
            MaximumSize = new Size(377, 184);
            MinimumSize = new Size(377, 184);
            Name = ResourceStrings.GetString2(307926);
            SizeGripStyle = SizeGripStyle.Hide;
            Text = ResourceStrings.GetString2(209709);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(oldPasswordLabel, 0);
            Controls.SetChildIndex(newPasswordLabel, 0);
            Controls.SetChildIndex(confirmPasswordLabel, 0);
            Controls.SetChildIndex(oldPasswordTextEdit, 0);
            Controls.SetChildIndex(confirmPasswordTextEdit, 0);
            Controls.SetChildIndex(newPasswordTextEdit, 0);
            Controls.SetChildIndex(saveButton, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)oldPasswordTextEdit.Properties).EndInit();
            ((ISupportInitialize)confirmPasswordTextEdit.Properties).EndInit();
            ((ISupportInitialize)newPasswordTextEdit.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
