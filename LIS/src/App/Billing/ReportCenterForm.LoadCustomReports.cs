/*
 * Fetches the current user's custom reports off the UI thread, runs version and category steps on
 * the list, then binds it to the grid.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Reports.CustomReport;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class ReportCenterForm
    {
        private async void LoadCustomReports()
        {
            // Falls back to 0 when no user id is set.
            int userId = UserAuthenticator.CurrentUserId.GetValueOrDefault();
            IList<CustomReportCenterDTO> reports;
            using (CustomReportService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CustomReportService>())
            {
                // ToList materializes the results before the service is disposed.
                reports = await Task.Run(() => service.GetCustomReports(userId).ToList());
            }

            // These run before binding, so the grid gets the prepared list.
            AssignCurrentVersions(reports);
            EnsureDefaultCategories(reports);
            customReportGrid.BeginUpdate();
            customReportGrid.DataSource = reports;
            customReportGrid.EndUpdate();
        }
    }
}
