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

			SplashHelper.ShowSplashForm(reportGrid.Options, true, true,
				TextConstants.Common.SendingReports.FixTranslateWithCapitalLetter(),
				TextConstants.Common.PleaseWaitDotted.FixTranslateWithCapitalLetter(),
				false, false, ParentFormState.Unlocked);

			// The service is disposed only after every parallel send has finished, because the
			// await ends inside the using block.
			using (OrderService orderService = providerService.Create<OrderService>())
			{
				await Task.Run(() =>
				{
					// All orders share one OrderService instance across threads.
					Parallel.ForEach(orderIds,
						(orderId) =>
						{
							MessageThread thread =
								orderService.GetMessageThreadForSystemMessage(orderId, true);

							orderService.UpdateMessageThread(thread);
						});
				});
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
