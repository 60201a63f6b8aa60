/*
 * Handles the editor's mode changes and what happens after a save. It shows a status suffix in the
 * host window title for each permission mode. It writes audit logs of entity changes through a
 * changes monitor. After an add, update or remove, it invokes the registered callbacks and then
 * either closes a modal host or refreshes the filter grid. Entering edit mode marks the presenter
 * changed, sets the state to Approve and unlocks the content control, unless the state is Export.
 */
using LIS.Express.Controls.AddressControl;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable
    where TEntity : LISDTO
    where TModel : LISDTO, new()
    where TListItem : LISDTO
{
    // Event handlers
    private static void ConfigureValidation(Control control) => ScannerForm.WalkControls(control, DelegateCache.Instance.KeepAllControlsSecond, DelegateCache.Instance.ShouldKeepLabelOnly, DelegateCache.Instance.ShouldKeepTextEditControl, new Action<Control>[] { DelegateCache.Instance.DisableControlSecond });

    /// <summary>
    /// Walks the control tree and, for each address control found, sets its default-country flag
    /// and clears it.
    /// </summary>
    private void BindControlValidation(Control control, bool useDefaultCountry) => ScannerForm.WalkControls(control, DelegateCache.Instance.IsAddressControlAlt, null, null, new Action<Control>[]
    {
        addressControl => ResetAddressControl((ExpressAddressControl)addressControl, useDefaultCountry)
    });

    private void RefreshState(bool force) => editorState.OnCancelClick(null, null);

    /// <summary>
    /// Modes not listed here leave the title as it is, while Export clears the suffix by passing an
    /// empty status.
    /// </summary>
    private void ShowModeMessage(CommentPermissions mode)
    {
        switch (mode)
        {
            case CommentPermissions.Read:
                SetStatusText(ResourceStrings.GetString2(358791));
                break;

            case CommentPermissions.Write:
                SetStatusText(ResourceStrings.GetString2(358819));
                break;

            case CommentPermissions.Delete:
                SetStatusText(ResourceStrings.GetString2(358802));
                break;

            case CommentPermissions.Export:
                SetStatusText("");
                break;
        }
    }

    private void SetStatusText(string statusName)
    {
        // Without a host form there is no title to update.
        if (context == null)
        {
            return;
        }

        // Strips each of the three known status suffixes first, so repeated mode changes replace
        // the suffix instead of stacking them.
        var currentTitle = context.Text.Replace(ResourceStrings.GetString2(321047), "").Replace(ResourceStrings.GetString2(321079), "").Replace(ResourceStrings.GetString2(321060), "");
        // Trim drops surrounding whitespace, for example when statusName is empty.
        context.Text = string.Format(ResourceStrings.GetString2(6067), currentTitle, statusName).Trim();
        context.Refresh();
    }

    // Auditor 
    private void LogChanges(TEntity lisDTO)
    {
        // The using declaration disposes the unit of work when the method returns.
        using var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
        // Starts tracking lisDTO and gets back a log; the log is inserted only if it records at
        // least one change.
        var log = changesMonitor.StartMonitoringObject(lisDTO, new MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.ActionLogMetadata()
        {
            UserId = UserAuthenticator.CurrentUserId,
            Location = location
        });

        if (log.Changes.Any())
        {
            unitOfWork.Insert(log);
        }
    }

    private void CheckAndLogChanges()
    {
        using var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
        // Takes no entity and checks whatever object the monitor is already tracking.
        var log = changesMonitor.CheckObjectForChanges(new MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.ActionLogMetadata()
        {
            UserId = UserAuthenticator.CurrentUserId,
            Location = location
        });

        if (log.Changes.Any())
        {
            unitOfWork.Insert(log);
        }
    }

    private void CloseEditor(bool force = true)
    {
        Clear();
        ResetEditor();
        Presenter.MarkUnchanged();
    }

    // Methods
    private void ConfirmAndClose()
    {
        // The editor is cleared only when the user answers OK.
        if (NotificationDialogs.ShowNotification(ItemStyle.Editable, DialogResult.OK, context, Array.Empty<object>()) == DialogResult.OK)
        {
            CloseEditor(true);
        }
    }

    private void HandleItemAdded(TModel entity)
    {
        addedHandler?.Invoke(entity);

        // Added and SkipPrompt are set before Close so they are already in place while the host
        // closes.
        if (context.Modal && context.CloseOnModalAdd)
        {
            context.Added = true;
            Presenter.SkipPrompt = true;
            context.Close();
            return;
        }

        // A host that stays open marks the presenter unchanged, turns grouping back on, refreshes
        // through HandleEvent and then raises closedHandler.
        Presenter.MarkUnchanged();
        filter.ToggleGrouping(true);
        HandleEvent(null, null);
        closedHandler?.Invoke();
    }

    private Task<bool> SaveSelectionAsync()
    {
        // Zero or one selected rows go through SaveSingleAsync.
        if (filter.GridView.SelectedRowsCount <= 1)
        {
            return SaveSingleAsync();
        }

        // Several selected rows are saved together by UpdateAsync.
        return UpdateAsync();
    }

    private void HandleItemUpdated(TModel entity)
    {
        updatedHandler?.Invoke(entity);

        Presenter.MarkUnchanged();
        // Updated is set before the modal check, so it is true even when the host closes right
        // away.
        context.Updated = true;

        if (context.Modal && context.CloseOnModalUpdate)
        {
            context.Close();
            return;
        }

        if (activeFilters == null)
        {
            filter.ClearSelection3();
            HandleEvent(null, null);
        }
        else
        {
            // Reapplies the saved filters before clearing the selection and refreshing; if the
            // state is Delete afterwards, the editor returns to search mode.
            filter.SetFilter(activeFilters.ToArray());
            filter.ClearSelection3();
            HandleEvent(null, null);

            if (editorState.State == CommentPermissions.Delete)
            {
                EnterSearchMode();
            }
        }

        closedHandler?.Invoke();
    }

    private void ResetAddressControl(ExpressAddressControl addressControl, bool useDefaultCountry)
    {
        addressControl.UseDefaultCountry = useDefaultCountry;
        addressControl.ClearAll();
    }

    private void NotifyItemRemoved(TModel entity) => removedHandler?.Invoke(entity);

    /// <summary>
    /// Editing is allowed only for a non-secondary editor whose state has neither the Delete nor
    /// the Export flag and whose ConfirmClose returns false. ConfirmClose runs only when the
    /// earlier checks all pass.
    /// </summary>
    private bool CanEdit()
    {
        return !(IsLikeSecondary
            || editorState.State.HasFlag(CommentPermissions.Delete)
            || editorState.State.HasFlag(CommentPermissions.Export)
            || Presenter.ConfirmClose());
    }

    private void EnterEditMode()
    {
        // An Export state blocks edit mode entirely.
        if (editorState.State == CommentPermissions.Export)
        {
            return;
        }

        NotifyLoaded();
        NotifyValidating(null, null);
        statusSwitcher.Status = EntityStatus.Active;
        Presenter.RemoveUnchangedEntries();
        Presenter.MarkChanged();
        editorState.State = CommentPermissions.Approve;
        UnlockControl(contentControl);
        // isDirty is cleared last, after the controls are unlocked.
        isDirty = false;
    }

    /// <summary>
    /// Shows the editor first and then updates the title for the new mode.
    /// </summary>
    private void OnModeChanged(object sender, ModeHolder e)
    {
        Show();
        ShowModeMessage(e.Mode);
    }
}
}
