using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderEntryForm2
    {
        /// <summary>
        /// Gives the orders the additional fees picked in the fee dialog (OnAdditionalFeesClick).
        /// </summary>
        private void UpdateOrderAdditionalFees(IList<int> orderIds, IList<int> additionalFeeIds)
        {
            using (var additionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
            {
                additionalFeeService.AddAdditionalFeeToOrder(orderIds, additionalFeeIds);
            }
        }

        /// <summary>
        /// Recalculates the billing charges of the orders after their fees changed.
        /// </summary>
        private void UpdateBillingCharges(IList<int> orderIds)
        {
            using (var chargeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceChargeServices>())
            {
                chargeServices.ReCalculateChargesBySp(orderIds.ToList());
            }
        }

        /// <summary>
        /// Adds the same travel fee and billing units to every order, then recalculates the orders'
        /// billing charges.
        /// </summary>
        private void AddTravelFeesAndUpdateBilling(TravelFeeService travelFeeService, IList<int> orderIds, M2MBillingTravelFeeOrderDTO travelFeeOrder)
        {
            travelFeeService.AddTravelFeeMultipleOrders(orderIds, new List<M2MBillingTravelFeeOrderDTO> { travelFeeOrder });
            UpdateBillingCharges(orderIds);
        }

        /// <summary>
        /// Paints the row indicator of one order row once the row is loaded (OnRowIndicatorCustomDraw):
        /// an order whose background job is pending, queued or still processing gets indicator image
        /// 5, as in the billing order search (BillingOrderActions.ApplyImageIndex).
        /// </summary>
        private sealed class RowIndicatorPainter
        {
            public DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs DrawArgs;

            internal void SetRowIndicatorImage(object row)
            {
                // Rows from the async source come wrapped in a thread-safe proxy.
                var order = (row as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)?.OriginalRow as OrderViewDTO ?? row as OrderViewDTO;
                if (order != null
                    && (order.OrderStatusJob == OrderRequisitionStatus.Pending || order.OrderStatusJob == OrderRequisitionStatus.Queued || order.OrderStatusJob == OrderRequisitionStatus.Processing))
                {
                    DrawArgs.Info.ImageIndex = 5;
                }
            }
        }

        /// <summary>
        /// "Result Transmission Log" (transmission log icon): opens the result transmission log,
        /// as the main window's result transmission log item does.
        /// </summary>
        private void OnSendReportClickAsync(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            TransmissionLogForm3 transmissionLogForm = new TransmissionLogForm3(null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(transmissionLogForm, reportGrid.Options, true, true);
        }
    }
}
