/*
 * Configures an entity editor for permitted diagnoses inside a nested helper of the
 * permitted-diagnosis form. BuildBindings first places the form's controls in the editor's toolbar
 * and header and hooks the form's load, validation, insert, update and save methods to editor
 * events. It then maps diagnosis fields and related bill type, payer and client lists onto the
 * form's editors, using shared reader delegates. Finally it attaches a grid query callback.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PermittedDiagnosisForm : GridForm
    {
        private sealed partial class DiagnosisFilterContext
        {
            /// <summary>
            /// Static delegate that is built from BindGrid on the first BuildBindings call, then
            /// reused by every later call and every instance instead of creating a new delegate
            /// each time.
            /// </summary>
            private static Action<IQueryable<BillingPermittedDiagnosis>, EntityGrid<BillingPermittedDiagnosis, PermittedDiagnosisDTO>> ConfigureQuery;
            /// <summary>
            /// Wires the editor's controls, handlers and bindings for a permitted diagnosis.
            /// </summary>
            /// <param name="builder">The editor to configure.</param>
            internal void BuildBindings(EntityEditor<BillingPermittedDiagnosis, PermittedDiagnosisDTO> builder)
            {
                // Each fluent call returns the editor, so controls and callbacks are registered in
                // the order written, and the final result is the editor that later receives the
                // value bindings.
                EntityEditor<BillingPermittedDiagnosis, PermittedDiagnosisDTO> editor = builder
                    .AddToolbarControls(new Control[] { Form.quantityButton, Form.commentsEdit })
                    .AddHeaderControls(new Control[] { Form.cptCodeLookup })
                    .OnDtoLoaded(Form.LoadPermittedDiagnosis)
                    .AddRowAction(Form.ApplyFormValues)
                    .AddHeaderControls(new Control[] { Form.cptCodeLookup })
                    .AddEventHandler(Form.ResetForm, true)
                    .OnResultLoaded(Form.ValidateForm)
                    .OnFilterApplied(Form.HandleInserting)
                    .OnJoinAdded(Form.HandleUpdating)
                    .OnEntityChanged(Form.SavePermittedDiagnosis)
                    .AddChangeHandler(Form.SavePermittedDiagnosis);

                // Scalar bindings pair an expression with a control and a cached reader. Each
                // collection binding pairs an "all" flag with the selected ids, plus delegates
                // that accept all entries, read ids and detect the indeterminate check state.
                editor
                    .BindValue<String, MaskedTextEditor>(d => d.Name, Form.nameEdit, DelegateCache.Instance.ReadEditorText)
                    .BindValue<Int32?, SearchLookUpEditor>(d => (Int32?)d.CptCode.Id, Form.cptCodeLookup, DelegateCache.Instance.ReadOptionalIntValue)
                    .BindValue<Gender, ComboBoxEdit>(d => d.Gender, Form.diagnosisComboBox, DelegateCache.Instance.ReadGenderChoice)
                    .BindWithCollection<Boolean, Int32, LookupPanel>(
                        Form.billTypeList,
                        d => d.AllBillTypes,
                        DelegateCache.Instance.AcceptAllEntries,
                        d => d.BillTypes.Select(billType => billType.Id),
                        DelegateCache.Instance.GetIdsOrEmpty,
                        DelegateCache.Instance.IsCheckedIndeterminate)
                    .BindWithCollection<Boolean, Int32, LookupPanel>(
                        Form.payerList,
                        d => d.AllPayers,
                        DelegateCache.Instance.AcceptAllChecked,
                        d => d.Payers.Select(payer => payer.Id),
                        DelegateCache.Instance.GetSelectionIds,
                        DelegateCache.Instance.IsEnabledAndCheckIndeterminate)
                    .BindWithCollection<Boolean, Int32, LookupPanel>(
                        Form.clientList,
                        d => d.AllClients,
                        DelegateCache.Instance.AcceptAllNodes,
                        d => d.Clients.Select(client => client.Id),
                        DelegateCache.Instance.GetNodeIds,
                        DelegateCache.Instance.IsNodeIndeterminate)
                    .OnCompleted(Form.SetDiagnosisGroupEnabled)
                    .OnQueryBuilt(ConfigureQuery ?? (ConfigureQuery = BindGrid));
            }
        }
    }
}
