/*
 * Handlers for a standing-order grid: attaching picked documents to the selected standing orders,
 * editing them, cancelling them and refreshing details when the selection changes. Each handler
 * starts by reading the currently selected rows from the filter grid. Document attachment runs the
 * service call on a background task between splash screens and then raises a modification event.
 */
using App.Billing;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.LIS.ExpressBasicForm;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LIS.Express.Controls.StandingOrders
{
	public partial class StandingOrderControl : ExpressControlBase
	{
		#region Private Methods

		/// <summary>
		/// With one selected row, the picker is preloaded with that row's documents and
		/// UpdateDocuments receives the result; with several rows, the picker starts empty and
		/// AddDocuments receives all rows and the picked IDs.
		/// </summary>
		private async void CreateOrder(object sender, System.EventArgs e)
		{
			var standingOrders = standingOrderFilter.GetRows().ToList();

			if (standingOrders.Any())
			{
				int itemsCount = standingOrders.Count;

				// For example, three selected rows give false, so the picker opens with no
				// documents.
				bool doRelateToDocument = itemsCount == 1;

				using (StandingOrderService standingOrderService = providerService.Create<StandingOrderService>())
				{
					IEnumerable<int> selectedDocumentIDs = doRelateToDocument
						? standingOrders.First().Documents
						: Enumerable.Empty<int>();

					SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Unlocked);

					using (DocumentPickerForm documentPickerForm = new DocumentPickerForm())
					{
						await documentPickerForm.LoadDataByIds(selectedDocumentIDs);

						SplashHelper.CloseSplash(true);

						WinFormsHelpers.ShowDialogTracked(documentPickerForm, ParentForm);

						// Cancelling returns before the second splash; the using blocks still
						// dispose the picker and service.
						if (documentPickerForm.DialogResult != DialogResult.OK)
						{
							return;
						}

						// The IDs are captured as a list while the picker form still exists, since
						// it is disposed at the end of this block.
						selectedDocumentIDs =
							documentPickerForm
								.GetAllPickerIds()
								.ToList();
					}

					SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391368), false, false, ParentFormState.Unlocked);

					if (doRelateToDocument)
					{
						await Task.Run(() =>
						{
							standingOrderService
								.UpdateDocuments(
									standingOrders
									.First(),
									selectedDocumentIDs.ToList()
								);
						});
					}
					else
					{
						await Task.Run(() =>
						{
							standingOrderService
								.AddDocuments(
									standingOrders,
									selectedDocumentIDs.ToList()
								);
						});
					}

					// Raised only after the background update finishes and before the splash
					// closes.
					RaiseRequisitionsModified();

					SplashHelper.CloseSplash(true);
				}
			}
		}

		private async void EditOrder(object sender, System.EventArgs e)
		{
			var standingOrders = standingOrderFilter.GetRows().ToList();

			if (!standingOrders.Any())
			{
				return;
			}

			// One row is updated in place; several rows are handed together to
			// CreateStandingOrder.
			if (standingOrders.Count == 1)
			{
				await UpdateStandingOrder(standingOrders.First());
			}
			else
			{
				await CreateStandingOrder(standingOrders);
			}
		}

		private void CancelOrder()
		{
			// Cancels the selected standing orders (confirmation, splash and reload included).
			CancelOrdersItemClick(this, null);
		}

		private async void OnSelectionChanged(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
		{
			var standingOrders = standingOrderFilter.GetRows().ToList();

			UpdateButtonStates(standingOrders);

			// Zero or several selected rows both fall through to loading requisitions for the
			// patient.
			if (standingOrders.Count == 1)
			{
				await RefreshAsync(standingOrders.First().Id);

				await UpdateQuantityButtonsAsync(standingOrders.First());

				ApplyComments(standingOrders.First());
			}
			else
			{
				await LoadRequisitionAsync(patientId);
			}
		}
		#endregion

		#region Private Members

		private async Task ConfigureStandingOrderControls()
		{
			await LoadPatientHistoryAsync();

			// The handler is attached only after history loading completes, and each call to this
			// method adds another subscription.
			patientFinder
								.ItemSelected
								+= RefreshGridAsync
								;
		}

		#endregion
	}
}
