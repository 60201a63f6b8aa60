/*
 * Builds the column set of a grid that lists InvoiceClientPatientDTO rows on an invoice form,
 * using a fluent builder. One method adds a text column for each DTO property it selects, with
 * that property's value type and an optional delegate from the enclosing DelegateCache. It also
 * attaches a Sum summary to the SubTotal column. The builder is passed in and filled, and nothing
 * is returned or stored.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InvoiceForm3
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The caller supplies the builder, so this method keeps no state of its own; its only
            /// effect is the sequence of calls made on that builder. Every column gets the same
            /// trailing arguments (null options, false flags, Priority2.None). The columns differ
            /// only in the selected property, its type argument and the delegate passed second.
            /// </summary>
            internal void AddColumns(GridColumnBuilder5<InvoiceClientPatientDTO> columns)
            {
                // Each call returns the builder, so the next call chains onto it, and the calls
                // run in the order written. Address, City, State and ZipCode pass null where the
                // other columns pass a DelegateCache method. AddColumnSummary comes right after
                // the SubTotal column and names the same property, so the Sum of the decimal
                // SubTotal values belongs to that column, with resource string 408500 as its
                // caption.
                columns
                    .AddTextColumn<int>(x => x.Id, ConfigureIdColumn2, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientCode, HideNameColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Code, SortNameDescending, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientClient, SetNameCaption, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.ClientCode, HideCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientPhone, HideStatusColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientLastName, ReadNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientFirstName, ReadRemarkColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<DateTime?>(x => x.PatientDoB, FormatInvoiceDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Address, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.City, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.State, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.ZipCode, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Tests, FormatTotalColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.OrderStatus, ReadDescriptionColumn2, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.SubTotal, FormatAmountColumn2, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary<decimal>(x => x.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)
                    .AddTextColumn<string>(x => x.Physicians, HideTaxColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<DateTime?>(x => x.OrderCollectionDate, ConfigureDueDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.BillingStatus, GetNameColumnCaption, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<OrderRequisitionStatus>(x => x.OrderJobStatus, ConfigureRequisitionStatusColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<BillingSystemStatus>(x => x.BillingMode, ConfigureBillingStatusColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<IList<ChargeClientPatientDTO>>(x => x.Charges, GetChargesColumnCaption, null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
