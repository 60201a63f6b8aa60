/*
 * Sets up a billing-rule editor for BillingRuleEditForm. ConfigureMappings first registers the
 * owner form's methods as the editor's lifecycle callbacks. It then binds rule properties (name,
 * bill-to type, bill type, payer, client, patient) to form controls, each with a delegate that
 * reads the control's value, and ends by registering a query hook. Delegates are created on first
 * use and kept in DelegateCache members or in this closure's fields, so repeated calls reuse the
 * same instances. Owner must be set before ConfigureMappings runs, because every callback and
 * control comes from it.
 */
using System;
using DevExpress.XtraEditors;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
   partial class BillingRuleEditForm : GridForm
   {
      private sealed partial class BillingRuleGridClosure
      {
          // Set by BindRules before the grid loads.
          public BillingRuleEditForm Owner;
          public System.Linq.IQueryable<BBillingRule> Items;
          public Func<System.Linq.IQueryable<BBillingRule>, System.Linq.IQueryable<BillingRuleDTO>> ProjectRules;
          /// <summary>
          /// Starts null and is filled with ConvertBillingType on the first ConfigureMappings call,
          /// so each closure instance creates this reader only once.
          /// </summary>
          private Func<RadioGroup, BillingType> BillTypeSelector;
          /// <summary>
          /// Same lazy pattern: holds ApplyColumnSorting after the first ConfigureMappings call and
          /// is handed to OnQueryBuilt.
          /// </summary>
          private Action<EntityGrid<BBillingRule, BillingRuleDTO>> ApplyRuleMapping;
         internal void ConfigureMappings(EntityEditor<BBillingRule, BillingRuleDTO> editor)
         {
            // Each registration returns an EntityEditor that the next call extends, so the final
            // value carries every handler below.
            EntityEditor<BBillingRule, BillingRuleDTO> configured = editor
               .OnDtoLoaded(Owner.LoadRuleIntoForm)
               .AddRowAction(Owner.ApplyFormToRule)
               .AddEventHandler(Owner.ResetForm, true)
               .OnFilterApplied(Owner.ValidateOnInsert)
               .OnJoinAdded(Owner.ValidateOnUpdate)
               .OnEntityChanged(Owner.SaveNewRule)
               .AddChangeHandler(Owner.SaveExistingRule)
               .OnResultLoaded(Owner.ValidateRequiredFields)
               .OnCompleted(Owner.EnableEditGroup);

            // Each `??` assigns the delegate only while the cached slot is still null, so later
            // calls bind with the same delegate instance.
            configured
               .BindValue<string, MaskedTextEditor>(rule => rule.Name, Owner.ruleBindingSource,
                  DelegateCache.GetEditorText ?? (DelegateCache.GetEditorText = DelegateCache.Instance.GetText))
               .BindValue<BillingType, RadioGroup>(rule => rule.BillTo, Owner.payerModeGroup,
                  BillTypeSelector ?? (BillTypeSelector = ConvertBillingType))
               .BindValue<int?, SearchLookUpControl>(rule => rule.BillTypeId, Owner.billTypeInput,
                  DelegateCache.GetMaxLength ?? (DelegateCache.GetMaxLength = DelegateCache.Instance.GetEnabledValue))
               .BindValue<int?, SearchLookUpControl>(rule => rule.PayerId, Owner.deleteButton,
                  DelegateCache.GetMinValue ?? (DelegateCache.GetMinValue = DelegateCache.Instance.GetEnabledMinValue))
               .BindValue<int?, SearchLookUpControl>(rule => rule.ClientId, Owner.cancelButton,
                  DelegateCache.GetDefaultValue ?? (DelegateCache.GetDefaultValue = DelegateCache.Instance.GetValue))
               .BindValue<int?, SearchLookUpControl>(rule => rule.PatientId, Owner.patientBinding,
                  DelegateCache.GetPrecision ?? (DelegateCache.GetPrecision = DelegateCache.Instance.GetRawValue))
               .OnQueryBuilt(ApplyRuleMapping ?? (ApplyRuleMapping = ApplyColumnSorting));
         }

         /// <summary>
         /// Reads the radio group's EditValue and leaves the conversion to BillingType to the owner
         /// form; this is the reader used for the BillTo binding.
         /// </summary>
         internal BillingType ConvertBillingType(RadioGroup radioGroup)
         {
            return Owner.ParseBillingType(radioGroup.EditValue);
         }
      }
   }
}
