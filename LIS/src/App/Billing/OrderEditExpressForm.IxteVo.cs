/*
 * Two button handlers on a grid form act on the selected orders. The first opens the first
 * selected order in a requisition form and reloads the grid if that form reports changes. The
 * second passes the cases of a lone selected order to a case-picking dialog, then saves the chosen
 * cases for every selected order. Service calls run through Task.Run while a splash locks the
 * parent form.
 */
using DevExpress.XtraSplashScreen;

using LIS.Express.Forms.Orders.Enums;

using MIVITIX.Core.BusinessLogic.Services.OrderEntry;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing {
    internal partial class IxteVoPublisher : GridForm {

        private async void btnPublishAOEv2_Click(object sender, EventArgs e) {

            var order = GetSelectedOrders().FirstOrDefault();
            if (order is null)
                return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true,
                                        ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211),
                                        false, false, ParentFormState.Locked);

            // The form is created on first use and kept in the field, so later clicks reuse the
            // same instance.
            if (lookupCache is null)
                lookupCache = new OrderRequisitionForm2();
            await lookupCache.ShowOrder(reportGrid.Options, OrderEditSource.Default, order.Id, true);

            // Updated is read only after ShowOrder has been awaited, so the grid reloads only when
            // the order was changed.
            if (lookupCache.Updated)
                RefreshResults();
        }

        private async void btnShareIxteVoCases_Click(object sender, EventArgs e) {

            var orders = GetSelectedOrders().ToList();
            if (!orders.Any())
                return;

            // With several orders no existing cases are loaded, and the dialog receives an empty
            // list.
            var singleOrder = orders.Count() == 1;
            using (var service = providerService.Create<OrderService>()) {

                IEnumerable<int> casesIDs = singleOrder
                    ? await Task.Run(() => service.GetCasesByOrder(orders.First().Id).Select(cs => cs.Id))
                    : Enumerable.Empty<int>();

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true,
                                            ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209842),
                                            false, false, ParentFormState.Locked);

                using (var form = await CaseGridForm.CreateAsync(casesIDs)) {
                    // The splash is closed before the modal dialog opens.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
                    // Cancelling leaves through the using blocks, so the service is disposed and
                    // nothing is saved.
                    if (form.DialogResult != DialogResult.OK)
                        return;

                    // ToList copies the chosen ids into a list before the dialog is disposed.
                    casesIDs = form.GetCaseIds().ToList();
                }

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true,
                                            ResourceStrings.GetString2(14725), ResourceStrings.GetString2(393521),
                                            false, false, ParentFormState.Locked);

                // One order goes to SetOrderCases; several go to AddCases, so orders 7 and 9 with
                // case 3 give AddCases([7, 9], [3]).
                if (singleOrder)
                    await Task.Run(() => service.SetOrderCases(orders.First().Id, casesIDs.ToList()));
                else
                    await Task.Run(() => service.AddCases(orders.Select(ord => ord.Id).ToList(), casesIDs.ToList()));

                SplashHelper.CloseSplash(true);
            }
        }
    }
}
