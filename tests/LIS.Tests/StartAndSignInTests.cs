using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraBars;
using LIS.Forms.Main;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.EntityFramework.Services.Impl;
using MIVITIX.LIS.Environment;
using Xunit;

namespace LIS.Tests
{
    /// <summary>Job 1: the start behind the licence check; sign-in, password change, lock and log out (runs under Xvfb).</summary>
    public class StartAndSignInTests : Desktop
    {
        [Fact]
        public void Start_LicenceRefused_SplashStopsAtTheFailedStepAndNoOneIsSignedIn()
        {
            // As Program.Main builds it; its Load runs the checks on a pool thread.
            var splash = new SplashForm();
            // Mono raises Load from inside the window's creation, before the form records its UI thread,
            // so the checks' first Invoke could run on the pool thread: the window is created first.
            _ = splash.Handle;
            splash.Show();
            Control closeButton = Field<Control>(splash, "LISCloseButton");

            // Until its checks have ended: a form disposed while they run would have their Invoke calls run on the pool thread.
            Pump(() => Field<System.Threading.Tasks.Task>(splash, "loadingTask")?.IsCompleted == true, 60000);

            Assert.True(closeButton.Visible);
            Assert.False(splash.Availability);
            Assert.Contains(Field<Control>(splash, "LISLoadingTitleControl").Text, new[] { LIS.Properties.Resources.FailedLoadingAccountParameters,
                LIS.Properties.Resources.FailedLoadingAccountProfiles, LIS.Properties.Resources.FailedLoadingAccountLicenses });
            Assert.Null(UserAuthenticator.Instance.CurrentUser);
        }

        [Fact]
        public void ChangePassword_OldPasswordAndMatchingNewOnes_NewPasswordSignsIn()
        {
            const string newPassword = "better-secret";
            SignIn();
            ExpressMainForm main = MainWindow();

            Click(main, "OnOpenItemClick");
            ChangePasswordForm form = Opened<ChangePasswordForm>(main);
            Field<TextBox>(form, "teOldPassword").Text = Password;
            Field<TextBox>(form, "teNewPassword").Text = newPassword;
            Field<TextBox>(form, "easNewPasswordAgain").Text = newPassword;
            Field<Button>(form, "btnSave").PerformClick();
            Pump();

            Assert.True(form.IsDisposed || !form.Visible);
            Assert.False(UserAuthenticator.Instance.Login(UserName, Password));
            Assert.True(UserAuthenticator.Instance.Login(UserName, newPassword));
        }

        [Fact]
        public void Lock_WrongThenRightPassword_StaysLockedThenUnlocks()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            bool lockedAfterWrongPassword = false, unlockedWhileOpen = false;
            var watch = Stopwatch.StartNew();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                PasswordDialog dialog = Application.OpenForms.OfType<PasswordDialog>().FirstOrDefault(f => f.Visible);
                if (dialog == null && watch.ElapsedMilliseconds < 60000) return;
                timer.Stop();
                if (dialog == null)
                {
                    Application.OpenForms.OfType<PasswordDialog>().ToList().ForEach(f => f.CloseDialog());
                    return;
                }
                Field<TextBox>(dialog, "txbPassword").Text = "wrong";
                Field<Button>(dialog, "buttonSignIn").PerformClick();
                lockedAfterWrongPassword = SessionLockManager.Instance.IsLocked && !dialog.IsDisposed && dialog.Visible;
                Field<TextBox>(dialog, "txbPassword").Text = Password;
                Field<Button>(dialog, "buttonSignIn").PerformClick();
                unlockedWhileOpen = !SessionLockManager.Instance.IsLocked;
                if (!dialog.IsDisposed && dialog.Visible) dialog.CloseDialog();
            };
            timer.Start();
            try { Click(main, "OnResetItemClick"); }
            finally { timer.Dispose(); SessionLockManager.Instance.StopLockCheckTimer(); }

            Assert.True(lockedAfterWrongPassword);
            Assert.True(unlockedWhileOpen);
            Assert.False(SessionLockManager.Instance.IsLocked);
        }

        [Fact]
        public void Logout_SignedIn_EndsTheSessionAndAsksForSignInAgain()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            bool loginShown = false, signedOut = false;
            var watch = Stopwatch.StartNew();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                LoginForm login = Application.OpenForms.OfType<LoginForm>().FirstOrDefault(f => f.Visible);
                if (login == null && watch.ElapsedMilliseconds < 60000) return;
                timer.Stop();
                loginShown = login != null;
                signedOut = UserAuthenticator.Instance.CurrentUser == null && !Field<Bar>(main, "mainBar").Visible
                    && !GlobalConfiguration.Current.Services.Has<ISqlProviderService>();
                // Signs in again as the login form's success leaves it (services, user), or the program exits.
                GlobalConfiguration.Current.Services.Add<ISqlProviderService>(new SqlProviderService(ConnectionString));
                GlobalConfiguration.Current.Services.Add<IProviderService>(new ProviderService(ConnectionString));
                UserAuthenticator.Instance.Login(UserName, Password);
                Application.OpenForms.OfType<LoginForm>().ToList().ForEach(f => f.Close());
            };
            timer.Start();
            try { Click(main, "OnLogoutItemClick"); Pump(() => false, 1000); }
            finally { timer.Dispose(); SessionLockManager.Instance.StopLockCheckTimer(); }

            Assert.True(loginShown);
            Assert.True(signedOut);
            Assert.True(Field<Bar>(main, "mainBar").Visible);
        }
    }
}
