using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.LIS.Environment;
using ClientDTO = MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.ClientDTO;

// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable once CheckNamespace
namespace App.Billing
{/// <summary>
    ///     "Client Access Relations"
    /// </summary>
	internal class ClientRelation : IDtoRepository<ClientSummary>
    {
        /// <summary>
        ///     "Client Identifier"
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        ///     "Client List Identifier"
        /// </summary>
        public IList<int> ListIds { get; set; }

        /// <summary>
        ///     "Client Filter"
        /// </summary>
        public Expression<Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client, bool>> Filter { get; set; }

        /// <summary>
        ///     "Get Foreign Ids"
        /// </summary>
        /// <returns>Return Foreign Ids</returns>
        public IList<int> GetForeignIds()
        {
            // Returns the list itself rather than a copy, and may return null when ListIds was
            // never assigned.
            return ListIds;
        }

        /// <summary>
        ///     "Get Primary All Elements"
        /// </summary>
        /// <returns>Return Primary All Elements</returns>
        public IList<ClientSummary> GetPrimaryAllElements()
        {
            // Projects only the four summary fields. The expression form lets the unfiltered
            // branch hand it to the query provider, and the filtered branch compiles it into a
            // delegate.
            var selector =
                (Expression<Func<ClientDTO, ClientSummary>>)(q => new ClientSummary
                {
                    Id = q.Id,
                    Code = q.Code,
                    Name = q.Name,
                    Active = q.Active
                });

            // The service is disposed when the block ends, so the list is materialised with ToList
            // before the block is left.
            using (var sv = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
            {
                // When a filter is set it replaces the active-only default, so inactive clients
                // appear if the filter lets them through. A null filter falls back to active
                // clients.
                return Filter != null
                    ? sv.GetByFilter(Filter).Select(selector.Compile()).ToList()
                    : sv.GetActive().Select(selector).ToList();
            }
        }
    }
}
