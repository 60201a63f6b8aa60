/*
 * Sets up the microbiology results grid's columns for OrderMicrobiologyResultDTO rows.
 * ConfigureColumns chains thirteen text columns onto the builder, each paired with a setup
 * callback that is a method of this class. Two of those callbacks are here: one hides the OrderId
 * column while sorting by it in descending order, and one sets the order code caption.
 */
using System;
using DevExpress.Data;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace App.Billing
{
    internal partial class MicrobiologyResultsForm2 : ScannerForm
    {
        private sealed partial class CachedDelegates
        {
            /// <summary>
            /// Each AddTextColumn call takes a property selector and a per-column setup method.
            /// Only the OrderReportComments column also passes a string-to-string function,
            /// HtmlHelper.ExtractPlainText; every other optional argument is the same in all
            /// thirteen calls.
            /// </summary>
            internal void ConfigureColumns(GridColumnBuilder5<OrderMicrobiologyResultDTO> columns)
            {
                columns
                    .AddTextColumn(x => x.OrderId, SortOrderIdDescending, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderCode, ApplyOrderCodeCaption, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.ClientName, ReadOrderDetail, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientUnit, ClearOrderDetail, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientLastName, ReadOrderReference, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientFirstName, ReadOrderRemark, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientDoB, ReadOrderDueDate, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientCode, ReadOrderNote, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderDate, ReadOrderCreatedDate, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.RootTestsFormatted, ClearOrderReference, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderReportComments, ReadOrderComment, null, new Func<String, String>(HtmlHelper.ExtractPlainText), null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderCollectionDate, ClearOrderDueDate, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Status, ReadOrderStatus, null, null, null, null, false, Priority2.None, null, false);
            }

            /// <summary>
            /// OrderId is kept only to order the rows. It is invisible and hidden from column
            /// customization, yet its descending sort still applies, so a row with OrderId 1042 is
            /// listed before one with 1041.
            /// </summary>
            internal void SortOrderIdDescending(GridColumnBuilder2<OrderMicrobiologyResultDTO, Int32> column)
            {
                column
                    .WithVisible(false)
                    .HideFromCustomization()
                    .WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// The OrderCode column's only setting is its fixed header text.
            /// </summary>
            internal void ApplyOrderCodeCaption(GridColumnBuilder2<OrderMicrobiologyResultDTO, String> column)
            {
                column.WithCaption("Order code");
            }
        }
    }
}
