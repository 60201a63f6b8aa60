using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator
    {
        /// <summary>
        /// Travel fees in the picker are sorted by code, then by name.
        /// </summary>
        private static void ApplyTravelFeeSort(IDtoQuery2<TravelFeeDTO> query)
        {
            query.SortBy(columns => columns
                    .AddEditableColumn<string>(t => t.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(t => t.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                ColumnSortOrder.Descending);
        }
    }
}
