// Another version's members of BillingOrderExporter: they use BillingOrderService.AssignMultipleTravelFeeToBillingOrder, which exists nowhere; nothing in the program calls them. Out of the build (README).
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using AutoMapper;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        private async void Menu_AssignTravelFee_AdditionalLanguage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Materialize the selection once so the emptiness check and the id projection see the
            // same rows.
            var travelFeeOrders = GetSelectedOrders().ToList();

            if (travelFeeOrders.Any())
            {
                var billingOrderIds = travelFeeOrders.Select(x => x.Id).ToList();
                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);

                using (var _service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
                {
                    await Task.Run(() =>
                    {
                        // No dialog is shown here. The fee type is fixed to AdditionalLanguage and
                        // applies to every selected order.
                        _service.AssignMultipleTravelFeeToBillingOrder(billingOrderIds, TravelFeeType.AdditionalLanguage);
                    });
                }

                SplashHelper.CloseSplash(true);

                RefreshParentView();
            }
        }
    }
}
