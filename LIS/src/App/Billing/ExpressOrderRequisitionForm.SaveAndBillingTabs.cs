using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressAdditionalCopies.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing;

internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
{
		/// <summary>
		/// Runs only after ValidateRequisitionAsync passes. If HasVisibleTests is true, the user decides
		/// between going back and saving; otherwise the save path runs directly. async void, so
		/// exceptions are not observed by any caller.
		/// </summary>
		private async void ConfirmAndSaveRequisition()
		{
			if (!await ValidateRequisitionAsync())
			{
				return;
			}
			if (HasVisibleTests())
			{
				// Yes opens the AOE answers without saving; No continues with the same save
				// path as when no tests are visible.
				DialogResult dialogResult = MessageDialogs.ShowMessage(Resources.PendingAOEsAlert, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, Array.Empty<object>());
				switch (dialogResult)
				{
				case DialogResult.Yes:
					await OpenAoeAnswersAsync();
					break;
				case DialogResult.No:
					SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingRequisition, false, false, ParentFormState.Unlocked);
					// When isBusy is false the form saves and resets for the next order instead
					// of closing.
					if (!isBusy)
					{
						await SaveActionProcessor();
						ResetForm();
						break;
					}
					// A failed save leaves the form open with no reset.
					if (!await SaveAndConfirmAsync())
					{
						return;
					}
					DialogResult = DialogResult.OK;
					Close();
					break;
				}
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingRequisition, false, false, ParentFormState.Unlocked);
			if (!isBusy)
			{
				await SaveActionProcessor();
				ResetForm();
				return;
			}
			if (!await SaveAndConfirmAsync())
			{
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private async Task<List<AdditionalCopyVM>> LoadAdditionalCopiesAsync()
		{
			// The query runs on a worker thread, but it is enumerated by the foreach below on the
			// calling thread.
			IQueryable<AdditionalCopyOrderRequisitionDTO> copies = await Task.Run(LoadAdditionalCopies);
			List<AdditionalCopyVM> list = new List<AdditionalCopyVM>();
			foreach (AdditionalCopyOrderRequisitionDTO current in copies)
			{
				// SelectedTestsId is copied to a new list, so it does not share the DTO's
				// sequence.
				AdditionalCopyVM copy = new AdditionalCopyVM
				{
					DestinationId = current.DestinationId,
					Active = current.Active,
					Id = current.Id,
					Attention = current.Attention,
					Comments = current.Comments,
					CreatedDate = current.CreatedDate,
					DestinationName = current.DestinationName,
					DestinationType = current.DestinationType,
					EmailFax = current.EmailFax,
					SelectAutomaticallyAllTests = current.SelectAutomaticallyAllTests,
					SelectedTestsId = current.SelectedTestsId?.ToList(),
					SelectedTestsNames = current.SelectedTestsNames
				};
				// A null SelectedTestsId leaves SelectedTests unset; an empty list gives an empty
				// SelectedTests.
				if (copy.SelectedTestsId != null)
				{
					copy.SelectedTests = (from test in testsTree.GetTests()
										  where copy.SelectedTestsId.Contains(test.Id)
										  select test).ToList();
				}
				list.Add(copy);
			}
			return list;
		}

		private async Task<TabBillingFeesInfo> LoadFeesTabAsync()
		{
			return await Task.Run(BuildFeesTab);
		}

		private async Task<TabBillingInfo> LoadBillingTabAsync()
		{
			return await Task.Run(BuildBillingTab);
		}
}
