/*
 * Sets up a price-rule editor for this billing filter form. It registers the form's own methods as
 * handlers on the editor, groups certain controls, and maps each rule property to a control along
 * with the delegates that read its value. All of this is done in one chained call on the editor
 * supplied by the caller.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class BillingGridFilters : EntityEditForm
    {
        /// <summary>
        /// The caller creates the editor, typed to the rule, details and grid DTOs. This method
        /// only configures it and returns nothing.
        /// </summary>
        private void BindPriceRuleEditors(EntityEditor2<BillingPriceRuleDTO, BillingPriceRuleDetailsDTO, BillingPriceRuleGridDTO> fields)
        {
            // TestId, AdditionalFeeId, ProcedureId, TravelFeeId, OrganismId and SensitivityId are
            // all bound to the same chargeTarget control, and only the reader delegate passed with
            // each one differs. Single-value bindings pass null as the last argument. The check
            // boxes and selectors pass a second, indeterminate or disabled delegate. BindAll maps
            // the BillTypes, Clients and Patients collections through identity Select projections.
            // chargeComboBox and chargeTarget also appear among the search controls.
            fields
                .AddSaved(PopulateFromPriceRule)
                .AddValueChanged(CollectPriceRule)
                .AddValidating(ResetForm, true)
                .AddSearchControls(new Control[] { chargeComboBox, chargeTarget })
                .AddNewControls(new Control[] { commentButton, cloneRuleButton })
                .AddItemsLoaded(HandleRuleAdding)
                .AddStateChanged(HandleRuleSaving)
                .AddLoaded(ValidateRuleInput)
                .BindControl(r => r.Name, nameTextEdit, DelegateCache.Instance.ReadText, null)
                .BindControl(p => p.Charge, chargeComboBox, GetSelectedCharge, null)
                .BindControl(p => p.TestId, chargeTarget, GetFirstOptionId, null)
                .BindControl(p => p.AdditionalFeeId, chargeTarget, GetSecondOptionId, null)
                .BindControl(p => p.ProcedureId, chargeTarget, GetThirdOptionId, null)
                .BindControl(p => p.TravelFeeId, chargeTarget, GetFourthOptionId, null)
                .BindControl(p => p.OrganismId, chargeTarget, GetFifthOptionId, null)
                .BindControl(p => p.SensitivityId, chargeTarget, GetSixthOptionId, null)
                .BindControl(p => p.EffectiveDate, effectiveDateEdit, DelegateCache.Instance.ReadDate, null)
                .BindControl(p => p.BillToInsurance, allPayersCheck,
                    DelegateCache.Instance.IsChecked, DelegateCache.Instance.IsIndeterminate)
                .BindControl(p => p.BillToClient, billToClientCheck,
                    DelegateCache.Instance.IsCheckedForPayer, DelegateCache.Instance.IsIndeterminateForPayer)
                .BindControl(p => p.BillToPatient, billToPatientCheck,
                    DelegateCache.Instance.IsCheckedForBillType, DelegateCache.Instance.IsIndeterminateForBillType)
                .BindControl(p => p.AllBillTypes, billTypeSelector,
                    DelegateCache.Instance.IsSelectedRow, DelegateCache.Instance.IsRowDisabled)
                .BindAll(p => p.BillTypes.Select(bt => bt), billTypeSelector, DelegateCache.Instance.GetSelectedHandles)
                .BindControl(p => p.AllClients, clientSelector,
                    DelegateCache.Instance.IsSelectedItem, DelegateCache.Instance.IsItemDisabled)
                .BindAll(p => p.Clients.Select(c => c), clientSelector, DelegateCache.Instance.GetItemHandles)
                .BindControl(p => p.AllPatients, organismLookup,
                    DelegateCache.Instance.IsSelectedEntry, DelegateCache.Instance.IsEntryDisabled)
                .BindAll(p => p.Patients.Select(pn => pn), organismLookup, DelegateCache.Instance.GetEntryHandles)
                .AddBusyChanged(SetEditingEnabled)
                .AddGridLoaded(ApplyPriceRuleGridFilter);
        }
    }
}
