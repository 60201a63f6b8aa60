using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects;
namespace App.Billing;

/// <summary>
/// Editor that links a form's controls to data transfer objects, validates the input and filters the entity grid.
/// </summary>
internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable
    where TEntity : LISDTO
    where TModel : LISDTO, new()
    where TListItem : LISDTO
{
    /// <summary>
    /// Invokes the closing handler, if one is set.
    /// </summary>
    private void NotifyClosing() =>
        onClosing?.Invoke();

    /// <summary>
    /// Validates the user interface for potential issues and determines if further action is needed.
    /// </summary>
    /// <return>Returns a boolean indicating whether there are no errors or the user has chosen to ignore warnings.</return>
    private bool ConfirmWithValidator()
    {
        NotifyClosing();
        var validationState = new ValidationState();
        validator?.Invoke(validationState);
        // Errors end the check at once with no dialog; the warning prompt is shown only when there
        // are warnings and no errors.
        if (validationState.HasErrors) return false;
        if (!validationState.HasWarnings) return true;
        // Only a Yes answer lets the caller go on; closing the dialog or any other answer counts
        // as a refusal.
        var dr = NotificationDialogs.ShowNotification(ItemStyle.Required, DialogResult.Yes,
            hasAnchor ? anchorLocation : null, context, new object[] { ReviewStage.Rejected });
        return dr == DialogResult.Yes;
    }

    /// <summary>
    /// Validates the input by invoking the extended validator and checking for errors and warnings.
    /// </summary>
    /// <return>Returns a boolean indicating whether there are no errors or the user has chosen to ignore warnings.</return>
    private bool ValidateInput()
    {
        NotifyClosing();
        var validationState = new ValidationState();
        // When no extended validator is set, the state stays empty and the input counts as valid.
        extendedValidator?.Invoke(validationState);
        if (validationState.HasErrors) return false;
        if (!validationState.HasWarnings) return true;
        var dr = NotificationDialogs.ShowNotification(ItemStyle.Required, DialogResult.Yes,
            hasAnchor ? anchorLocation : null, context, new object[] { ReviewStage.Rejected });
        return dr == DialogResult.Yes;
    }

    /// <summary>
    /// Validates the input, builds the filter expressions for the DTOs and applies them to the grid.
    /// </summary>
    /// <return>Returns false when the input is not valid; otherwise true.</return>
    private bool ApplyFilters()
    {
        // Nothing on the grid changes when validation fails or the user declines the warning, so
        // the old filters and selection stay in place.
        if (!ValidateInput()) return false;
        // Column filters are cleared before the new set is applied, so a column filter from an
        // earlier run cannot narrow the result together with the new filters.
        filter.ClearColumnFilters();
        // Each factory is called again on every apply, so the expressions reflect the current
        // input rather than values captured earlier.
        var filters = filterFactories.Select(factory => factory())
                                     .Select(expression => DelegateCache.Instance.MapExpressionFilter(expression))
                                     .ToList();
        filter.SetFilter(filters.ToArray());
        filter.ClearSelection3();
        // A separate copy is stored, so later changes to the list passed to the grid do not alter
        // the recorded active filters.
        activeFilters = filters.ToList();
        // A set applied handler takes the place of the default status selection; the two never
        // both run.
        if (onApplied is null) filter.SetStatus(defaultSelection.EntityStatusSelection);
        else onApplied();

        return true;
    }

    /// <summary>
    /// Locks or unlocks the content control and its associated controls.
    /// </summary>
    /// <param name="isLocked">A boolean value indicating whether the controls should be locked.</param>
    private void SetLockState(bool isLocked)
    {
        // Locking runs only when not already locked and unlocking only when locked, so repeated
        // calls with the same value do nothing and the flag never gets out of step with the
        // controls.
        if (isLocked && !isDirty)
        {
            LockControl(contentControl);
            isDirty = true;
            // Locking clears the action control list, so any actions tied to the form's earlier
            // state are dropped.
            actionControls.Clear();
        }
        else if (!isLocked && isDirty)
        {
            UnlockControl(contentControl);
            isDirty = false;
            foreach (var buttonControl in buttonControls)
                buttonControl.Enabled = true;
        }
    }

    /// <summary>
    /// Walks the child controls of the given control and applies the lock action to them.
    /// </summary>
    /// <param name="targetControl">The parent control whose child controls are walked.</param>
    private void LockControl(Control targetControl)
    {
        ScannerForm.WalkControls(targetControl, DelegateCache.Instance.AcceptAnyControl, DelegateCache.Instance.ShouldKeepLabelControl, ShouldSkipControl,
                                 new Action<Control>[] { DelegateCache.Instance.SetControlEnabled });
    }

    /// <summary>
    /// Walks the child controls of the given control and applies the unlock action to them.
    /// </summary>
    /// <param name="targetControl">The parent control whose child controls are walked.</param>
    private void UnlockControl(Control targetControl)
    {
        ScannerForm.WalkControls(targetControl, DelegateCache.Instance.KeepEveryControl, DelegateCache.Instance.ShouldKeepLabelControlAlt, ShouldSkipControlAlt,
                                 new Action<Control>[] { DelegateCache.Instance.DisableControl });
    }

    /// <summary>
    /// Walks the child controls of the given control and prepares check edits, formatted controls and memo controls.
    /// </summary>
    /// <param name="targetControl">The parent control whose child controls are walked.</param>
    private void BindControlEvents(Control targetControl)
    {
        // The three walks run in order: check edits are reset first, then controls are formatted,
        // and memo controls are handled last.
        ScannerForm.WalkControls(targetControl, DelegateCache.Instance.IsCheckEditControl, DelegateCache.Instance.IsStatusSwitcherControl, DelegateCache.Instance.IsAddressControl,
                                 new Action<Control>[] { ResetCheckEdit });
        ScannerForm.WalkControls(targetControl, DelegateCache.Instance.KeepAllControlsAlt, DelegateCache.Instance.IsNamedOrCheckControl, DelegateCache.Instance.IsTabControl,
                                 new Action<Control>[] { DelegateCache.Instance.FormatControl });
        ScannerForm.WalkControls(targetControl, DelegateCache.Instance.ShouldKeepMemoControl, null, DelegateCache.Instance.ShouldKeepMemoControlAlt,
                                 new Action<Control>[] { DelegateCache.Instance.EnableControlDirect });
    }


    /// <summary>
    /// Control rules the editor's control walks take: entering edit mode enables the walked
    /// controls and leaving it disables them; labels are not walked; status switcher children are
    /// enabled one by one.
    /// </summary>
    private sealed partial class DelegateCache
    {
        public static readonly DelegateCache Instance = new DelegateCache();

        internal bool AcceptAnyControl(Control control) => true;
        internal bool KeepEveryControl(Control control) => true;
        internal bool KeepAllControlsSecond(Control control) => true;
        internal bool ShouldKeepLabelControl(Control control) => control is DevExpress.XtraEditors.LabelControl || control is Label;
        internal bool ShouldKeepLabelControlAlt(Control control) => control is DevExpress.XtraEditors.LabelControl || control is Label;
        internal bool ShouldKeepLabelOnly(Control control) => control is DevExpress.XtraEditors.LabelControl || control is Label;
        internal void SetControlEnabled(Control control) => control.Enabled = true;
        internal void DisableControl(Control control) => control.Enabled = false;
        internal void DisableControlSecond(Control control) => control.Enabled = false;
        internal bool IsCheckEditControl(Control control) => control is DevExpress.XtraEditors.CheckEdit;
        internal bool IsStatusSwitcherControl(Control control) => control is LIS.Express.Controls.ExpressStatusSwitcher;
        internal bool IsAddressControl(Control control) => control is LIS.Express.Controls.AddressControl.ExpressAddressControl;
        internal bool IsAddressControlAlt(Control control) => control is LIS.Express.Controls.AddressControl.ExpressAddressControl;
        internal System.Collections.Generic.IEnumerable<Control> ListChildControls(Control control) => control.Controls.Cast<Control>();
        internal System.Collections.Generic.IEnumerable<Control> ListChildControlsAlt(Control control) => control.Controls.Cast<Control>();
        internal void EnableControl(Control control) => control.Enabled = true;
        internal void EnableControlAlt(Control control) => control.Enabled = true;
        internal CheckBox ReturnCheckBox(CheckBox checkBox) => checkBox;
        internal bool KeepAllControlsAlt(Control control) => true;
        internal bool IsTabControl(Control control) => control is DevExpress.XtraTab.XtraTabControl;
        internal void EnableControlDirect(Control control) => control.Enabled = true;
        internal System.Linq.Expressions.Expression<Func<TEntity, bool>> MapExpressionFilter(System.Linq.Expressions.Expression<Func<TModel, bool>> expression) =>
            LIS.Automapper.LISMapper.Instance.Mapper.Map<System.Linq.Expressions.Expression<Func<TModel, bool>>, System.Linq.Expressions.Expression<Func<TEntity, bool>>>(expression);
        internal bool ShouldKeepMemoControl(Control control) => control is DevExpress.XtraEditors.MemoEdit;
        internal bool ShouldKeepMemoControlAlt(Control control) => control is DevExpress.XtraEditors.MemoEdit;
        internal bool ShouldKeepTextEditControl(Control control) => control is DevExpress.XtraEditors.TextEdit;
    }
}
