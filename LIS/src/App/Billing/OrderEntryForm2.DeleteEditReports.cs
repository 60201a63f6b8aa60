/*
 * These members act on the orders selected in the report grid. One opens a comments dialog for the
 * selected order IDs. One opens an invoice dialog whose kind follows the billing type of the first
 * selected order. Two open a single selected order in the requisition form. Each shows a locked
 * splash over the grid while its dialog is built asynchronously and closes it just before the
 * dialog appears; the grid's Options serve as owner for both. The invoice and edit paths refresh
 * the view afterwards.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        /// <summary>
        /// Does nothing when no order is selected. Otherwise it passes the IDs of every selected
        /// order to the comments form. The view is not refreshed afterwards.
        /// </summary>
        private async void CreateOrderDeleteTransferRequest()
        {
            List<OrderViewDTO> selectedOrders = this.GetSelectedOrders().ToList();

            if (selectedOrders.Any())
            {
                List<int> orderIds = selectedOrders.Select(k => k.Id).ToList();

                // The splash keeps the parent form locked while CreateAsync is awaited, and it is
                // closed as soon as the form exists.
                SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                using (OrderCommentsForm orderCommentsForm = await OrderCommentsForm.CreateAsync(orderIds))
                {
                    SplashHelper.CloseSplash(true);

                    DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(orderCommentsForm, this.reportGrid.Options);
                }
            }
        }

        private async void ReportDeleteOrders()
        {
            List<OrderViewDTO> selectedOrders = this.GetSelectedOrders().ToList();
            // This is a deferred query over the selectedOrders list. First and the invoice form
            // factories each enumerate it again, and each pass yields the same IDs.
            IEnumerable<int> orderIds = selectedOrders.Select(q => q.Id);
            if (!selectedOrders.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            BillingType billingType;
            // Only the first selected order decides the billing type, and all selected IDs go to
            // that one invoice form. Single throws if the query returns no row or more than one
            // row for that ID.
            using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                int orderId = orderIds.First();
                billingType = orderService.GetAll()
                    .Where(o => o.Id == orderId)
                    .Select(o => o.BillingType)
                    .Single();
            }

            // Set only inside a matched case, so the view refreshes only after an invoice dialog
            // was shown. A billing type with no case leaves it false.
            var isDialogShown = false;

            // Each case builds its form asynchronously, sets one flag on it, closes the splash,
            // and then shows the form modally. The form is disposed when its using block ends.
            switch (billingType)
            {
                case BillingType.Insurance:
                    using (InvoiceInsuranceForm xfrm = await InvoiceInsuranceForm.CreateAsync(orderIds, false))
                    {
                        xfrm.AutoCalculate = false;
                        SplashHelper.CloseSplash(true);
                        DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(xfrm, this.reportGrid.Options);
                        isDialogShown = true;
                    }
                    break;
                case BillingType.Client:
                    using (InvoiceForm2 xfrm = await InvoiceForm2.Task_ctor_with_ids(false, orderIds, true))
                    {
                        SplashHelper.CloseSplash(true);
                        xfrm.autoRefresh = false;
                        WinFormsHelpers.ShowDialogTracked(xfrm, this.reportGrid.Options);
                        isDialogShown = true;
                    }
                    break;
                case BillingType.Patient:
                    using (InvoiceForm3 xfrm = await InvoiceForm3.CreateAndRunAsync(false, orderIds, true))
                    {
                        SplashHelper.CloseSplash(true);
                        xfrm.CloseWhenDone = false;
                        DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(xfrm, this.reportGrid.Options);
                        isDialogShown = true;
                    }
                    break;
            }

            if (isDialogShown)
            {
                this.RefreshView();
            }
        }

        private async void ReportEditOrder()
        {
            List<OrderViewDTO> selectedOrders = this.GetSelectedOrders().ToList();
            // Editing needs exactly one selected order. With zero or several selected, the method
            // returns before any splash is shown.
            if (selectedOrders.Count != 1)
            {
                return;
            }
            int orderId = selectedOrders.First().Id;

            SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (OrderRequisitionForm2 xfrm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                // ShowOrder is awaited inside the using block, so the form is disposed only after
                // it finishes. RefreshView then runs on every path that reached this point.
                await xfrm.ShowOrder(this.reportGrid.Options, LIS.Express.Forms.Orders.Enums.OrderEditSource.Default, orderId, true);
            }
            this.RefreshView();
        }

        /// <summary>
        /// Runs the same steps with the same arguments as ReportEditOrder, including the Default
        /// edit source.
        /// </summary>
        private async void ReportEditOrderAlt()
        {
            List<OrderViewDTO> selectedOrders = this.GetSelectedOrders().ToList();
            if (selectedOrders.Count != 1)
            {
                return;
            }
            int orderId = selectedOrders.First().Id;

            SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (OrderRequisitionForm2 xfrm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                await xfrm.ShowOrder(this.reportGrid.Options, LIS.Express.Forms.Orders.Enums.OrderEditSource.Default, orderId, true);
            }
            this.RefreshView();
        }
    }
}
