/*
 * Wires a call-rule entity editor to the editor form. It first registers the form's controls and
 * its load, save, selection and validation callbacks, then binds client id, code, name, test type
 * and a priority collection, and hooks query building.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing;

internal partial class CallRuleEditor : GridForm
{
    private sealed partial class BindingState
    {
        /// <summary>
        /// Every control and callback is read from Editor, so Editor must be set before this runs.
        /// </summary>
        internal void BindCallRule(EntityEditor<CallRule, CallRuleDTO> editor)
        {
            // SaveRule is registered three times, as row action, entity-change handler and change
            // handler, so each of those events saves the rule.
            var builder = editor
                .AddHeaderControls(new Control[] { Editor.codeEdit })
                .AddToolbarControls(new Control[] { Editor.quantityButtonFirst, Editor.actionButton })
                .OnDtoLoaded(Editor.LoadRule)
                .AddRowAction(Editor.SaveRule)
                .AddEventHandler(Editor.OnSelectionChanged, true)
                .OnResultLoaded(Editor.ValidateInput)
                .OnEntityChanged(Editor.SaveRule)
                .AddChangeHandler(Editor.SaveRule);

            // Each ??= creates its delegate only while the field is null, so later calls reuse
            // that same instance.
            builder
                .AddQueryGroup(ApplyChanges ??= ApplyFilters)
                .BindValue<int?, CallRuleEditor>(c => c.ClientId, Editor,
                    CachedDelegates.NullableIdSelector ??= CachedDelegates.Instance.GetNullableId)
                .BindValue<string, TextEdit>(c => c.Code, Editor.codeEdit,
                    CachedDelegates.TextEditTrimmedValue ??= CachedDelegates.Instance.GetTrimmedEditText)
                .BindValue<string, TextEdit>(c => c.Name, Editor.barcodeTextEdit,
                    CachedDelegates.TextEditTrimmedText ??= CachedDelegates.Instance.GetTrimmedEditValue)
                .BindValue<TestType, ComboBoxEdit>(c => c.TestType, Editor.testTypeCombo,
                    ReadTestType ??= GetTestTypeFallback)
                .BindCollection<OrderPriority, CheckedComboBoxEdit>(Editor.BuildPriorityFilter(), Editor.diagnosisCheckedEdit, Editor.GetPrioritySelector())
                .OnQueryBuilt(SaveDto ??= ConfigureCallRuleGrid);
        }
    }
}
