/*
 * Switches a generic entity editor between browsing and editing, enables or disables its control
 * groups for the current permission mode, writes the mode into the window title and checks
 * unique-field rules while a bound control is validated. Several reset paths (HandleChange,
 * PrepareEmptyState, BeginEdit, HandleFormLoad) share one opening sequence: OnUpdateEntityStarted,
 * the _onLoadCompleted callback, then Viewer.RemoveUnchangedEntries before Viewer.MarkUnchanged.
 * Show stores the data source in queryBuilder and wires its row, mode and load events. The other
 * methods then read that data source. State shared through searchController (Permissions,
 * IsEditing), statusSwitcher.Status and isReady decides which controls ResetView touches.
 */
namespace App.Billing
{
    using LIS.Express.Core.Interfaces;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Enums;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.Domain.Data.Entities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;

    internal partial class EntityEditor<TEntity, TDto> : IReportPreview, IDisposable
        where TEntity : LISEntity
        where TDto : LISDTO
    {
        #region Métodos
        /// <summary>
        /// Returns true without asking when there is no closing predicate, no cached id, or the
        /// predicate accepts the entity found by that id; otherwise shows closingHelper.Message as
        /// a Yes/No dialog and only Yes allows the action.
        /// </summary>
        public bool ValidateInput()
        {
            if (closingHelper.Predicate == null || !queryBuilder.CachedValue.HasValue || closingHelper.Predicate(FindById(queryBuilder.CachedValue.Value)))
            {
                return true;
            }

            return MessageDialogs.ShowMessage(closingHelper.Message, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", model.ParentForm, closingHelper.Args) == DialogResult.Yes;
        }
        #endregion

        #region Manejo de eventos
        public void SubscribeChanged(Action handler)
        {
            // Handlers are added to a multicast delegate, so subscribing the same handler twice
            // makes it run twice.
            onClosed += handler;
        }

        /// <summary>
        /// Puts the editor back into a clean active state for the current record, then re-enables
        /// controls unless the mode includes Delete.
        /// </summary>
        public void HandleChange(object sender, EventArgs e)
        {
            OnUpdateEntityStarted();
            _onLoadCompleted(sender, e);
            if (searchController.Permissions == CommentPermissions.Delete)
            {
                SetCheckBoxesIndeterminate();
            }

            queryBuilder.Reset2();
            statusSwitcher.Status = EntityStatus.Active;
            Viewer.RemoveUnchangedEntries();
            Viewer.MarkUnchanged();

            if (!searchController.Permissions.HasFlag(CommentPermissions.Delete))
            {
                // Walks the control tree under statusSwitcher breadth-first and enables every
                // control in it before editing mode is switched on.
                TreeWalks.BFS<Control>(statusSwitcher, control => control.Controls.Cast<Control>(), control => control.Enabled = true, null, null);
                SetEditingMode(true);
            }

            ResetView();

            // With a null start control, SelectNextControl gives focus to the first tab-stop
            // control inside ownerControl, searching nested children and wrapping around.
            if (isEnabled)
            {
                _ = ownerControl.SelectNextControl(null, true, true, true, true);
            }
        }

        private void SetCheckBoxesIndeterminate()
        {
            foreach (var component in boundControls.OfType<CheckBox>().Select(x => { return x; }))
            {
                component.CheckState = CheckState.Indeterminate;
            }
        }

        private void InitializeNewRecord()
        {
            PrepareEmptyState();
        }

        /// <summary>
        /// Same reset as HandleChange, but IsEditing is cleared first, so ResetView enables the
        /// primary controls and disables the secondary ones. Editing mode is forced only while
        /// isReady is false.
        /// </summary>
        private void PrepareEmptyState()
        {
            OnUpdateEntityStarted();
            _onLoadCompleted(null, null);
            statusSwitcher.Status = EntityStatus.Active;
            Viewer.RemoveUnchangedEntries();
            Viewer.MarkUnchanged();
            searchController.IsEditing = false;
            ResetView();
            if (!isReady)
            {
                SetEditingMode(true);
            }
        }

        /// <summary>
        /// With clear set, the repository is cleared before any reload or confirmation runs.
        /// </summary>
        public void SetVisible(bool clear = true)
        {
            if (clear)
            {
                repository.Clear(false);
            }

            if (queryBuilder.CachedValue.HasValue)
            {
                // When CanExport is false, the entity is rebuilt from the form; a null result
                // aborts. If the row version has not changed, the data is only refreshed from the
                // server.
                if (!CanExport())
                {
                    TEntity entity = _prepareEntity(false);
                    if (entity == null)
                    {
                        return;
                    }

                    if (!HasRowVersionChanged(entity, queryBuilder.CachedValue.Value))
                    {
                        Recalculate();
                        return;
                    }

                    if (clear)
                    {
                        ConfirmAndApply();
                    }
                }
                else
                {
                    ApplyAndRefresh(clear);
                }
            }
            else
            {
                // With no selected id, the data is refreshed and the form is reset to an empty
                // state.
                Recalculate();
                HandleChange(null, null);
            }
        }

        private void OnModeChanged(object sender, ModeHolder e)
        {
            ResetView();
            ApplyMode(e.Mode);
        }

        private void ApplyMode(CommentPermissions mode)
        {
            UpdateTitle(mode);
        }

        private void UpdateTitle(CommentPermissions mode)
        {
            if (context == null)
            {
                return;
            }

            // A subscriber to onStatusFlagsChanged takes over title handling completely, and the
            // built-in title text below is skipped.
            if (onStatusFlagsChanged != null)
            {
                onStatusFlagsChanged(mode);
                return;
            }

            string modeText = string.Empty;
            switch (mode)
            {
                case CommentPermissions.Read:
                    modeText = ResourceStrings.GetString2(358791);
                    break;
                case CommentPermissions.Delete:
                    modeText = ResourceStrings.GetString2(358802);
                    break;
                case CommentPermissions.Write:
                    modeText = ResourceStrings.GetString2(358819);
                    break;
            }

            // Three resource strings are removed from the current title before the mode text is
            // formatted into it.
            string title = context.Text.Replace(ResourceStrings.GetString2(321047), "").Replace(ResourceStrings.GetString2(321079), "").Replace(ResourceStrings.GetString2(321060), "");
            context.Text = string.Format(ResourceStrings.GetString2(6067), title, modeText).Trim();
            context.Refresh();
        }

        /// <summary>
        /// Does nothing while the status is Inactive, the editor is not ready, or the mode includes
        /// Delete. Secondary controls follow IsEditing and primary controls get the opposite value.
        /// For example, IsEditing true enables secondary and disables primary. Panel controls are
        /// always enabled.
        /// </summary>
        public void ResetView()
        {
            if (statusSwitcher.Status == EntityStatus.Inactive || !isReady || searchController.Permissions.HasFlag(CommentPermissions.Delete))
            {
                return;
            }

            foreach (Control control in secondaryControls)
            {
                // Controls implementing ICustomEnabled are set through that interface, so their
                // own Enabled implementation is used instead of Control.Enabled.
                if (control is ICustomEnabled customEnabled)
                {
                    customEnabled.Enabled = searchController.IsEditing;
                }
                else
                {
                    control.Enabled = searchController.IsEditing;
                }
            }

            foreach (Control control in primaryControls)
            {
                if (control is ICustomEnabled customEnabled)
                {
                    customEnabled.Enabled = !searchController.IsEditing;
                }
                else
                {
                    control.Enabled = !searchController.IsEditing;
                }
            }

            foreach (Control control in panelControls)
            {
                control.Enabled = true;
            }
        }

        /// <summary>
        /// In any mode with the Delete flag the editor counts as ready; otherwise readiness comes
        /// from Viewer.IsNotTracked.
        /// </summary>
        public bool IsReady()
        {
            if (!searchController.Permissions.HasFlag(CommentPermissions.Delete))
            {
                return Viewer.IsNotTracked();
            }

            return true;
        }

        public void Show(bool forceReload = false, bool activate = true)
        {
            Action<EntityGrid<TEntity, TDto>> attach = AttachSession;
            queryBuilder = model.CreateDataSource<TEntity, TDto>(attach);
            // GetMode feeds the current permission mode to the data source, and ResetState runs
            // when its edit mode changes.
            queryBuilder.CurrentRowProvider += GetMode;
            queryBuilder.EditModeChanged += ResetState;
            queryBuilder.SetRowSelectedHandler(OnEntityUpdated);
            queryBuilder.LoadCompleted += OnViewModelLoaded;
            queryBuilder.AfterRefresh += OnViewModelChanged;

            // Only the Default grid-mode entry is bound to the view and behavior manager; that
            // entry must be a GridRowDragController or the cast throws.
            foreach (KeyValuePair<GridMode, UpdateNotifierBase<TEntity, TDto>> entry in viewStates)
            {
                if (entry.Key == GridMode.Default)
                {
                    ((GridRowDragController<TEntity, TDto>)(object)entry.Value).Initialize(queryBuilder.View, model.behaviorManager);
                }
            }

            if (Viewer != null)
            {
                Viewer.MarkUnchanged();
            }

            // When the data source is not dirty, searchController is marked loaded at once instead
            // of waiting for AfterRefresh.
            if (!queryBuilder.IsDirty)
            {
                OnViewModelChanged();
            }
        }

        /// <summary>
        /// Ignored in Export mode. Otherwise the mode becomes Approve and ownerControl's tree is
        /// unlocked. Setting isReady to false makes ResetView return early and lets
        /// PrepareEmptyState call SetEditingMode.
        /// </summary>
        private void BeginEdit()
        {
            if (searchController.Permissions == CommentPermissions.Export)
            {
                return;
            }

            OnUpdateEntityStarted();
            _onLoadCompleted(null, null);
            statusSwitcher.Status = EntityStatus.Active;
            Viewer.RemoveUnchangedEntries();
            Viewer.MarkUnchanged();
            searchController.Permissions = CommentPermissions.Approve;
            UnlockControlTree(ownerControl);
            isReady = false;
        }

        private void OnViewModelLoaded()
        {
            searchController.SetLoaded(true);
        }

        private void OnViewModelChanged()
        {
            searchController.SetLoaded(true);
        }

        /// <summary>
        /// Load is false on the first call, so the reload block is skipped then; later calls reload
        /// the selected entity before editing starts.
        /// </summary>
        private void HandleFormLoad()
        {
            if (Load)
            {
                OnUpdateEntityStarted();
                _onLoadCompleted(null, null);
                _refreshSelectedEntity();
                Viewer.RemoveUnchangedEntries();
                Viewer.MarkUnchanged();
            }

            // Editing is switched on before ResetView, so the secondary controls become enabled
            // only when the status is Active.
            searchController.IsEditing = true;
            if (statusSwitcher.Status == EntityStatus.Active)
            {
                ResetView();
            }

            Load = true;
        }

        /// <summary>
        /// IsEditing is cleared before HandleChange so that the ResetView inside it enables the
        /// primary controls again.
        /// </summary>
        private void ResetAfterCancel()
        {
            searchController.IsEditing = false;
            HandleChange(null, null);
        }

        private CommentPermissions GetMode()
        {
            return searchController.Permissions;
        }

        private void OnPermissionChanged(bool allowed)
        {
            searchController.Reload(null, null);
        }

        public void SetPageIndex(int pageIndex)
        {
        }

        public void Recalculate()
        {
            repository.RefreshServer();
        }

        /// <summary>
        /// Runs as a Validating handler; setting e.Cancel keeps focus on the control. Skipped in
        /// Delete modes or when SkipValidation is set.
        /// </summary>
        private void ValidateUniqueField(object sender, CancelEventArgs e)
        {
            if (searchController.Permissions.HasFlag(CommentPermissions.Delete) || searchController.SkipValidation)
            {
                return;
            }

            if (defaultControlFilters == null || !defaultControlFilters.Any())
            {
                return;
            }

            // Every rule is deactivated first, so only the rule of the control being validated is
            // active afterwards.
            foreach (KeyValuePair<Control, FieldRule<TEntity>> pair in defaultControlFilters)
            {
                pair.Value.Active = false;
            }

            Control control = (Control)sender;
            // The dictionary indexer throws KeyNotFoundException if the sender has no entry.
            FieldRule<TEntity> rule = defaultControlFilters[control];
            if (rule == null)
            {
                return;
            }

            rule.Active = true;
            Expression<Func<TEntity, bool>> existQuery = rule.ExistQuery();
            if (existQuery == null || !rule.Permitted)
            {
                return;
            }

            TEntity existing = ApplyFilter(repository.GetAll(false)).FirstOrDefault(existQuery);
            // Read as the source mode means a new record. In that case any match is a conflict.
            bool isNew = context.Source == CommentPermissions.Read;

            // For an existing record, a match with its own id passes. Editing id 7, a match with
            // id 7 returns here, while a match with id 9 goes on to the warning.
            if (existing == null || (!isNew && (!queryBuilder.CachedValue.HasValue || queryBuilder.CachedValue.Value == existing.Id)))
            {
                return;
            }

            // A rule's OwnerMsg replaces the standard text; otherwise AllowUpdate chooses the
            // confirm-save or the plain message, filled with the entity's display name.
            string message = string.IsNullOrEmpty(rule.OwnerMsg)
                ? string.Format(rule.AllowUpdate ? Resources.FieldUniqueConstrainConfirmSaveSingle : Resources.FieldUniqueConstrainSingle, StringHelpers.GetClassDisplayName(typeof(TEntity)))
                : rule.OwnerMsg;

            if (rule.AllowUpdate)
            {
                // Confirmar la actualización
                var confirmationDialog = new MessageDialog2(
                                string.Concat(Resources.LISCaption, ResourceStrings.GetString2(6227), Resources.CaptionWarning),
                                message,
                                MessageBoxButtons.YesNoCancel,
                                SystemIcons.Warning,
                                ResourceStrings.GetString2(304792),
                                ResourceStrings.GetString2(358842),
                                ResourceStrings.GetString2(137237),
                                null,
                                null,
                                SwitchState.Off);

                // Yes maps to Csv, No maps to Excel, and Cancel or closing maps to Pdf. These
                // values act as action codes for the steps below.
                switch (confirmationDialog.ShowOwnedDialog(context))
                {
                    case DialogResult.Yes:
                        rule.AccionFieldConstraint = ExportFormat.Csv;
                        break;
                    case DialogResult.No:
                        rule.AccionFieldConstraint = ExportFormat.Excel;
                        break;
                    default:
                        rule.AccionFieldConstraint = ExportFormat.Pdf;
                        break;
                }
            }
            else
            {
                MessageDialogs.ShowMessage(() => Resources.EmptyMessage, ReviewStage.Approved, MessageBoxButtons.OK, "", context, message);
                rule.AccionFieldConstraint = ExportFormat.Excel;
            }

            // Pdf lets validation pass, so focus may leave the control.
            if (rule.AccionFieldConstraint == ExportFormat.Pdf)
            {
                return;
            }

            if (rule.AccionFieldConstraint == ExportFormat.Csv)
            {
                // rule.Expression is compiled as a parameterless lambda whose result is a
                // GridForm. That form is pointed at the conflicting record and shown owned by
                // context.
                var editor = (GridForm)Expression.Lambda(rule.Expression, Array.Empty<ParameterExpression>()).Compile().DynamicInvoke();
                editor.Content.SetCount(existing.Id);
                WinFormsHelpers.ShowDialogTracked(editor, context);
            }

            // Csv and Excel both cancel validation, return focus to the control and select its
            // text so the value can be retyped.
            e.Cancel = true;
            control.Select();
            if (control is TextBoxBase textBox)
            {
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// OnEntityChanged is assigned to onEntityLoaded only for the save or refresh that follows,
        /// then cleared. While editing, the entity is saved and the result is discarded; otherwise
        /// the selected entity is reloaded.
        /// </summary>
        private void ProcessDeferredFields()
        {
            onEntityLoaded = OnEntityChanged;
            if (searchController.IsEditing)
            {
                _ = SaveEntity_Click();
            }
            else
            {
                _refreshSelectedEntity();
            }

            onEntityLoaded = null;
        }

        #endregion
    }
}
