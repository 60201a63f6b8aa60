namespace App.Billing
{
    using DevExpress.Data;

    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

    internal partial class BillingChargeForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Declares the invoice grid's columns through the builder. The grid shows them in the
            /// order they are added, so moving a call reorders the grid. Every column passes the
            /// same trailing defaults; only the configure delegate differs from one column to the
            /// next.
            /// </summary>
            internal void BuildColumns(GridColumnBuilder5<InvoiceClientPatientDTO> builder)
            {
                // The sum summary attaches to SubTotal and is chained directly after that column
                // is added. The delegate names do not always match the field they are paired with,
                // for example Physicians uses ConfigureInvoiceTotalColumn, so check what each
                // delegate does before reassigning one. BirthDate is the only column added without
                // a configure delegate.
                builder
                    .AddTextColumn(x => x.Id, Instance.ConfigureInvoiceIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientCode, Instance.ConfigureInvoiceHiddenTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Code, Instance.SortInvoiceTextColumnDescending, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientClient, Instance.CreateInvoiceTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientLastName, Instance.SetInvoiceTextCaption, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientFirstName, Instance.SetInvoiceStatusCaption, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.BirthDate, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Tests, Instance.ConfigureInvoiceWidthColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderStatus, Instance.CreateInvoiceNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.SubTotal, Instance.ConfigureInvoiceAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary(x => x.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)
                    .AddTextColumn(x => x.Physicians, Instance.ConfigureInvoiceTotalColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.CollectionDate, Instance.ConfigureInvoiceDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.BillingStatus, Instance.SortInvoiceColumnsDefault, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.JobStatus, Instance.ConfigureInvoiceCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Charges, Instance.ConfigureInvoiceChargesColumn, null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
