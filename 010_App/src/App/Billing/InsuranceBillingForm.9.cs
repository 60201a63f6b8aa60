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
        /// Declares the charge-insurance grid columns in one fluent chain; each Add call returns
        /// the builder, so the column order in the grid follows the call order here. Price is added
        /// twice, once as a plain text column and once as an editable formatted column with
        /// OnPriceChanged and ValidateCell attached.
        /// </summary>
        private void BuildChargeInsuranceFilters(GridColumnBuilder5<ChargeInsuranceDTO> p_Builder)
        {
            // Only the first diagnosis lookup passes HandleCellValueChanged, so a change to
            // Diagnosis2 through Diagnosis4 does not reach that handler; all four share
            // BuildFilterResult for filtering. Lookups bind to nested Id members
            // (OrderingPhysician.Id, DiagnosisN.Id), so a charge with a null OrderingPhysician or
            // DiagnosisN has no value to show in that column. The Amount summary is added after
            // its column and sums Amount across the grid rows. Modifier is a checked combo keyed
            // by ModifierDTO.Code and filled from this.modifiers, with ApplyChargeSelection
            // attached.
            p_Builder
                .AddTextColumn<int>(x => x.Id, this.ConfigureChargeIdColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int>(x => x.position, this.ConfigureChargeSortColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.ChargeTypeFormat, this.ConfigureChargeCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.Charge, this.ConfigureChargeDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.CptCode, this.ConfigureChargeDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddSearchLookUpColumn<OrderingPhysicianDTO>(x => x.OrderingPhysician.Id, p => p.Id, p => p.Name, this.SortPhysiciansByCodeThenName, null, null, null, null)
                .AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis1.Id, d => d.Id, d => d.Code, this.SortDiagnosesByCodeThenName, null, this.HandleCellValueChanged, this.BuildFilterResult, null)
                .AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis2.Id, d => d.Id, d => d.Code, this.OrderDiagnosesByCodeThenName, null, null, this.BuildFilterResult, null)
                .AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis3.Id, d => d.Id, d => d.Code, this.ApplyDiagnosisSort, null, null, this.BuildFilterResult, null)
                .AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis4.Id, d => d.Id, d => d.Code, this.SortDiagnosesByCodeAndName, null, null, this.BuildFilterResult, null)
                .AddCheckedComboColumn<ModifierDTO, string>(x => x.Modifier, m => m.Code, m => m.Name, this.modifiers, null, this.ApplyChargeSelection, null, null)
                .AddTextColumn<int?>(x => x.Pos, this.ConfigureNullableIntegerColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<decimal>(x => x.Price, this.FormatDecimalColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(x => x.Price, this.ConfigureDecimalColumn, this.OnPriceChanged, this.ValidateCell, null)
                .AddMaskedTextColumn<int>(x => x.NumberOfUnits, this.ConfigureIntegerColumn, this.OnQuantityChanged, this.ValidateCell, null)
                .AddTextColumn<decimal>(x => x.Amount, this.AlignDecimalColumnRight, null, null, null, null, false, Priority2.None, null, false)
                .AddColumnSummary<decimal>(x => x.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(337777), null)
                .AddTextColumn<string>(x => x.OrderNumber, this.ConfigureStringColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<BillingCharge>(x => x.ChargeType, this.ConfigureBillingChargeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.Status, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int?>(x => x.PriceRuleId, this.ConfigureNullableIntegerFilterColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<BillingChargeStatus>(x => x.ChargeStatus, this.ConfigureBillingChargeStatusColumn, null, null, null, null, false, Priority2.None, null, false);
        }

        #endregion
    }
}
