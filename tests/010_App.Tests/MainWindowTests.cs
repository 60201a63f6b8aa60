using System.Linq;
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
    }
}
