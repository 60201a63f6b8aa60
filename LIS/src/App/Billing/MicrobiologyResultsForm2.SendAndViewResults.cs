/*
 * Two async handlers on the microbiology results form, each showing a splash screen while its work
 * runs. One takes the grid's result rows, passes them to a MicrobiologyResultServices instance on
 * a worker thread, then narrows the grid to those rows. The other opens an order picker preset to
 * microbiology orders from the last ninety days. If the user confirms a selection that is not
 * empty, it awaits GetOrderResults with the distinct order ids.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Forms.Orders;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
  internal partial class MicrobiologyResultsForm2 : ScannerForm
  {
    private async void TaskStartDownloadMicrobiology()
    {
      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
      // Uses every row when GetRows yields any, and otherwise falls back to GetVisibleRows; the
      // same list is reused by the filter below.
      List<OrderMicrobiologyResultDTO> list = this.orderResults.GetRows().Any<OrderMicrobiologyResultDTO>() ? this.orderResults.GetRows().ToList<OrderMicrobiologyResultDTO>() : this.orderResults.GetVisibleRows().ToList<OrderMicrobiologyResultDTO>();
      using (MicrobiologyResultServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MicrobiologyResultServices>())
      {
        // Task.Run moves the save off the UI thread, and because the await is inside the using
        // block, the service is disposed only after SaveResults completes.
        await Task.Run(() => services.SaveResults(list));
        // Keeps only the grid rows that are contained in the list just passed to SaveResults.
        this.orderResults.FilterRows(done => list.Contains(done));
        SplashHelper.CloseSplash(true);
      }
    }

    private async void ViewAnyLiveResults()
    {
      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
      // The range starts at midnight ninety days before today and ends at the current time.
      DateTimeArgs configuration = new DateTimeArgs()
      {
        OrderDateConfiguration = new DateRangeSelectorConfiguration() { StartDate = new DateTime?(DateTime.Today - TimeSpan.FromDays(90.0)), EndDate = new DateTime?(DateTime.Now) }
      };
      OrderStatus status = OrderStatus.Dispatched | OrderStatus.Printed | OrderStatus.Interfaced | OrderStatus.Resulted;
      BillingStatus billingStatus = BillingStatus.All;
      BillingType billingType = BillingType.All;
      TestType testType = TestType.Microbiology;
      OrderSearchFilter filter = OrderSearchFilter.CollectionDate;
      bool multiSelect = false;
      string title = Resources.InterfaceResults;
      using (OrderEntryForm2 orderFilter = new OrderEntryForm2(status, billingStatus, billingType, testType, filter, multiSelect, configuration, title, null, PermissionFlags2.FullAccess, null))
      {
        // The splash is closed before the modal picker opens and is shown again only once there
        // are ids to load.
        SplashHelper.CloseSplash(true);
        if (WinFormsHelpers.ShowDialogTracked(orderFilter, this) != DialogResult.OK)
          return;
        // Distinct drops repeated ids, and an empty selection returns with no splash left open.
        List<int> list = orderFilter.SelectedOrderIds.Distinct<int>().ToList<int>();
        if (!list.Any<int>())
          return;
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
        await this.GetOrderResults(list);
        SplashHelper.CloseSplash(true);
      }
    }
  }
}
