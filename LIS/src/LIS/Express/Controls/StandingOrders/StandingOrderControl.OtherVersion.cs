// Another version's members of StandingOrderControl: they use BillingStandingOrderService.CancelAsync, StandingOrderService.GetPatientId, a requisitionId field, GridEditor<StandingOrderDTO>.GetOpenStandingOrders, ImportOrdersAsync and CommentButton.RefreshAdditionalCopies, which exist nowhere; nothing in the program calls them. Out of the build (README).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Billing;
using ChangesMonitor = MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraSplashScreen;
using LIS.Enums;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.ExpressBasicForm;
using System.Linq;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        private async Task CancelBillingStandingOrders(IEnumerable<StandingOrderDTO> standingOrders)
        {
            using (var service = providerService.Create<BillingStandingOrderService>())
            {
                // Task.Run unwraps the returned task, so this await waits for CancelAsync to
                // finish.
                await Task.Run(() => service.CancelAsync(standingOrders));
            }
        }

        /// <summary>
        /// async void, so callers cannot await it and exceptions are not returned to them.
        /// </summary>
        private async void GetPatientStandingOrders()
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409512), false, false, ParentFormState.Unlocked);

            using (var service = providerService.Create<StandingOrderService>())
            {
                // patientId is assigned on the worker thread and read after the await on the UI
                // thread.
                await Task.Run(() => patientId = service.GetPatientId(requisitionId));
            }

            requisitionHeader.SetPatientId(patientId);
            SplashHelper.CloseSplash(true);
        }

		public async void HandleStandingOrders()
		{
			var standingOrderDtos = this.standingOrderFilter.GetOpenStandingOrders();

			var openStandingOrders = standingOrderDtos.ToList();
			if (!openStandingOrders.Any())
			{
				return;
			}

			await this.ImportOrdersAsync(openStandingOrders);
			this.asyncTextControl.RefreshAdditionalCopies();

			// Comments are applied only when exactly one open order was imported.
			if (openStandingOrders.Count == 1)
			{
				this.ApplyComments(openStandingOrders.First());
			}
		}
    }
}
