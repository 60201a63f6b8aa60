/*
 * Defines the invoice grid's columns inside a nested helper class of InvoiceBatchProcessor. A
 * single shared DelegateCache instance holds static delegate slots for charge and invoice checks
 * and a charge selector. Its AddColumnFilters method registers the columns for
 * InvoiceClientPatientDTO rows on a builder supplied by the caller, in one fluent chain. Each
 * column is bound to a DTO property by a lambda, and some columns are also paired with a
 * configuration method from the enclosing class.
 */
#region using

using System.Collections.Generic;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

#endregion

// ReSharper disable once CheckNamespace
namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// These delegate slots are static and not readonly, so each one stays null until some
            /// code assigns it. ChargeHasAmount and ChargeIsPending each test a single charge.
            /// </summary>
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeHasAmount;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeIsPending;
            /// <summary>
            /// Maps an invoice to its charges. The element type matches the
            /// IList&lt;ChargeClientPatientDTO&gt; used for the Charges column below.
            /// </summary>
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, global::System.Collections.Generic.IEnumerable<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>> InvoiceChargesSelector;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> InvoiceIsClosed;
            /// <summary>
            /// Created once when the type is initialized and shared by every use of Instance.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Adds every invoice column to the given builder and returns nothing, so the caller
            /// goes on using its own builder reference.
            /// </summary>
            internal void AddColumnFilters(GridColumnBuilder5<InvoiceClientPatientDTO> builder)
            {
                // Each AddTextColumn call takes a property selector, then a method group or null,
                // followed by the same fixed tail for every column: four nulls, false,
                // Priority2.None, null, false. BirthDate through ZipCode pass null as the method
                // group. SubTotal also gets a Sum summary, whose caption is a resource string
                // looked up by its numeric id. The Charges column names
                // IList<ChargeClientPatientDTO> as an explicit type argument, while the other
                // columns leave it to inference from the lambda.
                builder
                    .AddTextColumn(x => x.Id, HideIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientCode, HideClientColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Code, SortAscendingColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientClient, PrepareAddressColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientLastName, PrepareCityColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientFirstName, PrepareStateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.BirthDate, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Address, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.City, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.State, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.ZipCode, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Tests, ConfigureTotalColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderStatus, PrepareJobColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.SubTotal, ConfigureAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary(x => x.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)
                    .AddTextColumn(x => x.Physicians, HideBillingColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.CollectionDate, HideInsuranceColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.BillingStatus, BuildHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.JobStatus, HideChargesColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<IList<ChargeClientPatientDTO>>(x => x.Charges, BuildChargesList, null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
