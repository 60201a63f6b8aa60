using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;

namespace App.Billing
{
	internal partial class OrderResultGrid : ScannerForm
	{
		/// <summary>
		/// Opens the order in a requisition form for editing, then reloads it into the grid and
		/// clears the row selection. The wait screen covers form construction and the reload.
		/// </summary>
		private async Task EditOrderAsync(int orderId)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			using (var editService = new OrderRequisitionForm2())
			{
				// Closed before loading so the wait screen is gone while the user edits.
				SplashHelper.CloseSplash(true);
				await editService.ShowOrder(this, OrderEditSource.Default, orderId, true);

				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
				// Awaited, so the selection is cleared and the wait screen closed only after
				// the reload has finished.
				await AddToLoadAsync(new[] { orderId });
				gridEditEntity.UnSelectAllRow();
				SplashHelper.CloseSplash(true);
			}
		}
	}
}
