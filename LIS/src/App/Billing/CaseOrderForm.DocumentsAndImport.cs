/*
 * Event handlers on the order grid that open the first selected order, or let the user edit the
 * cases or documents linked to the selected orders. Both editing handlers follow the same path:
 * show a splash, load a picker dialog, close the splash before showing the dialog modally, then
 * show a splash again while an order service call runs on a background thread, and finally refresh
 * the grid. With one selected order the picker starts from that order's current ids and the result
 * goes to a per-order Set call. With several orders it starts empty and the picked ids go to an
 * Add call for every selected id.
 */
namespace App.Billing
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using AutoMapper;

    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.Vendors;
    using MIVITIX.Core.Shared.Attributes;
    using LIS.Express.Forms.Orders.Enums;

    internal partial class CaseOrderForm : GridForm
    {
        async void OnSelectDocuments(object sender, EventArgs e)
        {
            // Only the first selected order is opened, and an empty selection does nothing.
            var order = GetSelectedOrders().FirstOrDefault();
            if (order == null)
                return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(110211), false, false, ParentFormState.Locked);
            // The requisition form is created on first use and kept in the field, so later calls
            // reuse the same instance.
            if (toolbarHelper == null)
                toolbarHelper = new OrderRequisitionForm2();

            await toolbarHelper.ShowOrder(reportGrid.Options, OrderEditSource.Default, order.Id, true);
            // The grid is reloaded only when the requisition form reports that it changed
            // something.
            if (toolbarHelper.Updated)
                RefreshGrid();
        }

        async void OnBatchDemographics(object sender, EventArgs e)
        {
            // Materialized once so that the Any, Count, First and Select calls below all see the
            // same selection.
            var orders = GetSelectedOrders().ToList();

            if (orders.Any())
            {
                var singleOrder = orders.Count() == 1;
                using (OrderService service = providerService.Create<OrderService>())
                {
                    IEnumerable<int> cases;
                    // With a single order the picker is preloaded with that order's cases; with
                    // two or more it opens with none selected.
                    if (singleOrder)
                        cases = orders.First().Cases;
                    else
                        cases = Enumerable.Empty<int>();

                    SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(209842), false, false, ParentFormState.Locked);
                    using (var frm = await CaseGridForm.CreateAsync(cases))
                    {
                        // The splash is closed before the modal dialog is shown.
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(frm, reportGrid.Options);
                        // A cancelled dialog returns before any save, and the using block still
                        // disposes the service.
                        if (frm.DialogResult != DialogResult.OK)
                            return;

                        // The ids are copied into a list while the form is still alive, because
                        // the form is disposed when this block ends.
                        cases = frm.GetCaseIds().ToList();
                    }

                    SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(393521), false, false, ParentFormState.Locked);
                    // One order passes the picked list to SetOrderCases for that order; several
                    // orders pass every selected id and the picked list to AddCases.
                    if (singleOrder)
                        await Task.Run(() =>
                            service.SetOrderCases(orders.First().Id, cases.ToList()));
                    else
                        await Task.Run(() =>
                            service.AddCases(orders.Select(x => x.Id).ToList(), cases.ToList()));

                    // The grid is refreshed while the splash is still showing, and the splash is
                    // closed afterwards.
                    RefreshGrid();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        async void ImportOrderPracticeFusion(object sender, EventArgs e)
        {
            var orders = GetSelectedOrders().ToList();

            // Documents
            if (orders.Any())
            {
                var singleOrder = orders.Count() == 1;
                using (OrderService service = providerService.Create<OrderService>())
                {
                    IEnumerable<int> documents;
                    if (singleOrder)
                        documents = orders.First().Documents;
                    else
                        documents = Enumerable.Empty<int>();

                    SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(391333), false, false, ParentFormState.Locked);
                    using (var frm = new DocumentPickerForm())
                    {
                        // The picker is loaded with the current document ids before the splash
                        // closes, so the wait stays covered.
                        await frm.LoadDataByIds(documents);
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(frm, reportGrid.Options);
                        if (frm.DialogResult != DialogResult.OK)
                            return;

                        // The same single-order and multiple-order split as the cases handler
                        // applies here: SetOrderDocuments for one order, AddDocuments for all of
                        // them.
                        documents = frm.GetAllPickerIds().ToList();
                    }

                    SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(391368), false, false, ParentFormState.Locked);
                    if (singleOrder)
                        await Task.Run(() =>
                            service.SetOrderDocuments(orders.First().Id, documents.ToList()));
                    else
                        await Task.Run(() =>
                            service.AddDocuments(orders.Select(x => x.Id).ToList(), documents.ToList()));

                    RefreshGrid();
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
