/*
 * Declares the grid layout for the insurance charge rows of the billing form by feeding one fluent
 * chain of column definitions, each bound to a ChargeInsuranceDTO member, into a builder supplied
 * by the caller. Most columns are plain text columns whose setup is delegated to shared
 * configurators in DelegateCache. The editable columns route edits back into the form's own
 * handlers. Amount also gets a summary row.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {

        #region charge insurance functions

        /// <summary>
        /// Registers the grid's charge columns on the caller's builder and returns nothing, so its
        /// effect lies in the calls made on p_Builder. Lookup columns bind to the nested Id of the
        /// ordering physician and of each diagnosis, and show the physician Name or the diagnosis
        /// Code.
        /// </summary>
        private void BuildChargeInsuranceFilters(GridColumnBuilder5<ChargeInsuranceDTO> p_Builder)
        {
            // Only Diagnosis1 passes HandleCellValueChanged, though all four diagnosis lookups
            // share BuildFilterResult. The modifier column draws its choices from this.modifiers,
            // stored by Code and shown by Name. Price appears twice, once as a plain column and
            // once as a formatted column wired to OnPriceChanged and ValidateCell. NumberOfUnits
            // is masked and reports edits through OnQuantityChanged. Amount is summed, with its
            // caption read from the resource table.
            p_Builder
                .AddTextColumn<int>(x => x.Id, DelegateCache.Instance.ConfigureChargeIdColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int>(x => x.position, DelegateCache.Instance.ConfigureChargeSortColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.ChargeTypeFormat, DelegateCache.Instance.ConfigureChargeCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.Charge, DelegateCache.Instance.ConfigureChargeDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.CptCode, DelegateCache.Instance.ConfigureChargeDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddSearchLookUpColumn<OrderingPhysicianDTO>(x => x.OrderingPhysician.Id, p => p.Id, p => p.Name, DelegateCache.Instance.SortPhysiciansByCodeThenName, null, null, null, null)
                .AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis1.Id, d => d.Id, d => d.Code, DelegateCache.Instance.SortDiagnosesByCodeThenName, null, this.HandleCellValueChanged, this.BuildFilterResult, null)
                .AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis2.Id, d => d.Id, d => d.Code, DelegateCache.Instance.OrderDiagnosesByCodeThenName, null, null, this.BuildFilterResult, null)
                .AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis3.Id, d => d.Id, d => d.Code, DelegateCache.Instance.ApplyDiagnosisSort, null, null, this.BuildFilterResult, null)
                .AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis4.Id, d => d.Id, d => d.Code, DelegateCache.Instance.SortDiagnosesByCodeAndName, null, null, this.BuildFilterResult, null)
                .AddCheckedComboColumn<ModifierDTO, string>(x => x.Modifier, m => m.Code, m => m.Name, this.modifiers, null, this.ApplyChargeSelection, null, null)
                .AddTextColumn<int?>(x => x.Pos, DelegateCache.Instance.ConfigureNullableIntegerColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<decimal>(x => x.Price, DelegateCache.Instance.FormatDecimalColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(x => x.Price, DelegateCache.Instance.ConfigureDecimalColumn, this.OnPriceChanged, this.ValidateCell, null)
                .AddMaskedTextColumn<int>(x => x.NumberOfUnits, DelegateCache.Instance.ConfigureIntegerColumn, this.OnQuantityChanged, this.ValidateCell, null)
                .AddTextColumn<decimal>(x => x.Amount, DelegateCache.Instance.AlignDecimalColumnRight, null, null, null, null, false, Priority2.None, null, false)
                .AddColumnSummary<decimal>(x => x.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(337777), null)
                .AddTextColumn<string>(x => x.OrderNumber, DelegateCache.Instance.ConfigureStringColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<BillingCharge>(x => x.ChargeType, DelegateCache.Instance.ConfigureBillingChargeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.Status, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int?>(x => x.PriceRuleId, DelegateCache.Instance.ConfigureNullableIntegerFilterColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<BillingChargeStatus>(x => x.ChargeStatus, DelegateCache.Instance.ConfigureBillingChargeStatusColumn, null, null, null, null, false, Priority2.None, null, false);
        }

        #endregion
    }
}
