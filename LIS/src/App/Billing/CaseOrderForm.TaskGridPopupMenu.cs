using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;

namespace App.Billing
{
	internal partial class CaseOrderForm
	{
		/// <summary>
		/// Runs on every popup-menu opening over the task grid; async void, so an exception after
		/// an await is not seen by the caller and goes to the UI thread's handler.
		/// </summary>
		private async void gridViewTasks_PopupMenuShowing(object sender,
			DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
		{
			List<int> orderIds = GetSelectedOrders()
				.Select(x => x.Id)
				.ToList();

			// No selection means no wait form and no messages.
			if (!orderIds.Any())
			{
				return;
			}

			// The wait form uses the form's usual wait caption (the other program's caption table
			// does not exist here).
			SplashHelper.ShowSplashForm(reportGrid.Options, true, true,
				ResourceStrings.GetString2(14725),
				null,
				false, false, ParentFormState.Unlocked);

			// The service is disposed only after the send has finished, because the await ends
			// inside the using block. The orders are sent with SendOrdersClosure (one batch, one
			// send time) instead of the other program's message threads.
			using (OrderService orderService = providerService.Create<OrderService>())
			{
				var closure = new SendOrdersClosure { orderIds = orderIds, orderService = orderService };
				await Task.Run(new System.Action(closure.SendOrders));
			}

			// If any send throws, this close is skipped and the wait form stays up.
			SplashHelper.CloseSplash(true);

			DialogResult resultMessage =
				MessageDialogs.ShowMessage(
					LIS.Properties.Resources.SuccessfulReportSent,
					ReviewStage.Draft, MessageBoxButtons.OK,
					"", reportGrid.Options);

			RefreshGrid();
		}
	}
}
