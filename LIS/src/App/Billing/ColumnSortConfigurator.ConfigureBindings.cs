/*
 * Wires the modifier-rule filter's controls to an EntityEditor for BillingModifierRule and
 * ModifierRuleDTO through one fluent chain, and supplies the small control readers that chain
 * uses. ConfigureBindings adds header and toolbar controls, attaches the owner's load, row, reset,
 * validation, insert, update, relation-save and completion handlers to the editor's hooks, and
 * binds DTO properties to controls. Most readers are DelegateCache methods that are turned into
 * delegates and stored in static fields the first time they are needed. Every editor configured
 * afterwards then shares those same delegate objects. All seven charge-id bindings write to
 * cacheWriter and depend on the charge combo's current selection.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator
    {
        private sealed partial class ModifierRuleFilter
        {
            /// <summary>
            /// The charge-id lambdas read chargeComboBox.SelectedIndex each time they are
            /// evaluated, not once when this method runs. For example, with the Procedure charge
            /// selected, only the ProcedureId lambda returns the DTO's id, and the other six return
            /// null.
            /// </summary>
            internal void ConfigureBindings(EntityEditor<BillingModifierRule, ModifierRuleDTO> editor)
            {
                // Each `Field ?? (Field = Method)` argument creates the delegate only while the
                // static field is still null and stores it there, so a second call reuses the
                // stored delegate instead of allocating a new one. The arguments of
                // BindWithCollection are, in order: the control, the DTO's "all" property, the
                // select-all reader, the projection from the DTO to ids, the checked-id reader,
                // and the reader that decides whether the filter is left out.
                editor
                    .AddHeaderControls(new Control[] { Owner.chargeComboBox, Owner.cacheWriter })
                    .AddToolbarControls(new Control[] { Owner.actionPanel })
                    .AddHeaderControls(new Control[] { Owner.chargeComboBox, Owner.cacheWriter })
                    .OnDtoLoaded(Owner.LoadRule)
                    .AddRowAction(Owner.PopulateRule)
                    .AddEventHandler(Owner.ResetBillingRuleForm, true)
                    .OnResultLoaded(Owner.ValidateRequiredFields)
                    .OnFilterApplied(Owner.OnRuleInserting)
                    .OnJoinAdded(Owner.OnRuleUpdating)
                    .OnEntityChanged(Owner.SaveRuleRelations)
                    .AddChangeHandler(Owner.SaveRuleRelations)
                    .BindValue(x => x.Name, Owner.notesEdit,
                        DelegateCache.AdvancedTextEditTextSelector ?? (DelegateCache.AdvancedTextEditTextSelector = DelegateCache.Instance.GetAdvancedTextEditText))
                    .BindValue(x => x.Charge, Owner.chargeComboBox,
                        DelegateCache.BillingChargeSelector ?? (DelegateCache.BillingChargeSelector = DelegateCache.Instance.GetBillingCharge))
                    .BindWithPredicate(x => x.BillToInsurance, Owner.testCheck,
                        DelegateCache.CheckEditFlagOne ?? (DelegateCache.CheckEditFlagOne = DelegateCache.Instance.GetCheckEditFlagOne),
                        DelegateCache.CheckEditFlagTwo ?? (DelegateCache.CheckEditFlagTwo = DelegateCache.Instance.GetCheckEditFlagTwo))
                    .BindWithPredicate(x => x.BillToClient, Owner.includeInactiveCheck,
                        DelegateCache.CheckEditFlagThree ?? (DelegateCache.CheckEditFlagThree = DelegateCache.Instance.GetCheckEditFlagThree),
                        DelegateCache.CheckEditFlagFour ?? (DelegateCache.CheckEditFlagFour = DelegateCache.Instance.GetCheckEditFlagFour))
                    .BindWithPredicate(x => x.BillToPatient, Owner.onlyActiveCheck,
                        DelegateCache.CheckEditFlagFive ?? (DelegateCache.CheckEditFlagFive = DelegateCache.Instance.GetCheckEditFlagFive),
                        DelegateCache.CheckEditFlagSix ?? (DelegateCache.CheckEditFlagSix = DelegateCache.Instance.GetCheckEditFlagSix))
                    .BindValue(x => (BillingCharge)Owner.chargeComboBox.SelectedIndex == BillingCharge.Test ? x.TestId : null, Owner.cacheWriter,
                        TestCodeSelector ?? (TestCodeSelector = ValueIfSelectedIndex1))
                    .BindValue(x => (BillingCharge)Owner.chargeComboBox.SelectedIndex == BillingCharge.AdditionalFee ? x.AdditionalFeeId : null, Owner.cacheWriter,
                        ProcedureCodeSelector ?? (ProcedureCodeSelector = ValueIfSelectedIndex2))
                    .BindValue(x => (BillingCharge)Owner.chargeComboBox.SelectedIndex == BillingCharge.Procedure ? x.ProcedureId : null, Owner.cacheWriter,
                        OrganismCodeSelector ?? (OrganismCodeSelector = ValueIfSelectedIndex4))
                    .BindValue(x => (BillingCharge)Owner.chargeComboBox.SelectedIndex == BillingCharge.TravelFee ? x.TravelFeeId : null, Owner.cacheWriter,
                        AdditionalFeeCodeSelector ?? (AdditionalFeeCodeSelector = ValueIfSelectedIndex8))
                    .BindValue(x => (BillingCharge)Owner.chargeComboBox.SelectedIndex == BillingCharge.Organism ? x.OrganismId : null, Owner.cacheWriter,
                        PrimaryCptCodeSelector ?? (PrimaryCptCodeSelector = ValueIfSelectedIndex16))
                    .BindValue(x => (BillingCharge)Owner.chargeComboBox.SelectedIndex == BillingCharge.Sensitivity ? x.SensitivityId : null, Owner.cacheWriter,
                        SecondaryCptCodeSelector ?? (SecondaryCptCodeSelector = ValueIfSelectedIndex32))
                    .BindValue(x => (BillingCharge)Owner.chargeComboBox.SelectedIndex == BillingCharge.BillingRule ? x.BillingRuleId : null, Owner.cacheWriter,
                        ModifierRuleIdSelector ?? (ModifierRuleIdSelector = ValueIfSelectedIndex64))
                    .BindWithCollection(Owner.billTypeList, x => x.AllBillTypes,
                        DelegateCache.RowFlagOne ?? (DelegateCache.RowFlagOne = DelegateCache.Instance.GetRowFlagOne),
                        m => m.BillTypes.Select(x => x.Id),
                        DelegateCache.RowCodesOne ?? (DelegateCache.RowCodesOne = DelegateCache.Instance.GetRowCodesOne),
                        DelegateCache.RowFlagTwo ?? (DelegateCache.RowFlagTwo = DelegateCache.Instance.GetRowFlagTwo))
                    .BindWithCollection(Owner.payerList, x => x.AllPayers,
                        DelegateCache.RowFlagThree ?? (DelegateCache.RowFlagThree = DelegateCache.Instance.GetRowFlagThree),
                        m => m.Payers.Select(x => x.Id),
                        DelegateCache.RowCodesTwo ?? (DelegateCache.RowCodesTwo = DelegateCache.Instance.GetRowCodesTwo),
                        DelegateCache.RowFlagFour ?? (DelegateCache.RowFlagFour = DelegateCache.Instance.GetRowFlagFour))
                    .BindWithCollection(Owner.chargeList, x => x.AllClients,
                        DelegateCache.RowFlagFive ?? (DelegateCache.RowFlagFive = DelegateCache.Instance.GetRowFlagFive),
                        m => m.Clients.Select(x => x.Id),
                        DelegateCache.RowCodesThree ?? (DelegateCache.RowCodesThree = DelegateCache.Instance.GetRowCodesThree),
                        DelegateCache.RowFlagSix ?? (DelegateCache.RowFlagSix = DelegateCache.Instance.GetRowFlagSix))
                    .BindWithCollection(Owner.loadingOverlay, x => x.AllPatients,
                        DelegateCache.OrganismFlagOne ?? (DelegateCache.OrganismFlagOne = DelegateCache.Instance.GetOrganismFlagOne),
                        m => m.Patients.Select(x => x.Id),
                        DelegateCache.OrganismCodesOne ?? (DelegateCache.OrganismCodesOne = DelegateCache.Instance.GetOrganismCodesOne),
                        DelegateCache.OrganismFlagTwo ?? (DelegateCache.OrganismFlagTwo = DelegateCache.Instance.GetOrganismFlagTwo))
                    .BindCollection(m => m.Modifiers.Select(x => x.Id), Owner.modifierLoader,
                        DelegateCache.RowCodesFour ?? (DelegateCache.RowCodesFour = DelegateCache.Instance.GetRowCodesFour))
                    .OnCompleted(Owner.SetEditingEnabled)
                    .OnQueryBuilt(RuleMapping ?? (RuleMapping = ApplyModifierRuleSort));
            }
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// These fields are static and start out null. ConfigureBindings fills each one on
            /// first use, and the value is then shared by every ModifierRuleFilter instance.
            /// </summary>
            public static Func<AdvancedTextEdit, string> AdvancedTextEditTextSelector;
            /// <summary>
            /// Reads the charge combo that the Charge binding uses.
            /// </summary>
            public static Func<ComboBoxEdit, BillingCharge> BillingChargeSelector;
            /// <summary>
            /// The flags are used in pairs. One and Two read testCheck for BillToInsurance, Three
            /// and Four read includeInactiveCheck for BillToClient, and Five and Six read
            /// onlyActiveCheck for BillToPatient.
            /// </summary>
            public static Func<CheckEdit, bool> CheckEditFlagOne, CheckEditFlagTwo, CheckEditFlagThree, CheckEditFlagFour, CheckEditFlagFive, CheckEditFlagSix;
            /// <summary>
            /// The flags are used in pairs. One and Two read billTypeList, Three and Four read
            /// payerList, and Five and Six read chargeList, which is bound to AllClients.
            /// </summary>
            public static Func<LookupPanel, bool> RowFlagOne, RowFlagTwo, RowFlagThree, RowFlagFour, RowFlagFive, RowFlagSix;
            /// <summary>
            /// One, Two and Three read billTypeList, payerList and chargeList. Four reads
            /// modifierLoader for the Modifiers binding, which takes no flags.
            /// </summary>
            public static Func<LookupPanel, IEnumerable<int>> RowCodesOne, RowCodesTwo, RowCodesThree, RowCodesFour;
            /// <summary>
            /// One and Two are the select-all and leave-out readers for loadingOverlay, which is
            /// bound to AllPatients.
            /// </summary>
            public static Func<RelationSelector, bool> OrganismFlagOne, OrganismFlagTwo;
            /// <summary>
            /// Reads the checked patient ids from loadingOverlay.
            /// </summary>
            public static Func<RelationSelector, IEnumerable<int>> OrganismCodesOne;
            /// <summary>
            /// The four code-selector fields map a CPT-code mapping DTO to a string. Their
            /// signatures match GetTestCode through GetAdditionalFeeCode below.
            /// </summary>
            public static Func<M2MBillingCptCodeTestDTO, string> TestCodeSelector;
            public static Func<M2MBillingCptCodeProcedureDTO, string> ProcedureCodeSelector;
            public static Func<M2MBillingCptCodeOrganismDTO, string> OrganismCodeSelector;
            public static Func<M2MBillingCptCodeAdditionalFeeDTO, string> AdditionalFeeCodeSelector;

            /// <summary>
            /// Supplies the text that becomes the rule's Name.
            /// </summary>
            internal string GetAdvancedTextEditText(AdvancedTextEdit edit) => edit.Text;

            // The combo box lists the charges in enum order, as the code-id selectors read it.
            internal BillingCharge GetBillingCharge(ComboBoxEdit combo) => (BillingCharge)combo.SelectedIndex;

            // Each check edit filters on Checked and is left out while indeterminate.
            internal bool GetCheckEditFlagOne(CheckEdit check) => check.Checked;
            /// <summary>
            /// Indeterminate is the check edit's third state, so a bool from Checked alone cannot
            /// tell it apart from unchecked. A separate reader is therefore needed.
            /// </summary>
            internal bool GetCheckEditFlagTwo(CheckEdit check) => check.CheckState == CheckState.Indeterminate;
            internal bool GetCheckEditFlagThree(CheckEdit check) => check.Checked;
            /// <summary>
            /// This reader applies the same rule as GetCheckEditFlagTwo, but is bound to
            /// includeInactiveCheck.
            /// </summary>
            internal bool GetCheckEditFlagFour(CheckEdit check) => check.CheckState == CheckState.Indeterminate;
            internal bool GetCheckEditFlagFive(CheckEdit check) => check.Checked;
            /// <summary>
            /// This reader applies the same rule as GetCheckEditFlagTwo, but is bound to
            /// onlyActiveCheck.
            /// </summary>
            internal bool GetCheckEditFlagSix(CheckEdit check) => check.CheckState == CheckState.Indeterminate;

            // A list's "all" flag is its select-all check; its ids are the checked rows; a
            // disabled list or an indeterminate select-all leaves the filter out.
            internal bool GetRowFlagOne(LookupPanel panel) => panel.SelectAll;
            /// <summary>
            /// A null SelectedIdsView becomes a new empty list, so the binding always receives a
            /// sequence. Each such call allocates its own list.
            /// </summary>
            internal IEnumerable<int> GetRowCodesOne(LookupPanel panel) => panel.SelectedIdsView ?? new List<int>();
            /// <summary>
            /// The || operator short-circuits, so a disabled panel returns true without reading
            /// selectAllCheck. An enabled panel returns true only while its select-all check is
            /// indeterminate.
            /// </summary>
            internal bool GetRowFlagTwo(LookupPanel panel) => !panel.Enabled || panel.selectAllCheck.CheckState == CheckState.Indeterminate;
            internal bool GetRowFlagThree(LookupPanel panel) => panel.SelectAll;
            internal IEnumerable<int> GetRowCodesTwo(LookupPanel panel) => panel.SelectedIdsView ?? new List<int>();
            /// <summary>
            /// This reader applies the same disabled-or-indeterminate rule as GetRowFlagTwo, but to
            /// payerList.
            /// </summary>
            internal bool GetRowFlagFour(LookupPanel panel) => !panel.Enabled || panel.selectAllCheck.CheckState == CheckState.Indeterminate;
            internal bool GetRowFlagFive(LookupPanel panel) => panel.SelectAll;
            internal IEnumerable<int> GetRowCodesThree(LookupPanel panel) => panel.SelectedIdsView ?? new List<int>();
            /// <summary>
            /// This reader applies the same disabled-or-indeterminate rule as GetRowFlagTwo, but to
            /// chargeList.
            /// </summary>
            internal bool GetRowFlagSix(LookupPanel panel) => !panel.Enabled || panel.selectAllCheck.CheckState == CheckState.Indeterminate;
            /// <summary>
            /// This is the only id reader without a matching pair of flags. Null again becomes an
            /// empty list.
            /// </summary>
            internal IEnumerable<int> GetRowCodesFour(LookupPanel panel) => panel.SelectedIdsView ?? new List<int>();

            /// <summary>
            /// For a RelationSelector, IsChecked takes the place of a LookupPanel's SelectAll.
            /// </summary>
            internal bool GetOrganismFlagOne(RelationSelector selector) => selector.IsChecked;
            /// <summary>
            /// Null CheckedIds becomes an empty list, the same as for the list panels.
            /// </summary>
            internal IEnumerable<int> GetOrganismCodesOne(RelationSelector selector) => selector.CheckedIds ?? new List<int>();
            /// <summary>
            /// A disabled selector leaves the filter out without reading selectAllCheck, the same
            /// as GetRowFlagTwo.
            /// </summary>
            internal bool GetOrganismFlagTwo(RelationSelector selector) => !selector.Enabled || selector.selectAllCheck.CheckState == CheckState.Indeterminate;

            /// <summary>
            /// Returns the mapping row's Code unchanged. The three methods below do the same for
            /// their own mapping types.
            /// </summary>
            internal string GetTestCode(M2MBillingCptCodeTestDTO mapping) => mapping.Code;
            internal string GetProcedureCode(M2MBillingCptCodeProcedureDTO mapping) => mapping.Code;
            internal string GetOrganismCode(M2MBillingCptCodeOrganismDTO mapping) => mapping.Code;
            internal string GetAdditionalFeeCode(M2MBillingCptCodeAdditionalFeeDTO mapping) => mapping.Code;
        }
    }
}
