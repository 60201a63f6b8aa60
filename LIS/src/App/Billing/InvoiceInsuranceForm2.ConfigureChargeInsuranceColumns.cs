/*
 * Builds the charge grid's column set for insurance invoice rows by chaining calls on a column
 * builder for ChargeInsuranceDTO. Most columns are plain text columns whose setup is supplied by
 * delegates from DelegateCache2.Instance. The ordering physician and the four diagnosis slots use
 * search look-up columns keyed by Id. Modifiers use a checked combo bound to the form's modifiers
 * collection. Price and unit count get editable columns wired to the form's change and validation
 * handlers, and Amount carries a sum summary.
 */
using System;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing {
	internal partial class InvoiceInsuranceForm2 : ScannerForm {

		/// <summary>
		/// Takes the builder from its caller and adds columns to it, returning nothing, so its only
		/// effect is whatever the builder records.
		/// </summary>
		private void ConfigureChargeInsuranceColumns(GridColumnBuilder5<ChargeInsuranceDTO> columns) {
			// Each call returns the builder, so the whole chain is one statement on the same
			// instance. Of the four diagnosis columns, only Diagnosis1 passes OnCellValueChanged,
			// while all four pass ValidateCellEdit. Price is bound twice, once as plain text and
			// once as a formatted editable column. The Amount summary uses SummaryItemType.Sum
			// with a caption from ResourceStrings. Status is the only text column added with no
			// configuration delegate.
			columns
				.AddTextColumn<int>(x => x.Id, DelegateCache2.Instance.SetChargeIdSort, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn<int>(x => x.position, DelegateCache2.Instance.SetChargeIdColumnSortAscending, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn<string>(x => x.ChargeTypeFormat, DelegateCache2.Instance.ConfigureChargeTextColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn<string>(x => x.Charge, DelegateCache2.Instance.ConfigureChargeWidthColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn<string>(x => x.CptCode, DelegateCache2.Instance.ConfigureChargeCaptionColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddSearchLookUpColumn<OrderingPhysicianDTO>(x => x.OrderingPhysician.Id, p => p.Id, p => p.Name, DelegateCache2.Instance.SortPhysiciansByCodeThenName, null, null, null, null)
				.AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis1.Id, d => d.Id, d => d.Code, DelegateCache2.Instance.OrderDiagnosesByCodeAndName, null, OnCellValueChanged, ValidateCellEdit, null)
				.AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis2.Id, d => d.Id, d => d.Code, DelegateCache2.Instance.SortDiagnosisRowsByCodeAndName, null, null, ValidateCellEdit, null)
				.AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis3.Id, d => d.Id, d => d.Code, DelegateCache2.Instance.RankDiagnosesByCodeAndName, null, null, ValidateCellEdit, null)
				.AddSearchLookUpColumn<DiagnosisInsuranceDTO>(x => x.Diagnosis4.Id, d => d.Id, d => d.Code, DelegateCache2.Instance.SequenceDiagnosesByCodeAndName, null, null, ValidateCellEdit, null)
				.AddCheckedComboColumn<ModifierDTO, string>(x => x.Modifier, m => m.Code, m => m.Name, modifiers, null, ApplyModifiers, null, null)
				.AddTextColumn<int?>(x => x.Pos, DelegateCache2.Instance.SetQuantityCaption, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn<decimal>(x => x.Price, DelegateCache2.Instance.FormatChargePriceColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddFormattedTextColumn<decimal>(x => x.Price, DelegateCache2.Instance.GetChargePriceColumn, OnQuantityChanged, ValidateChangedValue, null)
				.AddMaskedTextColumn<int>(x => x.NumberOfUnits, DelegateCache2.Instance.SetChargeCountCaption, OnPriceChanged, ValidateChangedValue, null)
				.AddTextColumn<decimal>(x => x.Amount, DelegateCache2.Instance.RightAlignChargePrice, null, null, null, null, false, Priority2.None, null, false)
				.AddColumnSummary<decimal>(x => x.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(337777), null)
				.AddTextColumn<string>(x => x.OrderNumber, DelegateCache2.Instance.ConfigureChargeTextColumn2, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn<BillingCharge>(x => x.ChargeType, DelegateCache2.Instance.GetChargeBillingColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn<string>(x => x.Status, null, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn<int?>(x => x.PriceRuleId, DelegateCache2.Instance.ConfigureChargeIdColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn<BillingChargeStatus>(x => x.ChargeStatus, DelegateCache2.Instance.ConfigureChargeStatusColumn, null, null, null, null, false, Priority2.None, null, false);
		}
	}
}
