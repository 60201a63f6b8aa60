/*
 * Keeps a billing form's filter groups in step with three check boxes, using the indeterminate
 * check state as a visible "not chosen" marker. RefreshGroupStates enables and flags the bill
 * type, payer, charge and overlay groups from those check boxes and a pending-changes flag. A
 * change event turns unchecked boxes grey and greys each enabled, empty group's select-all box
 * through SyncGroupStates. A click turns every grey state back to unchecked through
 * ApplyGroupStates. Count validation, UI-manager toggling and disposal of the form's services are
 * also here.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace App.Billing {
	internal partial class ColumnSortConfigurator : GridForm {

		/// <summary>
		/// Billing types need only testCheck. Payers also need hasPendingChanges. Charges and the
		/// overlay need any one of the three check boxes. For example, with testCheck checked and
		/// hasPendingChanges false, the bill type, charge and overlay groups are enabled and
		/// flagged, and the payer group is disabled.
		/// </summary>
		private void RefreshGroupStates() {
			billTypeList.Enabled = testCheck.CheckState == CheckState.Checked;
			billTypeList.ShowRequiredMark = testCheck.CheckState == CheckState.Checked;
			payerList.Enabled = testCheck.CheckState == CheckState.Checked && hasPendingChanges;
			payerList.ShowRequiredMark = testCheck.CheckState == CheckState.Checked && hasPendingChanges;
			chargeList.Enabled = testCheck.CheckState == CheckState.Checked || includeInactiveCheck.CheckState == CheckState.Checked || onlyActiveCheck.CheckState == CheckState.Checked;
			chargeList.ShowRequiredMark = testCheck.CheckState == CheckState.Checked || includeInactiveCheck.CheckState == CheckState.Checked || onlyActiveCheck.CheckState == CheckState.Checked;
			loadingOverlay.Enabled = testCheck.CheckState == CheckState.Checked || includeInactiveCheck.CheckState == CheckState.Checked || onlyActiveCheck.CheckState == CheckState.Checked;
			loadingOverlay.WarningVisible = testCheck.CheckState == CheckState.Checked || includeInactiveCheck.CheckState == CheckState.Checked || onlyActiveCheck.CheckState == CheckState.Checked;
			// Select-all boxes are greyed again only under Delete permission, so the new Enabled
			// values feed SyncGroupStates' enabled-and-empty test.
			if (commandBar.Permissions == CommentPermissions.Delete)
				SyncGroupStates();
		}

		/// <summary>
		/// The same flag goes to all six buttons and to the comment popup's adorner, so they show
		/// or hide together.
		/// </summary>
		private void ShowAllUIManagers(bool isMethodChange) {
			sixthQuantityButton.ShowUIManager(isMethodChange);
			additionalFeesButton.ShowUIManager(isMethodChange);
			fourthQuantityButton.ShowUIManager(isMethodChange);
			thirdQuantityButton.ShowUIManager(isMethodChange);
			organismsButton.ShowUIManager(isMethodChange);
			firstQuantityButton.ShowUIManager(isMethodChange);
			commentPopup.SetAdornerVisible(isMethodChange);
		}

		private void OnCountChanged(object sender, EventArgs e) {
			ValidateCount();
		}

		/// <summary>
		/// Clear button visibility is set from the value before clamping. A value of -3 hides the
		/// button and is then reset to 0.
		/// </summary>
		private void ValidateCount() {
			clearButton.Visible = countSpinEdit.Value == Decimal.Zero;
			if (countSpinEdit.Value < Decimal.Zero) {
				countSpinEdit.Value = 0;
				return;
			}
		}

		/// <summary>
		/// With greying allowed, any box that is not Checked is forced to Indeterminate and Checked
		/// boxes keep their state. Groups are then re-marked to match.
		/// </summary>
		private void OnTestCheckedChanged(object sender, EventArgs e) {
			this.SetAllowGrayed(true);
			CheckEdit testCheck = this.testCheck;
			CheckState checkState;
			if ((this.testCheck.Checked)) {
				checkState = this.testCheck.CheckState;
			} else {
				checkState = CheckState.Indeterminate;
			}
			testCheck.CheckState = checkState;
			this.includeInactiveCheck.CheckState = !this.includeInactiveCheck.Checked ? CheckState.Indeterminate : this.includeInactiveCheck.CheckState;
			this.onlyActiveCheck.CheckState = !this.onlyActiveCheck.Checked ? CheckState.Indeterminate : this.onlyActiveCheck.CheckState;
			this.SyncGroupStates();
		}

		/// <summary>
		/// Greying is switched off first. Each grey box then falls back to Unchecked, and
		/// ApplyGroupStates clears the grey marks on the groups the same way.
		/// </summary>
		private void OnTestCheckClicked(object sender, EventArgs e) {
			this.SetAllowGrayed(false);
			this.testCheck.CheckState = this.testCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : this.testCheck.CheckState;
			this.includeInactiveCheck.CheckState = this.includeInactiveCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : this.includeInactiveCheck.CheckState;
			CheckEdit onlyActiveCheck = this.onlyActiveCheck;
			CheckState checkState;
			if ((this.onlyActiveCheck.CheckState != CheckState.Indeterminate)) {
				checkState = this.onlyActiveCheck.CheckState;
			} else {
				checkState = CheckState.Unchecked;
			}
			onlyActiveCheck.CheckState = checkState;
			this.ApplyGroupStates();
		}

		/// <summary>
		/// A select-all box turns Indeterminate only when its group is enabled, the box is
		/// unchecked and nothing is selected. Otherwise it keeps its state. The overlay counts
		/// CheckedIds, where the other groups count SelectedIdsView.
		/// </summary>
		private void SyncGroupStates() {
			CheckEdit billTypeCheck = billTypeList.selectAllCheck;
			CheckState checkState;
			if (billTypeList.Enabled && billTypeList.selectAllCheck.CheckState == CheckState.Unchecked && billTypeList.SelectedIdsView.Count<int>() == 0) {
				checkState = CheckState.Indeterminate;
			} else {
				checkState = billTypeList.selectAllCheck.CheckState;
			}
			billTypeCheck.CheckState = checkState;
			CheckEdit payerCheck = payerList.selectAllCheck;
			CheckState checkState2;
			if (payerList.Enabled && payerList.selectAllCheck.CheckState == CheckState.Unchecked && payerList.SelectedIdsView.Count<int>() == 0) {
				checkState2 = CheckState.Indeterminate;
			} else {
				checkState2 = payerList.selectAllCheck.CheckState;
			}
			payerCheck.CheckState = checkState2;
			CheckEdit chargeCheck = chargeList.selectAllCheck;
			CheckState checkState3;
			if (chargeList.Enabled && chargeList.selectAllCheck.CheckState == CheckState.Unchecked && chargeList.SelectedIdsView.Count<int>() == 0) {
				checkState3 = CheckState.Indeterminate;
			} else {
				checkState3 = chargeList.selectAllCheck.CheckState;
			}
			chargeCheck.CheckState = checkState3;
			CheckEdit overlayCheck = loadingOverlay.selectAllCheck;
			CheckState checkState4;
			if (loadingOverlay.Enabled && loadingOverlay.selectAllCheck.CheckState == CheckState.Unchecked && loadingOverlay.CheckedIds.Count<int>() == 0) {
				checkState4 = CheckState.Indeterminate;
			} else {
				checkState4 = loadingOverlay.selectAllCheck.CheckState;
			}
			overlayCheck.CheckState = checkState4;
		}

		/// <summary>
		/// Any Indeterminate select-all box becomes Unchecked, and Checked or Unchecked boxes are
		/// left as they are.
		/// </summary>
		private void ApplyGroupStates() {
			CheckEdit billTypeCheck = billTypeList.selectAllCheck;
			CheckState checkState;
			if ((billTypeList.selectAllCheck.CheckState != CheckState.Indeterminate)) {
				checkState = billTypeList.selectAllCheck.CheckState;
			} else {
				checkState = CheckState.Unchecked;
			}
			billTypeCheck.CheckState = checkState;
			payerList.selectAllCheck.CheckState = payerList.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : payerList.selectAllCheck.CheckState;
			chargeList.selectAllCheck.CheckState = chargeList.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : chargeList.selectAllCheck.CheckState;
			loadingOverlay.selectAllCheck.CheckState = loadingOverlay.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : loadingOverlay.selectAllCheck.CheckState;
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The five services are disposed only inside this check, so they are released only
				// when the components container exists.
				if (this.components != null) {
					this.components.Dispose();
					modifierRuleService.Dispose();
					testService.Dispose();
					organismService.Dispose();
					procedureService.Dispose();
					cptCodeService.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
