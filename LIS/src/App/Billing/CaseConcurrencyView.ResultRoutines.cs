/*
 * Handles the form's result actions: editing the selected orders' results in a dialog, confirming
 * every result listed in the error provider, and releasing the displayed or all loaded orders.
 * Each routine reads a snapshot from OrderList, ErrorProvider or OrderDataSource and awaits
 * asynchronous work. It then calls ValidateIds or ValidateOrderSelection to refresh state. Splash
 * forms cover the waits and are closed before any dialog is shown.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
  internal partial class CaseConcurrencyView : ScannerForm
  {
    async void EditSelectedResultsRoutine()
    {
      // ToList takes a snapshot, so the fetch and the later reload use the same ids even if the
      // selection changes during the awaits.
      var ids = OrderList.SelectedIds.ToList();
      if (ids.Any())
      {
        SplashHelper.ShowSplashForm(this, true, true,
          ResourceStrings.GetString2(14725),
          ResourceStrings.GetString2(396789),
          false,
          false,
          ParentFormState.Unlocked);
        using (var resultEntryForm = await FetchResultsAsync(ids))
        {
          // The splash is closed before the modal dialog opens, and results are reloaded after it
          // closes so edits show up.
          SplashHelper.CloseSplash(true);
          WinFormsHelpers.ShowDialogTracked(resultEntryForm, this);
          await LoadResultsAsync(ids);
        }
      }
    }

    async void ConfirmAllRoutine()
    {
      var results = ErrorProvider.GetItems<ResultReleaseModel>().ToList();
      if (results.Any())
      {
        // Both lists have redraw suspended for the whole loop and resumed afterwards.
        OrderList.BeginUpdate();
        ErrorProvider.BeginUpdate();
        // Results are grouped by their OrderId.
        foreach (var group in results
          .GroupBy(g => g.OrderId))
        {
          var order = OrderDataSource.SingleOrDefault(s => s.Id == group.Key);
          if (order != null)
          {
            // Confirmed results are removed from their order; for an order holding results 1, 2
            // and 3 and a group of 2 and 3, only result 1 is left.
            order.Results.RemoveAll(r =>
              group.Select(q => q.Id).Contains(r.Id));
            // When no results remain, the order's own id is validated as well.
            if (order.Results.Any() is false)
            {
              ValidateIds(new[]
              {
                order.Id,
              });
            }

            await RunAsync(group.ToList());
            ValidateIds(group.Select(r => r.Id));
          }
        }

        ErrorProvider.EndUpdate();
        OrderList.EndUpdate();
      }
    }

    /// <summary>
    ///     Routine to release all results currently being displayed.
    /// </summary>
    async void ReleaseAllRoutine()
    {
      var orders = OrderList.GetItems<OrderResultViewModel>().ToList();
      if (orders.Any())
      {
        await RunAsync(orders);
        ValidateIds(orders.Select(o => o.Id));
      }
    }

    /// <summary>
    /// Routine to release all results currently being displayed.
    /// </summary>
    async void Release2AllRoutine()
    {
      if (CanCloseForm())
      {
        var orders = OrderDataSource.ToList();
        // The plural word is chosen when there is more than one order.
        var orderWord = orders.Count > 1
          ? ResourceStrings.GetString2(396826)
          : ResourceStrings.GetString2(6227);
        if (MessageDialogs.ShowMessage(() => LIS.Properties.Resources.ReviewReleaseAllFormat,
            ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, orderWord) != DialogResult.Yes)
        {
          return;
        }

        // Orders that are not yet loaded are queued first, highest id first, and awaited so the
        // releasable filter sees their results.
        var pendingIds = orders
          .Where(r => !r.IsLoaded)
          .Select(o => o.Id).OrderByDescending(c => c).ToList();
        if (pendingIds.Any())
        {
          SplashHelper.ShowSplashForm(this, true, true,
            ResourceStrings.GetString2(14725),
            ResourceStrings.GetString2(394171),
            false,
            false,
            ParentFormState.Unlocked);
          await ResultsLoader.AddToLoadWithPriority(pendingIds, CancelSource.Token);
          SplashHelper.CloseSplash(true);
        }

        var orderIds = orders.Select(o => o.Id).ToList();

        SplashHelper.ShowSplashForm(this, true, true,
          ResourceStrings.GetString2(14725),
          ResourceStrings.GetString2(396831),
          false,
          true,
          ParentFormState.Unlocked);
        await FilterReleasableIdsAsync(orderIds).ContinueWith<bool>(HasCompletedResult);
        // An empty list is passed as the order selection.
        ValidateOrderSelection(Enumerable.Empty<OrderResultViewModel>().ToList());
        SplashHelper.CloseSplash(true);
      }
    }
  }
}
