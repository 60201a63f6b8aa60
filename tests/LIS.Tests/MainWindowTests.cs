using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Billing;
using LIS.Forms.Main;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.EntityFramework.Services.Impl;
using MIVITIX.LIS.Environment;
using Xunit;

namespace LIS.Tests
{
    /// <summary>The main window as Program builds it (runs under Xvfb).</summary>
    public class MainWindowTests : Desktop
    {
        [Fact]
        public void MainWindow_BlankRequisitionMenuItem_OpensItsScreenOwnedByTheMainWindow()
        {
            SignIn();
            ExpressMainForm main = MainWindow();

            Click(main, "OpenEighthReportMenuItem");

            Assert.Single(main.OwnedForms.OfType<ReportSelectionForm>());
        }

        /// <summary>
        /// A screen whose load fails (here the database can no longer be opened) takes the wait overlay down with it, so
        /// the main window is not left locked under it. One handler of each kind: menu buttons, reports, billing screens,
        /// volume reports and the state-machine handlers.
        /// </summary>
        [Fact]
        public void MainWindow_ScreenLoadFails_ClosesTheWaitOverlay()
        {
            SignIn();
            ExpressMainForm main = MainWindow();
            string unreachable = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "lis.db") + ";Initial Catalog=LIS;Integrated Security=True";
            GlobalConfiguration.Current.Services.Clear<ISqlProviderService>();
            GlobalConfiguration.Current.Services.Clear<IProviderService>();
            GlobalConfiguration.Current.Services.Add<ISqlProviderService>(new SqlProviderService(unreachable));
            GlobalConfiguration.Current.Services.Add<IProviderService>(new ProviderService(unreachable));

            foreach (string handler in new[] { "billingSettingsButton_Click", "OpenTransactionFilters", "ShowBillingCharges", "OpenVolumeReportForm", "OpenBillingPerformance" })
            {
                MethodInfo open = typeof(ExpressMainForm).GetMethod(handler, Private);
                open.Invoke(main, open.GetParameters().Length == 0 ? null : new object[] { main, null });
                Pump(() => !SplashHelper.IsSplashVisible);

                Assert.False(SplashHelper.IsSplashVisible, handler);
            }
        }

        /// <summary>
        /// MessageDialog2: an OK/Cancel question closed with the window's close box (no button clicked) answers Cancel,
        /// so a caller that acts on OK (delete, waive, ...) does not go ahead.
        /// </summary>
        [Fact]
        public void MessageDialog2_OkCancelClosedWithoutButton_ReturnsCancel()
        {
            using (var dialog = new MessageDialog2("Question", "Delete the part?", MessageBoxButtons.OKCancel, SystemIcons.Question))
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (!dialog.Visible) return;
                    timer.Stop();
                    dialog.Close();
                };
                timer.Start();
                Assert.Equal(DialogResult.Cancel, dialog.ShowOwnedDialog(null));
            }
        }
    }
}
