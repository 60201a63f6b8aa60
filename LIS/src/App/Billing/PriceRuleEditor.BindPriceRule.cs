/*
 * Connects a price-rule editor to the controls and handlers of the form held in Owner. One fluent
 * chain first registers the owner's callbacks for load, row, reset, filter, join, entity-change
 * and result events. It then binds each BillingPriceRule property to a control through a reader
 * delegate. Each call feeds its return value to the next, so registrations build up in the order
 * written and end with a completion callback and a grid setup step. Reader delegates are kept in
 * fields, either on DelegateCache or on this class, and are created only while the field is still
 * null, so later calls reuse the first instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class PriceRuleEditor : GridForm
    {
        private sealed partial class PriceRuleBindings
        {
            /// <summary>
            /// Needs Owner to be set, because every handler, control and selector used below is
            /// taken from it.
            /// </summary>
            internal void BindPriceRule(EntityEditor<BillingPriceRule, PriceRuleDTO> editor)
            {
                // The pairings go by the code, not by the event names: OnFilterApplied runs
                // Owner.OnInserting, OnJoinAdded runs Owner.OnUpdating, and OnEntityChanged and
                // AddChangeHandler run the two save methods. Swapping them changes which owner
                // method reacts to which event.
                var editorChain = editor.OnDtoLoaded(new Action<BillingPriceRule>(Owner.ShowRule))
                    .AddRowAction(new Action<BillingPriceRule, bool>(Owner.CopyFormToRule))
                    .AddEventHandler(new Action<object, EventArgs>(Owner.ResetForm), true)
                    .AddHeaderControls(new Control[] { Owner.chargeComboBox, Owner.percentEdit })
                    .AddToolbarControls(new Control[] { Owner.commentButtons })
                    .OnFilterApplied(new Action<EntityVetoEventArgs<BillingPriceRule>>(Owner.OnInserting))
                    .OnJoinAdded(new Action<EntityCancelRequestEventArgs<BillingPriceRule>>(Owner.OnUpdating))
                    .OnEntityChanged(new Action<BillingPriceRule>(Owner.SaveAndInsert))
                    .AddChangeHandler(new Action<BillingPriceRule>(Owner.SaveAndUpdate))
                    .OnResultLoaded(new Action<ValidationState>(Owner.ValidateForm));

                // Name is read from commentTextEdit as text. The ?? assignment builds the
                // DelegateCache reader only on first use and returns the stored one after that.
                var named = editorChain.BindValue<string, AdvancedTextEdit>(x => x.Name,
                    Owner.commentTextEdit,
                    DelegateCache.ReadEditorText ??
                    (DelegateCache.ReadEditorText = new Func<AdvancedTextEdit, string>(DelegateCache.Instance.GetEditorText)));

                // The combo box is bound to Charge below, as a header control registered above.
                ComboBoxEdit chargeControl = Owner.chargeComboBox;
                // This is the same cache-on-first-use pattern written out with a local. The local
                // keeps the delegate that is finally passed in, whichever branch runs.
                Func<ComboBoxEdit, BillingCharge> chargeReader = chargeSelector;
                // On the first call chargeSelector is null, so a delegate over GetSelectedCharge
                // is created. On a second call the field is already set and that same instance is
                // passed again.
                if (chargeReader == null)
                {
                    // The chained assignment stores the new delegate in the field and the local at
                    // once. Both therefore refer to one instance.
                    chargeReader = chargeSelector = new Func<ComboBoxEdit, BillingCharge>(GetSelectedCharge);
                }
                // Charge takes whatever chargeReader returns for chargeControl.
                var bound = named.BindValue<BillingCharge, ComboBoxEdit>(x => x.Charge, chargeControl, chargeReader);

                // TestId, AdditionalFeeId, ProcedureId, TravelFeeId, OrganismId and SensitivityId
                // are all read from the same percentEdit control, each through its own resolver,
                // so reordering the resolvers would move values between properties. EffectiveDate
                // comes from effectiveDate. Each bill-to flag passes two CheckEdit readers, one
                // for the value and one for the predicate. Each collection binding passes an "All"
                // flag with its reader, the rule's current ids with an id reader, and a further
                // bool reader. Patients use a RelationSelector, and the other three use
                // LookupPanel. The chain ends by handing SetRuleGroupEnabled a bool and
                // configuring the grid through ConfigurePriceRuleGrid.
                bound.BindValue<int?, SearchLookUpEditor>(x => x.TestId,
                        Owner.percentEdit,
                        idSelector ?? (idSelector = new Func<SearchLookUpEditor, int?>(ResolveFirstChargeId)))
                    .BindValue<int?, SearchLookUpEditor>(x => x.AdditionalFeeId,
                        Owner.percentEdit,
                        quantitySelector ?? (quantitySelector = new Func<SearchLookUpEditor, int?>(ResolveSecondChargeId)))
                    .BindValue<int?, SearchLookUpEditor>(x => x.ProcedureId,
                        Owner.percentEdit,
                        priceRuleIdSelector ?? (priceRuleIdSelector = new Func<SearchLookUpEditor, int?>(ResolveThirdChargeId)))
                    .BindValue<int?, SearchLookUpEditor>(x => x.TravelFeeId,
                        Owner.percentEdit,
                        cptCodeIdSelector ?? (cptCodeIdSelector = new Func<SearchLookUpEditor, int?>(ResolveFourthChargeId)))
                    .BindValue<int?, SearchLookUpEditor>(x => x.OrganismId,
                        Owner.percentEdit,
                        chargeIdSelector ?? (chargeIdSelector = new Func<SearchLookUpEditor, int?>(ResolveFifthChargeId)))
                    .BindValue<int?, SearchLookUpEditor>(x => x.SensitivityId,
                        Owner.percentEdit,
                        legacyIdSelector ?? (legacyIdSelector = new Func<SearchLookUpEditor, int?>(ResolveSixthChargeId)))
                    .BindValue<DateTime?, DateEdit>(x => x.EffectiveDate,
                        Owner.effectiveDate,
                        DelegateCache.ReadDateValue ?? (DelegateCache.ReadDateValue = new Func<DateEdit, DateTime?>(DelegateCache.Instance.GetDateValue)))
                    .BindWithPredicate<bool, CheckEdit>(x => x.BillToInsurance,
                        Owner.billToInsuranceCheck,
                        DelegateCache.ReadChecked ?? (DelegateCache.ReadChecked = new Func<CheckEdit, bool>(DelegateCache.Instance.GetChecked)),
                        DelegateCache.ReadIndeterminate ?? (DelegateCache.ReadIndeterminate = new Func<CheckEdit, bool>(DelegateCache.Instance.GetIndeterminate)))
                    .BindWithPredicate<bool, CheckEdit>(x => x.BillToClient,
                        Owner.billToClientCheck,
                        DelegateCache.ReadCheckedOption ?? (DelegateCache.ReadCheckedOption = new Func<CheckEdit, bool>(DelegateCache.Instance.GetCheckedOption)),
                        DelegateCache.ReadIndeterminateOption ?? (DelegateCache.ReadIndeterminateOption = new Func<CheckEdit, bool>(DelegateCache.Instance.GetIndeterminateOption)))
                    .BindWithPredicate<bool, CheckEdit>(x => x.BillToPatient,
                        Owner.billToPatientCheck,
                        DelegateCache.ReadCheckedFlag ?? (DelegateCache.ReadCheckedFlag = new Func<CheckEdit, bool>(DelegateCache.Instance.GetCheckedFlag)),
                        DelegateCache.ReadIndeterminateFlag ?? (DelegateCache.ReadIndeterminateFlag = new Func<CheckEdit, bool>(DelegateCache.Instance.GetIndeterminateFlag)))
                    .BindWithCollection<bool, int, LookupPanel>(
                        Owner.billTypesSelector,
                        x => x.AllBillTypes,
                        DelegateCache.ReadRowSelected ?? (DelegateCache.ReadRowSelected = new Func<LookupPanel, bool>(DelegateCache.Instance.GetRowSelected)),
                        x => x.BillTypes.Select(billType => billType.Id),
                        DelegateCache.ReadRowCodes ?? (DelegateCache.ReadRowCodes = new Func<LookupPanel, IEnumerable<int>>(DelegateCache.Instance.GetRowCodes)),
                        DelegateCache.ReadRowEnabled ?? (DelegateCache.ReadRowEnabled = new Func<LookupPanel, bool>(DelegateCache.Instance.GetRowEnabled)))
                    .BindWithCollection<bool, int, LookupPanel>(
                        Owner.payersSelector,
                        x => x.AllPayers,
                        DelegateCache.ReadRowVisible ?? (DelegateCache.ReadRowVisible = new Func<LookupPanel, bool>(DelegateCache.Instance.GetRowSelection)),
                        x => x.Payers.Select(payer => payer.Id),
                        DelegateCache.ReadRowIds ?? (DelegateCache.ReadRowIds = new Func<LookupPanel, IEnumerable<int>>(DelegateCache.Instance.GetRowIds)),
                        DelegateCache.ReadRowChecked ?? (DelegateCache.ReadRowChecked = new Func<LookupPanel, bool>(DelegateCache.Instance.GetRowVisible)))
                    .BindWithCollection<bool, int, LookupPanel>(
                        Owner.clientsSelector,
                        x => x.AllClients,
                        DelegateCache.ReadRowFlag ?? (DelegateCache.ReadRowFlag = new Func<LookupPanel, bool>(DelegateCache.Instance.GetRowChecked)),
                        x => x.Clients.Select(client => client.Id),
                        DelegateCache.ReadRowSelection ?? (DelegateCache.ReadRowSelection = new Func<LookupPanel, IEnumerable<int>>(DelegateCache.Instance.GetRowItems)),
                        DelegateCache.ReadRowActive ?? (DelegateCache.ReadRowActive = new Func<LookupPanel, bool>(DelegateCache.Instance.IsDisabledOrIndeterminate)))
                    .BindWithCollection<bool, int, RelationSelector>(
                        Owner.patientsSelector,
                        x => x.AllPatients,
                        DelegateCache.ReadItemSelected ?? (DelegateCache.ReadItemSelected = new Func<RelationSelector, bool>(DelegateCache.Instance.IsSelected)),
                        x => x.Patients.Select(patient => patient.Id),
                        DelegateCache.ReadItemIds ?? (DelegateCache.ReadItemIds = new Func<RelationSelector, IEnumerable<int>>(DelegateCache.Instance.GetSelectedKeys)),
                        DelegateCache.ReadItemActive ?? (DelegateCache.ReadItemActive = new Func<RelationSelector, bool>(DelegateCache.Instance.ShouldSkipCheck)))
                    .OnCompleted(new Action<bool>(Owner.SetRuleGroupEnabled))
                    .OnQueryBuilt(applyRuleAction ?? (applyRuleAction = new Action<EntityGrid<BillingPriceRule, PriceRuleDTO>>(ConfigurePriceRuleGrid)));
            }
        }
    }
}
