/*
 * Wires an AutovalidationRuleEditor's controls and handlers into a generic entity editor for one
 * rule type. Bind chains the registrations: rule saving on row action, entity change and field
 * change; validation hooks on filter, DTO load and result load; a reset handler; value bindings
 * for name, code and result type; and id-collection bindings for tests, clients, physicians and
 * patients.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class AutovalidationRuleEditor : GridForm
    {
        private sealed partial class AutovalidationRuleBinder<TEntity, TDto>
            where TEntity : AutovalidationRule
            where TDto : AutovalidationRuleDTO
        {
            // Set by InitializeRule before the grid loads.
            public AutovalidationRuleEditor Owner;
            public IQueryable<TEntity> Query;
            /// <summary>
            /// Maps an entity query to the matching DTO query.
            /// </summary>
            public Func<IQueryable<TEntity>, IQueryable<TDto>> Projection;
            /// <summary>
            /// Null until the first Bind, which stores BuildValidations here so repeated Bind calls
            /// reuse the same delegate instance.
            /// </summary>
            private Action<EntityGrid<TEntity, TDto>> Configure;
            /// <summary>
            /// Owner must be set first, because every registration reads Owner's controls or
            /// methods; a null Owner throws NullReferenceException.
            /// </summary>
            internal void Bind(EntityEditor<TEntity, TDto> editor)
            {
                // codeEdit is both a header control and the control bound to Code.
                editor
                    .AddHeaderControls(new Control[] { Owner.codeEdit })
                    .AddRowAction(new Action<TEntity, bool>(Owner.SaveRule))
                    .OnEntityChanged(Owner.SaveRule<TEntity>)
                    .AddChangeHandler(Owner.SaveRule<TEntity>)
                    .OnFilterApplied(Owner.OnRuleValidating<TEntity>)
                    .OnDtoLoaded(Owner.LoadRule)
                    .OnResultLoaded(Owner.ValidateInputs)
                    .AddEventHandler(Owner.ResetForm, true)
                    .BindValue<string, TextEdit>(x => x.Name, Owner.nameEdit, DelegateCache<TEntity, TDto>.Instance.GetEditText)
                    .BindValue<string, TextEdit>(x => x.Code, Owner.codeEdit, DelegateCache<TEntity, TDto>.Instance.GetEditTextValue)
                    .BindValue<ResultType, ComboBoxEdit>(x => x.ResultType, Owner.resultTypeCombo, DelegateCache<TEntity, TDto>.Instance.GetSelectedResultType)
                    .BindCollection<int, LookupPanel>(x => x.Tests.Select(y => y.Id), Owner.testsPicker, DelegateCache<TEntity, TDto>.Instance.SelectRuleIds)
                    .BindCollection<int, RelationSelector>(x => x.Clients.Select(y => y.Id), Owner.clientsPicker, DelegateCache<TEntity, TDto>.Instance.SelectCriteriaIds)
                    .BindCollection<int, RelationSelector>(x => x.Physicians.Select(y => y.Id), Owner.physiciansPicker, DelegateCache<TEntity, TDto>.Instance.SelectActionIds)
                    .BindCollection<int, RelationSelector>(x => x.Patients.Select(y => y.Id), Owner.patientsPicker, DelegateCache<TEntity, TDto>.Instance.SelectResultIds)
                    .OnQueryBuilt(Configure ?? (Configure = BuildValidations));
            }
        }
    }
}
