/*
 * Event handlers for the test details form. Two checkboxes each fill a period control from
 * application settings when checked and lock that control, and unlock it when cleared. One handler
 * returns every editor to an empty state, and others toggle the filter adorner and rerun
 * validation. Three handlers open modal dialogs for the current RowLimit value; a splash screen
 * covers each dialog's construction and is closed before the dialog is shown.
 */
using DevExpress.XtraSplashScreen;

using System;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        private void OnDrtCheckedChanged(object sender, EventArgs e)
        {
            // Checking fills the period from settings and disables the control so it can't be
            // edited; unchecking only re-enables it and keeps whatever values it holds.
            if (chkDrt.Checked)
            {
                codeLookup.Minutes = LIS.Properties.Settings.Default.DRTDays;
                codeLookup.Hours = LIS.Properties.Settings.Default.DRTHours;
                codeLookup.Seconds = LIS.Properties.Settings.Default.DRTMinutes;
            }
            codeLookup.Enabled = !chkDrt.Checked;
        }

        private void OnDstCheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the DRT handler, applied to dstPeriod.
            if (chkDst.Checked)
            {
                dstPeriod.Minutes = LIS.Properties.Settings.Default.DSTDays;
                dstPeriod.Hours = LIS.Properties.Settings.Default.DSTHours;
                dstPeriod.Seconds = LIS.Properties.Settings.Default.DSTMinutes;
            }
            dstPeriod.Enabled = !chkDst.Checked;
        }

        private void ResetAllFields(object sender, EventArgs e)
        {
            // Setting each combo's SelectedIndex to -1 leaves it with no selected item.
            codeEdit.ResetText();
            minimumEdit.ResetText();
            shortNameEdit.ResetText();
            resultValueEdit.ResetText();
            alternateNameEditor.ResetEditor();
            categoryLookup.ClearSelection();
            limitSelector.CancelEdit();
            frequencySelector.CancelEdit();
            bodyFluidSelector.CancelEdit();
            departmentLookUp.CancelEdit();
            loincCodeLookUp.CancelEdit();
            criticalRangeEdit.Clear();
            normalRangeEdit.Clear();
            testTypeCombo.SelectedIndex = -1;
            bodyFluidCombo.SelectedIndex = -1;
            resultTypeCombo.SelectedIndex = -1;
            cboCategory.SelectedIndex = -1;
            cboUnit.SelectedIndex = -1;
            lookupExtra.CancelEdit();
            // The checkboxes are cleared before their periods are zeroed, so both controls end at
            // zero with the checkboxes unchecked.
            chkDst.Checked = false;
            dstPeriod.Seconds = dstPeriod.Hours = dstPeriod.Minutes = 0;
            chkDrt.Checked = false;
            codeLookup.Seconds = codeLookup.Hours = codeLookup.Minutes = 0;
            descriptionEdit.ResetText();
            chkActive.Checked = false;
            alternateNameEditor.ResetEditor();
            filterBinding.ClearComments();
            nameEdit.ResetText();
            // The value -1 means no selection; OnOpenMoveDialog passes this field to the reflex
            // rule editor, so after a reset the editor receives -1.
            lastSelectedIndex = -1;
        }

        private void OnFormActivated(object sender, EventArgs e)
        {
            // The layout is reapplied on activation (this program has no date tracking that would
            // keep it).
            ApplyTestTypeLayout();
        }

        private void OnEnableFilterClick(object sender, EventArgs e)
        {
            filterBinding.SetAdornerVisible(true);
        }

        private void OnDisableFilterClick(object sender, EventArgs e)
        {
            filterBinding.SetAdornerVisible(false);
        }

        private void OnRefreshRequested(object sender, SelectedRowsEventArgs e)
        {
            // Validation runs first, then the result controls are updated from its outcome.
            ValidateRatioAndGrid();
            UpdateResultControls();
        }

        private void OnOpenEditClick(object sender, EventArgs e)
        {
            // Without a RowLimit value none of the dialogs can be built, so the click does
            // nothing.
            if (!RowLimit.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297497), false, false, ParentFormState.Unlocked);
            using (var dialog = new RatioFormulaForm(RowLimit.Value))
            {
                // The splash is closed after the dialog is constructed and before it is shown, so
                // it never covers the modal dialog; the using block disposes the dialog once it
                // returns.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
            }
        }

        private void OnOpenDetailClick(object sender, EventArgs e)
        {
            // Both values go to the constructor, so the dialog opens only when RowLimit and a body
            // fluid are both set.
            if (!RowLimit.HasValue || !bodyFluidSelector.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297558), false, false, ParentFormState.Unlocked);
            using (var dialog = new TestReferenceLabForm(RowLimit.Value, bodyFluidSelector.SelectedId.Value))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
            }
        }

        private void OnOpenMoveDialog(object sender, EventArgs e)
        {
            if (!RowLimit.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(297607), false, false, ParentFormState.Unlocked);
            using (var dialog = new ReflexRuleEditor(RowLimit.Value))
            {
                // The context is set before the dialog is shown, so the editor starts with the
                // current test type, result type and last selected index.
                dialog.SetContext(SelectedTestType, SelectedResultType, lastSelectedIndex);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
            }
        }
    }
}
