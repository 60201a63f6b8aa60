/*
 * Lays out the charge grid of the insurance invoice form by passing a fluent builder one column
 * per field of ChargeInsuranceDTO, in call order. Each column pairs a property selector with a
 * configuration delegate held in DelegateCache. Each delegate is created on first use and reused
 * on later builds. Several columns also get a display selector. The Amount column additionally
 * gets a footer and a sum summary, so the grid shows a running total of the charges. Captions and
 * formats for the footer and summary come from ResourceStrings by numeric key.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Works only through side effects on the builder the caller passes in, and returns
        /// nothing. The builder is dereferenced at once, so it must not be null. Every delegate
        /// argument uses the pattern cache ?? (cache = DelegateCache.Instance.Method). On the first
        /// build every cache is null, so each method group becomes a new delegate that is stored
        /// and passed on. On later builds the stored delegate is returned unchanged, and no new
        /// delegate is allocated for that column. Clearing a cache field only forces it to be
        /// recreated on the next build.
        /// </summary>
        private void BuildColumns(GridColumnBuilder5<ChargeInsuranceDTO> builder)
        {
            // Each Add call returns the builder, so the chain can continue. The bound properties
            // differ from the names of their configuration methods (for example, Diagnosis1.Code
            // uses ConfigureChargeNoteColumn), so match columns by the selector, not the method
            // name. The four diagnosis columns bind each Code and pass a cached name selector in
            // the slot before the last flag. Modifier passes BuildModifierText directly, which
            // makes a new delegate on each build. Status passes null, so it has no configuration
            // delegate. Price is bound twice, as a text column and as a formatted column.
            // NumberOfUnits uses a masked column. EnableFooter applies to the Amount column just
            // added, and AddColumnSummary then sums Amount with SummaryItemType.Sum.
            builder
                .AddTextColumn<int>(
                    p => p.Id,
                    DelegateCache.ChargeInsuranceIntSetterCache01 ?? (DelegateCache.ChargeInsuranceIntSetterCache01 = DelegateCache.Instance.ConfigureChargeIdColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<int>(
                    p => p.position,
                    DelegateCache.ChargeInsuranceIntSetterCache02 ?? (DelegateCache.ChargeInsuranceIntSetterCache02 = DelegateCache.Instance.ConfigureChargeSortedColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<string>(
                    p => p.ChargeTypeFormat,
                    DelegateCache.ChargeInsuranceStringSetterCache01 ?? (DelegateCache.ChargeInsuranceStringSetterCache01 = DelegateCache.Instance.ConfigureChargeCodeColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<string>(
                    p => p.Charge,
                    DelegateCache.ChargeInsuranceStringSetterCache02 ?? (DelegateCache.ChargeInsuranceStringSetterCache02 = DelegateCache.Instance.ConfigureChargeDescriptionColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<string>(
                    p => p.CptCode,
                    DelegateCache.ChargeInsuranceStringSetterCache03 ?? (DelegateCache.ChargeInsuranceStringSetterCache03 = DelegateCache.Instance.ConfigureChargeHiddenColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<string>(
                    p => p.OrderingPhysician.Name,
                    DelegateCache.ChargeInsuranceStringSetterCache04 ?? (DelegateCache.ChargeInsuranceStringSetterCache04 = DelegateCache.Instance.ConfigureChargeTypeColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<string>(
                    p => p.RenderingProvider.RenderingProviderName,
                    DelegateCache.ChargeInsuranceStringSetterCache05 ?? (DelegateCache.ChargeInsuranceStringSetterCache05 = DelegateCache.Instance.ConfigureChargeAmountColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<string>(
                    p => p.Diagnosis1.Code,
                    DelegateCache.ChargeInsuranceStringSetterCache06 ?? (DelegateCache.ChargeInsuranceStringSetterCache06 = DelegateCache.Instance.ConfigureChargeNoteColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    DelegateCache.ChargeInsuranceStringSelectorCache01 ?? (DelegateCache.ChargeInsuranceStringSelectorCache01 = DelegateCache.Instance.GetFirstDiagnosisName),
                    false)
                .AddTextColumn<string>(
                    p => p.Diagnosis2.Code,
                    DelegateCache.ChargeInsuranceStringSetterCache07 ?? (DelegateCache.ChargeInsuranceStringSetterCache07 = DelegateCache.Instance.ConfigureDiagnosis1Column),
                    null, null, null, null, false,
                    Priority2.None,
                    DelegateCache.ChargeInsuranceStringSelectorCache02 ?? (DelegateCache.ChargeInsuranceStringSelectorCache02 = DelegateCache.Instance.GetSecondDiagnosisName),
                    false)
                .AddTextColumn<string>(
                    p => p.Diagnosis3.Code,
                    DelegateCache.ChargeInsuranceStringSetterCache08 ?? (DelegateCache.ChargeInsuranceStringSetterCache08 = DelegateCache.Instance.ConfigureDiagnosis2Column),
                    null, null, null, null, false,
                    Priority2.None,
                    DelegateCache.ChargeInsuranceStringSelectorCache03 ?? (DelegateCache.ChargeInsuranceStringSelectorCache03 = DelegateCache.Instance.GetThirdDiagnosisName),
                    false)
                .AddTextColumn<string>(
                    p => p.Diagnosis4.Code,
                    DelegateCache.ChargeInsuranceStringSetterCache09 ?? (DelegateCache.ChargeInsuranceStringSetterCache09 = DelegateCache.Instance.ConfigureDiagnosis3Column),
                    null, null, null, null, false,
                    Priority2.None,
                    DelegateCache.ChargeInsuranceStringSelectorCache04 ?? (DelegateCache.ChargeInsuranceStringSelectorCache04 = DelegateCache.Instance.GetFourthDiagnosisName),
                    false)
                .AddTextColumn<string>(
                    p => p.Modifier,
                    DelegateCache.ChargeInsuranceStringSetterCache10 ?? (DelegateCache.ChargeInsuranceStringSetterCache10 = DelegateCache.Instance.ConfigureDiagnosis4Column),
                    null, null, null, null, false,
                    Priority2.None,
                    BuildModifierText,
                    false)
                .AddTextColumn<int?>(
                    p => p.Pos,
                    DelegateCache.ChargeInsuranceNullableIntSetterCache01 ?? (DelegateCache.ChargeInsuranceNullableIntSetterCache01 = DelegateCache.Instance.ConfigureNullableIntColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<int?>(
                    p => p.Tos,
                    DelegateCache.ChargeInsuranceNullableIntSetterCache02 ?? (DelegateCache.ChargeInsuranceNullableIntSetterCache02 = DelegateCache.Instance.ConfigureNullableIntSortColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<decimal>(
                    p => p.Price,
                    DelegateCache.ChargeInsuranceDecimalSetterCache01 ?? (DelegateCache.ChargeInsuranceDecimalSetterCache01 = DelegateCache.Instance.FormatChargePriceColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddFormattedTextColumn<decimal>(
                    p => p.Price,
                    DelegateCache.ChargeInsuranceDecimalSetterCache02 ?? (DelegateCache.ChargeInsuranceDecimalSetterCache02 = DelegateCache.Instance.ResolveDecimalChargeColumn),
                    null, null, null)
                .AddMaskedTextColumn<int>(
                    p => p.NumberOfUnits,
                    DelegateCache.ChargeInsuranceIntSetterCache03 ?? (DelegateCache.ChargeInsuranceIntSetterCache03 = DelegateCache.Instance.ResolveIntChargeColumn),
                    null, null, null)
                .AddTextColumn<decimal>(
                    p => p.Amount,
                    DelegateCache.ChargeInsuranceDecimalSetterCache03 ?? (DelegateCache.ChargeInsuranceDecimalSetterCache03 = DelegateCache.Instance.FormatChargePriceColumnAligned),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false).EnableFooter(ResourceStrings.GetString2(346452))
                .AddColumnSummary<decimal>(
                    p => p.Amount,
                    SummaryItemType.Sum,
                    ResourceStrings.GetString2(337777),
                    null)
                .AddTextColumn<string>(
                    p => p.OrderNumber,
                    DelegateCache.ChargeInsuranceStringSetterCache11 ?? (DelegateCache.ChargeInsuranceStringSetterCache11 = DelegateCache.Instance.FormatChargeTextColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<BillingCharge>(
                    p => p.ChargeType,
                    DelegateCache.ChargeInsuranceBillingChargeSetterCache01 ?? (DelegateCache.ChargeInsuranceBillingChargeSetterCache01 = DelegateCache.Instance.ResolveBillingChargeEnumColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<string>(
                    p => p.Status,
                    null,
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<int?>(
                    p => p.PriceRuleId,
                    DelegateCache.ChargeInsuranceNullableIntSetterCache03 ?? (DelegateCache.ChargeInsuranceNullableIntSetterCache03 = DelegateCache.Instance.ResolveNullableIntColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false)
                .AddTextColumn<BillingChargeStatus>(
                    p => p.ChargeStatus,
                    DelegateCache.ChargeInsuranceBillingChargeStatusSetterCache01 ?? (DelegateCache.ChargeInsuranceBillingChargeStatusSetterCache01 = DelegateCache.Instance.ResolveBillingChargeStatusColumn),
                    null, null, null, null, false,
                    Priority2.None,
                    null, false);
        }
    }
}
