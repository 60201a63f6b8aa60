/*
 * Runs the billing order grid's actions on the selected orders: creating and waiving charges,
 * exporting HL7, opening patient selection and editing order tags. Each action reads the grid
 * selection and shows a splash that locks the parent form. Service calls run on background threads
 * through Task.Run, and the splash is closed before any modal dialog appears. Two small context
 * classes carry the selected order ids from the UI thread into those background calls; for tags
 * they also carry the service and the picked tag source. Actions that change data refresh the
 * parent view when they finish.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using LIS.Express.AccessDbRelation;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        private async void RunExportSteps()
        {
            ChargeWaiveContext context = new ChargeWaiveContext();
            List<BillingOrderSearchDTO> orders = GetSelectedOrders().ToList();
            // With no selection the method returns before any splash is shown, so nothing has to
            // be closed.
            if (!orders.Any())
            {
                return;
            }

            // The context fields are filled on the UI thread before the background tasks start,
            // and the tasks only read them.
            context.orderIds = orders.Select(DelegateCache.Instance.GetOrderIdTotalKey).ToList();
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await Task.Run(() => context.CreateCharges());
            // Waiving starts only after charge creation has completed, so charges created in the
            // previous step already exist when the orders are marked as waived.
            await Task.Run(() => context.WaiveOrders());
            SplashHelper.CloseSplash(true);
            RefreshParentView();
        }

        private async void ExportHl7()
        {
            await CreateHL7ForInvoiceOrders(HL7ExportType.Patient);
        }

        private async void OpenPatientSelection()
        {
            List<BillingOrderSearchDTO> orders = GetSelectedOrders().ToList();
            // Selecting no orders or several orders does nothing, because the patient dialog is
            // opened for a single patient.
            if (orders.Count != 1)
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            int patientId = orders.First().PatientId;
            // When validation fails, the splash that was shown above is closed before this
            // returns.
            if (!PatientValidation.ValidatePatientById(patientId))
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            // The form is built asynchronously while the splash is still up. The splash is closed
            // before the dialog is shown modally so that it does not sit over the dialog.
            using (SelectPatientForm form = await SelectPatientForm.CreateForPatientAsync(patientId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
            }
        }

        private async void EditOrderTags()
        {
            OrderTagsContext context = new OrderTagsContext();
            List<BillingOrderSearchDTO> orders = GetSelectedOrders().ToList();
            if (!orders.Any())
            {
                return;
            }

            context.orderIds = orders.Select(DelegateCache.Instance.GetSearchOrderSortKey).ToList();
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The service is kept on the context because both the preselection query and the later
            // tag update use it, and the using block disposes it after both.
            context.orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
            using (context.orderService)
            {
                using (RelationDialog dialog = new RelationDialog())
                {
                    // The first order's tags are loaded on a background thread and passed as the
                    // preselected list, so with several orders the picker starts from the first
                    // order's tags only.
                    context.tagSource = dialog.ShowBrowserForSource<TagDTO, TagEditForm>(
                        new TagAccessDbRelation { ListIds = await Task.Run(() => context.GetFirstOrderTags()) },
                        ResourceStrings.GetString2(17576),
                        DelegateCache.Instance.ConfigureTagCodeSort,
                        false);
                    SplashHelper.CloseSplash(true);
                    // Cancelling the dialog returns without updating tags or refreshing the parent
                    // view.
                    if (WinFormsHelpers.ShowDialogTracked(dialog, reportGrid.Options) != DialogResult.OK)
                    {
                        return;
                    }

                    try
                    {
                        await Task.Run(() => context.UpdateOrderTags());
                    }
                    catch (Exception ex)
                    {
                        // A failed update is logged together with the order ids and the picked tag
                        // ids instead of being rethrown, and the view is still refreshed
                        // afterwards.
                        LISLogger.WriteErrorLog(ex, null);
                        LISLogger.WriteErrorLog(string.Concat(
                            ResourceStrings.GetString2(400859),
                            string.Join(ResourceStrings.GetString2(6235), context.orderIds),
                            ResourceStrings.GetString2(400880),
                            string.Join(ResourceStrings.GetString2(6235), context.tagSource.GetAll().Select(tag => tag.Id))));
                    }

                    SplashHelper.CloseSplash(true);
                    RefreshParentView();
                }
            }
        }


        private sealed class ChargeWaiveContext
        {
            /// <summary>
            /// Must be set before CreateCharges or WaiveOrders is called, and both pass the whole
            /// list to their service in one call.
            /// </summary>
            public List<int> orderIds;

            /// <summary>
            /// Creates the missing charges of the orders.
            /// </summary>
            internal void CreateCharges()
            {
                using (var invoiceChargeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceChargeServices>())
                {
                    invoiceChargeServices.CreateChargesBySp(orderIds);
                }
            }

            /// <summary>
            /// Marks the orders' charges as waived (no charge).
            /// </summary>
            internal void WaiveOrders()
            {
                using (var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry.BillingOrderService>())
                {
                    billingOrderService.WaiveOrders(orderIds);
                }
            }
        }

        private sealed class OrderTagsContext
        {
            public List<int> orderIds;
            public OrderService orderService;
            /// <summary>
            /// Holds the result of the tag browser, and UpdateOrderTags reads every tag id from it.
            /// </summary>
            public IRelationEngine tagSource;

            /// <summary>
            /// The tags of the first order, to preselect in the tag picker.
            /// </summary>
            internal IList<int> GetFirstOrderTags()
            {
                // First throws on an empty list, and EditOrderTags calls this only after checking
                // that orders were selected.
                return orderService.GetTags(orderIds.First()).ToList();
            }

            /// <summary>
            /// Gives every order the tags picked in the tag browser.
            /// </summary>
            internal void UpdateOrderTags()
            {
                orderService.UpdateTags(orderIds, tagSource.GetAll().Select(tag => tag.Id).ToList());
            }
        }
    }
}
