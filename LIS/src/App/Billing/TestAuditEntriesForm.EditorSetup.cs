/*
 * Sets up the audit-entry editor and the test selector's query callbacks. ConfigureEditor binds
 * each detail's Id to Grid2's checked ids and, once the grid loads, adds Code and Name columns
 * plus three bar items whose click handlers live in the main form file. SortByCode,
 * AddSummaryColumns and ApplyOrderEntryFilter are not called here; InitializeSelector hands
 * SortByCode to Grid2.BindLoader and ApplyOrderEntryFilter to InitializeData.
 */
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.ViewModels.Audit.Tests;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    partial class TestAuditEntriesForm
    {
        private void ConfigureEditor(EntityEditor2<TestAuditDTO, TestAuditDetails, TestAuditGrid> editor)
        {
            // Bar item Names are lookup keys used elsewhere: the edit item's Name key is the one
            // OnSelectionChanged passes to ApplyColumnFilter, and the remove item's Name key is
            // the one InitializeGrid shows or hides based on UserAuthenticator.IsAnonymousUser.
            editor
                .BindEach(details => details.Id, this.Grid2, selector => selector.CheckedIds)
                .AddGridLoaded(controller =>
                    controller
                    .AddColumn(row => row.Code,
                        column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null, false, Priority2.None, null, false)
                    .AddColumn(row => row.Name,
                        column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, false, Priority2.None, null, false)
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(160530), // Name
                        Caption = ResourceStrings.GetString2(161678), // Caption
                        Image = Resources.edit_oclimg16, // Image
                        ClickEvent = OnEditClick // Event
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(159720), // Name
                        Caption = ResourceStrings.GetString2(159895), // Caption
                        Image = Resources.info_icon_16, // Image
                        ClickEvent = OnViewChangesClick // Event
                    })

                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(159656), // Name
                        Caption = ResourceStrings.GetString2(186428), // Caption
                        Image = Resources.remove, // Image
                        ClickEvent = OnRemoveClick // Event
                    }));
        }

        private static void SortByCode(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
        {
            // Both the primary and the secondary ordering receive the same AddSummaryColumns
            // callback with descending order; nothing else configures the query here.
            query.OrderBy(AddSummaryColumns, ColumnSortOrder.Descending)
                .ThenOrderBy(AddSummaryColumns, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Adds three editable columns: Code, Name, and StatusFormatted, which gets a resource
        /// caption and FitToBestWidth so its width follows its content.
        /// </summary>
        private static void AddSummaryColumns(GridColumnConfigurator<TestSummary> columns)
        {
            columns
                .AddEditableColumn(test => test.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.StatusFormatted,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Only adds Code and Name columns to the binder; no filter condition is set in this
        /// method.
        /// </summary>
        private static void ApplyOrderEntryFilter(GridBinder<TestWithoutRelationsDTO, TestSummary> binder)
        {
            binder
                .AddColumn(test => test.Code, null, null, null, null)
                .AddColumn(test => test.Name, null, null, null, null);
        }
    }
}
