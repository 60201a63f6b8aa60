/*
 * Event handlers for the test details form that open secondary editing dialogs, keep a price total
 * in step with the selected billing codes, and confirm result-type changes. Most dialog openers
 * follow one pattern: return when RowLimit is null, show a splash while the dialog is built, close
 * it, then show the dialog modally through WinFormsHelpers and dispose it. The range dialog that
 * opens depends on SelectedResultType, and several dialogs receive the category combo's index
 * shifted down by one. ConfirmInactivateRanges returns the result type the caller should keep
 * after a change.
 */
#pragma warning disable 1591
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;

namespace App.Billing {
	internal partial class TestDetailsForm : EntityEditForm {
		/// <summary>
		/// Returns the result type to keep for testId. When the selection differs from
		/// previousResultType the user is asked to confirm: on Yes the test's clinical ranges are
		/// inactivated and the new selection is returned, on No previousResultType is returned so
		/// the caller can restore it. With no change SelectedResultType, equal to the previous
		/// value, comes back and nothing is inactivated.
		/// </summary>
		private MIVITIX.Core.Shared.Enums.ResultType ConfirmInactivateRanges(int testId, MIVITIX.Core.Shared.Enums.ResultType previousResultType) {
			// The service is created and disposed on every call, even when the type did not
			// change.
			using (var testService = providerService.Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests.TestService>()) {
				if (previousResultType != SelectedResultType) {
					DialogResult dr = MessageDialogs.ShowMessage(LIS.Properties.Resources.TestWarningResultType, ReviewStage.Approved, MessageBoxButtons.YesNo, ResourceStrings.GetString2(297016), this);
					SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297047), false, false, ParentFormState.Unlocked);
					if (dr == DialogResult.Yes)
						((ITestService)testService).InactiveClinicalRanges(testId);
					else
						return previousResultType;
				}
				return SelectedResultType;
			}
		}

		/// <summary>
		/// While any billing code is selected the edit is disabled and shows the summed Price, e.g.
		/// prices 12.50 and 7.25 give "19.75"; with none selected it is enabled and shows "0".
		/// </summary>
		private void UpdateTotal(object sender, System.EventArgs e) {
			var panelBillingCodes = this.categoryLookup.SelectedItems.Cast<M2MBillingCptCodeTestDTO>().ToList();
			this.criticalRangeEdit.Enabled = !panelBillingCodes.Any();
			// Invariant culture keeps a period as the decimal separator whatever the user's
			// locale.
			this.criticalRangeEdit.Text = panelBillingCodes.Select(p => p.Price).Sum().ToString(CultureInfo.InvariantCulture);
		}

		private void OpenSelectedPanelDialog(object sender, System.EventArgs e) {
			// The dialog is built from RowLimit cast to int, so nothing opens while it is null.
			if (this.RowLimit == null)
				return;
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297078), false, false, ParentFormState.Unlocked);
			using (TestAbnSettingsForm settingsForm = new TestAbnSettingsForm((int)this.RowLimit)) {
				// The splash is closed once the dialog is constructed, before it is shown modally.
				SplashHelper.CloseSplash(true);
				DialogResult result = WinFormsHelpers.ShowDialogTracked(settingsForm, this);
			};
		}
		private void ValidateSelection(object sender, System.EventArgs e) {
			// The filter flag is true only when both RowLimit and the body fluid selector have a
			// value.
			this.grid.ApplyColumnFilter(this.RowLimit != null && this.bodyFluidSelector.SelectedId != null, new string[] { ResourceStrings.GetString2(297107) });
		}

		private void OnResultTypeChanged(object sender, System.EventArgs e) {
			this.ApplyTestTypeLayout();
			// Only in the Read source mode, a category index of 0 or -1 (nothing selected) is
			// replaced by index 3 after the layout is applied.
			if (this.Source == CommentPermissions.Read)
				if (this.cboCategory.SelectedIndex <= 0)
					this.cboCategory.SelectedIndex = 3;
		}

		private void OpenPanelRuleDialog(object sender, System.EventArgs e) {
			if (this.RowLimit == null)
				return;
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297146), false, false, ParentFormState.Unlocked);
			// The dialog gets a predicate that limits rules to those whose PanelId equals
			// RowLimit.
			using (BillingGridSortBehavior ruleForm = new BillingGridSortBehavior(rule => rule.PanelId == this.RowLimit)) {
				SplashHelper.CloseSplash(true);
				DialogResult result = WinFormsHelpers.ShowDialogTracked(ruleForm, this);
			};
		}
		private void OpenResultDialog(object sender, System.EventArgs e) {
			if (this.RowLimit == null)
				return;
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297195), false, false, ParentFormState.Unlocked);
			System.Windows.Forms.Form form = null;
			switch (this.SelectedResultType) {
				case MIVITIX.Core.Shared.Enums.ResultType.Qualitative:
					// Qualitative opens no dialog; the splash is closed here because this path
					// returns before the shared CloseSplash below.
					SplashHelper.CloseSplash(true);
					return;
				case MIVITIX.Core.Shared.Enums.ResultType.ElectroForesis:
					form = new ClinicalRangeOpenForm((int)this.RowLimit);
					break;
				case MIVITIX.Core.Shared.Enums.ResultType.Antibiogram:
					form = new AlphaRangeForm((int)this.RowLimit);
					break;
				case MIVITIX.Core.Shared.Enums.ResultType.Faeces:
					form = new ClinicalRangeAlphaMicroForm((int)this.RowLimit);
					break;
				case MIVITIX.Core.Shared.Enums.ResultType.Fluid:
					form = new MicroClinicalRangeForm((int)this.RowLimit);
					break;
				case MIVITIX.Core.Shared.Enums.ResultType.Organism:
					{
						int numberOfDecimals;
						// The decimal count comes from the category text: when it parses as a
						// decimal its scale is used, otherwise 6.
						if (!Decimal.TryParse(cboCategory.SelectedItem?.ToString(), out decimal parsedDecimal)) {
							numberOfDecimals = 6;
						}
						else {
							// Decimal.GetBits()[3] is the flags word whose bits 16 to 23 hold the
							// scale, so on a little-endian machine byte 2 is the scale: "0.125"
							// gives 3, and "2.50" gives 2 because parsing keeps the trailing zero.
							numberOfDecimals = BitConverter.GetBytes(Decimal.GetBits(parsedDecimal)[3])[2];
						}
						form = new SpecificCutOffEditForm((int)this.RowLimit, numberOfDecimals, null);
						break;
					}
				case MIVITIX.Core.Shared.Enums.ResultType.Documents:
					form = new ClinicalRangeTiterForm((int)this.RowLimit);
					break;
				default:
					// Any other result type opens the numeric range dialog; the combo index minus
					// one is passed, so index 0 becomes -1.
					form = new ClinicalRangeNumericForm((int)this.RowLimit, this.SelectedResultType, this.cboCategory.SelectedIndex - 1);
					break;
			}
			SplashHelper.CloseSplash(true);
			DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(form, this);
			form.Dispose();
		}

		private void OpenIndexedDialog(object sender, System.EventArgs e) {
			if (this.RowLimit == null)
				return;
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297248), false, false, ParentFormState.Unlocked);
			// As in the default range dialog, the category index is shifted down by one.
			using (DeltaCheckForm deltaCheckForm = new DeltaCheckForm((int)this.RowLimit, cboCategory.SelectedIndex - 1)) {
				SplashHelper.CloseSplash(true);
				DialogResult result = WinFormsHelpers.ShowDialogTracked(deltaCheckForm, this);
			};
		}
		private void OpenIdDialog(object sender, System.EventArgs e) {
			if (this.RowLimit == null)
				return;
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297295), false, false, ParentFormState.Unlocked);
			// Unlike the other dialogs, RowLimit is passed without the int cast.
			using (AgeSelectionForm ageSelectionForm = new AgeSelectionForm(this.RowLimit)) {
				SplashHelper.CloseSplash(true);
				DialogResult result = WinFormsHelpers.ShowDialogTracked(ageSelectionForm, this);
			};
		}

		/// <summary>
		/// Needs no RowLimit and shows the form modeless, so this form stays usable while it is
		/// open.
		/// </summary>
		private void OpenNewRuleDialog(object sender, System.EventArgs e) {
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297342), false, false, ParentFormState.Unlocked);
			LabelTestGroupEditForm labelTestGroupForm = new LabelTestGroupEditForm();
			SplashHelper.CloseSplash(true);
			WinFormsHelpers.ShowModeless(labelTestGroupForm, this, false, false);
		}

		/// <summary>
		/// Opens regardless of RowLimit, unlike the test-specific dialogs above.
		/// </summary>
		private void OpenSimpleDialog(object sender, System.EventArgs e) {
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297389), false, false, ParentFormState.Unlocked);
			using (TestGroupForm testGroupForm = new TestGroupForm()) {
				SplashHelper.CloseSplash(true);
				DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(testGroupForm, this);
			}
		}

		private void OpenIndexedRuleDialog(object sender, System.EventArgs e) {
			if (this.RowLimit == null)
				return;
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297434), false, false, ParentFormState.Unlocked);
			using (UnreportableResultForm unreportableResultForm = new UnreportableResultForm((int)this.RowLimit, cboCategory.SelectedIndex - 1)) {
				SplashHelper.CloseSplash(true);
				DialogResult result = WinFormsHelpers.ShowDialogTracked(unreportableResultForm, this);
			};
		}
	}
}
#pragma warning restore 1591
