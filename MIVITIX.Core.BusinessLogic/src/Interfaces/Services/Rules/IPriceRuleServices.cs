using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules
{
    /// <summary>
    /// Price rule assignment to clients.
    /// </summary>
    public interface IPriceRuleServices : IDisposable
    {
        // Return Price Rules by client
        IList<int> GetPriceRulesByClient(int clientId);

        /// <summary>
        /// Return Price Rules To All Clients that are already assign to another Clients
        /// </summary>
        /// <returns>Price Rule Ids</returns>
        IList<int> GetPriceRulesForAllClients();

        /// <summary>
        /// Assigns the given price rules to the client.
        /// </summary>
        void AddPriceRulesByClient(int clientId, IEnumerable<int> priceRuleIds);
    }
}
