/*
 * Runs batch actions on the orders selected in the search grid: creating charges and waiving them,
 * exporting billing HL7, opening the patient of one selected order, and tagging the selected
 * orders. Apart from the export, each handler reads the selection from orderSearchSource and
 * returns early when the selection does not fit. It then shows a locked splash over the parent
 * form during background work and reloads the grid after changes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
	internal partial class BillingOrderActions : GridEditForm
	{
		private async void ProcessBillingBatch()
		{
			var context = new BatchContext();
			var loItems = orderSearchSource.GetItems().ToList();
			if (!loItems.Any())
			{
				return;
			}
			context.OrderIds = loItems.Select(DelegateCache.Instance.GetCandidateId).ToList();
			SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, 
				ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			// Both steps run off the UI thread, awaited one after the other, so waiving starts
			// only after every charge has been created.
			await Task.Run(() => context.CreateCharges());
			await Task.Run(() => context.WaiveOrders());
			SplashHelper.CloseSplash(true);
			gridEditor.ReloadData();
		}

		private async void ExportBillingHl7()
		{
			await SendOrdersHl7Async(HL7ExportType.Billing);
		}

		private async void ShowSelectedOrderPatient()
		{
			var loItems = orderSearchSource.GetItems().ToList();
			// Only a selection of exactly one order continues; zero or several orders do nothing.
			if (loItems.Count != 1)
			{
				return;
			}
			SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, 
				ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			var loPatientId = loItems.First().PatientId;
			// The splash is closed before returning, so a failed validation does not leave the
			// parent form locked.
			if (!PatientValidation.ValidatePatientById(loPatientId))
			{
				SplashHelper.CloseSplash(true);
				return;
			}
			using (var patientForm = await SelectPatientForm.CreateForPatientAsync(loPatientId))
			{
				// The splash is closed before the modal dialog opens so it cannot cover it.
				SplashHelper.CloseSplash(true);
				DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(patientForm, gridEditor.ParentForm);
			}
		}

		private async void TagSelectedOrders()
		{
			var batchState = new OrderBatchState();
			var loItems = orderSearchSource.GetItems().ToList();
			if (!loItems.Any())
			{
				return;
			}
			batchState.OrderIds = loItems.Select(DelegateCache.Instance.GetOrderRecordId2).ToList();
			SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, 
				ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			// The service is stored on batchState for GetTags and UpdateTags, and is disposed when
			// this block ends.
			using (batchState.orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>())
			using (var dialog = new RelationDialog())
			{
				var tagRelation = new LIS.Express.AccessDbRelation.TagAccessDbRelation
				{
					ListIds = await Task.Run(() => batchState.GetTags())
				};
				// The tags chosen in the browser are held in tagHolder, which UpdateTags and the
				// error log below both read.
				batchState.tagHolder = dialog.ShowBrowserForSource<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, TagEditForm>(tagRelation, ResourceStrings.GetString2(17576), DelegateCache.Instance.ApplyTagSorting, false);
				SplashHelper.CloseSplash(true);
				// Cancelling returns before any update, and the using blocks still dispose the
				// dialog and the service.
				if (WinFormsHelpers.ShowDialogTracked(dialog, gridEditor.ParentForm) != DialogResult.OK)
				{
					return;
				}
				try
				{
					await Task.Run(() => batchState.UpdateTags());
				}
				catch (Exception exception)
				{
					LISLogger.WriteErrorLog(exception, null);
					// The order ids and chosen tag ids are logged for the failed update; the
					// exception is not rethrown, so the grid still reloads.
					LISLogger.WriteErrorLog(ResourceStrings.GetString2(400859) + string.Join(ResourceStrings.GetString2(6235), batchState.OrderIds) + ResourceStrings.GetString2(400880) + string.Join(ResourceStrings.GetString2(6235), batchState.tagHolder.GetAll().Select(tag => tag.Id)));
				}
				SplashHelper.CloseSplash(true);
				gridEditor.ReloadData();
			}
		}
	}
}
