/*
 * Sets up grid columns, column captions, row highlighting and query sort order for billing and
 * microbiology DTO grids, through methods that grid and query builders call back. Several methods
 * hand a builder a delegate kept in a field. The delegate is made from Instance the first time it
 * is needed and reused after that, so each configuration pass does not create a new one. Every
 * caption callback here sets the same resource string. A CPT code can be turned into a
 * modifier-rule row, and the modifier-rule grid highlights rows whose CPT code flag is false.
 */
namespace App.Billing {
    using DevExpress.Data;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
    using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
    using MIVITIX.Core.DataTransferObjects.Billing.Rules;
    using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;

    internal partial class ColumnSortConfigurator : GridForm {

        private sealed partial class DelegateCache {

            /// <summary>
            /// Adds plain Code and Name columns in that order. All other options are left null, so
            /// the builder's defaults apply.
            /// </summary>
            internal void ApplyModifierSorting(GridConfigurator<ModifierDTO> grid) {
                grid.AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// The column caption comes from resource 13842. The TestBasic, additional fee,
            /// procedure, travel fee, organism, sensitivity, billing rule and TestItem callbacks
            /// below use the same id, so changing it here changes none of them.
            /// </summary>
            internal void ApplyCptCodeFilter(GridColumnBuilder2<CptCodeDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Fills both Id and CptCodeId from cptCode.Id, and both Active and CptCodeActive from
            /// cptCode.Active. A code with Id 5 and Active false gives Id 5, CptCodeId 5, Active
            /// false and CptCodeActive false.
            /// </summary>
            internal M2MBillingCptCodeModifierRuleDTO ToModifierRuleDto(CptCodeDTO cptCode) {
                if (cptCode != null) {
                    return new M2MBillingCptCodeModifierRuleDTO() {
                        Id = cptCode.Id,
                        Code = cptCode.Code,
                        Name = cptCode.Name,
                        CptCodeId = cptCode.Id,
                        Active = cptCode.Active,
                        CptCodeActive = cptCode.Active
                    };
                }
                // A null CPT code gives a null rule, not an empty one, so callers must handle
                // null.
                return null;
            }

            /// <summary>
            /// Adds Code and Name columns and highlights rows that match IsCptCodeInactive. The
            /// predicate delegate is cached in InactiveModifierPredicate on the first call.
            /// </summary>
            internal void SortModifierRulesByName(GridBuilder<M2MBillingCptCodeModifierRuleDTO> grid) {
                grid.AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null)
                    .HighlightRows(InactiveModifierPredicate ?? (InactiveModifierPredicate = Instance.IsCptCodeInactive), null, false);
            }

            /// <summary>
            /// Returns true when CptCodeActive is false, so those rows get highlighted. It reads
            /// rule directly, so every row passed in must be non-null.
            /// </summary>
            internal bool IsCptCodeInactive(M2MBillingCptCodeModifierRuleDTO rule) {
                return !rule.CptCodeActive;
            }

            internal void ApplyTestBasicFilter(GridColumnBuilder2<TestBasicDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyAdditionalFeeFilter(GridColumnBuilder2<AditionalFeeDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyProcedureFilter(GridColumnBuilder2<ProcedureDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyTravelFeeFilter(GridColumnBuilder2<TravelFeeDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyOrganismFilter(GridColumnBuilder2<OrganismDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplySensitivityFilter(GridColumnBuilder2<SensitivityDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyBillingRuleFilter(GridColumnBuilder2<BillingRuleDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// The primary sort and the then-sort both use ColumnSortOrder.Descending. Each column
            /// setup delegate is cached in its own field on first use.
            /// </summary>
            internal void SortByCodeAndDisplay(IDtoQuery2<TestItem> query) {
                query.SortBy(CodeSortHandler ?? (CodeSortHandler = Instance.AddCodeNameOrdering), ColumnSortOrder.Descending)
                    .ThenSortBy(CodeThenSortHandler ?? (CodeThenSortHandler = Instance.AddCodeOrNameFilter), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds editable Code, Name and ActiveDisplay columns. Only ActiveDisplay gets a setup
            /// callback, its caption, and that delegate is cached in AddActiveDisplaySort.
            /// </summary>
            internal void AddCodeNameOrdering(GridColumnConfigurator<TestItem> columns) {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, AddActiveDisplaySort ?? (AddActiveDisplaySort = Instance.ApplyActiveDisplayOrdering), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyActiveDisplayOrdering(GridColumnBuilder2<TestItem, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns and caption as AddCodeNameOrdering. Its ActiveDisplay
            /// callback is cached in OrActiveDisplaySort instead, so the two sort steps each hold
            /// their own delegate.
            /// </summary>
            internal void AddCodeOrNameFilter(GridColumnConfigurator<TestItem> columns) {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, OrActiveDisplaySort ?? (OrActiveDisplaySort = Instance.ApplyActiveDisplayFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyActiveDisplayFilter(GridColumnBuilder2<TestItem, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Applies a descending primary sort and a descending then-sort on additional fees,
            /// using delegates cached in AdditionalFeeSetter and AdditionalFeeSetterTwo.
            /// </summary>
            internal void SortFeeByCodeAndName(IDtoQuery2<AditionalFeeDTO> query) {
                query.SortBy(AdditionalFeeSetter ?? (AdditionalFeeSetter = Instance.BuildAdditionalFeeSort), ColumnSortOrder.Descending)
                    .ThenSortBy(AdditionalFeeSetterTwo ?? (AdditionalFeeSetterTwo = Instance.BuildAdditionalFeeDisplaySort), ColumnSortOrder.Descending);
            }
        }
    }
}
