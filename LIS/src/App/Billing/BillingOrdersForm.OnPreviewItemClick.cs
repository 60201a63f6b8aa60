using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingOrdersForm
    {
        /// <summary>
        /// The cases item: picks cases in the case grid and adds them to every selected order, as
        /// the case item of the case order screen does for several orders.
        /// </summary>
        private async void OnPreviewItemClick(object sender, ItemClickEventArgs e)
        {
            List<int> orderIds = orderList.GetSelectedRows3().Select(order => order.Id).ToList();
            if (!orderIds.Any())
            {
                return;
            }

            List<int> caseIds;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209842), false, false, ParentFormState.Locked);
            using (CaseGridForm caseForm = await CaseGridForm.CreateAsync(Enumerable.Empty<int>()))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(caseForm, this);
                // Cancelling leaves the orders unchanged.
                if (caseForm.DialogResult != DialogResult.OK)
                {
                    return;
                }

                caseIds = caseForm.GetCaseIds().ToList();
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(393521), false, false, ParentFormState.Locked);
            using (OrderService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                await Task.Run(() => service.AddCases(orderIds, caseIds));
            }

            ReloadGridIfNeeded(true);
            SplashHelper.CloseSplash(true);
        }
    }
}
