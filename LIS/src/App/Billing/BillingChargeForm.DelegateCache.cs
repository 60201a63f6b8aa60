/*
 * Supplies the row-level logic for the billing charge grid of invoice/patient records.
 * BuildColumns defines that grid's columns, and each column passes a configuration callback taken
 * from Instance. The other methods are small selectors and predicates over InvoiceClientPatientDTO
 * or ChargeClientPatientDTO: they read identifiers, wrap the client id in a ClientKey, or test
 * billing and charge statuses. They share no state and can be called in any order.
 */
namespace App.Billing
{
    using DevExpress.Data;

    using System.Linq;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.MasterFiles;

    internal partial class BillingChargeForm
    {
        private sealed partial class DelegateCache
        {
            internal void BuildColumns(GridColumnBuilder5<InvoiceClientPatientDTO> builder)
            {
                // Columns are chained in the order they appear. Every column passes a callback
                // from Instance except BirthDate, which passes null; the trailing arguments are
                // the same null, false and Priority2.None values throughout. The Sum summary comes
                // right after the SubTotal column it totals, and its label is read from the
                // resource strings.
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

            /// <summary>
            /// Reads the charge's LisId unchanged.
            /// </summary>
            internal int ReadChargeLisId(ChargeClientPatientDTO charge)
            {
                return charge.LisId;
            }

            /// <summary>
            /// Outstanding means not fully billed yet: pending or partially billed.
            /// </summary>
            internal bool IsBillingStatusOutstanding(InvoiceClientPatientDTO invoice)
            {
                // Pending gives true, PartiallyBilled gives true, and any other BillingStatus
                // value gives false.
                return invoice.OrderBillingStatus == BillingStatus.Pending || invoice.OrderBillingStatus == BillingStatus.PartiallyBilled;
            }

            /// <summary>
            /// True when the invoice has charges and every one of them is revised (taken off) or
            /// cancelled.
            /// </summary>
            internal bool AreAllChargesCancelled(InvoiceClientPatientDTO invoice)
            {
                // All returns true on an empty sequence, so the null and Any checks make an
                // invoice with no charges count as false. For example, charges Revised and
                // Cancelled give true, while Revised and Pending give false.
                return invoice.Charges != null && invoice.Charges.Any() && invoice.Charges.All(charge => charge.ChargeStatus == BillingChargeStatus.Revised || charge.ChargeStatus == BillingChargeStatus.Cancelled);
            }

            /// <summary>
            /// This method, the next three selectors and ReadInvoiceId all return the same
            /// invoice.Id and differ only by name.
            /// </summary>
            internal int ReadInvoiceIdentity(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceId2(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoicePatientId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceRecordId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Wraps ClientId in a new ClientKey&lt;int&gt; on each call.
            /// </summary>
            internal ClientKey<int> WrapClientId(InvoiceClientPatientDTO invoice)
            {
                return new ClientKey<int>(invoice.ClientId);
            }

            /// <summary>
            /// Returns PatientID, unlike the Id-based selectors above.
            /// </summary>
            internal int ReadPatientId(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int ReadInvoiceId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }
        }
    }
}
