/*
 * Holds column setup for grids over InvoiceInsuranceDTO rows and ChargeInsuranceDTO rows, plus a
 * query projection from Physician entities to OrderingPhysicianDTO. Each column method receives a
 * GridColumnBuilder2 bound to one typed property and chains fluent calls on it. Captions are
 * looked up by number through ResourceStrings.GetString2, and some methods also set visibility,
 * width, display format, header alignment, focus or sort order. None of these methods read or
 * write fields, so their only effect is on the builder or query passed in, and the caller chooses
 * which property each one configures.
 */
using System.Linq;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Hides this int column, keeps it out of the column customization list and sorts it
            /// descending, so rows with the highest value come first even though users can neither
            /// see nor re-show the column.
            /// </summary>
            internal void SortIdDescending(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(global::DevExpress.Data.ColumnSortOrder.Descending);
            }
            /// <summary>
            /// Unlike the next several methods, this one also hides the column, although users can
            /// still bring it back because HideFromCustomization is not called.
            /// </summary>
            internal void ConfigureHiddenTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }
            /// <summary>
            /// Sets only a caption; every other column property keeps whatever the builder starts
            /// with.
            /// </summary>
            internal void ConfigureDisplayTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981));
            }
            internal void SetColumnCaption(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }
            internal void ConfigureRequiredTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }
            /// <summary>
            /// Gives the nullable date a fixed width of 80 and a display format taken from resource
            /// 13978.
            /// </summary>
            internal void ConfigureDateColumnFormat(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::System.Nullable<global::System.DateTime>> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithWidth(80).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
            internal void ConfigureFooterColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151042));
            }
            internal void ConfigureEditableTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151146));
            }
            internal void ConfigureTooltipColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(168884));
            }
            internal void ConfigureWidthColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(269741));
            }
            internal void ConfigureAlignedColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080));
            }
            internal void ConfigureReadOnlyColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411195));
            }
            internal void ConfigureSummaryColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411226));
            }
            internal void ConfigureOrderStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, MIVITIX.Core.Shared.Enums.OrderStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            /// <summary>
            /// Right-aligns the header with HorzAlignment.Far, blocks cell focus so the amount
            /// cannot be entered for editing, and formats values as numeric using the pattern
            /// string from resource 340957.
            /// </summary>
            internal void ConfigureCurrencyColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411251)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            internal void ConfigureHeaderTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337)).WithVisible(false);
            }
            /// <summary>
            /// Sets a width of 150, which applies once a user makes this hidden column visible
            /// again.
            /// </summary>
            internal void ConfigureBoldTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
            }
            /// <summary>
            /// Uses display format resource 146199, not the 13978 used by
            /// ConfigureDateColumnFormat, so these two nullable date columns can render dates
            /// differently.
            /// </summary>
            internal void ConfigureDueDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::System.Nullable<global::System.DateTime>> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithVisible(false);
            }
            /// <summary>
            /// Sets no caption; the column is hidden and removed from customization, so users never
            /// see a header for it.
            /// </summary>
            internal void ConfigureBillingStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, MIVITIX.Core.Shared.Enums.BillingStatus> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// Visibility is set to true explicitly, where most neighbouring enum and text columns
            /// here are hidden.
            /// </summary>
            internal void ConfigureRequisitionStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, MIVITIX.Core.Shared.Enums.OrderRequisitionStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(true);
            }
            internal void ConfigureCommentColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285799)).WithVisible(false);
            }
            internal void ConfigureNoteColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285700)).WithVisible(false);
            }
            internal void ConfigureReferenceColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(337845)).WithVisible(false);
            }
            internal void ConfigureBillingSystemStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, MIVITIX.Core.Shared.Enums.BillingSystemStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411270)).WithVisible(true);
            }
            internal void ConfigureInsurerColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(269681)).WithVisible(false);
            }
            /// <summary>
            /// The charge list is a collection-valued property, so it is hidden and kept out of
            /// customization rather than shown as a cell.
            /// </summary>
            internal void ConfigureChargeListColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO>> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// Builds a deferred query: nothing runs against the source until the result is
            /// enumerated, and the mapping is applied to each Physician row.
            /// </summary>
            internal global::System.Linq.IQueryable<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO> ProjectOrderingPhysicians(global::System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Physician> physicians)
            {
                // The separator is read once, before Select, so the lambda captures a plain string
                // value and the expression tree holds no ResourceStrings call.
                string separator = ResourceStrings.GetString2(6584);
                // Id, Code and Active are copied as they are, while Name joins last and first name
                // around the separator; for LastName "Doe" and FirstName "Ann", Name becomes
                // "Doe", then the separator, then "Ann".
                return physicians.Select(physician => new MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO
                {
                    Id = physician.Id,
                    Code = physician.Code,
                    Name = physician.LastName + separator + physician.FirstName,
                    Active = physician.Active
                });
            }
            /// <summary>
            /// Reuses caption resource 82514 from the invoice id column, but applies no sort order
            /// to this one.
            /// </summary>
            internal void ConfigureChargeIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// Sorts charges ascending on this hidden column, the opposite direction to the invoice
            /// sort column.
            /// </summary>
            internal void ConfigureChargeSortColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(global::DevExpress.Data.ColumnSortOrder.Ascending);
            }
            /// <summary>
            /// Disables focus so the cell cannot be selected for editing, as in the date and
            /// description charge columns.
            /// </summary>
            internal void ConfigureChargeCodeColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(350069)).WithAllowFocus(false);
            }
            internal void ConfigureChargeDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> column)
            {
                // Marks the width as fixed and then sets it to 150.
                column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150).WithAllowFocus(false);
            }
            /// <summary>
            /// Caption plus disabled focus, the same settings as the charge code column.
            /// </summary>
            internal void ConfigureChargeDescriptionColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(32972)).WithAllowFocus(false);
            }
        }
    }
}
