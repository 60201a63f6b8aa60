using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.LIS.Environment;

// ReSharper disable once CheckNamespace
namespace App.Billing
{/// <summary>
    ///     'Contact Access Relation'
    /// </summary>
    internal class ContactRelation : IDtoRepository<ContactDTO>
    {/// <summary>
        ///     'Contact's Identifier'
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        ///     'Contact's List Identifier's'
        /// </summary>
        public IList<int> ListIds { get; set; }

        /// <summary>
        ///     'Get Primary All Elements'
        /// </summary>
        /// <returns>return Primary All Elements</returns>
        public IList<ContactDTO> GetPrimaryAllElements()
        {
            // The service is disposed at the end of the block, so the result is copied into a list
            // inside it.
            using (var sv = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ContactService>())
            {
                // Always returns every active contact, since this relation has no filter.
                return sv.GetActives().ToList();
            }
        }

        /// <summary>
        ///     'Get Foreign Ids'
        /// </summary>
        /// <returns>return Foreign Ids</returns>
        public IList<int> GetForeignIds()
        {
            // Hands back the ListIds reference directly, so a null value passes through to the
            // caller.
            return ListIds;
        }
    }
}
