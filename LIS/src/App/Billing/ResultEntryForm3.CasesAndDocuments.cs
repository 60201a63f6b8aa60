/*
 * Handlers of the result entry form that save order and result data on worker threads, link cases
 * to selected orders, and attach picked documents to selected results. The e-mail button handler
 * shows a splash while the document picker loads, then saves the picked ids after the user
 * confirms with OK. With one selected row, that row's documents are replaced by the picked list.
 * With several rows, each row keeps its documents and gains the picked ones. ResultSaveState and
 * ResultItemContext carry the rows, ids and service into the background lambdas.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ResultEntryForm3 : ScannerForm
    {
		private async Task LoadOrderDataAsync(IReadOnlyCollection<PatientOrder> orders)
		{
			// The saver is built before the empty check, so an empty order list returns without
			// calling SaveConcurrenceArea.
			var saver = new ConcurrenceAreaSaver();
			saver.Owner = this;
			if (!orders.Any())
			{
				return;
			}

			// The query has no ToList, so it stays deferred and runs only when the save enumerates
			// it, on the worker thread.
			saver.TestIds = orders
				.SelectMany(x => DelegateCache.Instance.ResultsOfList(x))
				.Select(x => DelegateCache.Instance.ItemIdOfGroup(x));
			await Task.Run(() => saver.SaveConcurrenceArea());
		}

		private async Task LoadTestsAsync(IReadOnlyCollection<EditableResult> items)
		{
			var context = new ItemContext();
			context.Owner = this;
			context.Results = items;
			// An empty result collection ends here without a save.
			if (!context.Results.Any())
			{
				return;
			}

			await Task.Run(() => context.SaveResults());
		}

		private async Task ExecuteAsync()
		{
			// ToList takes a snapshot, so later changes to the grid source don't reach the save.
			await LoadOrderDataAsync(OrderDataSource.ToList());
		}

		protected async void OnCasesClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			var ids = OrderData.SelectedIds.ToArray();
			// With no selected orders, no case linking is started.
			if (ids.Length == 0)
			{
				return;
			}

			await CaseLinkHelpers.LinkOrderCasesAsync(this, ids);
		}

		private async void sendEmailToolStripButton_Click(object sender, EventArgs e)
		{
			var saveState = new ResultSaveState();
			saveState.Rows = ResultData.GetSelectedRowObjects<EditableResult>().ToList();
			// Only a single selection preselects its existing documents; with three selected rows
			// the picker starts empty.
			var hasSingleResult = saveState.Rows.Count == 1;
			saveState.DocumentIds = hasSingleResult
				? saveState.Rows.First().DocumentIds ?? new List<int>()
				: new List<int>();

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Locked);

			using (var dialog = new DocumentPickerForm())
			{
				// The splash covers only this load and is closed before the modal dialog opens.
				await dialog.LoadDataByIds(saveState.DocumentIds);
				SplashHelper.CloseSplash(true);

				WinFormsHelpers.ShowDialogTracked(dialog, this);
				if (dialog.DialogResult != DialogResult.OK)
				{
					// On cancel the splash is already closed and no service has been created.
					return;
				}

				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

				saveState.DocumentIds = dialog.GetAllPickerIds().ToList();
				saveState.TestIds = saveState.Rows.Select(x => DelegateCache.Instance.ItemId(x)).ToList();
				saveState.Services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultServices>();

				using (saveState.Services)
				{
					if (hasSingleResult)
					{
						// Single row: take over the selected documents
						var row = ResultDataSource.SingleOrDefault(x => saveState.MatchesSingleRow(x));
						if (row != null)
						{
							row.DocumentIds = saveState.DocumentIds;
						}

						await Task.Run(() => saveState.SaveSingleRow());
					}
					else
					{
						// Multiple rows: union the existing documents with the selection and update each row
						foreach (var current in saveState.Rows)
						{
							var itemContext = new ResultItemContext();
							itemContext.Result = current;
							var updatedRow = ResultDataSource.SingleOrDefault(x => itemContext.MatchesRow(x));
							if (updatedRow == null)
							{
								continue;
							}

							// Union keeps the existing ids first, e.g. existing [1, 2] with picked
							// [2, 3] gives [1, 2, 3].
							updatedRow.DocumentIds = current.DocumentIds ?? new List<int>();
							updatedRow.DocumentIds = updatedRow.DocumentIds.Union(saveState.DocumentIds).Distinct().ToList();
							// Each loop pass calls SaveRows, which sends the test ids of all
							// selected rows, not only the current one.
							await Task.Run(() => saveState.SaveRows());
						}
					}

					// The splash closes inside the using block, before the service is disposed.
					SplashHelper.CloseSplash(true);
				}
			}
		}

		/// <summary>
		/// Holds the selected result rows, the picked documents and the result service for the
		/// background saves of the e-mail document picker.
		/// </summary>
		private sealed class ResultSaveState
		{
			public List<EditableResult> Rows;
			public List<int> DocumentIds;
			public List<int> TestIds;
			public ResultServices Services;

			internal bool MatchesSingleRow(EditableResult result)
			{
				// Compares with the first row, which is the only row when this is called.
				return result.Id == Rows.First().Id;
			}

			/// <summary>
			/// The single selected result takes the picked list as-is.
			/// </summary>
			internal void SaveSingleRow()
			{
				Services.UpdateDocuments(Rows.First().Id, DocumentIds);
			}

			/// <summary>
			/// The picked documents are added to every selected result; documents already attached
			/// stay.
			/// </summary>
			internal void SaveRows()
			{
				Services.AddDocuments(TestIds, DocumentIds);
			}
		}

		private sealed class ResultItemContext
		{
			/// <summary>
			/// Holds the current loop row, so each lookup matches against the right result id.
			/// </summary>
			public EditableResult Result;

			internal bool MatchesRow(EditableResult row)
			{
				return row.Id == Result.Id;
			}
		}
    }
}
