/*
 * Builds the column layout of an insurance invoice grid. It feeds a GridColumnBuilder5 over
 * InvoiceInsuranceDTO one column per property, in a fixed order, plus a sum summary for the
 * SubTotal column. Each column is paired with a configuring callback. The callback is an instance
 * method of the nested DelegateCache singleton, wrapped in an Action over a GridColumnBuilder2
 * typed to that column's value type. These delegates sit in static fields that start as null and
 * are filled the first time ApplyInsuranceFilters runs, so later runs, from any form instance,
 * reuse the same delegate objects.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Cached configurator for the BillingStatus column. Each Action field here is typed by
            /// its column's value type, so it can only hold a configurator whose GridColumnBuilder2
            /// matches that column. It stays null until ApplyInsuranceFilters first assigns it.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.BillingStatus>> InvoiceBillingStatusSetter;
            /// <summary>
            /// Configurator for the Charges column. That column's value is a whole IList of
            /// ChargeInsuranceDTO rather than a scalar, so the list interface itself is the
            /// builder's second type argument.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO>>> InvoiceChargesSetter;
            /// <summary>
            /// Configurator for the PatientDoB column. It has the same delegate type as
            /// InvoiceDateSetterB, but it is a separate field because each caches a different
            /// method. With one shared field, the second date column would reuse the first column's
            /// method through the null check.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::System.DateTime?>> InvoiceDateSetterA;
            /// <summary>
            /// Configurator for the CollectionDate column, bound to ConfigureDueDateColumn instead
            /// of the method used for PatientDoB.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::System.DateTime?>> InvoiceDateSetterB;
            /// <summary>
            /// Configurator for SubTotal, the only decimal column. The Sum summary added right
            /// after it in ApplyInsuranceFilters reads the same SubTotal property.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, decimal>> InvoiceDecimalSetter;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int> InvoiceIdSelectorB;
            /// <summary>
            /// Configurator for the Id column, bound to SortIdDescending.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int>> InvoiceIntSetter;
            /// <summary>
            /// Configurator for the OrderStatus column, typed by the OrderStatus enum.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.OrderStatus>> InvoiceOrderStatusSetter;
            /// <summary>
            /// Configurator for the JobStatus column. Its values are OrderRequisitionStatus rather
            /// than OrderStatus, so it needs its own delegate type.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>> InvoiceRequisitionStatusSetter;
            /// <summary>
            /// The string-column fields A to Q share one delegate type, so only the assignments in
            /// ApplyInsuranceFilters tie each letter to a column. A is PatientCode, B is Code, C is
            /// PatientLastName, D is PatientFirstName, E is PatientGender, F is BillTypeName, G is
            /// PayerName and H is Billing.InsurancedID. Swapping two fields there would give one
            /// column another column's configuration.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterA;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterB;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterC;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterD;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterE;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterF;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterG;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterH;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterI;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterJ;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterK;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterL;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterM;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterN;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterO;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterP;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceStringSetterQ;
            /// <summary>
            /// Configurator for the BillingMode column, whose values are BillingSystemStatus. It is
            /// bound to ConfigureBillingSystemStatusColumn.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.BillingSystemStatus>> InvoiceSystemStatusSetter;
            /// <summary>
            /// Shared object that every cached delegate is bound to. The configuring methods are
            /// instance methods, so each delegate needs a target object. Because this one readonly
            /// instance is always used, every cached delegate points at the same object, not at
            /// whichever instance ApplyInsuranceFilters was called on.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Adds all columns to the given builder. Each callback is obtained through `field ??
            /// (field = Instance.Method)`. When the field is already set, that expression yields
            /// the stored delegate. Otherwise it creates the delegate, stores it and passes it on,
            /// all in one expression. So the first call fills every static field, and later calls
            /// only read them.
            /// </summary>
            internal void ApplyInsuranceFilters(GridColumnBuilder5<InvoiceInsuranceDTO> builder)
            {
                // Columns are added in chain order, from Id through patient, payer and insurance
                // fields, then status, SubTotal, dates and billing mode, ending with Charges.
                // Every AddTextColumn call passes the same eight trailing arguments, so the
                // columns differ only in their property selector and configurator.
                // AddColumnSummary comes directly after the SubTotal column. It sums SubTotal over
                // the rows, with a caption looked up from ResourceStrings by a numeric key; for
                // example, rows of 10, 20 and 5 give 35.
                builder
                    .AddTextColumn<int>(x => x.Id,
                        InvoiceIntSetter ?? (InvoiceIntSetter = Instance.SortIdDescending),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientCode,
                        InvoiceStringSetterA ?? (InvoiceStringSetterA = Instance.ConfigureHiddenTextColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Code,
                        InvoiceStringSetterB ?? (InvoiceStringSetterB = Instance.ConfigureDisplayTextColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientLastName,
                        InvoiceStringSetterC ?? (InvoiceStringSetterC = Instance.SetColumnCaption),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientFirstName,
                        InvoiceStringSetterD ?? (InvoiceStringSetterD = Instance.ConfigureRequiredTextColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<DateTime?>(x => x.PatientDoB,
                        InvoiceDateSetterA ?? (InvoiceDateSetterA = Instance.ConfigureDateColumnFormat),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PatientGender,
                        InvoiceStringSetterE ?? (InvoiceStringSetterE = Instance.ConfigureFooterColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.BillTypeName,
                        InvoiceStringSetterF ?? (InvoiceStringSetterF = Instance.ConfigureEditableTextColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.PayerName,
                        InvoiceStringSetterG ?? (InvoiceStringSetterG = Instance.ConfigureTooltipColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Billing.InsurancedID,
                        InvoiceStringSetterH ?? (InvoiceStringSetterH = Instance.ConfigureWidthColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Physicians,
                        InvoiceStringSetterI ?? (InvoiceStringSetterI = Instance.ConfigureAlignedColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Billing.InsuranceAddress,
                        InvoiceStringSetterJ ?? (InvoiceStringSetterJ = Instance.ConfigureReadOnlyColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Billing.InsuranceZipCodeExtra,
                        InvoiceStringSetterK ?? (InvoiceStringSetterK = Instance.ConfigureSummaryColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<OrderStatus>(x => x.OrderStatus,
                        InvoiceOrderStatusSetter ?? (InvoiceOrderStatusSetter = Instance.ConfigureOrderStatusColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.SubTotal,
                        InvoiceDecimalSetter ?? (InvoiceDecimalSetter = Instance.ConfigureCurrencyColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary<decimal>(x => x.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)
                    .AddTextColumn<string>(x => x.PatientClient,
                        InvoiceStringSetterL ?? (InvoiceStringSetterL = Instance.ConfigureHeaderTextColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Tests,
                        InvoiceStringSetterM ?? (InvoiceStringSetterM = Instance.ConfigureBoldTextColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<DateTime?>(x => x.CollectionDate,
                        InvoiceDateSetterB ?? (InvoiceDateSetterB = Instance.ConfigureDueDateColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<BillingStatus>(x => x.BillingStatus,
                        InvoiceBillingStatusSetter ?? (InvoiceBillingStatusSetter = Instance.ConfigureBillingStatusColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<OrderRequisitionStatus>(x => x.JobStatus,
                        InvoiceRequisitionStatusSetter ?? (InvoiceRequisitionStatusSetter = Instance.ConfigureRequisitionStatusColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Billing.InsuranceCity,
                        InvoiceStringSetterN ?? (InvoiceStringSetterN = Instance.ConfigureCommentColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Billing.InsuranceState,
                        InvoiceStringSetterO ?? (InvoiceStringSetterO = Instance.ConfigureNoteColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Billing.InsuranceZipCode,
                        InvoiceStringSetterP ?? (InvoiceStringSetterP = Instance.ConfigureReferenceColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<BillingSystemStatus>(x => x.BillingMode,
                        InvoiceSystemStatusSetter ?? (InvoiceSystemStatusSetter = Instance.ConfigureBillingSystemStatusColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Billing.InsuranceGroup,
                        InvoiceStringSetterQ ?? (InvoiceStringSetterQ = Instance.ConfigureInsurerColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<IList<ChargeInsuranceDTO>>(x => x.Charges,
                        InvoiceChargesSetter ?? (InvoiceChargesSetter = Instance.ConfigureChargeListColumn),
                        null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
