/*
 * Implements the add and save commands of the generic entity editor, run against the shared
 * repository and the editor's form context. Adding runs _canAddOrEdit, builds the entity with
 * _prepareEntity(true), lets the veto hooks and validation reject it, optionally writes an audit
 * action, then inserts, commits and refreshes the form. Saving goes one of two ways. With more
 * than one grid row selected it only confirms and commits. Otherwise it prepares, vetoes and
 * validates one entity, commits it, pushes changed rows to the view notifiers and runs
 * _onTakeOnUpdated. Validation, concurrency and other failures are reported to the user and
 * logged, and the method returns false.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class EntityEditor<TEntity,TDto> : IReportPreview, IDisposable
        where TEntity:LISEntity 
        where TDto : LISDTO
    {
        #region Добавление объекта

        private bool cmdAddEntity_Click()
        {
            // Each early exit here returns false before any repository call, so nothing is
            // inserted or committed.
            if (!_canAddOrEdit())
                return false;

            TEntity inserted = _prepareEntity(true);
            if (inserted == null)
                return false;


            // OnFilterApplied leaves isInitializing holding the handler's cancel flag and isDirty
            // holding a validation failure. Both are read here to decide on the message, and
            // isInitializing is cleared before returning.
            if (!OnFilterApplied(inserted))
            {
                if (!isInitializing && !isDirty)
                {
                    MessageDialogs.ShowMessage(() => Resources.EntityNotAdded, ReviewStage.Submitted, MessageBoxButtons.OK, "", context);
                }

                isInitializing = false;
                return false;
            }

            // The audit action is built from the entity before Insert runs, and it is written
            // through a separate provider context, not through this repository.
            if (IsMonitoringEnabled)
                MonitorEntityChanges(inserted);

            try
            {
                repository.Insert(inserted);
                var commited = repository.Commit();

                var success = true;
                // canDelete runs after the first commit, and a second commit saves whatever it
                // changed. A false result only shows a message: the insert stays committed and the
                // method still reaches OnEntityChanged and returns true.
                if (canDelete != null)
                {
                    success = canDelete.Invoke(inserted);
                    var r2 = repository.Commit();
                }

                if (!success)
                {
                    MessageDialogs.ShowMessage(() => Resources.AddEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "", context,
                        StringHelpers.GetClassDisplayName(typeof(TEntity)) ?? ResourceStrings.GetString2(358861));
                }
            }
            catch (DbEntityValidationException ex)
            {
                // Messages from all failing entities are flattened and repeats removed. For
                // example, "Name is required", "Name is required" and "Code too long" give two
                // lines joined by a newline.
                var eres = ex.EntityValidationErrors.SelectMany(x => x.ValidationErrors).Select(x => x.ErrorMessage).Distinct();
                MessageDialogs.ShowMessage(string.Join("\n", eres), ReviewStage.Draft, MessageBoxButtons.OK, "", Form.ActiveForm);
                LISLogger.WriteErrorLog(ex);
                // Pending repository changes are cleared on validation failure so the rejected
                // insert is not carried into a later commit. The generic catch below does not
                // clear them.
                repository.Clear(true);
                return false;
            }
            catch (Exception ex)
            {
                MessageDialogs.ShowMessage(() => Resources.AddEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "", context,
                    StringHelpers.GetClassDisplayName(typeof(TEntity)) ?? ResourceStrings.GetString2(358861));
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            OnEntityChanged(inserted);
            return true;
        }

        private bool OnFilterApplied(TEntity inserted)
        {
            // isDirty is reset first so that it ends true only when the validation below fails.
            isDirty = false;
            var args = new EntityVetoEventArgs<TEntity>
            {
                Entity = inserted
            };
            onSelectionChanged?.Invoke(args);

            OnDataSourceChanged(this, new EntityEventArgs2(inserted.Id));

            // The cancel flag is copied out before returning, because the caller reads
            // isInitializing to tell a handler cancel from a validation failure.
            isInitializing = args.Cancel;
            if (args.Cancel) return false;


            if (_validateEntityOnSave(inserted, true))
            {
                return true;
            }

            isDirty = true;
            return false;
        }

        /// <summary>
        /// Функция обработки после добавления сущности
        /// </summary>
        /// <param name="entity">Сущность "После добавления"</param>
        private void OnEntityChanged(TEntity entity)
        {
            onEntityDeleted?.Invoke(entity);

            // A modal editor set to close on add records Added and sets Viewer.SkipPrompt before
            // closing. Otherwise the form is reset for further use.
            if (context.Modal && context.CloseOnModalAdd)
            {
                context.Added = true;
                Viewer.SkipPrompt = true;
                context.Close();
            }
            else
            {
                Viewer.MarkUnchanged();

                if (defaultControlFilters != null)
                {
                    if (defaultControlFilters.Any())
                        foreach (
                            System.Collections.Generic.KeyValuePair<Control, FieldRule<TEntity>> kvpControls in
                                defaultControlFilters)
                        {
                            // Each default control rule is switched off, both Permitted and
                            // Active, after a successful add.
                            kvpControls.Value.Permitted = false;
                            kvpControls.Value.Active = false;
                        }
                }

                queryBuilder.SetReadOnly(true);
                HandleChange(null, null);

                onStarted?.Invoke();
            }
        }

        #endregion

        #region Изменение объекта

        private bool SaveEntity_Click()
        {
            // With several rows selected, the bulk path commits the repository as it is. It does
            // not call _prepareEntity, the veto and validation hooks or the monitoring step used
            // for a single row.
            if (queryBuilder.View.SelectedRowsCount > 1)
            {
                return EditSelectedClick();
            }
            return PrepareForEdit();
        }

        private bool EditSelectedClick()
        {
            if (NotificationDialogs.ShowNotification(ItemStyle.Visible, DialogResult.Yes, context) == DialogResult.No)
            {
                return false;
            }

            // From here on, every return in this method closes the splash first.
            SplashHelper.ShowSplashForm(context, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);

            IList<TEntity> changed = _getSelectedEntities();

            try
            {
                repository.Commit();

                queryBuilder.ClearSelection6();
                HandleChange(null, null);
            }
            catch (DbEntityValidationException ex)
            {
                SplashHelper.CloseSplash(true);
                var eres = ex.EntityValidationErrors.SelectMany(x => x.ValidationErrors).Select(x => x.ErrorMessage).Distinct();
                MessageDialogs.ShowMessage(string.Join("\n", eres), ReviewStage.Draft, MessageBoxButtons.OK, "", context);
                LISLogger.WriteErrorLog(ex);

                return false;
            }
            catch (DbUpdateConcurrencyException)
            {
                SplashHelper.CloseSplash(true);
                // Concurrency conflicts are not shown as errors. They are handed to
                // ConfirmAndApply and the save reports false.
                ConfirmAndApply();
                return false;
            }
            catch (Exception ex)
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(() => Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "",
                                       context);
                LISLogger.WriteErrorLog(ex);

                return false;
            }

            SplashHelper.CloseSplash(true);

            return true;
        }

        private bool PrepareForEdit()
        {
            // A No answer returns before the splash is shown, so there is nothing to close.
            if (NotificationDialogs.ShowNotification(ItemStyle.Visible, DialogResult.Yes, context) == DialogResult.No)
            {
                return false;
            }

            SplashHelper.ShowSplashForm(context, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);

            if (!_canAddOrEdit())
            {
                SplashHelper.CloseSplash(true);
                return false;
            }

            TEntity entity = _prepareEntity(false);
            if (entity == null)
            {
                SplashHelper.CloseSplash(true);
                return false;
            }

            // When the handler cancels or validation fails, RefreshServer is called on the entity
            // before leaving, and nothing is committed.
            if (!OnJoinAdded(entity))
            {
                repository.RefreshServer(entity);
                SplashHelper.CloseSplash(true);
                return false;
            }

            // The change check runs before Commit, while the changes are still pending.
            if (IsMonitoringEnabled)
                CheckEntityChanges();

            try
            {
                var commit1 = repository.Commit();
                var success = true;
                // canEdit runs after the first commit, and its own changes get a second commit. A
                // false result only shows the failure message; the method still runs
                // _onTakeOnUpdated and returns true.
                if (canEdit != null)
                {
                    success = canEdit.Invoke(entity);
                    var commited = repository.Commit();

                }

                // Only notifiers flagged HasChanged get the current visible grid rows, read as a
                // new list for each one. Their flag is then cleared. An exception from Update is
                // caught by the handlers below.
                foreach (KeyValuePair<GridMode, UpdateNotifierBase<TEntity, TDto>> pair in viewStates)
                {
                    if (pair.Value == null)
                        continue;

                    if (!pair.Value.HasChanged)
                        continue;

                    var collection = queryBuilder.GetVisibleRows().ToList();

                    pair.Value.Update(collection);
                    pair.Value.HasChanged = false;
                }

                if (!success)
                {
                    MessageDialogs.ShowMessage(() => Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "",context);

                }
            }
            catch (DbEntityValidationException ex)
            {
                SplashHelper.CloseSplash(true);
                var eres = ex.EntityValidationErrors.SelectMany(x => x.ValidationErrors).Select(x => x.ErrorMessage).Distinct();
                MessageDialogs.ShowMessage(string.Join("\n", eres), ReviewStage.Draft, MessageBoxButtons.OK, "",
                                       context);
                LISLogger.WriteErrorLog(ex);
                return false;
            }
            catch (DbUpdateConcurrencyException)
            {
                SplashHelper.CloseSplash(true);
                ConfirmAndApply();
                return false;
            }
            catch (Exception ex)
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(() => Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "",
                                       context);
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            _onTakeOnUpdated(entity);
            SplashHelper.CloseSplash(true);
            return true;
        }

        private bool OnJoinAdded(TEntity entity)
        {
            var arg = new EntityCancelRequestEventArgs<TEntity> { Entity = entity };
            // The handler can set Cancel to stop the save. Validation runs only when it does not.
            onPageLoaded?.Invoke(arg);

            if (arg.Cancel)
                return false;

            // Passing false here, where adding passes true, lets _validateEntityOnSave tell an
            // edit from an add.
            return _validateEntityOnSave(entity, false);
        }

        #endregion

        #region Мониторинг изменений для действий

        /// <summary>
        /// Monitoring needs both a changes monitor and an entity type. If either is null, adding
        /// and saving skip the audit step.
        /// </summary>
        private bool IsMonitoringEnabled => changesMonitor != null && entityType != null;

        private void MonitorEntityChanges(TEntity inserted)
        {
            // The local variable named context hides the form's context field inside this block.
            // It is a provider context created just for writing the audit action.
            using (var context = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var action = changesMonitor.StartMonitoringObject(inserted, new ActionLogMetadata
                {
                    UserId = UserAuthenticator.CurrentUserId,
                    Location = locationType
                });

                var newAction = action;

                // An action with no recorded changes is dropped rather than inserted.
                if (newAction.Changes.Any())
                {
                    context.Insert(newAction);
                }
            }
        }

        private void CheckEntityChanges()
        {
            using (var context = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // Unlike MonitorEntityChanges, this passes no entity, only the user and location
                // metadata plus a null second argument.
                var action = changesMonitor.CheckObjectForChanges(new ActionLogMetadata
                {
                    UserId = UserAuthenticator.CurrentUserId,
                    Location = locationType
                }, null);

                var newAction = action;

                if (newAction.Changes.Any())
                {
                    context.Insert(newAction);
                }
            }
        }

        #endregion
    }
}
