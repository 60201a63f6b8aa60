/*
 * Defines the invoice grid's columns, one per property of InvoiceClientPatientDTO, on a shared
 * nested helper that also holds static delegate slots for filters and column-builder actions. The
 * form reaches the helper through its single Instance, and BuildColumns passes that same
 * instance's methods to the builder as per-column callbacks. Because the delegate fields are
 * static, every form instance sees the same stored values once they are assigned. The SubTotal
 * column also gets a summary that sums its values.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// These four predicates over ChargeClientPatientDTO are static fields, so each one
            /// stays unset until assigned and is then shared by every use of DelegateCache.
            /// </summary>
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> CachedCancelledFilter;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> CachedChargeNotPaidFilter;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> CachedPendingZeroFilter;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> CachedZeroAmountFilter;
            /// <summary>
            /// Both actions take a GridColumnBuilder5 and return nothing. The invoice variant has
            /// the same signature as BuildColumns, so that method can be stored in it as a method
            /// group.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder5<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>> ChargeBuilderAction;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder5<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>> InvoiceBuilderAction;
            /// <summary>
            /// This is the one instance that BuildColumns reads its callbacks from. Each callback
            /// is therefore bound to this object rather than to any particular form.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            #region Methods

            /// <summary>
            /// Adds the invoice patient columns to the grid.
            /// </summary>
            internal void BuildColumns(GridColumnBuilder5<InvoiceClientPatientDTO> columns)
            {
                // Each AddTextColumn returns the builder, which is what lets the calls chain. The
                // lambda picks the DTO property, and the second argument is an optional callback
                // on Instance. BirthDate and the address fields pass null there, so they get no
                // extra callback. Every remaining argument is the same in each call: null, false,
                // Priority2.None, null, false. The AddColumnSummary call adds a Sum over SubTotal,
                // with its caption looked up from resource 408500.
                columns
                    .AddTextColumn<int>(x => x.Id, Instance.HideNumericColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientCode, Instance.HideTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Code, Instance.SortColumnDescending, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientClient, Instance.FetchColumnReference, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.ClientCode, Instance.HideSecondaryColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientPhone, Instance.HideTotalColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientLastName, Instance.SetColumnCaption, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientFirstName, Instance.FetchPatientColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.BirthDate, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Address, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.City, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.State, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.ZipCode, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Tests, Instance.GroupAndHideColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.OrderStatus, Instance.FetchAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.SubTotal, Instance.FormatCurrencyColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary<decimal>(x => x.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)
                    .AddTextColumn<string>(x => x.Physicians, Instance.HideDiscountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.CollectionDate, Instance.HideTaxColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.BillingStatus, Instance.CommitGridChanges, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.JobStatus, Instance.HideBalanceColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<BillingSystemStatus>(x => x.BillingMode, Instance.FetchStatusRoot, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<IList<ChargeClientPatientDTO>>(x => x.Charges, Instance.CommitChargeList, null, null, null, null, false, Priority2.None, null, false);
            }

            #endregion
        }
    }
}
