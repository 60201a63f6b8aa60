using App.Billing;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        /// <summary>
        /// Passing null for orders fetches every standing order from the service; a non-null list
        /// is loaded as given.
        /// </summary>
        /// <summary>
        /// Reloads the given standing orders by id and puts the fresh entries in place of their
        /// rows in the grid.
        /// </summary>
        private async Task LoadOrdersAsync(IEnumerable<StandingOrderDTO> orders)
        {
            var ids = orders.Select(order => order.Id).ToList();
            List<StandingOrderDTO> loaded;
            using (var standingOrderService = providerService.Create<StandingOrderService>())
            {
                loaded = await Task.Run(() => standingOrderService.GetById(ids).ToList());
            }

            standingOrderFilter.FilterRows(order => ids.Contains(order.Id));
            standingOrderFilter.AddRange(loaded);
        }

        private async Task LoadData(List<StandingOrderDTO> orders, bool isRefresh)
        {
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409512), false, false, ParentFormState.Unlocked);

            using (var standingOrderService = providerService.Create<StandingOrderService>())
            {
                try
                {
                    // The fetch runs off the UI thread so the splash keeps painting; the service
                    // is disposed only after both awaits finish.
                    await Task.Run(() => { orders = orders ?? standingOrderService.GetAll().ToList(); });

                    await LoadOrdersAsync(orders);
                }
                catch (Exception ex)
                {
                    // On failure the splash is closed before the message so the message is not
                    // hidden, and the change events are not raised.
                    LISLogger.WriteErrorLog(ex);
                    SplashHelper.CloseSplash(true);

                    this.ShowAddFailedMessage();
                    return;
                }
            }

            RaiseRequisitionsModified();
            RaiseChanged();
            SplashHelper.CloseSplash(true);
        }
    }
}
