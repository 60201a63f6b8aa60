/*
 * Shows audit entries for order tests and test profiles, narrowed by any predicate passed to the
 * base view, and opens the orders behind the selected entries. The edit handler gathers order ids
 * from selected group rows and from plain selected rows, removes duplicates, and then opens a
 * single results dialog for them behind a splash screen.
 */
namespace App.Billing
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using DevExpress.Data.Async.Helpers;
	using DevExpress.XtraBars;
	using DevExpress.XtraSplashScreen;
	using LIS.Express.ViewModels.Audit.Results;
	using MIVITIX.Core.DataTransferObjects.Audit;
	using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
	using MIVITIX.Core.Shared.Enums;

	internal class AuditEntryFilter : AuditResultsView
	{
		private System.ComponentModel.IContainer components;

        public AuditEntryFilter (Expression<Func<ResultAuditEntryDTO, bool>> predicate = null) : base (predicate)
		{
		}

		public override string Text
		{
			get { return ResourceStrings.GetString2(217192); }
		}

		protected override async void OnEditClick (object sender, ItemClickEventArgs e)
		{
            List<int> orderIds = new List<int>();

            // Include the entries of grouped rows
            foreach (int rowHandle in grid.SelectedRowHandles.ToList())
            {
                // A group row has no entry of its own, so its child data rows are collected
                // instead. Without this step, selecting only a group header would open nothing.
                if (grid.GridView.IsGroupRow(rowHandle))
                {
                    ArrayList groupedEntryViewModels = new ArrayList();
                    grid.CollectGroupDataRows(grid.GridView, rowHandle, groupedEntryViewModels);

                    foreach (var item in groupedEntryViewModels)
                    {
                        // Rows can arrive wrapped in a cross-thread proxy, so the entry is read
                        // from OriginalRow. Items of any other shape are skipped.
                        ReadonlyThreadSafeProxyForObjectFromAnotherThread gvGridData = item as ReadonlyThreadSafeProxyForObjectFromAnotherThread;
                        if (gvGridData == null) continue;
                        ResultAuditEntryGrid gridAuditEntry = gvGridData.OriginalRow as ResultAuditEntryGrid;
                        if (gridAuditEntry == null) continue;
                        orderIds.Add(gridAuditEntry.OrderId);
                    }
                }
            }
            // Try to get orders related to the selected Audit Entries
            orderIds.AddRange(grid.GetSelectedItems<ResultAuditEntryGrid>()
                               .Select(c => c.OrderId).ToList());
            // With nothing selected, the handler returns before the splash is shown.
            if (!orderIds.Any())
                return;
            // The same order can appear through several entries, or through both a row and its
            // group, so duplicates are removed; for example, [5, 5, 9] becomes [5, 9].
            orderIds = orderIds.Distinct().ToList();

            SplashHelper.ShowSplashForm(this,
                true, true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(397592),
                false, false, ParentFormState.Locked);

            // Form creation is awaited while the splash is up and the parent form is locked. The
            // using block disposes the form once the modal dialog returns, after which the grid
            // selection is refreshed.
            using (ToxicologyResultsForm resultsForm = await ToxicologyResultsForm.CreateAsync(orderIds, null, null, SelectionOptions.Active))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(resultsForm, this);
                grid.RefreshSelection();
            }
        }

		/// <summary>
		/// Both filters keep only order tests and test profiles: this one for test records, the
		/// next one for audit entries.
		/// </summary>
		protected override Expression<Func<TestWithoutRelationsDTO, bool>> CreateTestWithoutRelationsFilter (){
			return x => x.Type == TestType.ORDERTEST || x.Type == TestType.TESTPROFILE;
		}

		protected override Expression<Func<ResultAuditEntryDTO, bool>> CreateAuditTestTypeFilter (){
			return x => x.TestType == TestType.ORDERTEST || x.TestType == TestType.TESTPROFILE;
		}

    }
}
