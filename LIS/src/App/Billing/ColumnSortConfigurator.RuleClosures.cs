/*
 * Holds the helper types the billing grid form uses for column setup and modifier-rule lookups.
 * DelegateCache supplies small instance methods that are turned into delegates once, stored in
 * cached fields, and reused afterwards. ApplyRulesClosure carries a modifier rule, the owning
 * form, a rule service and optional code ids, and each of its methods passes one id to a lookup on
 * the owner. IdFilterClosure and ModifierRuleFilter only hold state for queries and selectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds three string columns in the order Code, Name, ActiveDisplay. Only the third
            /// gets a builder callback, which is made from ApplySortOrder on the first call and
            /// kept in SensitivityTextSetterThree for later calls.
            /// </summary>
            internal void BuildSortExpressions(GridColumnConfigurator<SensitivityDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, SensitivityTextSetterThree ?? (SensitivityTextSetterThree = Instance.ApplySortOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplySortOrder(GridColumnBuilder2<SensitivityDTO, string> column)
            {
                // The header comes from the resource lookup by numeric key, not from the property
                // name.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Stateless selector that projects a modifier-rule mapping to its CPT code id.
            /// </summary>
            internal int GetCptCodeId(M2MBillingCptCodeModifierRuleDTO mapping)
            {
                return mapping.CptCodeId;
            }

            /// <summary>
            /// Returns the bill type's own Payers collection as it stands.
            /// </summary>
            internal IEnumerable<BillingPayer> GetPayers(BillingBillType billType)
            {
                return billType.Payers;
            }

            internal int GetEntityId(BillingPayer payer)
            {
                return payer.Id;
            }
        }

        /// <summary>
        /// Holds an id sequence shared between a filter and its caller; it stays null until
        /// assigned.
        /// </summary>
        private sealed class IdFilterClosure
        {
            public IEnumerable<int> Ids;
        }

        /// <summary>
        /// Each getter reads one nullable id with .Value, so it may be called only after that id is
        /// set; otherwise it throws InvalidOperationException.
        /// </summary>
        private sealed class ApplyRulesClosure
        {
            public ModifierRuleDTO ModifierRule;
            public ColumnSortConfigurator Owner;
            public IModifierRuleService ModifierRuleService;
            public int? TestCodeId;
            public int? ProcedureCodeId;
            public int? OrganismCodeId;
            public int? AdditionalFeeCodeId;
            public int? PrimaryCptCodeId;
            public int? SecondaryCptCodeId;

            internal ModifierRuleDTO GetModifierRule()
            {
                // The rule is fetched again through the service, so only the Id of the captured
                // ModifierRule is used here.
                return ModifierRuleService.GetModifierRuleDtoById(ModifierRule.Id);
            }

            internal IEnumerable<string> GetTestCodes()
            {
                // The selector is created once and shared through DelegateCache, and Select is
                // deferred, so the mappings are projected only when enumerated.
                return Owner.GetTestMappings(TestCodeId.Value)
                    .Select(DelegateCache.TestCodeSelector ?? (DelegateCache.TestCodeSelector = DelegateCache.Instance.GetTestCode));
            }

            internal IEnumerable<string> GetProcedureCodes()
            {
                return Owner.GetProcedureMappings(ProcedureCodeId.Value)
                    .Select(DelegateCache.ProcedureCodeSelector ?? (DelegateCache.ProcedureCodeSelector = DelegateCache.Instance.GetProcedureCode));
            }

            internal IEnumerable<string> GetOrganismCodes()
            {
                return Owner.GetOrganismMappings(OrganismCodeId.Value)
                    .Select(DelegateCache.OrganismCodeSelector ?? (DelegateCache.OrganismCodeSelector = DelegateCache.Instance.GetOrganismCode));
            }

            internal IEnumerable<string> GetAdditionalFeeCodes()
            {
                return Owner.GetAdditionalFeeMappings(AdditionalFeeCodeId.Value)
                    .Select(DelegateCache.AdditionalFeeCodeSelector ?? (DelegateCache.AdditionalFeeCodeSelector = DelegateCache.Instance.GetAdditionalFeeCode));
            }

            internal CptCodeDTO GetPrimaryCptCode()
            {
                // The primary id goes to the travel-fee lookup and the secondary id to the
                // sensitivity lookup, so the two ids are not interchangeable.
                return Owner.GetTravelFeeCptCode(PrimaryCptCodeId.Value);
            }

            internal CptCodeDTO GetSecondaryCptCode()
            {
                return Owner.GetSensitivityCptCode(SecondaryCptCodeId.Value);
            }
        }

        private sealed partial class ModifierRuleFilter
        {
            public ColumnSortConfigurator Owner;
            /// <summary>
            /// RuleQuery is the source that Projection turns into DTOs.
            /// </summary>
            public IQueryable<BillingModifierRule> RuleQuery;
            public Func<IQueryable<BillingModifierRule>, IQueryable<ModifierRuleDTO>> Projection;
            /// <summary>
            /// Each selector reads an int? from a lookup editor, so an editor may yield no id.
            /// </summary>
            public Func<SearchLookUpEditor, int?> TestCodeSelector;
            public Func<SearchLookUpEditor, int?> ProcedureCodeSelector;
            public Func<SearchLookUpEditor, int?> OrganismCodeSelector;
            public Func<SearchLookUpEditor, int?> AdditionalFeeCodeSelector;
            public Func<SearchLookUpEditor, int?> PrimaryCptCodeSelector;
            public Func<SearchLookUpEditor, int?> SecondaryCptCodeSelector;
            public Func<SearchLookUpEditor, int?> ModifierRuleIdSelector;
            public Action<EntityGrid<BillingModifierRule, ModifierRuleDTO>> RuleMapping;
        }
    }
}
