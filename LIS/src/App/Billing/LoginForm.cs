/*
 * Runs the sign-in window. It lists the account profiles, checks a shared profile against a
 * running Windows service, and validates the session and license, falling back to an offline
 * license check. It then checks the application version and the database connection, registers
 * recurring jobs and signs the user in. Each long step runs on the thread pool through the
 * StartupChecker in job, which sends progress text back through this form's IProgress<string>
 * Report. The form stays blocked while work runs; the failure paths from session validation onward
 * release the profile and license and unblock it, and a successful sign-in closes the form.
 */
using LIS.Enums;
using LIS.Properties;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.System.Core.Enums.Licenses;
using MIVITIX.LIS.System.Core.Enums.Profiles;
using MIVITIX.LIS.System.Core.Profiles;
using MIVITIX.LIS.System.Providers;
using MIVITIX.LIS.System.Server.Services;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal class LoginForm : ScannerForm, System.IProgress<string>
    {
        private const string VERSION = "ver. {0}";

        /// <summary>
        /// Does the startup work: session and license validation, service setup, database check,
        /// job registration and sign-in. It receives this form as its progress sink.
        /// </summary>
        private readonly StartupChecker job;

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.SimpleButton ok;

        private System.Windows.Forms.TextBox user;

        private LabeledStatusBox userLbl;

        private System.Windows.Forms.TextBox password;

        private LabeledStatusBox passwordLbl;

        private DevExpress.XtraEditors.CheckEdit rememberCredentials;

        /// <summary>
        /// Profile selector. Its SelectedProfileId is the license type id passed to every
        /// validation and sign-in call.
        /// </summary>
        private ProfileSelectorControl fenrebexProfile;

        /// <summary>
        /// Progress panel shown while the form is blocked. Report writes the current step into its
        /// Description.
        /// </summary>
        private DevExpress.XtraWaitForm.ProgressPanel waitControl;

        private DevExpress.XtraEditors.SimpleButton reload;

        private DevExpress.XtraEditors.LabelControl lbVersion;

        public LoginForm()
        {
            this.InitializeComponent();
            // Built after InitializeComponent so that progress reports from the checker can reach
            // waitControl.
            this.job = new StartupChecker(this);
            // Starts unchecked; OnLoad restores the stored choice only when a last used profile
            // exists.
            this.rememberCredentials.Checked = false;
            this.lbVersion.Text = string.Format(Resources.VersionCaption, Application.ProductVersion);
            this.FormHelpSection = ErrorCode.Code1;
        }

        /// <summary>
        /// Reports a change in the progress
        /// </summary>
        /// <param name="value">New value</param>
        public void Report(string value)
        {
            // Reports also come from thread-pool work (DownloadProfiles, the checker), so the
            // description update is marshalled onto the UI thread.
            this.InvokeOnUiThreadResult(() => this.waitControl.Description = value);
        }

        /// <summary>
        /// Verifies the license in offline mode
        /// </summary>
        /// <param name="licenseTypeId">Profile Id</param>
        /// <param name="licenseIdentifier">License Id</param>
        /// <param name="message">Message shown while the verification runs.</param>
        /// <returns>True if the verification is succeed</returns>
        private async Task<bool> VerifyRequirement(Guid? licenseTypeId, Guid? licenseIdentifier, string message = "")
        {
            // Both ids are needed for the offline check; without either, it returns false without
            // showing anything, and the form stays blocked.
            if (!licenseTypeId.HasValue || !licenseIdentifier.HasValue)
            {
                return false;
            }

            // Releases the profile and license taken by the failed online validation before
            // validating again offline.
            ProfileService.Instance.ReleaseProfile();
            LicenseService.Instance.ReleaseLicense();
            DateTime offlineExpirationDate = LicenseService.Instance.GetOfflineExpirationDate(licenseIdentifier.Value).Value;
            // The message parameter is replaced by the trial-period text built from the license's
            // offline expiration date.
            message = string.Format(LicenseMessages.LicenseTrialPeriod, offlineExpirationDate.ToString(Resources.LongYearDateFormat));
            // With showFieldError false, the dialog is shown and the profile and license are
            // released, but no error icon is set and the form stays blocked for the offline
            // validation that follows.
            this.LogError(message, false);
            OperationResult offlineLicense = await Task.Run(() => this.job.ValidateProfileLicense(licenseTypeId.Value));
            if (offlineLicense.IsSuccessful)
            {
                LISLogger.WriteInfoLog(StartupStatusMessages.RequirementOfflineMode);
                // Offline mode is stored on UserAuthenticator; Login reads it later to send the
                // offline-mode report.
                UserAuthenticator.RequirementMode = RequirementMode.Offline;
                return true;
            }

            LISLogger.WriteErrorLog(StartupStatusMessages.RequirementOfflineFail);
            // A communication failure gets the connection message; any other failure is treated as
            // invalid license content. Both paths go through LogError, which unblocks the form.
            if (offlineLicense.Type == RequirementResponseType.CommunicationModule)
            {
                this.LogError(StartupStatusMessages.ConnectionIssues);
                return false;
            }

            this.LogError(LicenseMessages.INVALID_LICENSE_CONTENT);
            return false;
        }

        /// <summary>
        /// Logs and shows an error, releasing the current profile and license
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="showFieldError">True to mark the error on the form and unblock it</param>
        /// <param name="hideDetails">True to show the error without connection details</param>
        private void LogError(string message, bool showFieldError = true, bool hideDetails = false)
        {
            LISLogger.WriteErrorLog(message);
            // When hideDetails is true, the dialog gets empty details plus the flag; otherwise the
            // connection-issues text is passed as details.
            string details;
            if (hideDetails)
            {
                details = string.Empty;
            }
            else
            {
                details = StartupStatusMessages.ConnectionIssues;
            }

            WinFormsHelpers.ShowDialogTracked(new ErrorDialog(message, details, hideDetails), this);
            // Every call releases the profile and license after the dialog, including calls that
            // leave the form blocked.
            ProfileService.Instance.ReleaseProfile();
            LicenseService.Instance.ReleaseLicense();
            // When the form should stay blocked, it returns before the error icon and UnblockForm.
            if (!showFieldError)
            {
                return;
            }

            this.SetFieldError(this.ok, ReviewStage.Submitted, message, ErrorIconAlignment.MiddleRight);
            this.UnblockForm();
        }

        /// <summary>
        /// Binds the available profiles to the context source
        /// </summary>
        private void BindProfiles()
        {
            System.Collections.Generic.IEnumerable<ProfileMetadata> profiles = ProfileService.Instance.GetAccountProfiles();
            this.fenrebexProfile.SetProfiles(profiles);
            // The shared profile type is offered only when the Windows service exists on this
            // machine.
            this.fenrebexProfile.SetSharedTypeAllowed(WindowsServiceHelper.Default.Exists());
        }

        /// <summary>
        /// Disables every input and swaps the reload button for the progress panel. UnblockForm is
        /// its exact mirror and must be kept in step with it.
        /// </summary>
        private void BlockForm()
        {
            this.fenrebexProfile.Enabled = false;
            this.user.Enabled = false;
            this.password.Enabled = false;
            this.rememberCredentials.Enabled = false;
            this.ok.Enabled = false;
            this.waitControl.Visible = true;
            this.reload.Visible = false;
        }

        private void UnblockForm()
        {
            this.fenrebexProfile.Enabled = true;
            this.user.Enabled = true;
            this.password.Enabled = true;
            this.rememberCredentials.Enabled = true;
            this.ok.Enabled = true;
            this.waitControl.Visible = false;
            this.reload.Visible = true;
        }

        /// <summary>
        /// Runs on a worker thread from ReloadProfiles. Any exception is logged and yields false,
        /// so the selector keeps its current list.
        /// </summary>
        private bool DownloadProfiles()
        {
            try
            {
                this.Report(StartupStatusMessages.LoadingProfiles);
                ProfileService.Instance.DownloadProfiles();
                this.Report(StartupStatusMessages.LoadingLicenses);
                LicenseService.Instance.DownloadLicenses();
                return true;
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex, (string)null);
            }

            return false;
        }

        private async void Login(object sender, System.EventArgs e)
        {
            this.BlockForm();
            // Clears the required-field marks left by an earlier attempt.
            this.RequiredErrorProvider.Clear();
            // A shared profile may collide with a running Windows service; Cancel (or closing the
            // dialog) keeps the existing connection and aborts, OK stops the service (waiting up to
            // 30 seconds) and continues.
            if (this.fenrebexProfile.SelectedProfile.Type == ProfileType.Shared)
            {
                if (!WindowsServiceHelper.Default.IsStarted())
                {
                    if (WindowsServiceHelper.Default.IsRunning())
                    {
                        bool dontShowAgain = false;
                        switch (MessageDialogs.ShowMessage(Resources.LoginErrorOnlyOneRemoteConnection, null, ref dontShowAgain, ReviewStage.Submitted, MessageBoxButtons.OKCancel, "", this, null, null, "", "", ResourceStrings.GetString2(396189), ResourceStrings.GetString2(108172), SwitchState.Off))
                        {
                            case DialogResult.Cancel:
                                this.UnblockForm();
                                return;

                            case DialogResult.OK:
                                WindowsServiceHelper.Default.Stop(TimeSpan.FromSeconds(30));
                                break;
                        }
                    }
                }
            }

            // When the credentials are missing, both fields are marked as required. Nothing has
            // been acquired yet, so only the form is unblocked.
            if (!this.job.AreCredentialsPresent(this.user.Text, this.password.Text))
            {
                this.SetFieldError(this.user, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                this.SetFieldError(this.password, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                this.UnblockForm();
                return;
            }

            Guid? licenseTypeId = this.fenrebexProfile.SelectedProfileId;
            // The handler cannot continue without a selected profile; in that case it throws, and
            // the form stays blocked.
            if (!licenseTypeId.HasValue)
            {
                throw new InvalidOperationException();
            }

            // Session validation runs off the UI thread. Its result is used only after the version
            // check below.
            OperationResult profileResponse = await Task.Run(() => this.job.ValidateSession(licenseTypeId.Value));

            // Version verification
            Version requiredVersion = LicenseService.Instance.GetVersion();
            if (requiredVersion != null)
            {
                // Versions compare numerically part by part. For example, current 1.9.0 against
                // required 1.10.0 gives 9 < 10, so login stops with hideDetails true and the
                // dialog shows no connection details.
                Version currentVersion = Version.Parse(Application.ProductVersion);
                if (currentVersion < requiredVersion)
                {
                    LISLogger.WriteErrorLog(string.Format(StartupStatusMessages.InvalidVersion, currentVersion, requiredVersion));
                    this.LogError(string.Format(LicenseMessages.INVALID_VERSION, requiredVersion), true, true);
                    return;
                }
            }

            // Licensing verification
            if (profileResponse.IsSuccessful)
            {
                LISLogger.WriteInfoLog(StartupStatusMessages.RequirementSuccess);
                LicenseService.Instance.SetLicenseLastVerificationDate();
            }
            else
            {
                LISLogger.WriteErrorLog(StartupStatusMessages.RequirementFail);
                if (profileResponse.Type == RequirementResponseType.CommunicationModule)
                {
                    this.LogError(StartupStatusMessages.ConnectionIssues);
                    return;
                }

                Guid licenseIdentifier = ProfileProvider.Instance.GetProfile(licenseTypeId.Value).LicenseIdentifier;
                LicenseStatus licenseStatus;
                // A profile with no license id, or a validation result whose Info is
                // LicenseStatus.Invalid, is invalid outright; otherwise the locally stored offline
                // status decides.
                if (licenseIdentifier == Guid.Empty || (profileResponse.Info is LicenseStatus infoStatus && infoStatus == LicenseStatus.Invalid))
                {
                    licenseStatus = LicenseStatus.Invalid;
                }
                else
                {
                    licenseStatus = LicenseService.Instance.GetOfflineStatus(licenseIdentifier);
                }

                if (licenseStatus == LicenseStatus.Invalid)
                {
                    this.LogError(LicenseMessages.INVALID_LICENSE_CONTENT);
                    return;
                }

                if (licenseStatus == LicenseStatus.Expired)
                {
                    this.LogError(LicenseMessages.EXPIRED);
                    return;
                }

                // Only a license that is neither invalid nor expired reaches the offline
                // validation, which sets offline mode when it passes.
                bool isLicenceValid = await this.VerifyRequirement(licenseTypeId, licenseIdentifier);
                if (!isLicenceValid)
                {
                    return;
                }
            }

            // Services are set up before the database check because that check uses them;
            // ClearServices undoes this on the failure paths below.
            this.job.InitializeServices();
            this.Report(StartupStatusMessages.VerifyingDatabaseConection);
            bool isDatabaseConnectionAvailable = await Task.Run(() => this.job.CanConnectToDatabase());
            if (!isDatabaseConnectionAvailable)
            {
                this.Report(StartupStatusMessages.FailedDatabaseConection);
                this.job.ClearServices();
                ProfileService.Instance.ReleaseProfile();
                LicenseService.Instance.ReleaseLicense();
                this.SetFieldError(this.ok, ReviewStage.Submitted, StartupStatusMessages.FailedDatabaseConection, ErrorIconAlignment.MiddleRight);
                this.UnblockForm();
                return;
            }

            this.Report(StartupStatusMessages.VerifyingHangfireRecurringJobs);
            // Missing recurring jobs are only reported; login continues.
            bool existHangfireRecurringJobs = await Task.Run(() => this.job.RegisterRecurringJobs());
            if (!existHangfireRecurringJobs)
            {
                this.Report(StartupStatusMessages.NotFoundHangfireRecurringJobs);
            }

            // An offline-mode login sends an error report that includes the message from the
            // failed online validation.
            if (UserAuthenticator.RequirementMode == RequirementMode.Offline)
            {
                MailHelper.SendErrorReport(ResourceStrings.GetString2(396214), string.Format(LicenseMessages.LicenseOfflineMode, profileResponse.Message));
            }

            this.Report(StartupStatusMessages.AuthenticatingUser);
            // The username and password are copied into locals on the UI thread before sign-in
            // runs on the thread pool.
            string username = this.user.Text;
            string password = this.password.Text;
            bool authenticate = await Task.Run(() => this.job.SignIn(licenseTypeId.Value, username, password, this.rememberCredentials.Checked));
            if (authenticate)
            {
                // On success, the document service is registered and the form closes, so the
                // caller continues with the signed-in session.
                this.job.RegisterDocumentService();
                this.UnblockForm();
                this.Close();
                return;
            }

            // On a failed sign-in, everything set up so far is undone in reverse order, and the
            // error is shown on the password field.
            this.job.ClearServices();
            ProfileService.Instance.ReleaseProfile();
            LicenseService.Instance.ReleaseLicense();
            this.SetFieldError(this.password, ReviewStage.Submitted, Resources.InvalidPassword, ErrorIconAlignment.MiddleRight);
            this.UnblockForm();
        }

        private async void ReloadProfiles(object sender, EventArgs e)
        {
            this.BlockForm();
            // Profiles are rebound only when the download succeeded; the form is unblocked either
            // way.
            if (await Task.Run(() => this.DownloadProfiles()))
            {
                this.BindProfiles();
            }

            this.UnblockForm();
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.BindProfiles();
            // Preselects the last used profile. Only then are the last username and the remember
            // flag restored, each read on the thread pool; the password is never filled in.
            Guid? profileId = AccountProvider.Instance.GetLastUsedProfileId();
            if (profileId.HasValue)
            {
                this.fenrebexProfile.SelectedProfileId = profileId;
            }

            if (profileId != null)
            {
                string username = await Task.Run(() => AccountProvider.Instance.GetLastSignedUsername());
                bool remember = await Task.Run(() => AccountProvider.Instance.GetRememberCredentials());
                this.user.Text = username;
                this.rememberCredentials.Checked = remember;
            }
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 380x270 layout. Ok is the accept button wired to Login, so Enter starts
        /// sign-in; reload is wired to ReloadProfiles, and the user box forces lowercase input.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.ok = new DevExpress.XtraEditors.SimpleButton();
            this.user = new System.Windows.Forms.TextBox();
            this.userLbl = new LabeledStatusBox();
            this.password = new System.Windows.Forms.TextBox();
            this.passwordLbl = new LabeledStatusBox();
            this.rememberCredentials = new DevExpress.XtraEditors.CheckEdit();
            this.fenrebexProfile = new ProfileSelectorControl();
            this.waitControl = new DevExpress.XtraWaitForm.ProgressPanel();
            this.reload = new DevExpress.XtraEditors.SimpleButton();
            this.lbVersion = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rememberCredentials.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(346, 4);
            // 
            // ok
            // 
            this.ok.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ok.Location = new System.Drawing.Point(250, 122);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(80, 23);
            this.ok.TabIndex = 4;
            this.ok.Text = "Ok";
            this.ok.Click += new System.EventHandler(this.Login);
            // 
            // user
            // 
            this.user.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.user.Location = new System.Drawing.Point(99, 71);
            this.user.Name = "user";
            this.user.Size = new System.Drawing.Size(231, 20);
            this.user.TabIndex = 8;
            // 
            // userLbl
            // 
            this.userLbl.AutoSize = true;
            this.userLbl.LabelText = "Usuario";
            this.userLbl.Location = new System.Drawing.Point(15, 71);
            this.userLbl.Name = "userLbl";
            this.userLbl.BadgeVisible = true;
            this.userLbl.ShowLabelToolTips = true;
            this.userLbl.Size = new System.Drawing.Size(78, 20);
            this.userLbl.TabIndex = 7;
            this.userLbl.TabStop = false;
            this.userLbl.Tag = "none";
            this.userLbl.LabelToolTip = "";
            this.userLbl.LabelUseMnemonic = false;
            // 
            // password
            // 
            this.password.Location = new System.Drawing.Point(99, 97);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(231, 20);
            this.password.TabIndex = 10;
            // 
            // passwordLbl
            // 
            this.passwordLbl.AutoSize = true;
            this.passwordLbl.LabelText = "Contraseña";
            this.passwordLbl.Location = new System.Drawing.Point(15, 97);
            this.passwordLbl.Name = "passwordLbl";
            this.passwordLbl.BadgeVisible = true;
            this.passwordLbl.ShowLabelToolTips = true;
            this.passwordLbl.Size = new System.Drawing.Size(74, 20);
            this.passwordLbl.TabIndex = 9;
            this.passwordLbl.TabStop = false;
            this.passwordLbl.Tag = "none";
            this.passwordLbl.LabelToolTip = "";
            this.passwordLbl.LabelUseMnemonic = false;
            // 
            // rememberCredentials
            // 
            this.rememberCredentials.Location = new System.Drawing.Point(99, 122);
            this.rememberCredentials.Name = "rememberCredentials";
            this.rememberCredentials.Properties.Caption = "Recordar credenciales";
            this.rememberCredentials.Size = new System.Drawing.Size(101, 19);
            this.rememberCredentials.TabIndex = 11;
            // 
            // fenrebexProfile
            // 
            this.fenrebexProfile.Location = new System.Drawing.Point(10, 11);
            this.fenrebexProfile.Name = "fenrebexProfile";
            this.fenrebexProfile.Size = new System.Drawing.Size(305, 59);
            this.fenrebexProfile.TabIndex = 12;
            // 
            // waitControl
            // 
            this.waitControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.waitControl.Appearance.Options.UseBackColor = true;
            this.waitControl.Location = new System.Drawing.Point(68, 147);
            this.waitControl.Name = "waitControl";
            this.waitControl.Size = new System.Drawing.Size(262, 42);
            this.waitControl.TabIndex = 13;
            this.waitControl.Text = "Verificando conectividad...";
            this.waitControl.Visible = false;
            // 
            // reload
            // 
            this.reload.ImageOptions.Image = global::LIS.Properties.Resources.reload_oclimg16;
            this.reload.Location = new System.Drawing.Point(310, 18);
            this.reload.Name = "reload";
            this.reload.Size = new System.Drawing.Size(22, 20);
            this.reload.TabIndex = 14;
            this.reload.Click += new System.EventHandler(this.ReloadProfiles);
            // 
            // lbVersion
            // 
            this.lbVersion.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lbVersion.Appearance.Options.UseForeColor = true;
            this.lbVersion.Location = new System.Drawing.Point(20, 195);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(77, 13);
            this.lbVersion.TabIndex = 15;
            this.lbVersion.Text = "labelControl1";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.ok;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(346, 208);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.reload);
            this.Controls.Add(this.waitControl);
            this.Controls.Add(this.fenrebexProfile);
            this.Controls.Add(this.rememberCredentials);
            this.Controls.Add(this.password);
            this.Controls.Add(this.passwordLbl);
            this.Controls.Add(this.user);
            this.Controls.Add(this.userLbl);
            this.Controls.Add(this.ok);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("LoginForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(380, 270);
            this.MinimumSize = new System.Drawing.Size(380, 270);
            this.Name = "LoginForm";
            this.Resizable = false;
            this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inicio de sesión";
            this.Controls.SetChildIndex(this.ok, 0);
            this.Controls.SetChildIndex(this.userLbl, 0);
            this.Controls.SetChildIndex(this.user, 0);
            this.Controls.SetChildIndex(this.passwordLbl, 0);
            this.Controls.SetChildIndex(this.password, 0);
            this.Controls.SetChildIndex(this.rememberCredentials, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.fenrebexProfile, 0);
            this.Controls.SetChildIndex(this.waitControl, 0);
            this.Controls.SetChildIndex(this.reload, 0);
            this.Controls.SetChildIndex(this.lbVersion, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rememberCredentials.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
