/*
 * Sets up grid columns for an insurance invoice list (rows of InvoiceInsuranceDTO) and its charge
 * rows (ChargeInsuranceDTO), and turns a physician query into OrderingPhysicianDTO rows. Each
 * column method takes a fluent GridColumnBuilder2 and chains settings onto it: a localized caption
 * from ResourceStrings.GetString2, and where needed visibility, customization, sort order, focus,
 * width, alignment and number format. None of these methods read or change any field, so they can
 * be called in any order. The projection method only builds a query; nothing runs until the caller
 * enumerates it.
 */
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        private sealed partial class DelegateCache2
        {
            /// <summary>
            /// One shared instance of the nested class, through which callers reach the instance
            /// methods below.
            /// </summary>
            public static readonly DelegateCache2 Instance = new DelegateCache2();

            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, bool> IsChargeActive;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, bool> IsChargeBillable;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, bool> IsChargeSubmittable;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, bool> IsInvoiceReady;
            internal void SetInvoiceIdColumnSort(GridColumnBuilder2<InvoiceInsuranceDTO, int> column)
            {
                // The column is hidden and kept out of customization, yet it still carries a
                // descending sort. The grid orders invoices by this value even though the user
                // cannot see it, so an id of 120 is listed above 119.
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ConfigureInvoiceStringColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                // Hidden by default but, unlike the sorted id column, still offered in the column
                // customization list, so a user can show it.
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }

            internal void SetInvoiceStringValue(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981));
            }

            internal void BindInvoiceStringField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void BindInvoiceCaptionField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void BindInvoiceNumberField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938));
            }

            internal void BindInvoiceStatusField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151042));
            }

            internal void BindInvoiceDescriptionField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151146));
            }

            internal void ApplyInvoiceDefaultValue(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(168884));
            }

            internal void BindInvoiceReferenceField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(269741));
            }

            internal void BindInvoiceCodeField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080));
            }

            internal void BindInvoicePayerField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160717));
            }

            internal void BindInvoiceCreatedField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411226));
            }

            /// <summary>
            /// Typed to the OrderStatus enum, unlike the string columns around it; only the caption
            /// is set here.
            /// </summary>
            internal void BindInvoiceOrderStatusField(GridColumnBuilder2<InvoiceInsuranceDTO, OrderStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigureInvoiceAmountColumn(GridColumnBuilder2<InvoiceInsuranceDTO, decimal> column)
            {
                // Amount column: the header is right-aligned to match the numbers, the cells
                // cannot take focus, and values use a numeric format whose pattern string also
                // comes from the resources.
                column.WithCaption(ResourceStrings.GetString2(411251)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureInvoiceNoteColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337)).WithVisible(false);
            }

            internal void ConfigureInvoiceWidthColumn(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                // The width of 150 is stored even though the column starts hidden, so it takes
                // effect when a user shows the column.
                column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
            }

            internal void BindInvoiceNullableDateField(GridColumnBuilder2<InvoiceInsuranceDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136)).WithVisible(false);
            }

            internal void ReadInvoiceBillingStatus(GridColumnBuilder2<InvoiceInsuranceDTO, BillingStatus> column)
            {
                // No caption is set because the column is both hidden and kept out of
                // customization. The billing status stays on the row as data but never appears as
                // a column.
                column.WithVisible(false).HideFromCustomization();
            }

            internal void BindInvoiceRequisitionStatusField(GridColumnBuilder2<InvoiceInsuranceDTO, OrderRequisitionStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(false);
            }

            internal void BindInvoiceAccountField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285799)).WithVisible(false);
            }

            internal void BindInvoiceAccountNumberField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285700)).WithVisible(false);
            }

            internal void BindInvoiceProviderField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(337845)).WithVisible(false);
            }

            internal void BindInvoiceSystemStatusField(GridColumnBuilder2<InvoiceInsuranceDTO, BillingSystemStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(411270)).WithVisible(false);
            }

            internal void BindInvoiceCommentField(GridColumnBuilder2<InvoiceInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(269681)).WithVisible(false);
            }

            internal void ReadInvoiceCharges(GridColumnBuilder2<InvoiceInsuranceDTO, IList<ChargeInsuranceDTO>> column)
            {
                // Keeps the nested charge list out of view and out of customization, like the
                // billing status column.
                column.WithVisible(false).HideFromCustomization();
            }

            internal IQueryable<OrderingPhysicianDTO> ProjectOrderingPhysicians2(IQueryable<Physician> physicians)
            {
                // The separator is read once into a local before the query is built. The
                // expression tree then holds a captured string value instead of a call to
                // ResourceStrings, which a query provider would have to translate.
                string separator = ResourceStrings.GetString2(6584);

                // Maps each physician to a DTO with the name built as last name, separator, first
                // name. For LastName "Smith" and FirstName "Ann" that gives "Smith", then the
                // separator, then "Ann". Nothing is filtered, so inactive physicians are kept,
                // with Active passed through.
                return physicians.Select(c => new OrderingPhysicianDTO
                {
                    Id = c.Id,
                    Code = c.Code,
                    Name = c.LastName + separator + c.FirstName,
                    Active = c.Active
                });
            }

            internal void SetChargeIdSort(GridColumnBuilder2<ChargeInsuranceDTO, int> column)
            {
                // Uses the same caption key as the invoice id column and is also hidden and kept
                // out of customization, but it sets no sort order.
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void SetChargeIdColumnSortAscending(GridColumnBuilder2<ChargeInsuranceDTO, int> column)
            {
                // Charges are sorted ascending by this hidden column, the opposite direction to
                // the invoice list.
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(ColumnSortOrder.Ascending);
            }

            internal void ConfigureChargeTextColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                // Cells cannot take focus, so navigating the row skips this column.
                column.WithCaption(ResourceStrings.GetString2(350069)).WithAllowFocus(false);
            }

            internal void ConfigureChargeWidthColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                // Marked fixed-width at 150 and not focusable. The similar invoice column at 150
                // has no fixed-width setting and starts hidden.
                column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150).WithAllowFocus(false);
            }

            internal void ConfigureChargeCaptionColumn(GridColumnBuilder2<ChargeInsuranceDTO, string> column)
            {
                // Shown with a caption and, like the other charge text columns, excluded from
                // focus.
                column.WithCaption(ResourceStrings.GetString2(32972)).WithAllowFocus(false);
            }
        }
    }
}
