/*
 * Two handlers for result events of order-finding buttons on the document edit form, each active
 * only when a document is selected. Each creates a DocumentService for a loader object, loads ids
 * on a background task behind a splash screen, and shows them in a modal picker. If the user
 * confirms, the picked ids are saved on a background task through a helper that holds the loader,
 * and the button shows how many were picked. The service is disposed in a finally block.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
	internal partial class DocumentEditForm : GridForm
	{
		private async void OnFindEditOrderResult(object sender, ResultEventArgs e)
		{
			// The loader is built before the selection check, but its Service is only assigned
			// after it, so an early return leaves nothing to dispose.
			DocumentEditForm.RequisitionIdsLoader loader = new DocumentEditForm.RequisitionIdsLoader();
			loader.Owner = this;
			if (base.SelectedId == default(int?))
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			loader.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
			try
			{
				// Loading runs off the UI thread, and the await resumes on the form's context, so
				// the picker is created on the UI thread.
				IList<int> list = await Task.Run<List<int>>(new Func<List<int>>(loader.LoadRequisitionIds));
				using (RequisitionPickerForm picker = new RequisitionPickerForm())
				{
					picker.SetPickerItems(list);
					// The splash is closed before the modal dialog opens, so it cannot cover the
					// picker.
					this.ShowUIManagers(false);
					SplashHelper.CloseSplash(true);
					if (WinFormsHelpers.ShowDialogTracked(picker, this) == DialogResult.OK)
					{
						DocumentEditForm.RequisitionsSaver saver = new DocumentEditForm.RequisitionsSaver();
						// The saver reaches the service through the loader, so the service must
						// stay open until the finally block.
						saver.Loader = loader;
						SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Unlocked);
						saver.RequisitionIds = picker.GetRequisitionIds();
						await Task.Run(new Action(saver.SaveRequisitions));
						// The button shows the number of picked ids; for example, three picked
						// requisitions give 3.
						this.findEditOrderButton.SelectedAmount = saver.RequisitionIds.Count;
						SplashHelper.CloseSplash(true);
					}
					this.ShowUIManagers(true);
					// Both counts are reloaded whether the dialog was confirmed or cancelled, and
					// each Apply callback receives the finished task.
					await this.LoadEighthCountAsync(this.SelectedId.Value).ContinueWith(new Action<Task<int>>(this.ApplyEighthCount));
					await this.LoadNinthCountAsync(this.SelectedId.Value).ContinueWith(new Action<Task<int>>(this.ApplyNinthCount));
				}
			}
			finally
			{
				// Disposal runs even when loading, the dialog or saving throws.
				if (loader.Service != null)
				{
					((IDisposable)loader.Service).Dispose();
				}
			}
		}

		/// <summary>
		/// This follows the same flow for standing orders but does not reload any counts
		/// afterwards.
		/// </summary>
		private async void OnFindEditOrderSecondaryResult(object sender, ResultEventArgs e)
		{
			DocumentEditForm.LoadContext loader = new DocumentEditForm.LoadContext();
			loader.Owner = this;
			if (base.SelectedId == default(int?))
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			loader.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
			try
			{
				IList<int> ids = await Task.Run<IList<int>>(new Func<IList<int>>(loader.LoadStandingOrderIds));
				using (StandingOrderPickerForm picker = new StandingOrderPickerForm())
				{
					picker.RefreshSelection(ids);
					this.ShowUIManagers(false);
					SplashHelper.CloseSplash(true);
					if (WinFormsHelpers.ShowDialogTracked(picker, this) == DialogResult.OK)
					{
						DocumentEditForm.PromptProgress progress = new DocumentEditForm.PromptProgress();
						progress.Loader = loader;
						SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Unlocked);
						progress.StandingOrderIds = picker.GetPickerIds();
						await Task.Run(new Action(progress.SaveStandingOrders));
						this.findEditOrderSecondaryButton.SelectedAmount = progress.StandingOrderIds.Count;
						SplashHelper.CloseSplash(true);
					}
					this.ShowUIManagers(true);
				}
			}
			finally
			{
				if (loader.Service != null)
				{
					((IDisposable)loader.Service).Dispose();
				}
			}
		}
	}
}
