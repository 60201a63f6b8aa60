/*
 * Drives the editor's load, refresh, save-preparation and duplicate-check flow by raising the
 * registered callbacks at each step, with results read back from a shared ValidationState or from
 * the entity. Reloads and saves find the current record through queryBuilder.CachedValue, while
 * statusSwitcher's Active/Inactive status is both shown on load and copied back onto entities
 * before saving. A save is checked in a fixed order: registered validations, per-control duplicate
 * queries, grouped duplicate queries, then ResolveDuplicateEntity. On a duplicate, the user may
 * open the matching record in a new instance of the current form, which stops the save.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;
using LIS.Properties;

namespace App.Billing
{
    /// <summary>
    /// Generic editing logic for entities and their DTOs: loads records into the form,
    /// prepares entities for saving, runs registered validations and checks for duplicated records.
    /// </summary>
    internal partial class EntityEditor<TEntity, TDto> : IReportPreview, IDisposable
        where TEntity : LISEntity
        where TDto : LISDTO
    {
        /// <summary>
        /// Runs after a successful update. Subscribers are notified first and the viewer is marked
        /// unchanged, so the form no longer counts as having pending edits; a modal form set to
        /// close on update closes here and skips the refresh and onStarted.
        /// </summary>
        private void _onTakeOnUpdated(TEntity pEntity)
        {
            changeHandlers?.Invoke(pEntity);

            Viewer.MarkUnchanged();

            context.Updated = true;

            if (context.Modal && context.CloseOnModalUpdate)
            {
                context.Close();
                return;
            }

            // Without filter overrides the selection is cleared and the list refreshed as it
            // stands; with them, the override filters are applied first so the refresh uses them.
            if (filterOverrides == null)
            {
                queryBuilder.ClearSelection6();
                HandleChange(null, null);
            }
            else
            {
                queryBuilder.SetFilters(filterOverrides.ToArray());

                queryBuilder.ClearSelection6();
                HandleChange(null, null);

                // This is an exact equality test, unlike the HasFlag checks elsewhere, so it is
                // true only when Delete is the sole permission.
                if (searchController.Permissions == CommentPermissions.Delete)
                {
                    ResetSearchControls();
                }
            }

            onStarted?.Invoke();
        }

        private void _onTakeOnUpdatedDTO(TEntity pEntity)
        {
            onEntityLoaded?.Invoke(pEntity);
        }

        private bool _canAddOrEdit()
        {
            // Conditions are checked left to right and stop at the first true one, so
            // Viewer.ConfirmClose() runs only when the editor is not secondary and has neither the
            // Delete nor the Export flag; a true result from it also blocks add or edit.
            if (IsLikeSecondary
                || searchController.Permissions.HasFlag(CommentPermissions.Delete)
                || searchController.Permissions.HasFlag(CommentPermissions.Export)
                || Viewer.ConfirmClose())
                return false;

            return true;
        }

        private void Initialize()
        {
            // Load is set true at the end of this method, so every call after the first one that
            // finds it true runs this reload block: notify start, clear the repository unless
            // editing, rebind the selected record, then drop unchanged viewer entries and mark the
            // viewer clean.
            if (Load)
            {
                OnUpdateEntityStarted();
                _onLoadCompleted(null, null);
                _refreshSelectedEntity();

                Viewer.RemoveUnchangedEntries();
                Viewer.MarkUnchanged();
            }

            searchController.IsLoaded = true;
            // The view is reset only when the status switch shows Active.
            if (statusSwitcher.Status == EntityStatus.Active)
                ResetView();
            Load = true;
        }

        /// <summary>
        /// Loads an existing entity by ID and binds it to the form.
        /// Updates the status indicator from the entity's active state.
        /// </summary>
        /// <param name="pEntityID">The primary key ID of the entity to load; null triggers no action.</param>
        public void SetSelectedRow(int? pEntityID)
        {
            // No ID requested: nothing to load.
            if (!pEntityID.HasValue)
            {
                return;
            }

            // Retrieve entity from repository.
            var entity = FindById(pEntityID.Value);
            // Bind the entity to the form.
            MapEntityToControls(entity);

            // Switch status indicator to reflect entity's current active state.
            statusSwitcher.Status = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StatusFromBool(entity.Active);
        }

        /// <summary>
        /// Handles post-update logic: binds the updated DTO to the form and updates the status indicator.
        /// Switches the editing mode unless the permissions include Delete.
        /// </summary>
        /// <param name="pEntity">The updated DTO instance from save/update operation.</param>
        private void OnEntityUpdated(TDto pEntity)
        {
            MapDtoToControls(pEntity);
            statusSwitcher.Status = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StatusFromBool(pEntity.Active);

            if (!searchController.Permissions.HasFlag(CommentPermissions.Delete))
                SetEditingMode(pEntity.Active);
        }

        /// <summary>
        /// In editing mode only the single row is activated and nothing is re-read; otherwise the
        /// cached ID, if any, is reloaded from the repository.
        /// </summary>
        private void _refreshSelectedEntity()
        {
            if (isEditing)
            {
                queryBuilder.ActivateSingleRow();
                return;
            }

            if (!queryBuilder.CachedValue.HasValue)
                return;

            var entity = FindById(queryBuilder.CachedValue.Value);
            // The status and the editing mode both use the Active value read before binding, so
            // they match the stored record.
            var active = entity.Active;
            MapEntityToControls(entity);
            statusSwitcher.Status = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StatusFromBool(active);

            if (!searchController.Permissions.HasFlag(CommentPermissions.Delete))
                SetEditingMode(active);
        }

        private void MapDtoToControls(TDto pDto)
        {
            onItemSelected?.Invoke(pDto);

            // Walks statusSwitcher and every nested child control breadth-first, enabling each one
            // after the DTO callback has run.
            TreeWalks.BFS<Control>(statusSwitcher, control => control.Controls.Cast<Control>(), child => child.Enabled = true, null, null);
        }

        private void MapEntityToControls(TEntity pEntity)
        {
            onItemAdded?.Invoke(pEntity);

            TreeWalks.BFS<Control>(statusSwitcher, control => control.Controls.Cast<Control>(), child => child.Enabled = true, null, null);
        }

        /// <summary>
        /// Returns a fresh repository entity for a new record, or re-reads the cached record for an
        /// edit; with no cached ID for an edit it returns null.
        /// </summary>
        private TEntity _prepareEntity(bool pIsNew)
        {
            TEntity entity;

            if (pIsNew)
                entity = repository.New();
            else if (queryBuilder.CachedValue.HasValue)
                entity = FindById(queryBuilder.CachedValue.Value);
            else
                return default(TEntity);

            // Only existing records are monitored for changes, because a new entity has no stored
            // state to compare against.
            if (IsMonitoringEnabled && !pIsNew)
                changesMonitor.StartMonitoringObject(entity);

            onItemSaved?.Invoke(entity, pIsNew);

            // Active is set after the onItemSaved handlers, so the status switch always wins over
            // any value those handlers write.
            entity.Active = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.BoolFromStatus(statusSwitcher.Status);

            return entity;
        }

        private System.Collections.Generic.IList<TEntity> _getSelectedEntities()
        {
            // Loads every selected ID, then applies the status switch to each entity's Active
            // flag, so a bulk action uses the shown status.
            var entities = FilterByIds(queryBuilder.SelectedIds.ToList()).ToList();

            entities.ForEach(SyncActiveFromStatus);

            return entities;
        }

        private void OnUpdateEntityStarted()
        {
            onClosed?.Invoke();
        }

        /// <summary>
        /// Event handler invoked after data loading completes.
        /// Clears the repository unless editing is in progress.
        /// </summary>
        /// <param name="pSender">The event source, typically null when invoked programmatically.</param>
        /// <param name="pe">Event data, typically null when invoked programmatically.</param>
        private void _onLoadCompleted(object pSender, EventArgs pe)
        {
            onControlEvent?.Invoke(pSender, pe);

            // The repository cache is kept while editing so the record being edited is not
            // discarded.
            if (!isEditing)
                repository?.Clear(true);
        }

        private void OnUpdateEntityFinished()
        {
            onCancelled?.Invoke();
        }

        private void OnRefreshFinished()
        {
            onRefreshed?.Invoke();
        }

        /// <summary>
        /// Subscribers to onRecordOpened add errors or warnings to one shared ValidationState. Any
        /// error fails the check; warnings alone ask the user, with the dialog placed at
        /// panelLocation when the panel is locked, and only a Yes answer passes.
        /// </summary>
        private bool _validateRegistred()
        {
            OnUpdateEntityStarted();

            ValidationState validator = new();

            onRecordOpened?.Invoke(validator);

            if (validator.HasErrors)
                return false;

            if (!validator.HasWarnings)
                return true;

            Point? location = isLocked ? panelLocation : null;

            var result = NotificationDialogs.ShowNotification(ItemStyle.Required, DialogResult.Yes, location, context, new object[] { ReviewStage.Rejected });

            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Same decision as _validateRegistred, but the ValidationState is filled by onRecordSaved
        /// subscribers.
        /// </summary>
        private bool _validateFullRegistred()
        {
            OnUpdateEntityStarted();

            ValidationState validator = new();

            onRecordSaved?.Invoke(validator);

            if (validator.HasErrors)
                return false;

            if (!validator.HasWarnings)
                return true;

            Point? location = isLocked ? panelLocation : null;

            var result = NotificationDialogs.ShowNotification(ItemStyle.Required, DialogResult.Yes, location, context, new object[] { ReviewStage.Rejected });

            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Checks the entity against the registered duplicate queries before saving.
        /// </summary>
        /// <param name="pEntity">The entity about to be saved.</param>
        /// <param name="pIsNew">True when validating a new entity instance; false when validating an update.</param>
        /// <returns>True if all validations pass; false if any validation fails.</returns>
        private bool _validateEntityOnSave(TEntity pEntity, bool pIsNew)
        {
            #region Sync Validation

            // Checks stop at the first failure, so a failed per-control check skips the grouped
            // checks and ResolveDuplicateEntity.
            if (!_executeSyncValidation(pIsNew, pEntity.Id))
                return false;

            if (!_executeGroupSyncValidation(pIsNew, pEntity.Id))
                return false;

            #endregion

            return ResolveDuplicateEntity(pIsNew, pEntity.Id);
        }

        /// <summary>
        /// For each control with an exists-query, a matching record other than this one raises a
        /// question; a control whose query is null is skipped.
        /// </summary>
        private bool _executeSyncValidation(bool pIsNew, int pEntityID)
        {
            foreach (var control in controlFilters.Keys)
            {
                var dtoEntityMap = controlFilters[control];
                var controlQuery = dtoEntityMap.ExistQuery();

                if (controlQuery == null)
                    continue;

                // Takes the first stored record that matches this control's exists-query. For an
                // update, the record's own Id is skipped, so only another record counts.
                var entity = ApplyFilter(repository.GetAll(false)).Where(controlQuery).FirstOrDefault(e => pIsNew || e.Id != pEntityID);

                if (entity == null)
                    continue;

                // A custom OwnerMsg is shown as given; without one, the field name is put into the
                // standard duplicate message.
                var validationMsg = string.IsNullOrEmpty(dtoEntityMap.OwnerMsg)
                    ? string.Format(Resources.AnotherEntityWithSameFieldsCombination,
                        dtoEntityMap.FielName)
                    : dtoEntityMap.OwnerMsg;

                if (!_showUpdateQuestion(entity.Id, validationMsg,
                        dtoEntityMap.AllowUpdate,
                        dtoEntityMap.Arguments))
                {
                    // Focus moves to the control whose value clashed, so the user lands on the
                    // field to change.
                    control.Select();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each group ANDs its controls' queries onto one filtered query, so a record counts as a
        /// duplicate only if it matches every field in the group, and the field names are joined
        /// into one message.
        /// </summary>
        private bool _executeGroupSyncValidation(bool pIsNew, int pEntityID)
        {
            foreach (var index in pageFilters.Keys)
            {
                var queryController = pageFilters[index];
                var preQuery = ApplyFilter(repository.GetAll(false));

                var msg = string.Empty;

                foreach (var control in queryController.Keys)
                {
                    var query = queryController[control]();

                    preQuery = preQuery.Where(query);

                    msg = msg + ResourceStrings.GetString2(358952) + fieldNameGroups[index][control];
                }

                var entity = preQuery.FirstOrDefault();

                if (entity == null) continue;

                // For an update, a first match that is the record itself lets the group pass. The
                // first group with another matching record returns the dialog's answer at once,
                // and later groups are not checked.
                if (pIsNew || pEntityID != entity.Id)
                {
                    // Remove(0, 3) drops the first three characters of the joined field-name text
                    // before it goes into the message.
                    var validationMsg = string.Format(Resources.AnotherEntityWithSameFieldsCombination, msg.Remove(0, 3));

                    return _showUpdateQuestion(entity.Id, validationMsg, true, argumentCache[index]);
                }
            }

            return true;
        }

        private bool _showUpdateQuestion(int pEntityID, string pMessage, bool pAllowUpdate, object[] pArguments)
        {
            var showAgain = true;
            DialogResult result;

            // Without update permission the dialog offers only Yes and No; with it, a Cancel
            // button is added.
            if (!pAllowUpdate)
            {
                result = MessageDialogs.ShowMessage(pMessage, null, ref showAgain, ReviewStage.Approved, MessageBoxButtons.YesNo,
                    Resources.LISCaption + ResourceStrings.GetString2(6227) + Resources.CaptionAlert, context, null, null,
                    "", "", ResourceStrings.GetString2(308173), ResourceStrings.GetString2(98680), SwitchState.Off, Array.Empty<object>());
            }
            else
            {
                result = MessageDialogs.ShowMessage(pMessage, null, ref showAgain, ReviewStage.Approved, MessageBoxButtons.YesNoCancel,
                    Resources.LISCaption + ResourceStrings.GetString2(6227) + Resources.CaptionAlert, context, null, null,
                    "", ResourceStrings.GetString2(308173), ResourceStrings.GetString2(98680), ResourceStrings.GetString2(137237), SwitchState.Off, Array.Empty<object>());
            }

            // Only Cancel lets the save continue. Yes opens the matching record and No declines
            // it, and both stop the save.
            switch (result)
            {
                case DialogResult.Yes:
                    {
                        // Creates a new instance of the current form's own type with the stored
                        // constructor arguments, then sets it to the duplicate record's ID.
                        Func<GridForm> getForm = () => (GridForm)Activator.CreateInstance(context.GetType(), pArguments);

                        SplashHelper.ShowSplashForm(context, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308182), false, false, ParentFormState.Locked);

                        using (var frmInstance = getForm())
                        {
                            frmInstance.Content.SetCount(pEntityID);

                            // The splash is closed before the modal dialog opens so it does not
                            // stay on screen over the form.
                            SplashHelper.CloseSplash(false);

                            WinFormsHelpers.ShowDialogTracked(frmInstance, context);
                        }

                        return false;
                    }
                case DialogResult.No:
                    return false;
                case DialogResult.Cancel:
                    return true;
                default:
                    return false;
            }
        }
    }
}
