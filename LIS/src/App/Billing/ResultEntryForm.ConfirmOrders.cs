/*
 * Confirms the patient orders selected on the form and refreshes selected results, running the
 * slow service calls on background tasks while a splash form locks the parent form. Confirmation
 * checks the comment requirements first, then looks up result ids for the chosen orders and hands
 * that lookup task to a continuation that rebuilds the results. Saving one order writes its
 * results before its internal comments; both save helpers log errors and return false instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
	internal partial class ResultEntryForm : ResultEntryForm3
	{
		private async void ConfirmSelectedOrders()
		{
			// The button stays disabled while a confirmation runs; it is re-enabled on the early
			// return, or at the end only if rows are still selected.
			MinusOrderButton.Enabled = false;
			List<PatientOrder> orders = OrderData.GetSelectedRowObjects<PatientOrder>().ToList();
			// Every result of every selected order goes into one flat list, so the comment check
			// sees all of them together.
			List<TestResultItem> results = orders.SelectMany(order => order.Results).Cast<TestResultItem>().ToList();
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(214342), ResourceStrings.GetString2(397227), false, false, ParentFormState.Locked);
			if (!ConfirmCommentRequirements(results))
			{
				MinusOrderButton.Enabled = true;
				return;
			}
			// Result ids for all selected orders are looked up first; ProcessResultIds then
			// receives that finished task and rebuilds the results from the ids.
			await GetResultIdsAsync(orders).ContinueWith<bool>(ProcessResultIds);
			SplashHelper.CloseSplash(true);
			MinusOrderButton.Enabled = OrderData.HasSelection;
		}

		/// <summary>
		/// Results are confirmed before the comments are saved. Each step logs its own failure and
		/// returns false instead of throwing, so a failed confirmation never stops the comment
		/// save.
		/// </summary>
		/// <summary>
		/// The results of the confirmed orders are rebuilt only when the id lookup has finished.
		/// </summary>
		private bool ProcessResultIds(Task<IEnumerable<int>> task)
		{
			// The && short-circuits, so TryBuildResults runs only after the task reports
			// completion, and its outcome becomes the continuation's value.
			return task.IsCompleted && TryBuildResults(task.Result.ToList());
		}

		private async Task<bool> ConfirmOrderAsync(PatientOrder order)
		{
			List<TestResultItem> results = order.Results.Cast<TestResultItem>().ToList();
			bool resultsConfirmed = await ConfirmResultsAsync(results);
			List<OrderInternalCommentDTO> comments = order.InternalComments.ToList();
			bool commentsSaved = await SaveInternalCommentsAsync(comments);
			// Both flags are already computed, so the order counts as confirmed only when the
			// result save and the comment save both succeeded.
			return resultsConfirmed & commentsSaved;
		}

		private async Task<bool> SaveInternalCommentsAsync(IEnumerable<OrderInternalCommentDTO> comments)
		{
			List<OrderInternalCommentDTO> commentList = comments.ToList();
			// An empty list counts as success without creating a service, just as in
			// ConfirmResultsAsync.
			if (!commentList.Any())
			{
				return true;
			}
			try
			{
				using (OrderServices orderServices = ProviderService.Create<OrderServices>())
				{
					// The synchronous service call runs on a worker thread so the form stays
					// responsive, and the using block disposes the service after the await.
					await Task.Run(() => orderServices.AddOrUpdateInternalComments(commentList));
				}
			}
			catch (Exception ex)
			{
				LISLogger.WriteErrorLog(ex, null);
				return false;
			}
			return true;
		}

		private async Task<bool> ConfirmResultsAsync(IEnumerable<TestResultItem> results)
		{
			List<TestResultItem> resultList = results.ToList();
			if (!resultList.Any())
			{
				return true;
			}
			try
			{
				using (ResultStandardServices resultServices = ProviderService.Create<ResultStandardServices>())
				{
					// Results are mapped to ResultStandardDTO objects before they are passed to
					// the save call.
					IEnumerable<ResultStandardDTO> standardResults = LISMapper.Instance.Mapper.Map<IEnumerable<TestResultItem>, IEnumerable<ResultStandardDTO>>(resultList.ToList());
					await Task.Run(() => resultServices.Save(standardResults));
				}
			}
			catch (Exception ex)
			{
				LISLogger.WriteErrorLog(ex, null);
				return false;
			}
			return true;
		}

		private async void RefreshSelectedResults()
		{
			List<int> testIds = ResultData.GetSelectedRowObjects<EditableResult>().Select(result => result.TestId).ToList();
			if (!testIds.Any())
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396961), false, false, ParentFormState.Locked);
			// Each test id is refreshed in its own call inside one background task; Task.Run can
			// cancel this task through the token before it starts.
			await Task.Run(() =>
			{
				foreach (int testId in testIds)
				{
					TryRefreshResults(new[] { testId });
				}
			}, CancelSource.Token);
			SplashHelper.CloseSplash(true);
		}
	}
}
