/*
 * Sets up lookup editors and saves modifier rules for the form, using nested helper classes. Each
 * list holder has a query field that the caller assigns before calling its Sort method. That
 * method binds the query to the editor, sets the display and value members from resource strings,
 * and adds text columns. The last column shows active status and gets its filter delegate from the
 * shared DelegateCache. The modifier-rule classes work in pairs: a lookup holds the owning form
 * and a ModifierRulesService and fetches the rule for the form's current selection, while a loader
 * holds an edited DTO and uses the lookup's service to write it back.
 */
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator : GridForm
    {
        private sealed partial class ProcedureFilter
        {
            /// <summary>
            /// Builds the editor setup as one chain; columns appear in the order they are added:
            /// code, name, then active status.
            /// </summary>
            internal void SortProcedures(LookupEditor<ProcedureDTO> editor)
            {
                // The same resource key is passed as the source key and as the value member, so
                // the selected value comes from the same field the source is keyed by.
                editor.SetSource(Procedures, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(354728))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(procedure => procedure.Code, null, null, null, null)
                    .AddColumn<string>(procedure => procedure.Name, null, null, null, null)
                    .AddColumn<string>(procedure => procedure.ActiveDisplay, DelegateCache.Instance.ApplyProcedureFilter, null, null, null);
            }
        }

        private sealed class TravelFeeList
        {
            /// <summary>
            /// Must be assigned before SortTravelFees, which reads it when binding the editor.
            /// </summary>
            public IQueryable<TravelFeeDTO> TravelFees;

            /// <summary>
            /// Has the same shape as the procedure setup; only the data set and the status filter
            /// delegate differ.
            /// </summary>
            internal void SortTravelFees(LookupEditor<TravelFeeDTO> editor)
            {
                editor.SetSource(TravelFees, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(354728))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(travelFee => travelFee.Code, null, null, null, null)
                    .AddColumn<string>(travelFee => travelFee.Name, null, null, null, null)
                    .AddColumn<string>(travelFee => travelFee.ActiveDisplay, DelegateCache.Instance.ApplyTravelFeeFilter, null, null, null);
            }
        }

        private sealed class OrganismList
        {
            public IQueryable<OrganismDTO> Organisms;

            /// <summary>
            /// Binds Organisms as the source; the third column is filtered by ApplyOrganismFilter.
            /// </summary>
            internal void SortOrganisms(LookupEditor<OrganismDTO> editor)
            {
                editor.SetSource(Organisms, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(354728))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(organism => organism.Code, null, null, null, null)
                    .AddColumn<string>(organism => organism.Name, null, null, null, null)
                    .AddColumn<string>(organism => organism.ActiveDisplay, DelegateCache.Instance.ApplyOrganismFilter, null, null, null);
            }
        }

        private sealed class SensitivityList
        {
            public IQueryable<SensitivityDTO> Sensitivities;

            /// <summary>
            /// Only the status column has a filter delegate; the code and name columns pass null
            /// for every option.
            /// </summary>
            internal void SortSensitivities(LookupEditor<SensitivityDTO> editor)
            {
                editor.SetSource(Sensitivities, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(354728))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(sensitivity => sensitivity.Code, null, null, null, null)
                    .AddColumn<string>(sensitivity => sensitivity.Name, null, null, null, null)
                    .AddColumn<string>(sensitivity => sensitivity.ActiveDisplay, DelegateCache.Instance.ApplySensitivityFilter, null, null, null);
            }
        }

        private sealed class BillingRuleList
        {
            public IQueryable<BillingRuleDTO> BillingRules;

            /// <summary>
            /// Unlike the other lists, this one adds no code column and uses a different
            /// display-member key, so only the name and status columns appear.
            /// </summary>
            internal void SortBillingRules(LookupEditor<BillingRuleDTO> editor)
            {
                editor.SetSource(BillingRules, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(billingRule => billingRule.Name, null, null, null, null)
                    .AddColumn<string>(billingRule => billingRule.ActiveDisplay, DelegateCache.Instance.ApplyBillingRuleFilter, null, null, null);
            }
        }

        private sealed class ModifierRuleLookup
        {
            public ColumnSortConfigurator Owner;
            public ModifierRulesService Service;

            /// <summary>
            /// Looks up the rule by the owner's SelectedId at the moment of the call, so the owner
            /// must have a selection before this runs.
            /// </summary>
            internal ModifierRuleDTO FetchModifierRule()
            {
                return Service.GetById(Owner.SelectedId.Value);
            }
        }

        private sealed class ModifierRuleLoader
        {
            public ModifierRuleDTO Rule;
            /// <summary>
            /// Provides the service that the loader uses; the loader holds no service of its own.
            /// </summary>
            public ModifierRuleLookup Context;

            /// <summary>
            /// Returns the result of Update, not the Rule field itself.
            /// </summary>
            internal ModifierRuleDTO SaveModifierRule()
            {
                return Context.Service.Update(Rule);
            }
        }

        private sealed class ModifierRuleLoader2
        {
            public ColumnSortConfigurator Owner;
            public ModifierRulesService Service;

            /// <summary>
            /// Does the same fetch as ModifierRuleLookup; ModifierRuleSaver uses this type as its
            /// context.
            /// </summary>
            internal ModifierRuleDTO FetchModifierRuleById()
            {
                return Service.GetById(Owner.SelectedId.Value);
            }
        }

        private sealed class ModifierRuleSaver
        {
            public ModifierRuleDTO Rule;
            public ModifierRuleLoader2 Context;

            /// <summary>
            /// Sends Rule through the context's service; the context's Owner is not read here.
            /// </summary>
            internal ModifierRuleDTO PersistModifierRule()
            {
                return Context.Service.Update(Rule);
            }
        }
    }
}
