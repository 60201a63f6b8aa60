/*
 * Builds the column layout for a grid of invoice rows and supplies small selector methods over
 * invoice and charge records. In BuildGridQuery, each column gets a configuration delegate taken
 * from a method on Instance. That delegate is stored in a field of this cache the first time it is
 * needed, so later builds reuse the same delegate object instead of creating a new one. The
 * remaining members are one-line projections and predicates over InvoiceClientPatientDTO,
 * ChargeClientPatientDTO and integer-keyed string pairs. They do not touch the cached delegate
 * fields.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds one text column per DTO property through a single fluent chain on the builder,
            /// which is passed in and not created here. Each call passes a property selector, then
            /// a configuration delegate, then the same fixed tail of null, false and Priority2.None
            /// arguments. A delegate field that is still null is assigned by the ?? (field = ...)
            /// expression before use. A field that is already set is passed unchanged, so calling
            /// this method again allocates no new delegates.
            /// </summary>
            internal void BuildGridQuery(GridColumnBuilder5<InvoiceClientPatientDTO> builder)
            {
                // The SubTotal column is followed immediately by AddColumnSummary, which attaches
                // a Sum summary to that property. Its caption comes from ResourceStrings by
                // numeric id. Every other column is added without a summary.
                builder
                    .AddTextColumn(p => p.Id, SetInvoiceCount ?? (SetInvoiceCount = Instance.HideInvoiceIntColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(p => p.InvoiceId, SetInvoiceNumber ?? (SetInvoiceNumber = Instance.ConfigureInvoiceIntColumn), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.PatientCode, SetInvoiceReference ?? (SetInvoiceReference = Instance.ConfigureInvoiceStringColumn), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.Code, SetInvoiceNote ?? (SetInvoiceNote = Instance.SortInvoiceStringColumnDescending), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.PatientClient, SetInvoiceCode ?? (SetInvoiceCode = Instance.GetInvoiceStringColumn), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.ClientCode, SetInvoiceDescription ?? (SetInvoiceDescription = Instance.ConfigureInvoiceStringColumnHidden), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.PatientLastName, SetInvoiceDisplayName ?? (SetInvoiceDisplayName = Instance.LocateInvoiceStringColumn), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.PatientFirstName, SetInvoicePatientName ?? (SetInvoicePatientName = Instance.LocateInvoiceNameColumn), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.Tests, SetInvoiceProviderName ?? (SetInvoiceProviderName = Instance.ConfigureInvoiceStringColumnWidth), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.SubTotal, SetInvoiceTotal ?? (SetInvoiceTotal = Instance.ConfigureInvoiceDecimalColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary(p => p.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)

                    .AddTextColumn(p => p.Physicians, SetInvoiceStatusText ?? (SetInvoiceStatusText = Instance.HideInvoiceStringColumn), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.CollectionDate, SetInvoiceCreatedBy ?? (SetInvoiceCreatedBy = Instance.ConfigureInvoiceStringColumnNoEdit), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.BillingStatus, SetInvoiceUpdatedBy ?? (SetInvoiceUpdatedBy = Instance.FinishInvoiceStringColumn), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.OrderStatus, SetInvoiceReceiptNumber ?? (SetInvoiceReceiptNumber = Instance.AddInvoiceStringColumn), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.JobStatus, SetInvoiceAccountCode ?? (SetInvoiceAccountCode = Instance.LocateInvoiceNoteColumn), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.Address, SetInvoiceCurrency ?? (SetInvoiceCurrency = Instance.SetInvoiceStringColumnReadOnly), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.City, SetInvoiceCompany ?? (SetInvoiceCompany = Instance.DisableInvoiceStringColumnEditing), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.State, SetInvoiceLocation ?? (SetInvoiceLocation = Instance.ToggleInvoiceStringColumnFilter), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.ZipCode, SetInvoiceComment ?? (SetInvoiceComment = Instance.ClearInvoiceStringColumnFilter), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.BillingMode, SetInvoiceBillingStatus ?? (SetInvoiceBillingStatus = Instance.ConfigureInvoiceStatusColumn), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.Charges, SetInvoiceCharges ?? (SetInvoiceCharges = Instance.ConfigureInvoiceChargesColumn), null, null, null, null, false, Priority2.None, null, false)

                    .AddTextColumn(p => p.CasesWithHoldBilling, SetInvoiceBatchNumber ?? (SetInvoiceBatchNumber = Instance.InvoiceStringColumnSortAscending), null, null, null, null, false, Priority2.None, null, false);
            }

            // Row selectors used by the form's queries (invoice rows, charge rows, locked-order names).
            internal bool IsNotJobStatusThree(InvoiceClientPatientDTO invoice) => int.Parse(invoice.JobStatus) != 3;

            /// <summary>
            /// Returns the invoice's Charges property directly, giving callers the charge records
            /// of one invoice.
            /// </summary>
            internal global::System.Collections.Generic.IEnumerable<ChargeClientPatientDTO> GetCharges(InvoiceClientPatientDTO invoice) => invoice.Charges;

            /// <summary>
            /// Projects the invoice's PatientID; it gives the same result as GetPatientIdThird for
            /// any invoice.
            /// </summary>
            internal int GetPatientIdSecond(InvoiceClientPatientDTO invoice) => invoice.PatientID;

            /// <summary>
            /// Projects the invoice's PatientID, matching GetPatientIdSecond.
            /// </summary>
            internal int GetPatientIdThird(InvoiceClientPatientDTO invoice) => invoice.PatientID;

            /// <summary>
            /// Projects the invoice's ClientId as an int; no null or default handling happens here.
            /// </summary>
            internal int GetClientIdOptional(InvoiceClientPatientDTO invoice) => invoice.ClientId;

            /// <summary>
            /// Projects the invoice's LisId; GetLisIdNinth and GetLisIdTenth return the same value.
            /// </summary>
            internal int GetLisIdEighth(InvoiceClientPatientDTO invoice) => invoice.LisId;

            /// <summary>
            /// Projects the invoice's LisId, identical to GetLisIdEighth.
            /// </summary>
            internal int GetLisIdNinth(InvoiceClientPatientDTO invoice) => invoice.LisId;

            /// <summary>
            /// Projects the invoice's LisId, identical to GetLisIdEighth and GetLisIdNinth.
            /// </summary>
            internal int GetLisIdTenth(InvoiceClientPatientDTO invoice) => invoice.LisId;

            /// <summary>
            /// Projects the invoice's InvoiceId, the same property the grid's InvoiceId column is
            /// built from.
            /// </summary>
            internal int GetInvoiceIdSecond(InvoiceClientPatientDTO invoice) => invoice.InvoiceId;

            /// <summary>
            /// Projects LisId from a charge rather than an invoice, so charge rows can be related
            /// to invoice rows through their LisId values.
            /// </summary>
            internal int GetLisIdCharge(ChargeClientPatientDTO charge) => charge.LisId;

            /// <summary>
            /// True only when the charge status is exactly BillingChargeStatus.Active; every other
            /// status value yields false.
            /// </summary>
            internal bool IsChargeStatusOne(ChargeClientPatientDTO charge) => charge.ChargeStatus == global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Active;

            /// <summary>
            /// Keeps only the string part of a key/value entry and drops the int key; for example,
            /// an entry with key 7 and value "A" yields "A".
            /// </summary>
            internal string GetValue(global::System.Collections.Generic.KeyValuePair<int, string> entry) => entry.Value;
        }
    }
}
