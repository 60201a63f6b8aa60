/*
 * Sets up the columns of a grid of test summaries: code and name columns, plus a status column
 * whose caption and width are set by a cached delegate, and holds the form, client query and grid
 * callback for client binding.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using System;
using System.Linq;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            internal void BuildColumnFilters(GridColumnConfigurator<TestSummary> configurator)
            {
                // The delegate bound to Instance.OnFilterApplied is created on the first call,
                // stored in CachedHandler and reused after that.
                configurator
                    .AddEditableColumn(summary => summary.Code)
                    .AddEditableColumn(summary => summary.Name)
                    .AddEditableColumn(summary => summary.StatusFormatted, CachedHandler ?? (CachedHandler = Instance.OnFilterApplied));
            }

            /// <summary>
            /// Takes the caption from resource entry 13842, then fits the column width to its
            /// content.
            /// </summary>
            internal void OnFilterApplied(GridColumnBuilder2<TestSummary, string> column)
            {
                column
                    .WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth();
            }
        }

        private sealed partial class ClientBindingSetup
        {
            public ClientEditForm Form;
            public IQueryable<Client> Clients;
            public Action<EntityGrid<Client, ClientDTO>> applyToClient;
        }
    }
}
