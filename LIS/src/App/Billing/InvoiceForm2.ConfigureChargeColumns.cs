/*
 * Builds the column layout for a grid of ChargeClientPatientDTO rows inside InvoiceForm2's nested
 * DelegateCache. ConfigureChargeColumns passes one GridColumnBuilder5 through a chain of
 * AddTextColumn, AddFormattedTextColumn and AddColumnSummary calls, and each call receives the
 * builder returned by the call before it. Per-column callbacks are methods on Instance, wrapped in
 * delegates. Each delegate is created on the method's first run, stored in a static field and
 * reused on later runs while that field stays non-null. All DelegateCache objects share these
 * static fields, and the fields typed over InvoiceClientPatientDTO and TagDTO use the same
 * delegate shapes for other row types.
 */
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace App.Billing {
    internal partial class InvoiceForm2 : ScannerForm {
        private sealed partial class DelegateCache {
            /// <summary>
            /// Holds a predicate over a single charge row. Like every field in this class, it is
            /// static, shared by all DelegateCache objects, and null until something assigns it.
            /// </summary>
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeActiveFilter;
            /// <summary>
            /// Per-column charge callbacks. The second type argument of each field must match the
            /// type of the property its column selects, such as decimal for Price and Amount or
            /// int? for PriceRuleId. If a DTO property changes type, the matching assignment in
            /// ConfigureChargeColumns stops compiling until a field of the new type is used.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal>> ChargeAmountWriter29;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal>> ChargeAmountWriter31;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge>> ChargeBillingWriter33;
            /// <summary>
            /// Read a bool or an int from a charge row and return it. They take the row directly,
            /// not a column builder.
            /// </summary>
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeFlagReader44;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeFlagReader46;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> ChargeFlagReader71;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> ChargeIntReader70;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int>> ChargeIntWriter22;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int>> ChargeIntWriter23;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int>> ChargeIntWriter30;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int?>> ChargeNullableIntWriter34;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus>> ChargeStatusWriter35;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> ChargeTextWriter24;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> ChargeTextWriter25;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> ChargeTextWriter26;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> ChargeTextWriter27;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> ChargeTextWriter28;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>> ChargeTextWriter32;
            /// <summary>
            /// These fields have the same callback shape as the charge fields, but their rows are
            /// InvoiceClientPatientDTO. Their value types range over decimal, DateTime?, int,
            /// string and three enums.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, decimal>> InvoiceAmountWriter13;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, global::MIVITIX.Core.Shared.Enums.BillingSystemStatus>> InvoiceBillingStatusWriter18;
            /// <summary>
            /// Takes a whole invoice row rather than a column builder, so it acts on one record,
            /// not on column setup.
            /// </summary>
            internal static global::System.Action<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> InvoiceCallback99;
            /// <summary>
            /// A column callback whose value type is the invoice's IList of ChargeClientPatientDTO,
            /// which links an invoice row to its charge rows.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>>> InvoiceChargesWriter19;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, global::System.DateTime?>> InvoiceDateWriter10;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, global::System.DateTime?>> InvoiceDateWriter15;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int>> InvoiceIntWriter02;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, global::MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>> InvoiceRequisitionStatusWriter17;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter03;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter04;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter05;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter06;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter07;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter08;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter09;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter11;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter12;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter14;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter16;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string>> InvoiceTextWriter20;
            /// <summary>
            /// Callbacks over TagDTO rows. Two of them configure a string column, and two of them
            /// take a GridColumnConfigurator rather than a per-column builder.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>> TagCodeSetter;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>> TagDisplaySetter;
            /// <summary>
            /// Typed over GridColumnConfigurator of TagDTO, so it receives the configurator for the
            /// tag grid rather than one column.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO>> TagGroupAction;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO>> TagSetterCallback77;
            /// <summary>
            /// Adds the charge columns in this fixed sequence: Id, position, ChargeTypeFormat,
            /// Charge, CptCode, Modifier, Pos, Price, NumberOfUnits, Amount with a Sum summary,
            /// then OrderNumber, ChargeType, Status, PriceRuleId and ChargeStatus. Every column
            /// except Status gets a callback from Instance.
            /// </summary>
            internal void ConfigureChargeColumns(GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> builder) {
                // Each local from here on holds the builder returned by the previous call. Every
                // call therefore runs on the result of the one before it, not on the original
                // argument.
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> c = builder;
                // Shows the caching pattern used on every callback line. On the first run
                // ChargeIntWriter22 is null, so the right side of ?? runs: it builds the delegate
                // over Instance.ConfigureChargeIdColumn, stores it and yields it. On later runs
                // the field is non-null and is passed as it is, so Instance is read only on that
                // first run.
                c = c.AddTextColumn(dto => dto.Id, ChargeIntWriter22 ?? (ChargeIntWriter22 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int>>(Instance.ConfigureChargeIdColumn)), null, null, null, null, false, Priority2.None, null, false);
                // The position column is an int, so it needs a GridColumnBuilder2 of int. It binds
                // SortChargeColumnAscending through its own field, ChargeIntWriter23, because each
                // field caches exactly one method.
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> @in = c.AddTextColumn(dto => dto.position, ChargeIntWriter23 ?? (ChargeIntWriter23 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int>>(Instance.SortChargeColumnAscending)), null, null, null, null, false, Priority2.None, null, false);
                // This and the next four columns select string properties: ChargeTypeFormat,
                // Charge, CptCode, Modifier and Pos. Each one binds a different method through its
                // own string-typed field, 24 to 28.
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> agn = @in.AddTextColumn(dto => dto.ChargeTypeFormat, ChargeTextWriter24 ?? (ChargeTextWriter24 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>>(Instance.ConfigureChargeTextColumn)), null, null, null, null, false, Priority2.None, null, false);
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> agu = agn.AddTextColumn(dto => dto.Charge, ChargeTextWriter25 ?? (ChargeTextWriter25 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>>(Instance.SetChargeColumnWidth)), null, null, null, null, false, Priority2.None, null, false);
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> ahb = agu.AddTextColumn(dto => dto.CptCode, ChargeTextWriter26 ?? (ChargeTextWriter26 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>>(Instance.GetChargeTextColumn)), null, null, null, null, false, Priority2.None, null, false);
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> ahk = ahb.AddTextColumn(dto => dto.Modifier, ChargeTextWriter27 ?? (ChargeTextWriter27 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>>(Instance.GetChargeCodeColumn)), null, null, null, null, false, Priority2.None, null, false);
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> aht = ahk.AddTextColumn(dto => dto.Pos, ChargeTextWriter28 ?? (ChargeTextWriter28 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>>(Instance.GetChargeNameColumn)), null, null, null, null, false, Priority2.None, null, false);
                // Price goes through AddFormattedTextColumn, which here takes three trailing
                // arguments instead of the eight that AddTextColumn receives. Its callback is
                // typed decimal to match the property.
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> aia = aht.AddFormattedTextColumn(dto => dto.Price, ChargeAmountWriter29 ?? (ChargeAmountWriter29 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal>>(Instance.GetChargeAmountColumn)), null, null, null);
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> aii = aia.AddTextColumn(dto => dto.NumberOfUnits, ChargeIntWriter30 ?? (ChargeIntWriter30 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int>>(Instance.ConfigureChargeCountColumn)), null, null, null, null, false, Priority2.None, null, false);
                // Amount is also decimal. It uses ChargeAmountWriter31 instead of reusing
                // ChargeAmountWriter29, because that field already holds the delegate for
                // GetChargeAmountColumn and this column binds ConfigureChargeAmountFormat.
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> aip = aii.AddTextColumn(dto => dto.Amount, ChargeAmountWriter31 ?? (ChargeAmountWriter31 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal>>(Instance.ConfigureChargeAmountFormat)), null, null, null, null, false, Priority2.None, null, false);
                // Adds a SummaryItemType.Sum over Amount, right after the Amount column is added.
                // The caption comes from ResourceStrings.GetString2(340214). For example, rows
                // with Amount 10.00, 2.50 and 0 total 12.50.
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> aiy = aip.AddColumnSummary(dto => dto.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(340214), null);
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> ajg = aiy.AddTextColumn(dto => dto.OrderNumber, ChargeTextWriter32 ?? (ChargeTextWriter32 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>>(Instance.DisableChargeColumnEditing)), null, null, null, null, false, Priority2.None, null, false);
                // ChargeType is the BillingCharge enum, so its callback field carries that enum as
                // the value type rather than string or int.
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> ajn = ajg.AddTextColumn(dto => dto.ChargeType, ChargeBillingWriter33 ?? (ChargeBillingWriter33 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge>>(Instance.GetChargeTypeColumn)), null, null, null, null, false, Priority2.None, null, false);
                // Status is the only column added with a null callback. Its value type is inferred
                // from the selector alone, so no cached delegate field exists for it.
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> ajv = ajn.AddTextColumn(dto => dto.Status, null, null, null, null, null, false, Priority2.None, null, false);
                // PriceRuleId is a nullable int, so rows without a price rule hold null. Its
                // callback must be typed int?, and none of the int-typed fields can be reused for
                // it.
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> akd = ajv.AddTextColumn(dto => dto.PriceRuleId, ChargeNullableIntWriter34 ?? (ChargeNullableIntWriter34 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int?>>(Instance.ConfigureChargeNullableColumn)), null, null, null, null, false, Priority2.None, null, false);
                // ChargeStatus is the BillingChargeStatus enum and closes the chain. The builder
                // it returns stays in a local, and the method returns nothing to its caller.
                GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> akm = akd.AddTextColumn(dto => dto.ChargeStatus, ChargeStatusWriter35 ?? (ChargeStatusWriter35 = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus>>(Instance.GetChargeStatusColumn)), null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
