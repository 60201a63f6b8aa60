/*
 * Drives the billing editor panel's reset, reload, confirm and lock flow around the shared
 * editorState, filter, statusSwitcher and Presenter. Entry points such as HandleEvent, SetEnabled
 * and ResetEditor call the subscribed handlers and reset the presenter's change tracking. When the
 * Delete flag is absent, they walk the statusSwitcher control tree and lock the editor, then call
 * Show to set which controls are enabled. Records are fetched through basicOperationService by the
 * filter's selected id, and NotifySaved passes each loaded model to bindingHandler. Clear swaps in
 * a fresh service from providerService for later fetches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem>
            : IBillingPanel, IDisposable
            where TEntity : LISDTO
            where TModel : LISDTO, new()
            where TListItem : LISDTO
    {
        /// <summary>
        /// Calls the loaded and validating handlers first, then resets the filter and forces the
        /// status to Active before clearing the presenter's unchanged entries. The equality test
        /// below matches only the bare Delete value, while the later HasFlag test also matches any
        /// state that combines Delete with other flags.
        /// </summary>
        public void HandleEvent(object sender, EventArgs e)
        {
            NotifyLoaded();
            NotifyValidating(sender, e);
            if (editorState.State ==
                    CommentPermissions.Delete)
            {
                ResetCheckBoxes();
            }

            filter.Reset();
            statusSwitcher.Status = EntityStatus.Active;
            Presenter.RemoveUnchangedEntries();
            Presenter.MarkChanged();
            bool canEdit = !editorState.State.HasFlag(
                CommentPermissions.Delete);
            if (canEdit)
            {
                // In an editable state, the status switcher's control tree is walked breadth-first
                // with the cached child-listing and enabling delegates, and only then is the
                // editor locked.
                TreeWalks.BFS<System.Windows.Forms.Control>(statusSwitcher, DelegateCache.Instance.ListChildControls, DelegateCache.Instance.EnableControl);
                SetLockState(true);
            }

            Show();
            if (isEnabled)
            {
                // With a null start control and forward, tabStopOnly, nested and wrap all true,
                // focus lands on the first tab stop inside contentControl; this happens only when
                // isEnabled is set.
                contentControl.SelectNextControl(null, true, true,
                        true,
                        true);
            }
        }
        public async void SetEnabled(bool isForced = true)
        {
            if (editorState.State == CommentPermissions.Delete)
            {
                await GetEntityAsync(false);
            }

            // IsEditing is cleared before the reload, so if Show runs past its guard it disables
            // clearedControls and enables lockedControls.
            editorState.IsEditing = false;
            this.currentEntity = await GetEntityAsync(true);
            // The switcher shows a record opened for editing as Active, forced or not.
            statusSwitcher.Status = EntityStatus.Active;
            Presenter.RemoveUnchangedEntries();
            Presenter.MarkChanged();
            bool canEdit = !editorState.State.HasFlag(
                            CommentPermissions.Delete);
            if (canEdit)
            {
                TreeWalks.BFS<System.Windows.Forms.Control>(
                        statusSwitcher,
                        x => x.Controls.Cast<System.Windows.Forms.Control>(),
                        p =>
                        {
                            if (p is CheckBox box)
                            {
                                // A checkbox ends up checked only when its Tag holds a boxed true;
                                // any other Tag, including null, leaves it unchecked.
                                box.Checked = box.Tag is true;
                            }
                        });
                SetLockState(true);
            }

            // Show returns early unless the form is dirty, the status is not Inactive and
            // the Delete flag is absent, so this call can leave control states untouched.
            Show();
            // The reloaded entity goes to bindingHandler, and the alternate enabling walk then
            // runs over the status switcher.
            NotifySaved(this.currentEntity);
        }
        public void Show()
        {
            if (statusSwitcher.Status == EntityStatus.Inactive ||
                    !isDirty ||
                    editorState.State.HasFlag(
                            CommentPermissions.Delete))
            {
                return;
            }
            // Past the guard, clearedControls follow IsEditing, lockedControls take the opposite
            // value, and trackedControls are enabled regardless; for example, with IsEditing
            // false, cleared controls are disabled and locked ones are enabled.
            foreach (var control in clearedControls)
                {
                control
                        .Enabled = editorState.IsEditing;
                }
            foreach (var control in lockedControls)
            {
                control.Enabled = !editorState.IsEditing;
            }
            foreach (var control in trackedControls)
            {
                control.Enabled = true;
            }
        }
        /// <summary>
        /// The old service is disposed before it is replaced. The null-conditional skips a null
        /// service, but the cast throws if a non-null service does not implement IDisposable. Fetch
        /// overloads that take no explicit service then use the new one.
        /// </summary>
        public void Clear()
        {
            ((IDisposable)basicOperationService)?.Dispose();
            basicOperationService = providerService.CreateBasicOperationService<TEntity>();
        }
        public void SetBusy(bool isBusy)
        {
            filter.RefreshView();
        }

        public bool CanSave()
        {
            bool canEdit = !editorState.State.HasFlag(
                CommentPermissions.Delete);
            // Returns true without asking the presenter when the Delete flag is set or the panel
            // is secondary (IsLikeSecondary or isSecondary); only an editable primary panel defers
            // to Presenter.IsNotTracked.
            return !(canEdit && !IsLikeSecondary && !isSecondary) || (Presenter.IsNotTracked());
        }

        /// <summary>
        /// With the Delete flag set, closing is allowed without a prompt; otherwise the presenter's
        /// ConfirmClose result decides.
        /// </summary>
        public bool CanClose()
        {
            bool canEdit = !editorState.State.HasFlag(
                CommentPermissions.Delete);
            return (!canEdit) || (Presenter.ConfirmClose());
        }

        public void Lock()
        {
            // Other-version body (presenter lock flag) replaced: the editor locks its controls
            // through SetLockState.
            SetLockState(true);
        }

        public void Unlock()
        {
            SetLockState(false);
        }

        /// <summary>
        /// An editable secondary-like panel drops currentEntity without prompting, and an editable
        /// primary panel returns false when the presenter declines. Every path that does not return
        /// false loads the focused record and returns true.
        /// </summary>
        public async Task<bool> ConfirmAsync()
        {
            bool canEdit = !editorState.State.HasFlag(
                CommentPermissions.Delete);
            if (canEdit)
            {
                if (IsLikeSecondary)
                {
                    this.currentEntity = null;
                }
                else
                {
                    var confirmed = Presenter.ConfirmClose();

                    if (!confirmed)
                    {
                        return false;
                    }
                }
            }

            await LoadFocusedAsync();
            return true;
        }
        private async Task LoadFocusedAsync()
        {
            // Other-version body (tree-node focus of another program) replaced: the selected entity is
            // fetched by id and handed to the binding handler.
            TModel dataObject = await FetchAsync((int)filter.SelectedEntityId);
            // The fetched model is only handed to the handlers here; currentEntity keeps its
            // previous value.
            NotifySaved(dataObject);
        }
        private void NotifySaved(TModel entity)
        {
            bindingHandler?.Invoke(entity);
            TreeWalks.BFS<System.Windows.Forms.Control>(statusSwitcher, DelegateCache.Instance.ListChildControlsAlt, DelegateCache.Instance.EnableControlAlt);
        }
        private void ResetCheckBoxes()
        {
            // Only the CheckBox instances among boundControls are affected, and each one is set to
            // Indeterminate rather than unchecked.
            var element =
                boundControls
                        .OfType<CheckBox>().AsEnumerable().Select(DelegateCache.Instance.ReturnCheckBox);
            foreach (var checkBox in element)
                {
                checkBox.CheckState = CheckState.Indeterminate;
                }
        }
        private void CloseEditor()
        {
            NotifyClosing();
            ResetEditor();
        }
        /// <summary>
        /// Follows HandleEvent's sequence but passes a null sender and null args to
        /// formLoadedHandler and leaves the filter and checkboxes alone. Because Show returns early
        /// for a clean form, the two outcomes complement each other: a dirty form gets Show's
        /// enablement, and a clean one is locked.
        /// </summary>
        private void ResetEditor()
        {
            NotifyLoaded();
            NotifyValidating(null, null);
            statusSwitcher.Status = EntityStatus.Active;
            Presenter.RemoveUnchangedEntries();
            Presenter.MarkChanged();
            editorState.IsEditing = false;
            Show();
            if (!isDirty)
            {
                SetLockState(true);
            }
        }
        private void NotifyLoaded()
        {
            // Each of the three notifiers invokes its delegate only when a handler is subscribed,
            // so an empty subscription is a no-op.
            loadedHandlers?.Invoke();
        }
        private void NotifyValidating(object sender, EventArgs e)
        {
            formLoadedHandler?.Invoke(sender, e);
        }
        private void NotifyCancelled()
        {
            cancelHandler?.Invoke();
        }
        private async Task<TModel> GetEntityAsync(bool isForced)
        {
            // Other-version body (lookup cache of another program) replaced: every path of it ended in
            // this fetch-or-empty result.
            return isForced ? await FetchAsync((int)filter.SelectedEntityId) : new TModel();
        }
        /// <summary>
        /// Unlike ConfirmAsync, an editable secondary-like panel returns true right after dropping
        /// currentEntity, without notifying anyone. Every other path that does not return false
        /// binds the supplied entity and stores it as currentEntity.
        /// </summary>
        private async Task<bool> ConfirmDeleteAsync2(TModel entity)
        {
            bool canEdit = !editorState.State.HasFlag(
                CommentPermissions.Delete);
            if (canEdit)
            {
                if (IsLikeSecondary)
                {
                    this.currentEntity = null;
                    return true;
                }
                var confirmed = Presenter.ConfirmClose();

                if (!confirmed)
                {
                    return false;
                }
            }
            NotifySaved(entity);
            this.currentEntity = entity;
            return true;
        }
        private async Task<bool> SearchAsync(string searchText, bool includeInactive, Expression<Func<TEntity, bool>> predicate)
        {
            // A search runs only with no Delete flag and includeInactive set; otherwise false is
            // returned and ConfirmAndLoadAsync is never called.
            bool canSearch = !editorState.State.HasFlag(CommentPermissions.Delete) &&
                        includeInactive;
            return canSearch && await ConfirmAndLoadAsync(predicate, includeInactive, searchText);
        }
        /// <summary>
        /// The single-id and id-list overloads default to the current basicOperationService. The
        /// overloads that take a service delegate to GetEntityBy and ProjectAllAsync respectively.
        /// </summary>
        private async Task<TModel> FetchAsync(int id)
        {
            return await FetchAsync(basicOperationService, id);
        }
        private async Task<TModel> FetchAsync(IBasicOperationService<TEntity> operationService, int id)
        {
            return await GetEntityBy(operationService, id);
        }
        private async Task<IEnumerable<TModel>> FetchAsync(IEnumerable<int> ids)
        {
            return await FetchAsync(basicOperationService, ids);
        }
        private async Task<IEnumerable<TModel>> FetchAsync(IBasicOperationService<TEntity> operationService, IEnumerable<int> ids)
        {
            return await ProjectAllAsync(ids, operationService);
        }
    }
}
