/*
 * Connects a permitted-diagnosis editor to the controls and handlers of its owning form through
 * one fluent chain of calls. Toolbar and header controls, lifecycle callbacks and change handlers
 * are registered first. Value bindings and list bindings come next, and completion and query-built
 * callbacks come last.
 */
namespace App.Billing
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
    using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;

    internal partial class PermittedDiagnosisForm : GridForm
    {
        private sealed partial class DiagnosisQueryState
        {


            /// <summary>
            /// Every control and handler passed to the editor is read from Owner when this runs, so
            /// the editor receives whatever those members hold at that moment.
            /// </summary>
            internal void BindFilters(EntityEditor<BillingPermittedDiagnosis, PermittedDiagnosisDTO> editor)
            {
                // Each call in the chain is made on the result of the one before it. Each
                // BindValue pairs an entity property path with a control and a reader from
                // DelegateCache.Instance. Each BindWithCollection passes six things: a list
                // control, its full item source, a filter, the entity's current ids, a reader of
                // the chosen ids and a test for the indeterminate state. On the first call
                // BoundHandler is filled from BuildPermittedDiagnosisGrid, and later calls reuse
                // that same delegate.
                editor
                    .AddToolbarControls(new Control[] { this.Owner.quantityButton, this.Owner.commentsEdit })
                    .AddHeaderControls(new Control[] { this.Owner.cptCodeLookup })
                    .OnDtoLoaded(this.Owner.LoadPermittedDiagnosis)
                    .AddRowAction(this.Owner.ApplyFormValues)
                    .AddHeaderControls(new Control[] { this.Owner.cptCodeLookup })
                    .AddEventHandler(this.Owner.ResetForm, true)
                    .OnResultLoaded(this.Owner.ValidateForm)
                    .OnFilterApplied(this.Owner.HandleInserting)
                    .OnJoinAdded(this.Owner.HandleUpdating)
                    .OnEntityChanged(this.Owner.SavePermittedDiagnosis)
                    .AddChangeHandler(this.Owner.SavePermittedDiagnosis)
                    .BindValue(x => x.Name, this.Owner.nameEdit, DelegateCache.Instance.ReadControlText)
                    .BindValue(x => x.CptCode.Id, this.Owner.cptCodeLookup, DelegateCache.Instance.ReadOptionalInt)
                    .BindValue(x => x.Gender, this.Owner.diagnosisComboBox, DelegateCache.Instance.ReadGenderSelection)
                    .BindWithCollection(
                        this.Owner.billTypeList,
                        x => x.AllBillTypes,
                        DelegateCache.Instance.AcceptAllItems,
                        x => x.BillTypes.Select(b => b.Id),
                        DelegateCache.Instance.GetCheckedIds,
                        DelegateCache.Instance.IsCheckIndeterminate)
                    .BindWithCollection(
                        this.Owner.payerList,
                        x => x.AllPayers,
                        DelegateCache.Instance.AcceptAllChecks,
                        x => x.Payers.Select(p => p.Id),
                        DelegateCache.Instance.GetSelectedIds,
                        DelegateCache.Instance.IsEnabledAndIndeterminate)
                    .BindWithCollection(
                        this.Owner.clientList,
                        x => x.AllClients,
                        DelegateCache.Instance.AcceptAllRows,
                        x => x.Clients.Select(c => c.Id),
                        DelegateCache.Instance.GetRowIds,
                        DelegateCache.Instance.IsRowIndeterminate)
                    .OnCompleted(this.Owner.SetDiagnosisGroupEnabled)
                    .OnQueryBuilt(this.BoundHandler ?? (this.BoundHandler = this.BuildPermittedDiagnosisGrid));
            }
        }
    }
}
