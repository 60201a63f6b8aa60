using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.LIS.Environment;

// ReSharper disable once CheckNamespace

namespace App.Billing
{/// <summary>
    ///     'Responsible Party Contact Access Relation'
    /// </summary>
    internal class ResponsiblePartyContactRelation : IDtoRepository<ResponsiblePartyDTO>
    {/// <summary>
        ///     'Responsible Parties's ListIds'
        /// </summary>
        public IList<int> ListIds { get; set; }

        /// <summary>
        ///     'Get Foreign Ids'
        /// </summary>
        /// <returns>return Foreign Ids</returns>
        public IList<int> GetForeignIds()
        {
            // A null ListIds becomes a new empty list, so callers can enumerate without a null
            // check. Additions to that fallback list are not kept.
            return ListIds ?? new List<int>();
        }

        /// <summary>
        ///     'Get Primary All Elements'
        /// </summary>
        /// <returns>return Primary All Elements</returns>
        public IList<ResponsiblePartyDTO> GetPrimaryAllElements()
        {
            // The same combined contact/attorney service serves both responsible-party relations.
            // This one asks only for contacts.
            using (var stv =
                GlobalConfiguration.Current.Services.Get<IProviderService>()
                    .Create<ContactAttorneyService>())
            {
                // ToList runs before the service is disposed, and only active contacts are
                // included.
                return stv.GetActiveContact().ToList();
            }
        }
    }
}
