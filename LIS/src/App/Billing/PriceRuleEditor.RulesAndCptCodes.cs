/*
 * Keeps the "select all" boxes of four selectors in step with their selections, frees the form's
 * services on dispose, and fills the billingSummary grid with a test's price-rule CPT code rows
 * plus a CPT code lookup. SetCheckStatesFromChildren and ToggleIndeterminateStates act on the same
 * four selectors, one setting Indeterminate and the other clearing it. LoadRulesForTest and
 * LoadCptCodes both act on billingSummary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
  internal partial class PriceRuleEditor : GridForm
  {
    void SetCheckStatesFromChildren()
    {
      // For an enabled selector whose select-all box is Unchecked but which has selected ids, show
      // Indeterminate, e.g. Unchecked with two ids becomes Indeterminate; every other state is
      // kept. The patients selector tests CheckedIds instead of SelectedIdsView.
      billTypesSelector.selectAllCheck.CheckState = billTypesSelector.Enabled && billTypesSelector.selectAllCheck.CheckState == CheckState.Unchecked && billTypesSelector.SelectedIdsView.Any() ? CheckState.Indeterminate : billTypesSelector.selectAllCheck.CheckState;
      payersSelector.selectAllCheck.CheckState = payersSelector.Enabled && payersSelector.selectAllCheck.CheckState == CheckState.Unchecked && payersSelector.SelectedIdsView.Any() ? CheckState.Indeterminate : payersSelector.selectAllCheck.CheckState;
      clientsSelector.selectAllCheck.CheckState = clientsSelector.Enabled && clientsSelector.selectAllCheck.CheckState == CheckState.Unchecked && clientsSelector.SelectedIdsView.Any() ? CheckState.Indeterminate : clientsSelector.selectAllCheck.CheckState;
      patientsSelector.selectAllCheck.CheckState = patientsSelector.Enabled && patientsSelector.selectAllCheck.CheckState == CheckState.Unchecked && patientsSelector.CheckedIds.Any() ? CheckState.Indeterminate : patientsSelector.selectAllCheck.CheckState;
    }
    void ToggleIndeterminateStates()
    {
      // Reverses SetCheckStatesFromChildren: Indeterminate falls back to Unchecked, while Checked
      // and Unchecked stay as they are.
      billTypesSelector.selectAllCheck.CheckState = billTypesSelector.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billTypesSelector.selectAllCheck.CheckState;
      payersSelector.selectAllCheck.CheckState = payersSelector.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : payersSelector.selectAllCheck.CheckState;
      clientsSelector.selectAllCheck.CheckState = clientsSelector.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : clientsSelector.selectAllCheck.CheckState;
      patientsSelector.selectAllCheck.CheckState = patientsSelector.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : patientsSelector.selectAllCheck.CheckState;
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        components?.Dispose();
        // The null-conditional calls skip fields that were never set, and the IDisposable casts
        // dispose a service only when it implements that interface.
        cptCodeService?.Dispose();
        (additionalFeeService as IDisposable)?.Dispose();
        (priceRuleService as IDisposable)?.Dispose();
        procedureService?.Dispose();
        queryProvider?.Dispose();
        travelFeeService?.Dispose();
        (sensitivityService as IDisposable)?.Dispose();
      }
      base.Dispose(disposing);
    }
    void LoadRulesForTest(int testId)
    {
      // The old selection is cleared before the test's rules replace it.
      billingSummary.ClearSelection();
      List<M2MBillingPriceRuleCptCodeDTO> rules = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<M2MBillingPriceRuleCptCodeService>().GetAllByTestId(testId).ToList();
      // AssignCptCodeId runs on each row before the list becomes the grid's selection.
      rules.ForEach(DelegateCache.Instance.AssignCptCodeId);
      billingSummary.SelectedItems = rules;
    }
    void LoadCptCodes()
    {
      CptCodeContext context = new CptCodeContext();
      // The lookup starts from the full code list.
      context.CptCodes = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeService>().GetAll();
      // Picked CptCodeDTO items are turned into grid rows by ToPriceRuleCptCode, and
      // CptCodeEditForm serves as the grid's editor.
      MultiSelectLookUp lookUp = billingSummary.WithEditorType(typeof(CptCodeEditForm)).BindLookUp<M2MBillingPriceRuleCptCodeDTO, CptCodeDTO>(context.ConfigureCptCodeGrid, DelegateCache.Instance.ToPriceRuleCptCode);
      lookUp.BindSelection<M2MBillingPriceRuleCptCodeDTO>(DelegateCache.Instance.BuildCptCodeFilter);
      // Reload comes after both bindings so the grid uses the new lookup.
      billingSummary.Reload();
    }
  }
}
