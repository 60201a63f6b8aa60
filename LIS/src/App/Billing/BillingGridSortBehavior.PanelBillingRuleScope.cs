/*
 * Connects a panel billing rule editor to its owning grid form. A nested scope object holds the
 * form, a rule query, a projection of that query to DTOs, and a cached sorter delegate. Its one
 * method passes the form's handlers and controls to the editor through one chained call. Each rule
 * property is linked to a control through accessor delegates taken from the shared DelegateCache
 * instance. The boolean billing targets use a checked and an indeterminate predicate. Each scope
 * grid pairs an "All" flag with an id list.
 */
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace App.Billing
{
    internal partial class BillingGridSortBehavior : GridForm
    {
        private sealed partial class PanelBillingRuleScope
        {
            /// <summary>
            /// The binding method reads every handler and control from this reference. It must be
            /// assigned before BindPanelBillingRuleFields is called, because reading a member
            /// through a null Owner throws NullReferenceException.
            /// </summary>
            internal BillingGridSortBehavior Owner;
            /// <summary>
            /// Because this is an IQueryable, the query is composed here but does not run until
            /// something enumerates it.
            /// </summary>
            internal System.Linq.IQueryable<PanelBillingRule> Rules;
            /// <summary>
            /// Maps the rule query to a DTO query. Its input and output are both IQueryable, so the
            /// result can still be filtered or sorted before it runs.
            /// </summary>
            internal Func<System.Linq.IQueryable<PanelBillingRule>, System.Linq.IQueryable<PanelBillingRuleDTO>> ProjectRules;
            /// <summary>
            /// Starts as null. On the first binding, the `??` assignment builds a delegate from
            /// ConfigureColumns and stores it here. Later bindings pass that same stored instance,
            /// so no new delegate is created for each editor.
            /// </summary>
            private Action<EntityGrid<PanelBillingRule, PanelBillingRuleDTO>> RuleSorter;
            /// <summary>
            /// Wires every panel billing rule field and lifecycle hook onto one editor through a
            /// single fluent chain, so each call returns the editor for the next one.
            /// </summary>
            internal void BindPanelBillingRuleFields(EntityEditor<PanelBillingRule, PanelBillingRuleDTO> editor)
            {
                // Each "All" flag is bound together with its id list, the flag read from the
                // grid's check state and the ids from its selected items. So "all payers" and a
                // set of chosen payers travel as one binding and are not kept apart.
                editor
                    .OnDtoLoaded(Owner.LoadRule)
                    .AddRowAction(Owner.FillRule)
                    .AddHeaderControls(new Control[] { Owner.panelLookup })
                    .AddToolbarControls(new Control[] { Owner.comments })
                    .AddEventHandler(Owner.ResetForm, true)
                    .OnFilterApplied(Owner.OnRuleSaving)
                    .OnJoinAdded(Owner.OnRuleDeleting)
                    .OnEntityChanged(Owner.SaveRule)
                    .AddChangeHandler(Owner.SaveRule)
                    .OnResultLoaded(Owner.ValidateForm)
                    .BindValue<string, AdvancedTextEdit>(r => r.Name, Owner.nameEdit, DelegateCache.Instance.GetEditText)
                    .BindValue<int?, SearchLookUpEditor>(r => r.PanelId, Owner.panelLookup, DelegateCache.Instance.GetIntegerValue)
                    .BindValue<DateTime?, DateEdit>(r => r.EffectiveDate, Owner.effectiveDateEdit, DelegateCache.Instance.GetDateValue)
                    .BindWithPredicate<bool, CheckEdit>(r => r.BillToInsurance, Owner.billToInsuranceCheck,
                        DelegateCache.Instance.IsChecked, DelegateCache.Instance.IsIndeterminate)
                    .BindWithPredicate<bool, CheckEdit>(r => r.BillToClient, Owner.billToClientCheck,
                        DelegateCache.Instance.IsSecondChecked, DelegateCache.Instance.IsSecondIndeterminate)
                    .BindWithPredicate<bool, CheckEdit>(r => r.BillToPatient, Owner.billToPatientCheck,
                        DelegateCache.Instance.IsThirdChecked, DelegateCache.Instance.IsThirdIndeterminate)
                    .BindWithCollection<bool, int, LookupPanel>(Owner.billTypeGrid,
                        r => r.AllBillTypes, DelegateCache.Instance.IsSelectionItemChecked,
                        r => r.BillTypes.Select(t => t.Id), DelegateCache.Instance.GetSelectionItemIds,
                        DelegateCache.Instance.IsSelectionItemAvailable)
                    .BindWithCollection<bool, int, LookupPanel>(Owner.payerGrid,
                        r => r.AllPayers, DelegateCache.Instance.IsSelectionGroupChecked,
                        r => r.Payers.Select(p => p.Id), DelegateCache.Instance.GetSelectionGroupIds,
                        DelegateCache.Instance.IsSelectionGroupAvailable)
                    .BindWithCollection<bool, int, LookupPanel>(Owner.clientList,
                        r => r.AllClients, DelegateCache.Instance.IsSelectionSubgroupChecked,
                        r => r.Clients.Select(c => c.Id), DelegateCache.Instance.GetSelectionSubgroupIds,
                        DelegateCache.Instance.IsSelectionSubgroupAvailable)
                    .BindWithCollection<bool, int, RelationSelector>(Owner.groupCheck,
                        r => r.AllPatients, DelegateCache.Instance.IsSelectionFilterChecked,
                        r => r.Patients.Select(p => p.Id), DelegateCache.Instance.GetSelectionFilterIds,
                        DelegateCache.Instance.IsSelectionFilterAvailable)
                    .OnCompleted(Owner.SetPanelEnabled)
                    .OnQueryBuilt(RuleSorter ?? (RuleSorter = ConfigureColumns));
            }
        }
    }
}
