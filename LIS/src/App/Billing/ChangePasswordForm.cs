/*
 * Lets a user set a new password, either by giving the old one or, when opened for a given user
 * id, by a reset without it. Each constructor picks the mode through IsOldPasswordRequired, which
 * switches the old password controls and is read back when saving. On Save the new password is
 * checked for presence, a length of at least six and a match with the confirmation box, and any
 * error stops the save. A passing entry goes to the shared UserAuthenticator, and the form then
 * closes unless ChangePassword reports false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using LIS.Properties;

namespace App.Billing
{
    /// <summary>
    /// The class that has basic controls and 
    /// methods that allow to change user password
    /// from any page in UC
    /// </summary>
    internal class ChangePasswordForm : ScannerForm
    {
		/// <summary>
		/// Stays 0 when the parameterless constructor finds no current user.
		/// </summary>
		private readonly int _userId;

		private IContainer components;
		private SimpleButton btnSave;
		private LabeledStatusBox edtOldPassword;
		private TextBox teOldPassword;
		private TextBox teNewPassword;
		private LabeledStatusBox edtNewPassword;
		private TextBox easNewPasswordAgain;
		private LabeledStatusBox edtNewPasswordAgain;

		#region Constructor

        public ChangePasswordForm()
        {
			if (UserAuthenticator.Instance.CurrentUser != null)
			{
				_userId = UserAuthenticator.Instance.CurrentUser.Id;
			}

			InitializeComponent();

			// Must run after InitializeComponent, since the setter touches the old password
			// controls it creates.
			IsOldPasswordRequired = true;
			FormHelpSection = ErrorCode.Code139;
		}

        /// <summary>
        /// Sets IsOldPasswordRequired to false, with the old password box disabled,
        /// so saving resets the password without the old one.
        /// </summary>
        public ChangePasswordForm(int userId)
        {
			_userId = userId;
			InitializeComponent();
			IsOldPasswordRequired = false;
			FormHelpSection = ErrorCode.Code139;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Backed by the badge on the old password label, so it reads whatever the designer or the
		/// last set left there.
		/// </summary>
		public bool IsOldPasswordRequired
		{
			get
			{
				return edtOldPassword.BadgeVisible;
			}
			set
			{
				edtOldPassword.BadgeVisible = value;
				edtOldPassword.Enabled = value;
				teOldPassword.Enabled = value;
			}
		}

		#endregion

		#region Event Handlers

		// Save button Click
		private void btnSave_Click(object sender, EventArgs e)
		{
			// Clearing first removes markers from an earlier click, so only this attempt's errors
			// show.
			RequiredErrorProvider.Clear();

			// Despite its name, true means a validation error was found and the save is skipped.
			bool valid = false;
			// Whitespace is not caught here: three spaces reach the length check and fail it,
			// while six spaces pass.
			if (string.IsNullOrEmpty(teNewPassword.Text))
			{
				SetFieldError(teNewPassword, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				valid = true;
			}
			else if(teNewPassword.Text.Length < 6)
			{
				// For example "abc12" has 5 characters and is rejected, while "abc123" passes.
				SetFieldError(teNewPassword, ReviewStage.Submitted, Resources.PasswordLength, ErrorIconAlignment.MiddleRight);
				valid = true;
			}

			// The match check runs only when the new password itself passed, so at most one error
			// shows on the new fields.
			if (!valid)
			{
				// The comparison is exact and case-sensitive, so "Secret1" against "secret1"
				// fails.
				if (teNewPassword.Text != easNewPasswordAgain.Text)
				{
					SetFieldError(easNewPasswordAgain, ReviewStage.Submitted, Resources.ConfirmPasswordMustMatch, ErrorIconAlignment.MiddleRight);
					valid = true;
				}
			}

			if (valid) return;

			if (IsOldPasswordRequired)
			{
				string password = teNewPassword.Text;
				string oldPassword = teOldPassword.Text;

				// A false result is always shown against the old password field and keeps the form
				// open.
				if (!UserAuthenticator.Instance.ChangePassword(_userId, password, oldPassword))
				{
					SetFieldError(teOldPassword, ReviewStage.Submitted, Resources.OldPasswordIsDifferent, ErrorIconAlignment.MiddleRight);
					return;
				}
			}
			else
			{
				var password = teNewPassword.Text;
				// No result is checked here, so the form closes whatever happens.
				UserAuthenticator.Instance.ResetPassword(_userId, password);

			}
			// Reached only after validation passed and, in change mode, the authenticator accepted
			// the old password.
			Close();
		}

		#endregion

		#region Life Cycle

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Set after the base load runs; MinimizeBox is already turned off in
			// InitializeComponent.
			MaximizeBox = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer

		/// <summary>
		/// The three text boxes mask input with '*', and the old password controls start disabled
		/// until a constructor sets IsOldPasswordRequired.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangePasswordForm));
			this.btnSave = new SimpleButton();
			this.edtOldPassword = new LabeledStatusBox();
			this.teOldPassword = new TextBox();
			this.teNewPassword = new TextBox();
			this.edtNewPassword = new LabeledStatusBox();
			this.easNewPasswordAgain = new TextBox();
			this.edtNewPasswordAgain = new LabeledStatusBox();
			((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((ISupportInitialize)(this.HeaderPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new Size(313, 4);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = AnchorStyles.Top;
			this.btnSave.ImageOptions.Image = Resources.save_oclimg16;
			this.btnSave.Location = new Point(208, 97);
			this.btnSave.Name = ResourceStrings.GetString2(209363);
			this.btnSave.Size = new Size(80, 23);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = ResourceStrings.GetString2(69289);
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			// 
			// edtOldPassword
			// 
			this.edtOldPassword.AutoSize = true;
			this.edtOldPassword.LabelText = ResourceStrings.GetString2(209376);
			this.edtOldPassword.Enabled = false;
			this.edtOldPassword.Location = new Point(0, 18);
			this.edtOldPassword.Name = ResourceStrings.GetString2(209401);
			this.edtOldPassword.BadgeVisible = true;
			this.edtOldPassword.ShowLabelToolTips = true;
			this.edtOldPassword.Size = new Size(122, 19);
			this.edtOldPassword.TabIndex = 5;
			this.edtOldPassword.TabStop = false;
			this.edtOldPassword.Tag = ResourceStrings.GetString2(105522);
			this.edtOldPassword.LabelToolTip = "";
			this.edtOldPassword.LabelUseMnemonic = false;
			// 
			// teOldPassword
			// 
			this.teOldPassword.Enabled = false;
			this.teOldPassword.Location = new Point(128, 18);
			this.teOldPassword.Name = ResourceStrings.GetString2(209434);
			this.teOldPassword.PasswordChar = '*';
			this.teOldPassword.Size = new Size(160, 20);
			this.teOldPassword.TabIndex = 6;
			// 
			// teNewPassword
			// 
			this.teNewPassword.Location = new Point(128, 44);
			this.teNewPassword.Name = ResourceStrings.GetString2(209461);
			this.teNewPassword.PasswordChar = '*';
			this.teNewPassword.Size = new Size(160, 20);
			this.teNewPassword.TabIndex = 8;
			// 
			// edtNewPassword
			// 
			this.edtNewPassword.AutoSize = true;
			this.edtNewPassword.LabelText = ResourceStrings.GetString2(209490);
			this.edtNewPassword.Location = new Point(0, 43);
			this.edtNewPassword.Name = ResourceStrings.GetString2(208241);
			this.edtNewPassword.BadgeVisible = true;
			this.edtNewPassword.ShowLabelToolTips = true;
			this.edtNewPassword.Size = new Size(122, 19);
			this.edtNewPassword.TabIndex = 7;
			this.edtNewPassword.TabStop = false;
			this.edtNewPassword.Tag = ResourceStrings.GetString2(105522);
			this.edtNewPassword.LabelToolTip = "";
			this.edtNewPassword.LabelUseMnemonic = false;
			// 
			// easNewPasswordAgain
			// 
			this.easNewPasswordAgain.Location = new Point(128, 70);
			this.easNewPasswordAgain.Name = ResourceStrings.GetString2(209515);
			this.easNewPasswordAgain.PasswordChar = '*';
			this.easNewPasswordAgain.Size = new Size(160, 20);
			this.easNewPasswordAgain.TabIndex = 10;
			// 
			// edtNewPasswordAgain
			// 
			this.edtNewPasswordAgain.AutoSize = true;
			this.edtNewPasswordAgain.LabelText = ResourceStrings.GetString2(209552);
			this.edtNewPasswordAgain.Location = new Point(0, 69);
			this.edtNewPasswordAgain.Name = ResourceStrings.GetString2(144851);
			this.edtNewPasswordAgain.BadgeVisible = true;
			this.edtNewPasswordAgain.ShowLabelToolTips = true;
			this.edtNewPasswordAgain.Size = new Size(122, 19);
			this.edtNewPasswordAgain.TabIndex = 9;
			this.edtNewPasswordAgain.TabStop = false;
			this.edtNewPasswordAgain.Tag = ResourceStrings.GetString2(105522);
			this.edtNewPasswordAgain.LabelToolTip = "";
			this.edtNewPasswordAgain.LabelUseMnemonic = false;
			// 
			// ChangePasswordForm
			// 
			this.Appearance.BackColor = Color.White;
			this.Appearance.ForeColor = Color.Black;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.Appearance.Options.UseTextOptions = true;
			this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(313, 132);
			this.Controls.Add(this.easNewPasswordAgain);
			this.Controls.Add(this.edtNewPasswordAgain);
			this.Controls.Add(this.teNewPassword);
			this.Controls.Add(this.edtNewPassword);
			this.Controls.Add(this.teOldPassword);
			this.Controls.Add(this.edtOldPassword);
			this.Controls.Add(this.btnSave);
			this.IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(209585));
			this.IconOptions.ShowIcon = false;
			this.MinimizeBox = false;
			this.Name = ResourceStrings.GetString2(209664);
			this.SizeCustomGripStyle = SizeGripStyle.Hide;
			this.Text = ResourceStrings.GetString2(209709);
			this.Controls.SetChildIndex(this.btnSave, 0);
			this.Controls.SetChildIndex(this.edtOldPassword, 0);
			this.Controls.SetChildIndex(this.teOldPassword, 0);
			this.Controls.SetChildIndex(this.edtNewPassword, 0);
			this.Controls.SetChildIndex(this.teNewPassword, 0);
			this.Controls.SetChildIndex(this.edtNewPasswordAgain, 0);
			this.Controls.SetChildIndex(this.easNewPasswordAgain, 0);
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((ISupportInitialize)(this.HeaderPanel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
