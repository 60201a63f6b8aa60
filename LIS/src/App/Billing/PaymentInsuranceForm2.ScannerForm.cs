/*
 * Sets up the insurance charges grid and holds delegate fields and column-setup helpers for the
 * payment and charge grids. BuildChargesGrid binds the grid to an empty typed list and configures
 * its columns through a delegate cached in DelegateCache. It then turns on the group panel and
 * auto-filter, adds a toolbar item wired to OnBulkActionClicked, and sorts rows by Position,
 * highest first. DelegateCache's static fields start null and are filled on first use, so later
 * calls reuse the same delegate object. Its instance methods give each column a resource-string
 * caption plus visibility, width and focus settings.
 */
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace App.Billing {
    internal partial class PaymentInsuranceForm2 : ScannerForm {
        /// <summary>
        /// Each builder call returns the object the next call works on, and the final result is
        /// kept as source so the sort can be applied after the toolbar item is added.
        /// </summary>
        private void BuildChargesGrid(IGridView<PaymentInsuranceChargesDTO> gridControleChargeClaims) {
            // The list starts empty, so the grid shows no rows until its data source gets items.
            var source = gridControleChargeClaims.SetDataSourceWithType(GridDataSourceType.List, new List<PaymentInsuranceChargesDTO>())
                .ConfigureGrid(DelegateCache.ChargesGridInitializer ?? (DelegateCache.ChargesGridInitializer = ConfigureColumns))
                .SetShowGroupPanel(true)
                .SetAutoFilter(true)
                .AddBarItem(new LISBarItem() {
                    Name = ResourceStrings.GetString2(342558),
                    Caption = ResourceStrings.GetString2(343312),
                    Image = Resources.BillinRules,
                    ClickEvent = OnBulkActionClicked
                });
            // The parameter's name only labels the lambda and has no effect on how the sort key is
            // read.
            var parameter = Expression.Parameter(typeof(PaymentInsuranceChargesDTO), ResourceStrings.GetString2(5935));
            // Builds the expression `p => p.Position` by reflection and sorts descending: rows
            // with Position 1, 2, 3 show as 3, 2, 1. The flags also match a non-public instance
            // property. If GetProperty found nothing it would return null, and Expression.Property
            // would then throw ArgumentNullException. The `int` type argument must match
            // Position's type, or Expression.Lambda throws.
            source.SortBy<int>(Expression.Lambda<Func<PaymentInsuranceChargesDTO, int>>(Expression.Property(parameter, typeof(PaymentInsuranceChargesDTO).GetProperty(nameof(PaymentInsuranceChargesDTO.Position), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)), parameter), ColumnSortOrder.Descending);
        }
        [Serializable]
        private sealed partial class DelegateCache {
            /// <summary>
            /// The fields through SetImportStatus fit the PaymentInsuranceDTO grid: key selectors
            /// plus one column-setup action for each column value type (int, string, DateTime,
            /// decimal, status).
            /// </summary>
            public static Func<PaymentInsuranceDTO, int> InsuranceIdSelector;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, int>> SetInsuranceIntValue;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetInsuranceNumberText;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO,int>> SetInsuranceOrderValue;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO,string>> SetInsuranceCodeText;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO,string>> SetInsurerNameText;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetPolicyNumberText;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, DateTime?>> SetEffectiveDate;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetGroupNumberText;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetSubscriberNameText;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetSubscriberIdText;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetRelationshipText;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetNotesText;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, DateTime>> SetPaymentDate;
            /// <summary>
            /// Unlike the other column fields, this turns a DateTime into display text rather than
            /// setting up a column.
            /// </summary>
            public static Func<DateTime, string> FormatPaymentDate;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO,decimal>> SetTotalAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, decimal>> SetAllowedAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, decimal>> SetPaidAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO,decimal>> SetAdjustedAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO,decimal>> SetWriteOffAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO,decimal>> SetPatientAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO,decimal>> SetDeductibleAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO,decimal>> SetCoinsuranceAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO,decimal>> SetCopayAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetCheckNumberText;
            public static Action<GridColumnBuilder2<PaymentInsuranceDTO,BillingImportedPaymentStatus?>> SetImportStatus;
            /// <summary>
            /// Converts a PaymentRuleMatch into a new payment row; the next two fields key payment
            /// rows and pull int ids out of a rule match.
            /// </summary>
            public static Func<PaymentRuleMatch, PaymentInsuranceDTO> CreatePaymentFromRuleMatch;
            public static Func<PaymentInsuranceDTO, int> InsuranceRowKeySelector;
            public static Func<PaymentRuleMatch, IEnumerable<int>> SelectRuleMatchIds;
            /// <summary>
            /// From here to SetChargeRemainingAmount are the column-setup actions for the
            /// PaymentInsuranceChargesDTO grid, one per charge column and its value type.
            /// </summary>
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, int>> SetChargeIntValue;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,int>> SetChargeSequence;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, string>> SetChargeCodeText;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, string>> SetChargeModifierText;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, string>> SetChargeDescriptionText;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,int>> SetChargeUnits;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,decimal>> SetChargeBilledAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, string>> SetChargeNoteText;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, string>> SetChargeReferenceText;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,decimal>> SetChargeAllowedAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,decimal>> SetChargePaidAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,decimal>> SetChargeAdjustmentAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,decimal>> SetChargeDeductibleAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,decimal>> SetChargeCoinsuranceAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,decimal>> SetChargeCopayAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,decimal>> SetChargePatientAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,decimal>> SetChargeWriteOffAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,decimal>> SetChargeProviderAmount;
            public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO,decimal>> SetChargeRemainingAmount;
            /// <summary>
            /// The only field this file fills, via BuildChargesGrid; it holds the ConfigureColumns
            /// method of whichever form instance ran first.
            /// </summary>
            public static Action<GridColumnBuilder5<PaymentInsuranceChargesDTO>> ChargesGridInitializer;
            /// <summary>
            /// From here the fields read one int, bool, string or clone from a payment row, for
            /// filtering, ordering or grouping payment rows.
            /// </summary>
            public static Func<PaymentInsuranceDTO, int> InsuranceChargeCountSelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceSequenceSelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceStatusIdSelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceProviderIdSelector;
            public static Func<PaymentInsuranceDTO, int> InsurancePayerIdSelector;
            public static Func<PaymentInsuranceDTO, int> InsurancePatientIdSelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceClaimIdSelector;
            public static Func<PaymentInsuranceDTO, bool> IsInsuranceReconciled;
            public static Func<PaymentInsuranceDTO, string> InsuranceDisplayText;
            public static Func<PaymentInsuranceDTO, bool> IsInsuranceSelected;
            public static Func<PaymentInsuranceDTO, PaymentInsuranceDTO> CloneInsurancePayment;
            public static Func<PaymentInsuranceDTO, bool> IsInsuranceEligible;
            public static Func<PaymentInsuranceDTO, int> InsuranceCategoryIdSelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceLineNumberSelector;
            public static Predicate<PaymentInsuranceDTO> IsInsurancePaymentMatch;
            public static Func<PaymentInsuranceDTO, bool> IsInsuranceActive;
            public static Func<PaymentInsuranceDTO, int> InsuranceDisplayOrderSelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceGroupIdSelector;
            public static Func<PaymentInsuranceDTO,bool> IsInsuranceLocked;
            public static Func<PaymentInsuranceDTO, int> InsuranceBatchIdSelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceTypeIdSelector;
            public static Func<PaymentInsuranceDTO, bool> IsInsuranceVerified;
            public static Func<PaymentInsuranceDTO,bool> IsInsuranceCommitted;
            public static Func<PaymentInsuranceDTO, bool> IsInsuranceDeleted;
            public static Func<PaymentInsuranceDTO, int> InsuranceVersionSelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceSourceIdSelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceTargetIdSelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceReferenceIdSelector;
            /// <summary>
            /// Selectors that go from a payment row to its charge rows, and from a charge to its
            /// patient-responsibility record and that record's id.
            /// </summary>
            public static Func<PaymentInsuranceDTO, IEnumerable<PaymentInsuranceChargesDTO>> InsuranceChargesSelector;
            public static Func<PaymentInsuranceChargesDTO, PaymentInsurancePatientResponsabilityChargesDTo> ChargeToPatientResponsibilitySelector;
            public static Func<PaymentInsurancePatientResponsabilityChargesDTo, int> PatientResponsibilityIdSelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceLinkedIdSelector;
            public static Func<PaymentInsuranceDTO, bool> IsInsuranceLinked;
            /// <summary>
            /// Read a charge's billed and paid amounts, for example to total them.
            /// </summary>
            public static Func<PaymentInsuranceChargesDTO,decimal> ChargeBilledAmountSelector;
            public static Func<PaymentInsuranceChargesDTO,decimal> ChargePaidAmountSelector;
            public static Func<PaymentInsuranceDTO, string> InsuranceNameSelector;
            public static Func<PaymentInsuranceDTO,int> InsuranceSortKeySelector;
            public static Func<PaymentInsuranceDTO, int> InsuranceGroupOrderSelector;
            public static Func<PaymentInsuranceDTO, IEnumerable<PaymentInsuranceChargesDTO>> InsuranceChargeCollectionSelector;
            public static Func<PaymentInsuranceDTO,string> InsuranceCodeSelector;
            public static Func<PaymentInsuranceDTO, bool> IsInsuranceHighPriority;
            public static Func<PaymentInsuranceDTO,IEnumerable<PaymentInsuranceChargesDTO>> InsuranceChargeListSelector;
            /// <summary>
            /// Mixed selectors: int ids from a charge, the id of a TransactionSearchDTO, and the
            /// text of a key/value pair.
            /// </summary>
            public static Func<PaymentInsuranceChargesDTO,IEnumerable<int>> ChargeIdListSelector;
            public static Func<TransactionSearchDTO, int> TransactionSearchIdSelector;
            public static Func<KeyValuePair<int, string>, string> KeyValueTextSelector;
            /// <summary>
            /// A single shared instance, created when the type is first used, so instance methods
            /// such as ConfigureIdColumn can be stored as delegates without a new object each time.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// The public constructor still lets other instances be made; Instance is shared by
            /// convention only.
            /// </summary>
            public DelegateCache() { }
            /// <summary>
            /// Its signature matches InsuranceIdSelector. A null payment throws
            /// NullReferenceException.
            /// </summary>
            internal int GetInsuranceId(PaymentInsuranceDTO payment) { 
                return payment.Id;
            }
            /// <summary>
            /// Fits SetInsuranceIntValue. The column starts hidden, and HideFromCustomization is
            /// also applied, as in ConfigureSortedIntColumn and ConfigureReadOnlyTextColumn.
            /// </summary>
            internal void ConfigureIdColumn(GridColumnBuilder2<PaymentInsuranceDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// Hidden like the id column, but without the HideFromCustomization call the other
            /// hidden columns get.
            /// </summary>
            internal void ConfigureNumberColumn(GridColumnBuilder2<PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(150837)).WithVisible(false);
            }
            /// <summary>
            /// Same settings as ConfigureIdColumn with a different caption; a second int column for
            /// payment rows.
            /// </summary>
            internal void ConfigureSortedIntColumn(GridColumnBuilder2<PaymentInsuranceDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(392964)).WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// The only hidden string column that also gets HideFromCustomization.
            /// </summary>
            internal void ConfigureReadOnlyTextColumn(GridColumnBuilder2<PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(409765)).WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// Stays visible (no WithVisible call), fits its width to content, and cannot take
            /// focus, so its cells cannot be selected for editing.
            /// </summary>
            internal void ConfigureEditableTextColumn(GridColumnBuilder2<PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151852)).FitToBestWidth().WithAllowFocus(false);
            }
            /// <summary>
            /// Same settings as ConfigureEditableTextColumn with another caption.
            /// </summary>
            internal void ConfigureEditableTextLabelColumn(GridColumnBuilder2<PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151808)).FitToBestWidth().WithAllowFocus(false);
            }
            /// <summary>
            /// For a nullable date column: visible, best-fit width and no focus, like the two text
            /// columns above.
            /// </summary>
            internal void ConfigureDateColumn2(GridColumnBuilder2<PaymentInsuranceDTO, DateTime?> column) {
                column.WithCaption(ResourceStrings.GetString2(106938)).FitToBestWidth().WithAllowFocus(false);
            }
        }
    }
}
