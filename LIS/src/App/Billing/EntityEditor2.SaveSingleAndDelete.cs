/*
 * Saves the edited record, runs a cancellable delete, and loads the grid's selected record, all
 * for a generic editor keyed by entity, model and list-item types. Saving goes confirm, validate,
 * read the model, save it, map it onto the stored entity, commit, then refresh the change-tracked
 * grid views. Validation, concurrency and other failures are caught and end the save with false.
 * Deleting and loading both end in ConfirmDeleteAsync2, after the Deleting handlers or selection
 * checks allow it.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable
        where TEntity : LISDTO
        where TModel : LISDTO, new()
        where TListItem : LISDTO
    {
        /// <summary>
        /// Returns true only when every step succeeds. A No at the prompt, a failed check, a null
        /// model or a failed save all stop it early.
        /// </summary>
        public async Task<bool> SaveSingleAsync()
        {
            // Only an explicit No cancels. Any other dialog result carries on with the save.
            if (NotificationDialogs.ShowNotification(ItemStyle.Visible, DialogResult.Yes, context) == DialogResult.No)
            {
                return false;
            }

            SplashHelper.ShowSplashForm(context, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(358915), false, false, ParentFormState.Unlocked);

            if (!CanSave())
            {
                SplashHelper.CloseSplash(true);
                return false;
            }

            // A null model means nothing can be read from the editor, so the save stops.
            TModel dto = await GetEntityAsync(false);
            if (dto == null)
            {
                SplashHelper.CloseSplash(true);
                return false;
            }

            if (!await SaveEntityAsync(dto))
            {
                SplashHelper.CloseSplash(true);
                return false;
            }

            if (ShouldRefresh)
            {
                ApplyPendingUpdates();
            }

            try
            {
                // The lookup and the later commit run on Task.Run, so they stay off the UI thread
                // while the splash is shown.
                TEntity existing = await Task.Run(() => new SaveContext { Owner = this, Candidate = dto }.FindSelected());
                // Maps the model's values onto the entity found for it, so the commit updates that
                // instance.
                TEntity model = LISMapper.Instance.Mapper.Map<TModel, TEntity>(dto, existing);

                if (!await Task.Run(() => new ConfirmContext { Entity = model, Lookup = new SaveContext { Owner = this, Candidate = dto } }.SaveEdit()))
                {
                    MessageDialogs.ShowMessage(() => LIS.Properties.Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "", context);
                    return false;
                }

                // Only views flagged HasChanged reload their rows from the filter. The flag is
                // then cleared, so the next save skips views that have not changed since.
                foreach (KeyValuePair<GridMode, ChangeTrackerBase<TEntity, TListItem>> pair in views)
                {
                    if (pair.Value != null && pair.Value.HasChanged)
                    {
                        List<TListItem> items = filter.GetRows().ToList();
                        pair.Value.Update(items);
                        pair.Value.HasChanged = false;
                    }
                }
            }
            catch (DbEntityValidationException ex)
            {
                // Flattens the errors of every entity into one list and drops repeated messages,
                // so each text is shown once.
                IEnumerable<string> messages = ex.EntityValidationErrors
                    .SelectMany(result => result.ValidationErrors)
                    .Select(error => error.ErrorMessage)
                    .Distinct();

                MessageDialogs.ShowMessage(string.Join(ResourceStrings.GetString2(6230), messages), ReviewStage.Draft, MessageBoxButtons.OK, "", context);
                LISLogger.WriteErrorLog(ex, null);
                return false;
            }
            catch (DbUpdateConcurrencyException)
            {
                SplashHelper.CloseSplash(true);
                filter.ReloadGrid();
                return false;
            }
            catch (Exception ex)
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "", context);
                LISLogger.WriteErrorLog(ex, null);
                return false;
            }

            // Runs only after the commit and the view updates have finished without error.
            HandleItemUpdated(dto);
            filter.RefreshView();
            SplashHelper.CloseSplash(true);
            return true;
        }

        public async Task<bool> DeleteItemAsync(TModel entity)
        {
            // Handlers of Deleting can veto the delete by setting Cancel. With no subscribers, it
            // goes ahead.
            var request = new EntityCancelRequestData<TModel> { Entity = entity };
            Deleting?.Invoke(request);

            if (request.Cancel)
            {
                return false;
            }

            return await ConfirmDeleteAsync2(entity);
        }

        public async void LoadSelectedEntity(bool isForced)
        {
            // With no selected id, the selection is cleared and HandleEvent gets nulls.
            if (!filter.SelectedEntityId.HasValue)
            {
                filter.ClearSelection3();
                HandleEvent(null, null);
                return;
            }

            // A new, unsaved entity is not loaded. The editor is closed instead.
            if (IsNewEntity())
            {
                CloseEditor(isForced);
                return;
            }

            TModel entity = await GetEntityAsync(false);
            if (entity == null)
            {
                return;
            }

            // ConfirmDeleteAsync2 asks before the current entity is discarded, then binds this one
            // and makes it current.
            if (!await ConfirmDeleteAsync2(entity))
            {
                filter.ClearSelection3();
                return;
            }

            // A forced load also reloads the grid once the entity is bound.
            if (isForced)
            {
                filter.ReloadGrid();
            }
        }
    }
}
