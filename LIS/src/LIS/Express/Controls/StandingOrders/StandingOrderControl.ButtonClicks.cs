/*
 * Handles three button-driven flows: adding standing orders through a test picker dialog, showing
 * a patient selection dialog for an order, and closing the queue to reset the control. Each flow
 * shows a splash screen during slow work and closes it before a dialog opens or once the work
 * ends. The picker form is kept in a field and reused across clicks.
 */
using App.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.LIS.ExpressBasicForm;
using MIVITIX.LIS.Logging.NLog;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LIS.Express.Controls.StandingOrders
{

	public partial class StandingOrderControl : ExpressControlBase
	{
		private async void addButton_Click(object sender, EventArgs e)
		{
			SplashHelper.ShowSplashForm(this.ParentForm, true, true, "Loading...", ResourceStrings.GetString2(255323), false, false, ParentFormState.Unlocked);

			// The picker is created only on the first click; later clicks reuse it but still
			// refresh its tree and reload the current client's tests.
			if (this.ownedComponent is null)
			{
				this.ownedComponent = await TestPickerForm.CreateAsync();
			}

			this.ownedComponent.RefreshTestTree();
			await this.ownedComponent.LoadClientTestsAsync(this.requisitionHeader.ClientId);

			// The splash is closed first so it does not sit over the modal picker.
			SplashHelper.CloseSplash(true);

			var result = WinFormsHelpers.ShowDialogTracked(this.ownedComponent, this.ParentForm);

			// Only an OK close adds orders; any other close leaves the control unchanged.
			if (this.ownedComponent.DialogResult == DialogResult.OK)
			{
				SplashHelper.ShowSplashForm(this.ParentForm, true, true, "Loading...", "Processing...", false, false, ParentFormState.Unlocked);

				// The tests picked at the top level of the tree each become a standing order of the
				// patient.
				var addedOrderIds = this.ownedComponent.TestTree.GetTests().Where(t => t.Level == 0).Select(t => t.Id).ToList();

				// Each standing order is added in turn; the first failure logs, closes the splash,
				// shows the error and returns, so later tests are not processed and no modified
				// event is raised.
				foreach (var orderId in addedOrderIds)
				{
					// Each order gets its own service instance, disposed after that single add.
					using (var standingOrderService = this.providerService.Create<StandingOrderService>())
					{
						try
						{
							// The add runs on a worker thread so the UI stays responsive.
							await Task.Run(() => standingOrderService.AddStandingOrder(this.patientId, orderId));
						}
						catch (Exception ex)
						{
							LISLogger.WriteErrorLog(ex, null);
							SplashHelper.CloseSplash(true);
							this.ShowAddFailedMessage();
							return;
						}
					}
				}

				// Raised only after every picked test was added without error.
				this.RaiseRequisitionsModified();
				SplashHelper.CloseSplash(true);
			}
		}

		private async void ShowSelectPatientForm(int orderId)
		{
			SplashHelper.ShowSplashForm(this.ParentForm, true, true, "Loading...", ResourceStrings.GetString2(413497), false, false, ParentFormState.Unlocked);

			// The `using` block disposes the form once its dialog closes.
			using (var selectPatientForm = await SelectPatientForm.CreateForPatientAsync(orderId))
			{
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(selectPatientForm, this.ParentForm);
			}
		}

		private async void closeQueueButton_Click(object sender, EventArgs e)
		{
			SplashHelper.ShowSplashForm(this.ParentForm, true, true, "Loading...", null, false, false, ParentFormState.Unlocked);

			// Clears the orders, selection, buttons and header, and sets patient 0 before
			// reloading both history lists.
			this.standingOrders.Clear();
			this.SetGridSelection(true, true);
			this.UpdateButtonStates(new List<StandingOrderDTO>());
			this.requisitionHeader.ClearAll();
			this.OnPatientChanged(0);
			this.patientFinder.Visible = true;

			await this.LoadPatientHistoryAsync();
			await this.LoadHistoryListAsync();

			SplashHelper.CloseSplash(true);
		}
	}
}
