/*
 * Registers the columns of an insurance invoice grid with a generic column builder, one text
 * column per InvoiceInsuranceDTO value, each paired with a callback member of the enclosing
 * DelegateCache2 class. Some values are top-level DTO properties and others are read through the
 * nested dto.Billing object. The DevExpress.Data import supplies SummaryItemType, which is used
 * for the single summary row entry, a sum over SubTotal. The class keeps no state between calls,
 * so everything this code produces ends up in the builder the caller hands in.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        private sealed partial class DelegateCache2
        {
            /// <summary>
            /// Returns nothing and discards the value the call chain ends with, so its whole effect
            /// is what the calls do to the builder passed in. The caller has to keep and use that
            /// builder afterwards. Callbacks are passed as method groups of this class, so each one
            /// must match the delegate type AddTextColumn expects for its column's value type.
            /// </summary>
            internal void BuildColumnFilters(GridColumnBuilder5<InvoiceInsuranceDTO> builder)
            {
                // Each AddTextColumn call passes a property selector, a callback and the same
                // eight trailing arguments: four nulls, false, Priority2.None, null and false.
                // Only the selector and the callback differ from one column to the next. The
                // AddColumnSummary call comes right after the SubTotal column and adds a Sum over
                // that same property, with its caption read from ResourceStrings by a numeric key.
                // Reordering the chain changes the order in which columns reach the builder.
                builder
                    .AddTextColumn(dto => dto.Id, SetInvoiceIdColumnSort, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.PatientCode, ConfigureInvoiceStringColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Code, SetInvoiceStringValue, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.PatientLastName, BindInvoiceStringField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.PatientFirstName, BindInvoiceCaptionField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.BirthDate, BindInvoiceNumberField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.PatientGender, BindInvoiceStatusField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.BillTypeName, BindInvoiceDescriptionField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.PayerName, ApplyInvoiceDefaultValue, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Billing.InsurancedID, BindInvoiceReferenceField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Physicians, BindInvoiceCodeField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Billing.InsuranceAddress, BindInvoicePayerField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Billing.InsuranceZipCodeExtra, BindInvoiceCreatedField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.OrderStatus, BindInvoiceOrderStatusField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.SubTotal, ConfigureInvoiceAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary(dto => dto.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)
                    .AddTextColumn(dto => dto.PatientClient, ConfigureInvoiceNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Tests, ConfigureInvoiceWidthColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.CollectionDate, BindInvoiceNullableDateField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.BillingStatus, ReadInvoiceBillingStatus, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.JobStatus, BindInvoiceRequisitionStatusField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Billing.InsuranceCity, BindInvoiceAccountField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Billing.InsuranceState, BindInvoiceAccountNumberField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Billing.InsuranceZipCode, BindInvoiceProviderField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.BillingMode, BindInvoiceSystemStatusField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Billing.InsuranceGroup, BindInvoiceCommentField, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Charges, ReadInvoiceCharges, null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
