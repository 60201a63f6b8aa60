/*
 * Handles grid commands that act on the orders selected in the grid: viewing answers for one
 * order, editing additional fees, adding a travel fee and opening microbiology result entry. Each
 * handler shows a splash while data loads and closes it just before its modal dialog, shown
 * tracked against reportGrid.Options. The fee handlers save on thread-pool tasks behind a second
 * splash, then refresh the grid.
 */
using LIS.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        private async void OnAoeAnswersClick(object sender, EventArgs e)
        {
            // Only the first selected order is used; with no selection the handler does nothing.
            OrderViewDTO selectedOrder = GetSelectedOrders().FirstOrDefault();
            if (selectedOrder != null)
            {
                SplashHelper.ShowSplashForm(reportGrid.Options,
                   true, true, ResourceStrings.GetString2(14725));

                // The splash stays up while the form loads asynchronously and is closed only once
                // it exists, so it never overlaps the modal dialog.
                using (var answersForm = await AoeAnswersForm.CreateAsync(selectedOrder.Id))
                {
                    SplashHelper.CloseSplash(true);
                    var dialogResult = WinFormsHelpers.ShowDialogTracked(answersForm, reportGrid.Options);
                }
            }
        }

        private async void OnAdditionalFeesClick(object sender, EventArgs e)
        {
            var selectedOrderIds = GetSelectedOrders().Select(order => order.Id).ToArray();
            // An empty selection skips everything, so no splash is shown and no services are
            // created.
            if (selectedOrderIds.Any())
            {
                SplashHelper.ShowSplashForm(reportGrid.Options,
                   true, true, ResourceStrings.GetString2(14725));

                // The awaits sit inside these using blocks, so the services and dialog are
                // disposed only after the save tasks finish.
                using (var additionalFeeService =
                    GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
                using (var orderServices =
                    GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
                using (var balance = new RelationDialog())
                {
                    // The ids returned for the selected orders are loaded off the UI thread and
                    // become the ListIds of the relation request handed to the browser.
                    var orderIds = await Task.Run(() => additionalFeeService.GetAdditionalFeeIdsByOrderIds(selectedOrderIds).ToList());

                    IDtoRepository<AditionalFeeDTO> request = new AdditionalFeeRelation
                    {
                        ListIds = orderIds
                    };

                    // The returned object is read again after OK, through GetIds, for the ids to
                    // save.
                    var listAirAdition = balance.ShowBrowserForSource<AditionalFeeDTO, AdditionalFeeForm>(request,
                        ResourceStrings.GetString2(19044), DelegateCache.Instance.SortFeesByCode, false);

                    SplashHelper.CloseSplash(true);

                    // Any result other than OK skips saving and refreshing.
                    if (WinFormsHelpers.ShowDialogTracked(balance, reportGrid.Options) is DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(reportGrid.Options,
                            true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges);

                        var orderIdsUpdate = listAirAdition.GetIds().ToList();

                        // The two tasks run one after the other, the fee update first, never at
                        // the same time.
                        await Task.Run(() => UpdateOrderAdditionalFees(selectedOrderIds, orderIdsUpdate));
                        await Task.Run(() => UpdateBillingCharges(selectedOrderIds));
                        SplashHelper.CloseSplash(true);
                        RefreshView();
                    }
                }
            }
        }

        private async void OnTravelFeeClick(object sender, EventArgs e)
        {
            var orderIds = GetSelectedOrders().Select(order => order.Id).ToList();
            // Nothing is opened when no order is selected.
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options,
                true, true, ResourceStrings.GetString2(14725));

            using (var providerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
            {
                // The dialog is always opened with the OnSitePickUp type and a null second
                // argument.
                TravelFeeType travelFeeType = TravelFeeType.OnSitePickUp;
                using (var business = new TravelFeeForm2(travelFeeType, null))
                {
                    SplashHelper.CloseSplash(true);

                    // Cancelling returns before RefreshView, so the grid is not reloaded.
                    if (WinFormsHelpers.ShowDialogTracked(business, reportGrid.Options) != DialogResult.OK)
                    {
                        return;
                    }

                    // One DTO, holding the fee and units picked in the dialog, is passed along
                    // with every selected order id.
                    var travelFeeOrder = new M2MBillingTravelFeeOrderDTO()
                    {
                        TravelFeeId = business.TravelFeeId,
                        BillingUnits = business.BillingUnits
                    };

                    SplashHelper.ShowSplashForm(reportGrid.Options,
                        true, true, ResourceStrings.GetString2(14725));

                    // providerService is still inside its using block here, so it is not yet
                    // disposed while the task runs.
                    await Task.Run(() => AddTravelFeesAndUpdateBilling(providerService, orderIds, travelFeeOrder));
                    SplashHelper.CloseSplash(true);
                }
            }

            RefreshView();
        }

        private async void OnMicrobiologyResultEntryClick(object sender, EventArgs e)
        {
            // There is no empty-selection check; the form opens even with no orders.
            var orderIds = GetSelectedOrders().ToList().Select(order => order.Id).ToList();

            // Checked ids from WorksheetGrid and TestGrid are passed as patientIndex and
            // userIndex.
            List<int> patientIndex = WorksheetGrid.CheckedIds.ToList();
            List<int> userIndex = TestGrid.CheckedIds.ToList();

            SplashHelper.ShowSplashForm(reportGrid.Options,
                true, true, ResourceStrings.GetString2(14725));

            using (var form = await AlphaMicrobiologyResultEntry.CreateAsync(orderIds, patientIndex, userIndex, SelectionOptions.None))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
                // The grid is refreshed whatever the dialog returned.
                RefreshView();
            }
        }
    }
}
