/*
 * Static helpers set up grids for payers, test items and client summaries. For TestItem and
 * ClientSummary, a sort method passes two column-configuration callbacks to the query's SortBy and
 * ThenSortBy, both in descending order. Each callback adds editable Code, Name and ActiveDisplay
 * columns, and gives ActiveDisplay a caption through a further callback. The Order methods add
 * only plain Code and Name columns to a grid configurator. The methods call no shared fields; they
 * only pass delegates to the query and configurator objects.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using MIVITIX.Core.DataTransferObjects.Billing;

    [AreaAttribute(typeof(LocaleEntry37))]
    internal partial class BillingGridSortBehavior : GridForm
    {
        /// <summary>
        /// Payer grids get a Code column, then a Name column, with every optional argument left
        /// null.
        /// </summary>
        private static void OrderPayers(GridConfigurator<PayerDTO> configurator)
        {
            configurator
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null);
        }

        /// <summary>
        /// Both keys sort descending, and the second is passed through ThenSortBy so that it
        /// follows the first. The two callbacks add the same three columns in the same order.
        /// </summary>
        private static void SortEntities(IDtoQuery2<TestItem> query)
        {
            query
                .SortBy(AddEntityCodeSort, ColumnSortOrder.Descending)
                .ThenSortBy(AddEntityNameSort, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Passed to SortBy in SortEntities. It adds Code, Name and ActiveDisplay with default
        /// settings; the only exception is the ActiveDisplay caption callback.
        /// </summary>
        private static void AddEntityCodeSort(GridColumnConfigurator<TestItem> columns)
        {
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, ApplyEntityDisplay, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Sets the ActiveDisplay caption from resource string 13842. The other three caption
        /// callbacks in this class use the same key.
        /// </summary>
        private static void ApplyEntityDisplay(GridColumnBuilder2<TestItem, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Passed to ThenSortBy in SortEntities, and it builds the same column set as
        /// AddEntityCodeSort.
        /// </summary>
        private static void AddEntityNameSort(GridColumnConfigurator<TestItem> columns)
        {
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, ApplyEntityLabel, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void ApplyEntityLabel(GridColumnBuilder2<TestItem, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Adds only Code and Name, leaving out the ActiveDisplay column that the sort callbacks
        /// add.
        /// </summary>
        private static void OrderEntities(GridConfigurator<TestItem> configurator)
        {
            configurator
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null);
        }

        /// <summary>
        /// Follows the same pattern as SortEntities for ClientSummary rows: first the item code
        /// callback, then the item name callback, both descending.
        /// </summary>
        private static void SortItems(IDtoQuery2<ClientSummary> query)
        {
            query
                .SortBy(AddItemCodeSort, ColumnSortOrder.Descending)
                .ThenSortBy(AddItemNameSort, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Passed to SortBy in SortItems; it adds the three columns and attaches ApplyItemDisplay
        /// to ActiveDisplay.
        /// </summary>
        private static void AddItemCodeSort(GridColumnConfigurator<ClientSummary> columns)
        {
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, ApplyItemDisplay, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void ApplyItemDisplay(GridColumnBuilder2<ClientSummary, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        private static void AddItemNameSort(GridColumnConfigurator<ClientSummary> columns)
        {
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, ApplyItemLabel, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Matches ApplyItemDisplay, so both ClientSummary sort keys show the same ActiveDisplay
        /// caption.
        /// </summary>
        private static void ApplyItemLabel(GridColumnBuilder2<ClientSummary, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }
    }
}
