using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.LIS.Environment;

// ReSharper disable once CheckNamespace
namespace App.Billing
{
    /// <summary>
    ///     'Test Order Requisition Access Relations'
    /// </summary>
    internal class TestOrderRequisitionRelation : IDtoRepository<TestOrderRequisitionDTO>
    {
        /// <summary>
        ///     'Test Order Requisition's Identifier'
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        ///     'Test Order Requisition's List Identifiers'
        /// </summary>
        public IList<int> ListIds { get; set; }

        /// <summary>
        ///     'Get Primary All Elements'
        /// </summary>
        /// <returns>return Primary All Elements</returns>
        public IList<TestOrderRequisitionDTO> GetPrimaryAllElements()
        {
            // The service is disposed on leaving the block, so the query is materialised within
            // it.
            using (var sv = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
            {
                // Loads active tests together with their child records. There is no filter, so the
                // whole active set is always returned.
                return sv.GetActiveWithChild().ToList();
            }
        }

        /// <summary>
        ///     'Get Foreign Ids'
        /// </summary>
        /// <returns>return Foreign Ids</returns>
        public IList<int> GetForeignIds()
        {
            // May return null when ListIds was not assigned, since no empty-list fallback is
            // applied.
            return ListIds;
        }
    }
}
