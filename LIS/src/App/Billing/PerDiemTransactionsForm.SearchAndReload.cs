using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing;

internal partial class PerDiemTransactionsForm : ScannerForm
{
    #region Methods to refresh my grid

    /// <summary>
    /// Loads all the transactions into the grid.
    /// </summary>
    internal async Task LoadSearchResultsAsync()
    {
        // The grid is emptied before the fetch starts, so it shows nothing rather than stale rows
        // while the query runs.
        expressGrid.Clear();

        // Wrap the long-running operation in Task.Run to prevent UI freeze
        IList<TransactionSearchPerDiemDTO> result = await Task.Run(() => FetchAllTransactions());

        gridBinding.BindRows(result);
        // Only after the new data is bound is the grid marked unmodified, so loading the results
        // never counts as a pending change.
        CloseGuard.MarkUnchanged();
        RefreshSelection();
    }

    private IList<TransactionSearchPerDiemDTO> FetchAllTransactions()
    {
        using TransactionSearchPerDiemService searchService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionSearchPerDiemService>();
        return searchService.GetAllTransactions();
    }

    /// <summary>
    /// Creates the form loaded with the transactions related to the given transaction.
    /// </summary>
    public static async Task<PerDiemTransactionsForm> CreateAsync(int transactionId, BillingTransactionTypePerDiem transactionType)
    {
        PerDiemTransactionsForm form = new PerDiemTransactionsForm();
        using TransactionSearchPerDiemService searchService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionSearchPerDiemService>();

        // The search service is disposed when this method returns, which is after the awaited
        // query has finished with it.
        IList<TransactionSearchPerDiemDTO> result = await Task.Run(() => searchService.GetRelatedTransactionByType(transactionId, transactionType));

        // The form is created and filled before its caller shows it, so it opens with these
        // results already loaded.
        form.SetTransactions(result);
        return form;
    }

    /// <summary>
    /// Initializes the form and, when requested, rebuilds the filters.
    /// </summary>
    internal async Task ReloadAsync(bool finalize)
    {
        await LoadSearchResultsAsync();

        // Filters are only rebuilt when finalize is true; otherwise the form is reinitialised and
        // the current filters are kept.
        if (finalize)
        {
            BuildFilters();
        }
    }
    #endregion

    #region Block Clients
    /// <summary>
    /// Blocks clients with the specified IDs asynchronously using the provided block comment.
    /// </summary>
    /// <param name="clientIds">The IDs of the clients to block.</param>
    /// <param name="blockComment">The reason for blocking the clients.</param>
    /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
    private async Task BlockClientsAsync(List<int> clientIds, string blockComment)
    {
        await Task.Run(() =>
        {
            // The client service is created and disposed on the worker thread that uses it.
            using var clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>();

            // Block the clients
            clientService.BlockClients(clientIds, new ClientInternalCommentDTO
            {
                Origin = LocationType.DialysisTracking,
                Date = DateTime.Now,
                EmployeeId = UserAuthenticator.CurrentUserId,
                Text = blockComment
            });
        });
    }
    #endregion
}
