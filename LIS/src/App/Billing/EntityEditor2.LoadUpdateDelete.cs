/*
 * Implements the load, delete-refresh and save paths of a generic billing editor, working from the
 * entity id selected in the filter. OnInitFormAsync either creates a blank model or fetches the
 * selected one, then lets creatingHandler adjust it. The status switcher supplies the model's
 * Active value and reflects the state of fetched records. OnLoadAsync and UpdateAsync wrap their
 * work in a splash form, and UpdateAsync reports each kind of failure differently. OnLoadAsync
 * runs its notify-and-load steps only when Load is already true, then sets Load to true so later
 * calls run them.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable
        where TEntity : LISDTO
        where TModel : LISDTO, new()
        where TListItem : LISDTO
    {
        protected async Task<TModel> OnInitFormAsync(bool isNew)
        {
            TModel model;
            if (isNew)
            {
                model = new TModel();
            }
            else
            {
                if (!filter.SelectedEntityId.HasValue)
                {
                    // With no selection there is nothing to fetch, so callers receive null and
                    // must check for it.
                    return default(TModel);
                }
                model = await GetEntityBy(filter.SelectedEntityId.Value);
            }
            // The handler runs before Active is assigned, so any Active value it sets is replaced
            // by the switcher's status.
            creatingHandler?.Invoke(model, isNew);
            model.Active = EnumHelper.BoolFromStatus(statusSwitcher.Status);
            return model;
        }

        protected async Task DeleteAsync()
        {
            var selectedEntityId = filter.SelectedEntityId;
            if (!selectedEntityId.HasValue)
            {
                return;
            }
            var model = await GetEntityBy(selectedEntityId.Value);
            var active = model.Active;
            // Active is read before NotifySaved so the switcher shows the state the record had when
            // fetched.
            NotifySaved(model);
            statusSwitcher.Status = EnumHelper.StatusFromBool(active);
            // With the Delete flag set, the method returns before SetLockState, leaving the lock
            // state as it was.
            if (editorState.State.HasFlag(CommentPermissions.Delete))
                return;
            SetLockState(active);
        }

        protected async Task OnLoadAsync()
        {
            SplashHelper.ShowSplashForm(context, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413105), false, false, ParentFormState.Unlocked);
            if (Load)
            {
                NotifyLoaded();
                NotifyValidating(null, null);
                await LoadFocusedAsync();
                Presenter.RemoveUnchangedEntries();
                Presenter.MarkChanged();
            }
            editorState.HasLoaded = true;
            // The form is shown only while the switcher reads Active; other statuses leave it as
            // it is.
            if (statusSwitcher.Status == EntityStatus.Active)
            {
                Show();
            }
            Load = true;
            SplashHelper.CloseSplash(true);
        }

        protected async Task<bool> UpdateAsync()
        {
            var capture = new BatchEditCapture();
            capture.Owner = this;
            // Answering No returns false before any splash form is opened, so nothing needs
            // closing.
            if (NotificationDialogs.ShowNotification(ItemStyle.Visible, DialogResult.Yes, context) == DialogResult.No)
            {
                return false;
            }
            SplashHelper.ShowSplashForm(context, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(358874), false, false, ParentFormState.Unlocked);
            // The list is fetched before the try block, so only the save, grid reload and
            // HandleEvent fall under the handlers below.
            capture.Entities = (await RefreshListAsync()).ToList();
            try
            {
                // SaveEntities runs on a pool thread to keep the UI thread free; its bool result
                // is not used.
                await Task.Run(new Func<bool>(capture.SaveEntities));
                filter.ReloadGrid();
                HandleEvent(null, null);
            }
            catch (DbEntityValidationException cause)
            {
                // Messages from every failing entity are flattened and de-duplicated, so a rule
                // broken by several rows appears once in the joined text.
                var errors = cause.EntityValidationErrors.SelectMany(x => x.ValidationErrors).Select(x => x.ErrorMessage).Distinct();
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(string.Join(ResourceStrings.GetString2(6230), errors), ReviewStage.Draft, MessageBoxButtons.OK, "", context);
                LISLogger.WriteErrorLog(cause, null);
                return false;
            }
            catch (DbUpdateConcurrencyException)
            {
                SplashHelper.CloseSplash(true);
                // A concurrency conflict is not logged; the splash is closed and ConfirmAndClose
                // takes over.
                ConfirmAndClose();
                return false;
            }
            catch (Exception cause)
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(() => Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "", context);
                LISLogger.WriteErrorLog(cause, null);
                return false;
            }

            // Reached only after a save with no exception, so Updated marks the context as
            // changed.
            context.Updated = true;
            SplashHelper.CloseSplash(true);

            return true;
        }
    }
}
