using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Billing;
using LIS.Forms.Main;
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
