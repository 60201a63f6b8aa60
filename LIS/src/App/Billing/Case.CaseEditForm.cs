/*
 * Wires the case editor to this edit form through one fluent chain on the editor. The chain
 * registers toolbar buttons, load, change and completion callbacks, two filter predicates, and
 * bindings from entity properties to controls, each with a reader delegate. Most readers live in
 * SortDelegateCache. The status and priority readers and their emptiness checks sit in
 * BindingClosure and reach the form's combo boxes through Owner. Bindings made with
 * BindWithPredicate pair a reader with an emptiness check.
 */
using System;
using System.Windows.Forms;
using System.Linq.Expressions;
using DevExpress.XtraEditors;
using LIS.Express.Controls;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Cases;

namespace App.Billing
{
    internal partial class CaseEditForm : GridForm
    {
        private sealed partial class BindingClosure
        {
            /// <summary>
            /// The chain reads button and editor fields from Owner at the moment it runs, so the
            /// form's controls must already exist when this is called.
            /// </summary>
            internal void ConfigureCaseBindings(EntityEditor<Case, CaseDTO> editor)
            {
                // The Code expression is held in a local and passed to the first BindValue, while
                // every other binding gives its lambda inline.
                Expression<Func<Case, string>> property = entity => entity.Code;

                // Status and priority use readers and emptiness checks from this class. The
                // subcategory LookUpEdit takes both from SortDelegateCache. The remaining bindings
                // supply a reader only.
                editor.AddToolbarControls(new Control[]
                    {
                        Owner.patientButton, Owner.physicianButton, Owner.quantityButton12, Owner.destinationButton, Owner.quantityButton10,
                        Owner.findEditOrderButton, Owner.quantityButton08, Owner.quantityButton07, Owner.quantityButton06, Owner.findEditButton,
                        Owner.attachmentButton, Owner.controlsButton, Owner.lotButton, Owner.closeButton
                    })
                    .SetShowStatus(false)
                    .OnDtoLoaded((MIVITIX.Core.DataTransferObjects.Common.Cases.CaseDTO caseDto) => Owner.LoadCaseAsync(caseDto))
                    .AddRowAction(Owner.ApplyCaseChanges)
                    .AddEventHandler(Owner.ResetTabs, true)
                    .OnResultLoaded(Owner.ValidateRequiredFields)
                    .OnEntityChanged(Owner.ProcessCaseAsync)
                    .AddChangeHandler(Owner.SubmitCase)
                    .AddPredicate(Owner.BuildHoldFilter)
                    .AddPredicate(Owner.BuildSearchFilter)
                    .BindValue<string, AdvancedTextEdit>(property, Owner.codeTextEdit, SortDelegateCache.Instance.ReadEditText)
                    .BindValue<bool, CheckEdit>(entity => entity.HoldResult, Owner.holdResultCheck, SortDelegateCache.Instance.ReadCheckedState)
                    .BindValue<bool, CheckEdit>(entity => entity.HoldBilling, Owner.holdBillingCheck, SortDelegateCache.Instance.ReadCheckedStateAlt)
                    .BindWithPredicate<CaseStatus, ComboBoxEdit>(entity => entity.Status, Owner.primaryComboBox, ReadStatus, IsStatusEmpty)
                    .BindWithPredicate<CasePriority, ComboBoxEdit>(entity => entity.Priority, Owner.priorityCombo, ReadPriority, IsPriorityEmpty)
                    .BindValue<int?, SearchLookUpControl>(entity => entity.AssigneeId, Owner.assigneeLookup, SortDelegateCache.Instance.ReadIdSource)
                    .BindValue<int?, SearchLookUpControl>(entity => entity.ClientId, Owner.clientLookup2, SortDelegateCache.Instance.ReadIdSourceAlt)
                    .BindValue<int?, SearchLookUpControl>(entity => entity.CaseCategoryId, Owner.categoryLookup, SortDelegateCache.Instance.ReadIdSourceThird)
                    .BindWithPredicate<int?, LookUpEdit>(entity => entity.CaseSubcategoryId, Owner.clientLookup, SortDelegateCache.Instance.ReadLookUpId, SortDelegateCache.Instance.IsLookUpEmpty)
                    .BindValue<string, AdvancedTextEdit>(entity => entity.Subject, Owner.detailEditThree, SortDelegateCache.Instance.ReadAdvancedText)
                    .BindValue<string, ExpressCommentPanel>(entity => entity.Description, Owner.commentPanel, SortDelegateCache.Instance.ReadCommentText)
                    .OnCompleted(Owner.SetButtonsVisibility)
                    .OnQueryBuilt(ConfigureCaseGrid);
            }

