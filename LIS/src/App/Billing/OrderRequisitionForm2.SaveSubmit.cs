/*
 * Runs the blank-requisition test picker and the save-then-submit flows for the order requisition
 * form. The picker loads blank test ids off the UI thread and marks those already on the order. It
 * then shows a dialog and passes the newly checked tests to OnTestPicked. Both save-submit methods
 * disable the submit buttons, save, then submit, and re-enable the buttons after a failed save and
 * after a completed run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
	{
		private async void ShowBlankRequisitionTestPicker()
		{
			PickerContext pickerContext = new PickerContext();
			pickerContext.Parent = this;
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			using (BlankRequisitionTestPickerForm pickerForm = new BlankRequisitionTestPickerForm())
			{
				// These are the ids of tests already on the order; they pre-mark picked entries as
				// both selected and checked.
				List<int> selectedTestIds = orderModel.GetTests().Select(DelegateCache.Instance.GetTreeTestIdentity).ToList();
				using (pickerContext.TestService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
				{
					// The ids are fetched on a thread-pool thread so the splash stays responsive.
					// The test service must outlive this call and the lookups below, hence the
					// enclosing using scope.
					IEnumerable<int> testIds = await Task.Run(() => pickerContext.GetClientBlankTestIds());
					List<BlankRequisitionTestPickedInfo> pickedTests = testIds.ToList()
						.Select(pickerContext.FindTestOrderRequisition)
						.Where(DelegateCache.Instance.IsRequisitionPresent)
						.Select(DelegateCache.Instance.ToBlankRequisitionTestPicked)
						.ToList();
					foreach (BlankRequisitionTestPickedInfo picked in pickedTests)
					{
						picked.IsSelected = selectedTestIds.Contains(picked.Id);
						picked.CheckState = selectedTestIds.Contains(picked.Id);
					}
					pickerForm.LoadPickedTests(pickedTests);
					// The splash closes before the modal dialog and reopens afterwards to cover
					// converting the picks.
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(pickerForm, this);
					SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
					if (pickerForm.IsAddingTests)
					{
						// Only tests checked in the dialog but not already selected are added, and
						// entries whose alternate requisition lookup has no value are dropped.
						TestPickedEventArgs args = new TestPickedEventArgs(pickerForm.PickedTests
							.Where(DelegateCache.Instance.IsCheckedButNotSelected)
							.Select(DelegateCache.Instance.GetPickedInfoId)
							.Select(pickerContext.FindTestOrderRequisitionAlternate)
							.Where(DelegateCache.Instance.HasRequisitionValue)
							.Select(ToRequisitionTestItem)
							.ToList());
						OnTestPicked(this, args);
					}
					SplashHelper.CloseSplash(true);
				}
			}
		}

		private async void SaveSubmitAndConfirm()
		{
			// Buttons stay disabled for the whole async sequence, so a second submit cannot start
			// mid-run.
			DisableSubmitButtons();
			if (!await SaveAsync())
			{
				EnableSubmitButtons();
				return;
			}
			// The charge dialog appears only when submission reports success.
			if (await SubmitOrderAsync(true))
			{
				await ShowChargeOrderDialogAsync(true);
			}
			EnableSubmitButtons();
		}

		private async void SaveSubmitAndRefresh()
		{
			DisableSubmitButtons();
			if (!await SaveAsync())
			{
				EnableSubmitButtons();
				return;
			}
			// On success the form reloads its data instead of showing the charge dialog.
			if (await SubmitOrderAsync(true))
			{
				await RefreshDataAsync();
			}
			EnableSubmitButtons();
		}
	}
}
