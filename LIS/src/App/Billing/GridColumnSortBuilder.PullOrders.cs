/*
 * Opens order details or a case picker for the orders selected in the grid, then reloads the grid.
 * PullOrder shows the first selected order in a requisition form that is created once and reused.
 * PullOrders lets the user pick cases in a dialog and sends the choice to an order service off the
 * UI thread. A splash screen covers each slow step.
 */
#nullable enable
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class GridColumnSortBuilder : GridForm
    {
        private async void PullOrder()
        {
            // With nothing selected, the method returns before any splash appears.
            var firstPulledOrder = GetSelectedOrders().FirstOrDefault();

            if (firstPulledOrder == null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, LIS.Properties.Resources.PulledOrder2, LIS.Properties.Resources.RetrievingOrderDetails, false, false, ParentFormState.Unlocked);

            if (selectionComponent == null)
            {
                // Created on first use and kept in the field, so later calls reuse the same form.
                selectionComponent = new OrderRequisitionForm2();
            }

            await selectionComponent.ShowOrder(reportGrid.Options, OrderEditSource.Default, firstPulledOrder.Id, true);

            // The grid is reloaded only when the form reports a change.
            if (selectionComponent.Updated)
            {
                //only run this if modified.
                RefreshOrders();
            }
        }

        private async void PullOrders()
        {
            var pulledOrders = GetSelectedOrders().ToList();

            if (!pulledOrders.Any())
            {
                return;
            }

            // With exactly one order, the dialog starts from that order's cases; with two or more,
            // it starts empty.
            bool singleOrder = pulledOrders.Count() == 1;

            using (var service = providerService.Create<OrderService>())
            {
                IEnumerable<int> caseIds;

                if (singleOrder)
                {
                    caseIds = pulledOrders.First().Cases;
                }
                else
                {
                    caseIds = Enumerable.Empty<int>();
                }

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, LIS.Properties.Resources.PulledOrder2, LIS.Properties.Resources.RetrievingOrderDetails, false, false, ParentFormState.Unlocked);

                using (var form = await CaseGridForm.CreateAsync(caseIds))
                {
                    // Closed before the modal dialog so the splash does not cover it.
                    SplashHelper.CloseSplash(true);

                    WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);

                    if (form.DialogResult != DialogResult.OK)
                    {
                        // On cancel, the orders are left unchanged, and the using blocks still
                        // dispose the form and the service.
                        return;
                    }

                    // Materialized now, before the using block disposes the form.
                    caseIds = form.GetCaseIds().ToList();
                }

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, LIS.Properties.Resources.PulledOrder2, LIS.Properties.Resources.RetrievingOrderDetails, false, false, ParentFormState.Unlocked);

                if (singleOrder)
                {
                    // The service call runs on a worker thread so the UI stays responsive while it
                    // is awaited.
                    var getOrderIds = Task.Run(() =>
                    {
                        service.SetOrderCases(pulledOrders.First().Id, caseIds.ToList());
                    });

                    await getOrderIds;
                }
                else
                {
                    var addNew = Task.Run(() =>
                    {
                        service.AddCases(pulledOrders.Select(x => x.Id).ToList(), caseIds.ToList());
                    });

                    await addNew;
                }

                RefreshOrders();

                SplashHelper.CloseSplash(true);
            }
        }
    }
}
