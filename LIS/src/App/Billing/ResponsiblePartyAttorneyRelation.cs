using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.LIS.Environment;

// ReSharper disable once CheckNamespace

namespace App.Billing
{/// <summary>
    ///     'Responsible Party Attorney Access Relation'
    /// </summary>
    internal class ResponsiblePartyAttorneyRelation : IDtoRepository<ResponsiblePartyDTO>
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
            // A null ListIds yields a fresh empty list, so anything the caller adds to it is not
            // stored back.
            return ListIds ?? new List<int>();
        }

        /// <summary>
        ///     'Get Primary All Elements'
        /// </summary>
        /// <returns>return Primary All Elements</returns>
        public IList<ResponsiblePartyDTO> GetPrimaryAllElements()
        {
            // The combined contact/attorney service is disposed on leaving the block, so the
            // result is materialised inside it.
            using (var stv =
                GlobalConfiguration.Current.Services.Get<IProviderService>()
                    .Create<ContactAttorneyService>())
            {
                // Returns active attorneys only, shaped as responsible-party records like the
                // contact counterpart.
                return stv.GetActiveAttorney().ToList();
            }
        }
    }
}
