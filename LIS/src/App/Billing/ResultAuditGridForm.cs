/*
 * Shows result audit entries, with both the test and audit-entry filters narrowed to result type
 * 128. Its edit action gathers order ids from every selected row. For group rows it expands the
 * underlying data rows; for plain rows it reads the id directly. It then removes duplicates and
 * opens the microbiology result entry form for them behind a locked splash. After that dialog
 * closes, it refreshes the grid selection.
 */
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


namespace App.Billing
{
    internal class ResultAuditGridForm : AuditResultsView
    {
        private System.ComponentModel.IContainer components;

        public ResultAuditGridForm(
            Expression<Func<ResultAuditEntryDTO, bool>> filterExpression = null
        ) : base(filterExpression)
        {
        }

        public override string Text => ResourceStrings.GetString2(253659);

        protected override Expression<Func<TestWithoutRelationsDTO, bool>> CreateTestWithoutRelationsFilter() =>
            dto => (int)dto.ResultType == 128;

        protected override Expression<Func<ResultAuditEntryDTO, bool>> CreateAuditTestTypeFilter() =>
            dto => (int)dto.ResultType == 128;

        protected override async void OnEditClick(object itemCaption, ItemClickEventArgs e)
        {
            var selectedOrderIds = new List<int>();

            foreach (var rowHandle in grid.SelectedRowHandles.ToList())
            {
                // Only group rows are expanded in this loop; plain data rows are picked up after
                // it.
                if (!grid.GridView.IsGroupRow(rowHandle)) continue;

                var groupRows = new ArrayList();
                grid.CollectGroupDataRows(grid.GridView, rowHandle, groupRows);

                foreach (var row in groupRows)
                {
                    // Collected group rows arrive as thread-safe proxies, so the original row is
                    // unwrapped; anything that is not a ResultAuditEntryGrid is ignored.
                    if (row is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy &&
                        proxy.OriginalRow is ResultAuditEntryGrid entry)
                    {
                        selectedOrderIds.Add(entry.OrderId);
                    }
                }
            }

            // For group handles, GetRow yields no ResultAuditEntryGrid, so OfType skips them. For
            // example, a group holding orders 5, 5, 7 plus a selected row for order 7 gives [5, 5,
            // 7, 7].
            selectedOrderIds.AddRange(
                grid.SelectedRowHandles.Select(grid.GridView.GetRow).OfType<ResultAuditEntryGrid>().Select(_ => _.OrderId).ToList()
            );

            if (!selectedOrderIds.Any()) return;

            // Deduplicating turns [5, 5, 7, 7] into [5, 7], so each order is passed once.
            selectedOrderIds = selectedOrderIds.Distinct().ToList();

            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(397592),
                false,
                false,
                ParentFormState.Locked
            );

            using var resultEntryForm = await AlphaMicrobiologyResultEntry.CreateAsync(
                selectedOrderIds,
                null,
                null,
                SelectionOptions.Active
            );

            // The splash closes only after the awaited creation finishes, so it covers the load.
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(resultEntryForm, this);
            // Runs after the modal dialog returns, so the grid reflects edits made there.
            grid.RefreshSelection();
        }
    }
}