            internal CaseStatus ReadStatus(ComboBoxEdit comboBoxEdit)
            {
                // Converts the selected item's text with EnumHelper.StringToValue, reading
                // Owner.primaryComboBox rather than the argument; with no selection, the ?. passes
                // null to the converter.
                return EnumHelper.StringToValue<CaseStatus>(Owner.primaryComboBox.SelectedItem?.ToString());
            }

            internal bool IsStatusEmpty(ComboBoxEdit comboBoxEdit)
            {
                // A null EditValue counts as empty; otherwise the trimmed text decides, so "   "
                // gives true and any non-blank text gives false.
                if (Owner.primaryComboBox.EditValue != null)
                {
                    return string.IsNullOrEmpty(Owner.primaryComboBox.EditValue.ToString().Trim());
                }

                return true;
            }

            internal CasePriority ReadPriority(ComboBoxEdit comboBoxEdit)
            {
                // Same conversion as ReadStatus, applied to Owner.priorityCombo.
                return EnumHelper.StringToValue<CasePriority>(Owner.priorityCombo.SelectedItem?.ToString());
            }

            internal bool IsPriorityEmpty(ComboBoxEdit comboBoxEdit)
            {
                // Same rule as IsStatusEmpty: a null or blank EditValue means no priority is set.
                if (Owner.priorityCombo.EditValue != null)
                {
                    return string.IsNullOrEmpty(Owner.priorityCombo.EditValue.ToString().Trim());
                }

                return true;
            }
        }

        private sealed partial class SortDelegateCache
        {
            // Search readers: text boxes give their text, checks their state, lookups their
            // selected id; an empty subcategory lookup leaves its filter out.
            internal string ReadEditText(AdvancedTextEdit edit) => edit.Text;
            /// <summary>
            /// Readers with identical bodies still give each binding its own method.
            /// </summary>
            internal bool ReadCheckedState(CheckEdit check) => check.Checked;
            internal bool ReadCheckedStateAlt(CheckEdit check) => check.Checked;
            internal int? ReadIdSource(SearchLookUpControl lookup) => lookup.SelectedId;
            internal int? ReadIdSourceAlt(SearchLookUpControl lookup) => lookup.SelectedId;
            internal int? ReadIdSourceThird(SearchLookUpControl lookup) => lookup.SelectedId;
            /// <summary>
            /// `as int?` yields a value only when EditValue holds a boxed int; any other type, or
            /// null, gives null.
            /// </summary>
            internal int? ReadLookUpId(LookUpEdit lookup) => lookup.EditValue as int?;
            /// <summary>
            /// Only null counts as empty here; unlike the combo checks, no text is trimmed or
            /// tested.
            /// </summary>
            internal bool IsLookUpEmpty(LookUpEdit lookup) => lookup.EditValue == null;
            internal string ReadAdvancedText(AdvancedTextEdit edit) => edit.Text;
            /// <summary>
            /// The panel supplies its PlaneText property, not Text.
            /// </summary>
            internal string ReadCommentText(ExpressCommentPanel panel) => panel.PlaneText;
        }
    }
}
