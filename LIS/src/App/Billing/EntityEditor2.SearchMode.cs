/*
 * Switches the editor between normal editing and a search mode, and wires its grid controller
 * callbacks. EnterSearchMode reveals hidden bound controls under a visible parent and records them
 * in editControls. It turns validation binding off and puts each bound control into a neutral
 * state: search-mode toggles, indeterminate check boxes and zeroed star ratings. ExitSearchMode
 * applies filterExpressions to the grid, hides the recorded controls, restores ratings and
 * validation, and clears editControls, so it should follow EnterSearchMode. busyChanged receives
 * false on entry and true on exit.
 */
using DevExpress.XtraEditors;
using LIS.Express.Controls;
using LIS.Express.Controls.AddressControl;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

using Resources = LIS.Properties.Resources;


namespace App.Billing {
    internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable where TEntity : LISDTO where TModel : LISDTO, new() where TListItem : LISDTO {
        private GridExportPanel defaultSelection;
        private EntityGridController<TEntity, TListItem> filter;
        private IBasicOperationService<TEntity> basicOperationService;
        private SearchPanel editorState;
        private ExpressStatusSwitcher statusSwitcher;
        private Control contentControl;
        private readonly List<Control> lockedControls;
        private readonly List<Control> clearedControls;
        private readonly List<Control> trackedControls;
        /// <summary>
        /// Holds the controls that EnterSearchMode made visible; ExitSearchMode hides each one
        /// again and empties the list, so controls that were already visible before entry stay
        /// visible.
        /// </summary>
        private readonly List<Control> editControls;
        private readonly List<Control> actionControls;
        /// <summary>
        /// Handed as an array to the grid's SetFilter each time ExitSearchMode runs.
        /// </summary>
        private readonly List<Expression<Func<TEntity, bool>>> filterExpressions;
        private readonly List<Func<Expression<Func<TModel, bool>>>> filterFactories;
        private readonly List<Func<Func<string>>> labelGetters;
        private Action<EntityGridController<TEntity, TListItem>> gridConfigurator;

        /// <summary>
        /// Invoked with false when search mode is entered and with true when it is left; it may be
        /// null, hence the null-conditional calls.
        /// </summary>
        private Action<bool> busyChanged;

        private void EnterSearchMode()
        {
            // SetLockState(true) is skipped while isDirty is set, so a dirty editor enters search
            // mode without this call.
            if (!isDirty)
            {
                SetLockState(true);
            }

            foreach (Control control in boundControls)
            {
                // Only controls whose direct parent is visible are revealed, and only those that
                // were hidden get recorded, so ExitSearchMode re-hides exactly what was shown
                // here.
                if (control.Parent != null && control.Parent.Visible)
                {
                    if (control.Visible == false)
                    {
                        control.Visible = true;
                        editControls.Add(control);
                    }
                }
            }
            BindControlValidation(this.contentControl, false);

            // Layout is suspended while many controls change and resumed at the end of the method.
            this.contentControl.SuspendLayout();
            EntityEditor2<TEntity, TModel, TListItem>.ConfigureValidation(this.contentControl);
            for (int i = 0; i < boundControls.Count; i++)
            {
                // Controls implementing ISearchModeToggle handle their own switch; every other
                // control gets the type-specific resets below.
                if (boundControls[i] is ISearchModeToggle control)
                {
                    boundControls[i].Enabled = true;
                    control.ToSearchMode();
                }
                else
                {
                    // Check boxes of both the DevExpress and the WinForms kind are made
                    // three-state and set to Indeterminate, so neither checked nor unchecked is
                    // preselected; ResetCheckEdit and ResetCheckBox undo this.
                    if (boundControls[i] is DevExpress.XtraEditors.CheckEdit)
                    {
                        ((DevExpress.XtraEditors.CheckEdit)boundControls[i]).Properties.AllowGrayed = true;
                        ((DevExpress.XtraEditors.CheckEdit)boundControls[i]).CheckState = CheckState.Indeterminate;
                    }

                    if (boundControls[i] is CheckBox)
                    {
                        ((CheckBox)boundControls[i]).ThreeState = true;
                        ((CheckBox)boundControls[i]).CheckState = CheckState.Indeterminate;
                    }

                    if (boundControls[i] is UserControl)
                    {
                        BindControlEvents(boundControls[i]);
                    }
                    boundControls[i].Enabled = true;

                    // Ratings go to 0 here and back to 1 in ExitSearchMode, where Rating is left
                    // alone if the editor is still editing.
                    if (boundControls[i] is StarRatingControl ratingControl)
                    {
                        ratingControl.HoverValue = 0;
                        ratingControl.Rating = 0;
                    }
                }
            }

            busyChanged?.Invoke(false);
            this.contentControl.ResumeLayout();
        }

        private void ExitSearchMode(bool selectFirst = true)
        {
            // When the grid is not in the middle of a row selection and has filters, the editor
            // leaves editing, which then re-enables validation binding, lets selectFirst clear the
            // selection and resets ratings below.
            if (!filter.IsSelectingRow && filter.Filters.Count > 0)
            {
                editorState.IsEditing = false;
            }

            if (!editorState.IsEditing)
            {
                BindControlValidation(this.contentControl, true);
            }

            BindControlEvents(this.contentControl);
            Show();

            EntityGridController<TEntity, TListItem> filteredController = filter
                .SetFilter(filterExpressions.ToArray());
            filter.ResetColumns();
            // With selectFirst false, or while still editing, the current grid selection is left
            // as it is.
            if (selectFirst)
            {
                if (!editorState.IsEditing)
                {
                    filter.ClearSelection3();
                }
            }

            foreach (Control control in editControls)
            {
                control.Visible = false;
            }

            for (int i = 0; i < boundControls.Count; i++)
            {
                if (boundControls[i] is StarRatingControl ratingControl)
                {
                    ratingControl.HoverValue = 1;
                    if (!editorState.IsEditing)
                    {
                        ratingControl.Rating = 1;
                    }
                }
            }

            // Emptied after the hide loop so the next EnterSearchMode starts a fresh record.
            editControls.Clear();

            if (statusSwitcher.Status == EntityStatus.Inactive)
            {
                SetLockState(false);
            }

            Presenter.MarkChanged();
            // ClearSearch sets State to Write before calling here, so on that path activeFilters
            // is kept.
            if (!editorState.State.HasFlag(CommentPermissions.Write))
            {
                activeFilters = null;
            }

            busyChanged?.Invoke(true);
        }

        private void ReloadFiltersOnSave()
        {
            editorState.EnableSearch(true);
        }

        private void OnLoadCompleted()
        {
            // Load is set true at the end of this method, so once it has run, every later call
            // takes this branch.
            if (Load)
            {
                NotifyLoaded();
                NotifyValidating(null, null);
                // LoadFocusedAsync is not awaited, so the presenter steps below run before loading
                // finishes.
                Task loadTask = LoadFocusedAsync();
                Presenter.RemoveUnchangedEntries();
                Presenter.MarkChanged();
            }

            editorState.IsEditing = true;
            if (statusSwitcher.Status == EntityStatus.Active)
            {
                Show();
            }

            Load = true;
        }

        private void ResetCheckBox(Control targetControl)
        {
            // While editing, the current value is kept and only three-state mode is turned off.
            if (!editorState.IsEditing)
            {
                ((CheckBox)targetControl).CheckState = CheckState.Unchecked;
            }

            ((CheckBox)targetControl).ThreeState = false;
        }

        /// <summary>
        /// Same rule as ResetCheckBox, for the DevExpress editor, turning off AllowGrayed instead
        /// of ThreeState.
        /// </summary>
        private void ResetCheckEdit(Control targetControl)
        {
            if (!editorState.IsEditing)
            {
                ((DevExpress.XtraEditors.CheckEdit)targetControl).CheckState = CheckState.Unchecked;
            }

            ((DevExpress.XtraEditors.CheckEdit)targetControl).Properties.AllowGrayed = false;
        }

        private void ClearSearch(Boolean selectFirst = true)
        {
            // RaiseCleared fires only after ExitSearchMode has reapplied the grid filter.
            editorState.State = CommentPermissions.Write;
            ExitSearchMode(selectFirst);
            editorState.RaiseCleared();
        }

        private void OnSearchCancelled()
        {
            // IsEditing is cleared first so HandleEvent runs against a non-editing state.
            editorState.IsEditing = false;
            HandleEvent(null, null);
        }

        private CommentPermissions GetSearchState()
        {
            return editorState.State;
        }

        public void Dispose()
        {
            // Disposes the owned components and empties every control and filter list; each step
            // is null-conditional, so fields left null are skipped.
            defaultSelection?.Dispose();
            ((IDisposable)basicOperationService)?.Dispose();
            contentControl?.Dispose();
            editorState?.Dispose();
            statusSwitcher?.Dispose();
            lockedControls?.Clear();
            clearedControls?.Clear();
            boundControls?.Clear();
            trackedControls?.Clear();
            editControls?.Clear();
            actionControls?.Clear();
            filterExpressions?.Clear();
            filterFactories?.Clear();
            labelGetters?.Clear();
        }

        private async Task ConfirmCancelAsync(object sender, CancelEventData e)
        {
            // The cancel flag is set when the selection is not confirmed.
            e.Cancel = !await ConfirmSelectionAsync();
        }

        private void OnStatusChanged(object sender, EventArgs e)
        {
            bool applied = ApplyFilters();
        }

        private void OnEnterSearch(object sender, EventArgs e)
        {
            EnterSearchMode();
        }

        private void OnExitSearch(object sender, EventArgs e)
        {
            ExitSearchMode(true);
        }

        private void OnSelectionChanged(object sender, EngineEventArgs e)
        {
            SetEnabled(true);
        }

        private bool IsChangeFilterVisible(object sender, EventArgs e)
        {
            // The resource string is passed as a lambda, so it is read only if CanProceed invokes
            // it.
            return CanProceed(() => Resources.ChangeFilter);
        }

        private bool IsConfirmChangeVisible(object sender, EventArgs e)
        {
            return CanProceed(() => Resources.ConfirmChangeOrder);
        }

        private void OnRefresh(object sender, EventArgs e)
        {
            ClearLoadPending();
        }

        private void ConfigureGrid(EntityGridController<TEntity, TListItem> controller)
        {
            // Registers this editor's editability rule, initializers, refresh and data-changed
            // callbacks; gridConfigurator runs last and sees the controller with them already in
            // place.
            controller.SetEditabilityRule(new Func<bool>(CanEdit));
            controller.AddAsyncInitializer(new Func<Task>(OnLoadAsync));
            controller.AddInitializer(new Action(OnLoadCompleted));
            controller.SetRefreshAction(new Action(OnSearchCancelled));
            controller.SetDataChangedHandler(new Action(EnterEditMode));
            gridConfigurator?.Invoke(controller);
        }

        private void SyncActive(TModel item)
        {
            // Copies the status switcher's state onto the item's Active flag through
            // EnumHelper.BoolFromStatus.
            item.Active = EnumHelper.BoolFromStatus(statusSwitcher.Status);
        }

        private bool ShouldSkipControl(Control control)
        {
            // True for the listed editor and container types and for the AdvancedPanel instance
            // itself, which is compared by reference.
            return control is ExpressAddressControl
                || control is SpinEdit
                || control == AdvancedPanel
                || control is LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit
                || control is ExpressCommentPanel
                || control is GroupControl
                || control is ComboBoxEdit
                || control is MultiSelectLookUp
                || control is EntityLookupControl
                || control is SearchLookUpControl
                || control is DateEdit
                || control is LookupPanel
                || control is MemoEdit
                || control is TagEditorControl;
        }

        /// <summary>
        /// Checks the same fourteen conditions as ShouldSkipControl, only in a different order, so
        /// both return the same result for any control.
        /// </summary>
        private bool ShouldSkipControlAlt(Control control)
        {
            return control is ExpressAddressControl
                || control is SpinEdit
                || control == AdvancedPanel
                || control is ExpressCommentPanel
                || control is LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit
                || control is GroupControl
                || control is ComboBoxEdit
                || control is MultiSelectLookUp
                || control is EntityLookupControl
                || control is SearchLookUpControl
                || control is DateEdit
                || control is LookupPanel
                || control is MemoEdit
                || control is TagEditorControl;
        }
    }
}
