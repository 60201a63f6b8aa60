/*
 * Declares, for the invoice charge editor's grid, one text column per property of the invoice row
 * type, and adds a currency sum under the subtotal. The chained builder calls set this up; every
 * column-setup callback is a method on the shared Instance. All columns but four pass such a
 * callback.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Works only through the builder passed in and keeps no state of its own. Each call
            /// adds its column in the order written here. The trailing arguments are the same fixed
            /// values on every column, so a change to any of them has to be repeated on each line
            /// to stay consistent.
            /// </summary>
            internal void BuildInvoiceFilters(GridColumnBuilder5<InvoiceClientPatientDTO> builder)
            {
                // The Address, City, State and ZipCode columns pass null instead of a setup
                // callback, so they take the builder's defaults. The summary call names SubTotal
                // by its own expression rather than by position. SummaryItemType.Sum adds up the
                // column, and the "{0:c}" format shows that total as currency in the current
                // culture.
                builder
                    .AddTextColumn(x => x.Id, Instance.ConfigureInvoiceIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientCode, Instance.HideInvoiceTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Code, Instance.SortInvoiceTextColumnDescending, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientClient, Instance.BindInvoiceTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientLastName, Instance.BindInvoiceCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientFirstName, Instance.BindInvoiceDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientDoB, Instance.FormatInvoiceDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Address, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.City, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.State, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.ZipCode, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Tests, Instance.ConfigureInvoiceNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderStatus, Instance.BindInvoiceRemarksColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.SubTotal, Instance.ConfigureInvoiceTotalColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary(x => x.SubTotal, SummaryItemType.Sum, "{0:c}", null)
                    .AddTextColumn(x => x.Physicians, Instance.HideInvoiceHeaderColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderCollectionDate, Instance.HideInvoiceDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.BillingStatus, Instance.ReadInvoiceTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderJobStatus, Instance.ConfigureInvoiceOrderStatusColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Charges, Instance.ReadInvoiceChargesColumn, null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
