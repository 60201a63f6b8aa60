/*
 * Handles the call rule editor's UI events. A button click shows a splash while a copier dialog
 * for the current client is built, then shows that dialog modally. Picking a test type enables the
 * panel for that type and resets the mode. The mode then sets which EAC or urine toxicology inputs
 * are usable. Grid selection changes enable the rule buttons and show list counts from the first
 * selected rule, which GetSelectedCallRules supplies. ClearInputs resets the entry controls, and
 * the two toxicology helpers return the configured verification labels.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.Button;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
	{
		private void OnRefreshClicked(object sender, EventArgs e)
		{
			// The splash covers construction of the copier form and is closed before the modal
			// dialog opens, so it never sits over that window.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			CallRuleCopierForm callRuleCopierForm = new CallRuleCopierForm(clientId);
			try
			{
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(callRuleCopierForm, this);
			}
			finally
			{
				if (callRuleCopierForm != null)
				{
					// Disposal runs in the finally block, so the dialog is released even when
					// showing it throws.
					callRuleCopierForm.Dispose();
				}
			}
		}

		
		private void OnTestTypeChanged(object sender, EventArgs e)
		{
			// An empty or whitespace type disables the mode selector and all four panels and skips
			// UpdateTestTypeControls.
			if (string.IsNullOrWhiteSpace((string)(testTypeCombo.EditValue)))
			{
				modeRadioGroup.Enabled = false;
				fourthPanel.Enabled = false;
				secondPanel.Enabled = false;
				sequencingPanel.Enabled = false;
				advancedPanel.Enabled = false;
			}
			else
			{
				TestType testType = EnumHelper.StringToValue<TestType>((string)(testTypeCombo.EditValue));
				// Each panel is enabled only for its own type; for example COVID enables only
				// advancedPanel and leaves the mode selector disabled.
				fourthPanel.Enabled = (testType == TestType.EAC);
				secondPanel.Enabled = (testType == TestType.UrineToxicology);
				sequencingPanel.Enabled = (testType == TestType.RHDGenotype);
				advancedPanel.Enabled = (testType == TestType.COVID);
				modeRadioGroup.Enabled = (testType == TestType.EAC || testType == TestType.UrineToxicology);
				// Resetting to the first mode before the explicit update means a newly chosen type
				// always starts from its first-mode control state.
				modeRadioGroup.SelectedIndex = 0;
				UpdateTestTypeControls(modeRadioGroup, EventArgs.Empty);
			}
		}

		
		private void UpdateTestTypeControls(object sender, EventArgs e)
		{
			string value = (string)(testTypeCombo.EditValue);
			if (!string.IsNullOrWhiteSpace(value))
			{
				TestType testType = EnumHelper.StringToValue<TestType>(value);
				// Any index other than 0 counts as the non-first mode.
				bool isNotFirstMode = modeRadioGroup.SelectedIndex != 0;
				switch (testType)
				{
				case TestType.EAC:
					PopulateResultFlagNumericCombo(isNotFirstMode);
					PopulateComparisonOperators(isNotFirstMode);
					break;
				case TestType.UrineToxicology:
					// The first mode enables the provider and micro flag inputs, and the other
					// mode enables the alpha result and alpha flag inputs, so only one pair is
					// usable at a time. Types other than EAC and urine toxicology leave these
					// controls untouched.
					ProviderEdit.Enabled = !isNotFirstMode;
					microFlagsCombo.Enabled = !isNotFirstMode;
					microAlphaResultEdit.Enabled = isNotFirstMode;
					alphaMicroFlagsCombo.Enabled = isNotFirstMode;
					break;
				}
			}
		}

		
		private void OnRuleSelectionChanged(object sender, SelectedRowsEventArgs e)
		{
			// Only the first selected rule drives the display; with nothing selected, every button
			// is disabled and every amount is 0.
			CallRuleDTO callRuleDTO = System.Linq.Enumerable.FirstOrDefault(GetSelectedCallRules());
			bool enabled = callRuleDTO != null;
			quantityButtonFirst.Enabled = enabled;
			quantityButtonSecond.Enabled = enabled;
			patientsButton.Enabled = enabled;
			physiciansButton.Enabled = enabled;
			actionButton.Enabled = enabled;
			cancelButton.Enabled = enabled;
			ExpressQuantityButton expressQuantityButton = quantityButtonFirst;
			int? shownCount = callRuleDTO?.Tests?.Count;
			expressQuantityButton.SelectedAmount = ((shownCount != null) ? shownCount.GetValueOrDefault() : 0);
			ExpressQuantityButton expressQuantityButton2 = quantityButtonSecond;
			int? unitCount;
			// A missing rule and a null Units list both show 0; Units holding 3 entries shows 3.
			if (callRuleDTO == null)
			{
				shownCount = (unitCount = null);
			}
			else
			{
				List<int> units = callRuleDTO.Units;
				shownCount = ((units != null) ? new int?(units.Count) : null);
				unitCount = shownCount;
			}
			shownCount = unitCount;
			expressQuantityButton2.SelectedAmount = ((shownCount != null) ? shownCount.GetValueOrDefault() : 0);
			ExpressQuantityButton expressQuantityButton3 = patientsButton;
			int? patientCount;
			if (callRuleDTO == null)
			{
				shownCount = (patientCount = null);
			}
			else
			{
				List<int> patients = callRuleDTO.Patients;
				shownCount = ((patients != null) ? new int?(patients.Count) : null);
				patientCount = shownCount;
			}
			shownCount = patientCount;
			expressQuantityButton3.SelectedAmount = ((shownCount != null) ? shownCount.GetValueOrDefault() : 0);
			ExpressQuantityButton expressQuantityButton4 = physiciansButton;
			shownCount = callRuleDTO?.RulePhysicians?.Count;
			expressQuantityButton4.SelectedAmount = ((shownCount != null) ? shownCount.GetValueOrDefault() : 0);
		}

		
		private void ClearInputs()
		{
			barcodeTextEdit.Text = string.Empty;
			codeEdit.Text = string.Empty;
			diagnosisCheckedEdit.SetEditValue(null);
			testTypeCombo.EditValue = null;
			comparisonOperatorCombo.EditValue = null;
			commentTextEdit.Text = string.Empty;
			normalFlagsCombo.SetEditValue(null);
			// The provider selection is reloaded rather than set to null like the other inputs.
			ProviderEdit.ReloadSelection();
			microFlagsCombo.SetEditValue(null);
			microAlphaResultEdit.Text = string.Empty;
			alphaMicroFlagsCombo.SetEditValue(null);
			comparisonTextCombo.EditValue = null;
			calculatedConcentrationEdit.Text = string.Empty;
			frequencyTextEdit.Text = string.Empty;
			firstValueCombo.SetEditValue(null);
			cutOffFlagOneCheck.Checked = false;
			cutOffFlagTwoCheck.Checked = false;
			notesMemo.Text = string.Empty;
			commentHelper.ClearComments();
		}

		
		private string GetConsistentToxicologyText()
		{
			// The configured text is used when the setting and its value exist. Otherwise the
			// enum's string form is used, and either result is uppercased.
			return SettingsStore.GetResultSetting()?.ConsistentToxicology?.ToUpper() ?? MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(ToxicologyRxVerification.Consistent, true).ToUpper();
		}

		
		private string GetInconsistentToxicologyText()
		{
			return SettingsStore.GetResultSetting()?.InconsistentToxicology?.ToUpper() ?? MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(ToxicologyRxVerification.Inconsistent, true).ToUpper();
		}

		
		public IEnumerable<CallRuleDTO> GetSelectedCallRules()
		{
			var grid = reportGrid.MainGridView;
			// Null rows are dropped before the cast, and ToList captures the selection as it
			// stands when this is called.
			return grid.GetSelectedRows()
				.Select(rowHandle => grid.GetRow(rowHandle))
				.Where(row => row != null)
				.Select(row => (CallRuleDTO)row)
				.ToList();
		}
	}

}
