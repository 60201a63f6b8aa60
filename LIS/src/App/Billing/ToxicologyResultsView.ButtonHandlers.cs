/*
 * Button handlers for a toxicology results form. The apply, history and refresh handlers read the
 * current grid selection, return early when it is empty, and show a splash that locks this form
 * while awaited work runs. Apply builds a results form for the selected order ids, shows it, then
 * processes those ids; history opens a thirty-day history for one patient; refresh reruns results
 * for the selected tests on a background task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
	internal partial class ToxicologyResultsView : ResultEntryForm3
	{
		private async void OnApplySelectedClick(object sender, EventArgs e)
		{
			// Copied once so the same ids feed both building the form and the processing
			// afterwards.
			List<int> indices = OrderData.SelectedIds.ToList();
			if (!indices.Any())
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396789), false, false, ParentFormState.Locked);
			using (ResultEntryForm3 form = await BuildResultsAsync(indices))
			{
				// The splash is closed before the modal dialog is shown.
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(form, this);
				// Runs only after the dialog closes, and before the form is disposed.
				await ProcessIdsAsync(indices);
			}
		}

		private async void OnShowHistoryClick(object sender, EventArgs e)
		{
			List<EditableResult> results = ResultData.GetSelectedRowObjects<EditableResult>().ToList();
			if (!results.Any())
			{
				return;
			}
			EditableResult firstResult = results.First();
			// Only the first selected result decides the patient; SingleOrDefault throws if two
			// orders share that id.
			PatientOrder order = OrderDataSource.SingleOrDefault(o => o.Id == firstResult.OrderId);
			int? patientId;
			if (order == null)
			{
				patientId = null;
			}
			else
			{
				patientId = order.PatientId;
			}
			if (!patientId.HasValue)
			{
				return;
			}
			// Test ids come from every selected result, even ones from other orders.
			List<int> testIds = results.Select(r => r.TestId).ToList();
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(212721), false, false, ParentFormState.Locked);
			// new TimeSpan(30, 0, 0, 0) is thirty days.
			using (ToxicologyResultHistoryForm historyForm = await ToxicologyResultHistoryForm.CreateAsync(patientId.Value, testIds, new TimeSpan(30, 0, 0, 0)))
			{
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(historyForm, this);
			}
		}

		private async void OnDeleteResultsClick(object sender, EventArgs e)
		{
			// Removes the selected results from their orders, as the base result grid does.
			OnEditResultClick(sender, null);
		}

		private async void OnRefreshClick(object sender, EventArgs e)
		{
			if (!ResultData.GetSelectedRowObjects<ResultToxicology>().ToList().Any())
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397272), false, false, ParentFormState.Locked);
			// The selection is read again inside the background task, and the form's cancellation
			// token is passed to Task.Run.
			await System.Threading.Tasks.Task.Run(() => TryRefreshResults(ResultData.GetSelectedRowObjects<ResultToxicology>().Select(r => r.TestId).ToList()), CancelSource.Token);
			SplashHelper.CloseSplash(true);
		}
	}
}
