/*
 * Sets up sorting for bill-type and payer queries. Each Apply…Sort method gives its query two
 * column-setup callbacks, a primary SortBy and a chained ThenSortBy, both descending. Each
 * callback adds Code, Name and ActiveDisplay in that order, and a small per-column callback
 * captions ActiveDisplay from resource string 13842. The bill-type and payer paths mirror each
 * other and share no state, and every member is static. A separate bill-type filter builder adds
 * only Code and Name.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace App.Billing
{
    internal partial class BillingGridSortBehavior : GridForm
    {

        /// <summary>
        /// ThenSortBy is called on what SortBy returns, so the order of the two calls decides which
        /// configuration is primary.
        /// </summary>
        private static void ApplyBillTypeSort(IDtoQuery2<BillTypeDTO> query)
        {
            query.SortBy(BuildBillTypeDisplayOrder, ColumnSortOrder.Descending)
                .ThenSortBy(BuildBillTypeCodeOrder, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Only ActiveDisplay gets a configuration callback; Code and Name pass null for every
        /// optional argument and false for both flags.
        /// </summary>
        private static void BuildBillTypeDisplayOrder(GridColumnConfigurator<BillTypeDTO> columns)
        {
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, ApplyBillTypeDisplayOrder, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// All four caption callbacks use the same resource id, so changing the ActiveDisplay
        /// caption means editing each of them.
        /// </summary>
        private static void ApplyBillTypeDisplayOrder(GridColumnBuilder2<BillTypeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Lists the same columns as the primary builder, so a column change needs making in both
        /// to keep primary and secondary sorts consistent.
        /// </summary>
        private static void BuildBillTypeCodeOrder(GridColumnConfigurator<BillTypeDTO> columns)
        {
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, ApplyBillTypeDisplayThen, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void ApplyBillTypeDisplayThen(GridColumnBuilder2<BillTypeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Uses the shorter GridConfigurator overload and leaves ActiveDisplay out, unlike the sort
        /// builders.
        /// </summary>
        private static void BuildBillTypeFilter(GridConfigurator<BillTypeDTO> filter)
        {
            filter
                .AddEditableColumn(x => x.Code, null, null, null, null)
                .AddEditableColumn(x => x.Name, null, null, null, null);
        }

        /// <summary>
        /// Follows the bill-type pattern exactly, with both levels descending.
        /// </summary>
        private static void ApplyPayerSort(IDtoQuery2<PayerDTO> query)
        {
            query.SortBy(BuildPayerNameOrder, ColumnSortOrder.Descending)
                .ThenSortBy(BuildPayerCodeOrder, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Same three columns and argument pattern as the bill-type builders, typed for PayerDTO.
        /// </summary>
        private static void BuildPayerNameOrder(GridColumnConfigurator<PayerDTO> columns)
        {
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, ApplyPayerDisplay, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void ApplyPayerDisplay(GridColumnBuilder2<PayerDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        private static void BuildPayerCodeOrder(GridColumnConfigurator<PayerDTO> columns)
        {
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, ApplyPayerDisplayThen, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Mirrors ApplyPayerDisplay so the secondary sort's ActiveDisplay column shows the same
        /// caption.
        /// </summary>
        private static void ApplyPayerDisplayThen(GridColumnBuilder2<PayerDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }
    }
}
