/*
 * Event handlers for a billing rule editing form. They switch toolbar items by how many grid rows
 * are selected and save a comment for the rule held in RowLimit through a PriceRuleService created
 * and disposed per call. Others reset every editor, move the payer checkboxes into or out of the
 * indeterminate state, and copy the first selected rule onto the selected CPT code rows. Dispose
 * releases the services the form owns.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using LIS.Express.ViewModels.Rules;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal partial class BillingGridFilters : EntityEditForm
	{

		private void ShowLimitMessage(object sender, SelectedRowsEventArgs e)
		{
			int selectedCount = grid.SelectedRowCount;

			// The flag is true only when exactly one row is selected, so two rows, or none, pass
			// false for both bar items.
			grid.ApplyColumnFilter(selectedCount == 1, new[] { MoreOptionsBarItemName, CopyFromBarItemName });
		}

		private void SaveComment(object sender, EventArgs e)
		{
			string comment = commentButton.GetSelectionKey();

			// The comment is read before this check, but nothing is saved unless RowLimit has a
			// value.
			if (!RowLimit.HasValue)
			{
				return;
			}

			var priceRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>();
			// The finally block disposes the service even when UpdateComment throws.
			try
			{
				priceRuleService.UpdateComment(RowLimit.Value, comment);
			}
			finally
			{
				priceRuleService?.Dispose();
			}
		}

		private void EnableRuleEditing(object sender, EventArgs e)
		{
			commentButton.SetAdornerVisible(true);
		}

		private void DisableRuleEditing(object sender, EventArgs e)
		{
			commentButton.SetAdornerVisible(false);
		}

		private void ResetForm(object sender, EventArgs e)
		{
			nameTextEdit.Clear();
			billTypeSelector.ReloadSelection();
			billTypeGroup.ReloadSelection();
			clientSelector.CommitSelection();
			organismLookup.CommitSelection();

			// In the Delete state every check and select-all box becomes Indeterminate; in any
			// other state all of them are cleared to false.
			if (toolbar.State == CommentPermissions.Delete)
			{
				allPayersCheck.CheckState = CheckState.Indeterminate;
				billToClientCheck.CheckState = CheckState.Indeterminate;
				billToPatientCheck.CheckState = CheckState.Indeterminate;
				billTypeSelector.selectAllCheck.CheckState = CheckState.Indeterminate;
				billTypeGroup.selectAllCheck.CheckState = CheckState.Indeterminate;
				clientSelector.selectAllCheck.CheckState = CheckState.Indeterminate;
				organismLookup.selectAllCheck.CheckState = CheckState.Indeterminate;
			}
			else
			{
				allPayersCheck.Checked = false;
				billToClientCheck.Checked = false;
				billToPatientCheck.Checked = false;
				billTypeSelector.SelectAll = false;
				billTypeGroup.SelectAll = false;
				clientSelector.IsChecked = false;
				organismLookup.IsChecked = false;
			}

			chargeTarget.ClearEntity();
			// An index of -1 leaves the combo box with no selection.
			chargeComboBox.SelectedIndex = -1;
			effectiveDateEdit.EditValue = null;
			commentButton.ClearComments();
			cptCodeGrid.ResetSelection();
		}

		private void RefreshRuleGrid(object sender, EventArgs e)
		{
			// The three refresh handlers all call UpdateEnabledStates.
			UpdateEnabledStates();
		}

		private void RefreshRuleGridOnChange(object sender, EventArgs e)
		{
			UpdateEnabledStates();
		}

		private void RefreshRuleGridOnClick(object sender, EventArgs e)
		{
			UpdateEnabledStates();
		}

		private void ReloadRules(object sender, CollectionChangedEventArgs e)
		{
			LoadPayers();
		}

		private void SelectAllRules(object sender, EventArgs e)
		{
			chargeTarget.Enabled = chargeComboBox.SelectedItem != null;
			SetAllowGrayed(true);

			// Checked is true for both Checked and Indeterminate, so those states stay as they
			// are, while Unchecked becomes Indeterminate.
			allPayersCheck.CheckState = allPayersCheck.Checked ? allPayersCheck.CheckState : CheckState.Indeterminate;
			billToClientCheck.CheckState = billToClientCheck.Checked ? billToClientCheck.CheckState : CheckState.Indeterminate;
			billToPatientCheck.CheckState = billToPatientCheck.Checked ? billToPatientCheck.CheckState : CheckState.Indeterminate;

			PropagateIndeterminateState();
		}

		private void ClearAllRules(object sender, EventArgs e)
		{
			chargeTarget.Enabled = chargeComboBox.SelectedItem != null;
			SetAllowGrayed(false);

			// This reverses SelectAllRules: Indeterminate becomes Unchecked, and Checked and
			// Unchecked are kept.
			allPayersCheck.CheckState = allPayersCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : allPayersCheck.CheckState;
			billToClientCheck.CheckState = billToClientCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billToClientCheck.CheckState;
			billToPatientCheck.CheckState = billToPatientCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billToPatientCheck.CheckState;

			ResetCheckStates();
		}

		private void CopyRuleToSelection(object sender, EventArgs e)
		{
			// First throws if GetSelectedRules returns no rules.
			var priceRuleDTO = GetSelectedRules().First();
			var priceRules = cptCodeGrid.SelectedItems.Cast<M2MBillingCptCodePriceRuleDTO>().ToList();
			// The selected rows are copied before ResetForm, which resets the CPT grid selection,
			// so BindGridRule still gets the rows picked before the reset.
			var priceRulesDeleteUpdate = priceRules.GetRange(0, priceRules.Count);
			ResetForm(sender, e);

			BindGridRule(priceRuleDTO, priceRulesDeleteUpdate);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Two of the services are cast to IDisposable before Dispose is called, and each
				// call is skipped when the field is null.
				components?.Dispose();
				testService?.Dispose();
				((IDisposable)additionalFeeService)?.Dispose();
				procedureService?.Dispose();
				organismService?.Dispose();
				travelFeeService?.Dispose();
				((IDisposable)sensitivityService)?.Dispose();
			}

			// The base form is disposed whether or not disposing is true.
			base.Dispose(disposing);
		}
	}
}
