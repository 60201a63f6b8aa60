/*
 * Wires the diagnosis form's controls and callbacks into a three-type editor through one fluent
 * call chain that returns the editor at each step. Single-value controls are bound to DTO
 * properties with a getter delegate. Each of the three list filters pairs an "all" flag with a
 * collection projection, a child getter and an indeterminate-state check. The chain ends by
 * registering busy-state and grid-loaded handlers.
 */
using DevExpress.XtraEditors;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingPermittedDiagnosisForm : EntityEditForm
    {
        /// <summary>
        /// The editor is typed by the entity, details and grid DTOs, and each single-value Bind
        /// call's generic value type must match the property its lambda selects, such as int? for
        /// CptCodeId.
        /// </summary>
        private void ConfigureFilters(EntityEditor2<BillingPermittedDiagnosisDTO, BillingPermittedDiagnosisDetailsDTO, BillingPermittedDiagnosisGridDTO> editor)
        {
            // Registrations are added in the order written. The three single-value bindings pass
            // null as their last argument, so no extra delegate is supplied there. The Select(s =>
            // s) projections expose each collection's items as a plain sequence.
            editor
                .AddNewControls(new Control[] { codeLookup })
                .AddSearchControls(new Control[] { cptCodeEditor })
                .AddSaved(LoadFromDto)
                .AddValueChanged(SaveToDto)
                .AddSearchControls(new Control[] { cptCodeEditor })
                .AddValidating(ResetForm, true)
                .AddLoaded(ValidateForm)
                .AddItemsLoaded(ValidateEntityOnEdit)
                .AddStateChanged(ValidateEntityOnSave)

                .BindControl<string, MaskedTextEditor>(
                    p => p.Name,
                    diagnosisFilter,
                    GetControlText,
                    null)
                .BindControl<int?, SearchLookUpEditor>(
                    p => p.CptCodeId,
                    cptCodeEditor,
                    GetNullableIndex,
                    null)
                .BindControl<Gender, ComboBoxEdit>(
                    p => p.Gender,
                    diagnosisComboBox,
                    GetGenderFromCombo,
                    null)
                .BindControl<bool, int, LookupPanel>(
                    allBillTypesFilter,
                    p => p.AllBillTypes,
                    IncludeAllItems,
                    p => p.BillTypes.Select(s => s),
                    GetItemChildren,
                    IsCheckIndeterminate)
                .BindControl<bool, int, LookupPanel>(
                    allPayersFilter,
                    p => p.AllPayers,
                    IncludeAllNodes,
                    p => p.Payers.Select(x => x),
                    GetNodeChildren,
                    IsDisabledOrIndeterminate)
                .BindControl<bool, int, RelationSelector>(
                    allClientsFilter,
                    p => p.AllClients,
                    IncludeAllColumns,
                    p => p.Clients.Select(s => s),
                    GetColumnChildren,
                    IsColumnIndeterminate)

                .AddBusyChanged(OnDataLoaded)
                .AddGridLoaded(BuildGridColumns);
        }
    }
}
