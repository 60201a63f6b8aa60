/*
 * Adds the charge preview grid's columns by chaining column definitions on a builder for
 * ChargeViewModel rows. The calls run in a fixed sequence: plain text columns, four diagnosis
 * search-lookup columns, a checked combo for modifiers, formatted and masked numeric columns, and
 * then a sum summary over Amount. Column setup and diagnosis sort callbacks are passed as
 * delegates that are created on first use and kept in the static CachedDelegates fields, so later
 * builds reuse the same delegate objects. Edits in the lookup, combo and numeric columns go to
 * OnCellValueChanged, ApplySelectedModifiers, ValidateDiagnoses and ValidateAmountAndUnits.
 */
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class ChargePreviewControl : LIS.Express.Controls.ExpressControlBase
    {
        private void BuildChargeFilters(GridColumnBuilder5<ChargeViewModel> builder)
        {
            // Each call's result becomes the receiver of the next, so the chain continues on
            // whatever builder the previous Add call returned rather than on the original
            // argument.
            GridColumnBuilder5<ChargeViewModel> p = builder;
            {
                // The ?? checks the static field. On the first build it is null, so a delegate to
                // ConfigureChargeIntColumn is created, stored by the assignment, and passed as the
                // argument all at once. Every later build passes the stored delegate instead.
                p = p.AddTextColumn<int>(charge => charge.Id, CachedDelegates.ChargeIntColumnSetter ?? (CachedDelegates.ChargeIntColumnSetter = new Action<GridColumnBuilder2<ChargeViewModel, int>>(ConfigureChargeIntColumn)), null, null, null, null, false, Priority2.None, null, false);
                p = p.AddTextColumn<BillingCharge>(charge => charge.Type, CachedDelegates.ChargeBillingChargeColumnSetter ?? (CachedDelegates.ChargeBillingChargeColumnSetter = new Action<GridColumnBuilder2<ChargeViewModel, BillingCharge>>(ConfigureBillingChargeColumn)), null, null, null, null, false, Priority2.None, null, false);
                p = p.AddTextColumn<string>(charge => charge.Description, CachedDelegates.ChargeTextColumnSetter ?? (CachedDelegates.ChargeTextColumnSetter = new Action<GridColumnBuilder2<ChargeViewModel, string>>(ConfigureChargeTextColumn)), null, null, null, null, false, Priority2.None, null, false);
                p = p.AddTextColumn<string>(charge => charge.CptCode, CachedDelegates.ChargeTextColumnFormatter ?? (CachedDelegates.ChargeTextColumnFormatter = new Action<GridColumnBuilder2<ChargeViewModel, string>>(ConfigureChargeTextReadOnlyColumn)), null, null, null, null, false, Priority2.None, null, false);
                // Diagnosis1 to Diagnosis4 each get a search lookup whose stored value is the
                // diagnosis Id and whose shown text is its Code. They share OnCellValueChanged and
                // ValidateDiagnoses, but each has its own cached sort delegate and its own
                // display-text builder, so changing one slot's sort leaves the others as they are.
                p = p.AddSearchLookUpColumn<DiagnosisViewModel>(charge => charge.Diagnosis1, diagnosis => diagnosis.Id, diagnosis => diagnosis.Code, CachedDelegates.DiagnosisSortByCode ?? (CachedDelegates.DiagnosisSortByCode = new Action<IQueryBuilder2<DiagnosisViewModel>>(SortDiagnosesByCodeAndName)), null, new Action<object, CellValueChangedEventArgs>(OnCellValueChanged), new Func<object, int, string, object, QueryOptions>(ValidateDiagnoses), new Func<ChargeViewModel, string>(BuildPrimaryDiagnosisText));
                p = p.AddSearchLookUpColumn<DiagnosisViewModel>(charge => charge.Diagnosis2, diagnosis => diagnosis.Id, diagnosis => diagnosis.Code, CachedDelegates.DiagnosisSortByName ?? (CachedDelegates.DiagnosisSortByName = new Action<IQueryBuilder2<DiagnosisViewModel>>(ThenSortDiagnosesByCodeAndName)), null, new Action<object, CellValueChangedEventArgs>(OnCellValueChanged), new Func<object, int, string, object, QueryOptions>(ValidateDiagnoses), new Func<ChargeViewModel, string>(BuildSecondaryDiagnosisText));
                p = p.AddSearchLookUpColumn<DiagnosisViewModel>(charge => charge.Diagnosis3, diagnosis => diagnosis.Id, diagnosis => diagnosis.Code, CachedDelegates.DiagnosisSortByDescription ?? (CachedDelegates.DiagnosisSortByDescription = new Action<IQueryBuilder2<DiagnosisViewModel>>(ThenByDiagnosisDescending)), null, new Action<object, CellValueChangedEventArgs>(OnCellValueChanged), new Func<object, int, string, object, QueryOptions>(ValidateDiagnoses), new Func<ChargeViewModel, string>(BuildThirdDiagnosisText));
                p = p.AddSearchLookUpColumn<DiagnosisViewModel>(charge => charge.Diagnosis4, diagnosis => diagnosis.Id, diagnosis => diagnosis.Code, CachedDelegates.DiagnosisSortByStatus ?? (CachedDelegates.DiagnosisSortByStatus = new Action<IQueryBuilder2<DiagnosisViewModel>>(AddDiagnosisNameSort)), null, new Action<object, CellValueChangedEventArgs>(OnCellValueChanged), new Func<object, int, string, object, QueryOptions>(ValidateDiagnoses), new Func<ChargeViewModel, string>(BuildFourthDiagnosisText));
                // Modifier is edited through a checked combo keyed by modifier Code and labelled
                // by Name, and the control's modifiers are passed in as well.
                // ApplySelectedModifiers is handed an IList<object>, and BuildModifierText
                // supplies the cell text.
                p = p.AddCheckedComboColumn<ModifierViewModel, string>(charge => charge.Modifier, modifier => modifier.Code, modifier => modifier.Name, modifiers, null, new Action<object, IList<object>>(ApplySelectedModifiers), null, new Func<ChargeViewModel, string>(BuildModifierText));
                p = p.AddTextColumn<string>(charge => charge.Pos, CachedDelegates.ChargeTextColumnSetterB ?? (CachedDelegates.ChargeTextColumnSetterB = new Action<GridColumnBuilder2<ChargeViewModel, string>>(ConfigureChargeCodeColumn)), null, null, null, null, false, Priority2.None, null, false);
                // Price and NumberOfUnits share the ValidateAmountAndUnits callback, so a change
                // there affects both columns. Price uses a formatted text editor, and
                // NumberOfUnits uses a masked one.
                p = p.AddFormattedTextColumn<decimal>(charge => charge.Price, CachedDelegates.ChargeDecimalColumnSetter ?? (CachedDelegates.ChargeDecimalColumnSetter = new Action<GridColumnBuilder2<ChargeViewModel, decimal>>(ConfigureChargeAmountColumn)), null, new Func<object, int, string, object, QueryOptions>(ValidateAmountAndUnits), null);
                p = p.AddMaskedTextColumn<int>(charge => charge.NumberOfUnits, CachedDelegates.ChargeIntColumnSetterB ?? (CachedDelegates.ChargeIntColumnSetterB = new Action<GridColumnBuilder2<ChargeViewModel, int>>(ConfigureChargeQuantityColumn)), null, new Func<object, int, string, object, QueryOptions>(ValidateAmountAndUnits), null);
                p = p.AddTextColumn<float>(charge => charge.Amount, CachedDelegates.ChargeFloatColumnSetter ?? (CachedDelegates.ChargeFloatColumnSetter = new Action<GridColumnBuilder2<ChargeViewModel, float>>(ConfigureChargePercentColumn)), null, null, null, null, false, Priority2.None, null, false);
                p = p.AddTextColumn<BillingChargeBillMode>(charge => charge.BillMode, CachedDelegates.ChargeBillModeColumnSetter ?? (CachedDelegates.ChargeBillModeColumnSetter = new Action<GridColumnBuilder2<ChargeViewModel, BillingChargeBillMode>>(ConfigureBillModeColumn)), null, null, null, null, false, Priority2.None, null, false);
                // Status is the only column in this chain added without a setup delegate, and
                // every other argument is null or a default.
                p = p.AddTextColumn<BillingChargeStatus>(charge => charge.Status, null, null, null, null, null, false, Priority2.None, null, false);
                p = p.AddTextColumn<string>(charge => charge.OrderNumber, CachedDelegates.ChargeTextColumnSetterC ?? (CachedDelegates.ChargeTextColumnSetterC = new Action<GridColumnBuilder2<ChargeViewModel, string>>(ConfigureChargeNoteColumn)), null, null, null, null, false, Priority2.None, null, false);
                // Adds a Sum summary over Amount, the same float property shown as a column above.
                // For example, rows of 10.5 and 4.5 sum to 15. The caption comes from a
                // ResourceStrings lookup by numeric key.
                p = p.AddColumnSummary<float>(charge => charge.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(337777), null);
            }
        }

        /// <summary>
        /// Holds one delegate per setup or sort callback used by BuildChargeFilters. The fields are
        /// static, so they belong to the type rather than to one control. In BuildChargeFilters
        /// each field is written only when it is found null.
        /// </summary>
        private static class CachedDelegates
        {
            public static global::System.Action<GridColumnBuilder2<ChargeViewModel, BillingChargeBillMode>> ChargeBillModeColumnSetter;
            public static global::System.Action<GridColumnBuilder2<ChargeViewModel, BillingCharge>> ChargeBillingChargeColumnSetter;
            public static global::System.Action<GridColumnBuilder2<ChargeViewModel, decimal>> ChargeDecimalColumnSetter;
            public static global::System.Action<GridColumnBuilder2<ChargeViewModel, float>> ChargeFloatColumnSetter;
            public static global::System.Action<GridColumnBuilder2<ChargeViewModel, int>> ChargeIntColumnSetter;
            public static global::System.Action<GridColumnBuilder2<ChargeViewModel, int>> ChargeIntColumnSetterB;
            public static global::System.Action<GridColumnBuilder2<ChargeViewModel, string>> ChargeTextColumnFormatter;
            public static global::System.Action<GridColumnBuilder2<ChargeViewModel, string>> ChargeTextColumnSetter;
            public static global::System.Action<GridColumnBuilder2<ChargeViewModel, string>> ChargeTextColumnSetterB;
            public static global::System.Action<GridColumnBuilder2<ChargeViewModel, string>> ChargeTextColumnSetterC;
            public static global::System.Action<IQueryBuilder2<DiagnosisViewModel>> DiagnosisSortByCode;
            public static global::System.Action<IQueryBuilder2<DiagnosisViewModel>> DiagnosisSortByDescription;
            public static global::System.Action<IQueryBuilder2<DiagnosisViewModel>> DiagnosisSortByName;
            public static global::System.Action<IQueryBuilder2<DiagnosisViewModel>> DiagnosisSortByStatus;
        }
    }
}
