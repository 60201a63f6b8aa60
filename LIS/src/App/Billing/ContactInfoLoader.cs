/*
 * Supplies ContactInfo records through a repository contract. GetPrimaryAllElements reads active
 * contacts from a contact service and turns each one into a ContactInfo marked as a contact.
 * GetForeignIds returns whatever ids the caller put in ListIds.
 */
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Controls.Clients;
using LIS.Express.Controls.Clients.ExpressContactInfo;
using MIVITIX.Core.BusinessLogic.Services.Common.ResponsibleParties;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class ContactInfoLoader : IDtoRepository<ContactInfo>
    {
        #region Properties
        public IList<int> ListIds { get; set; }
        #endregion Properties

        /// <summary>
        /// Gets the foreign ids.
        /// </summary>
        /// <returns><see cref="IList{System.Int32}"/>.</returns>
        public IList<int> GetForeignIds()
        {
            // A null ListIds gives a new empty list, so callers can iterate without a null check;
            // that list is not stored back.
            return ListIds ?? new List<int>();
        }

        public IList<ContactInfo> GetPrimaryAllElements()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ContactService>())
            {
                // The final ToList runs the deferred Select before the using block disposes the
                // service, so callers get a finished list.
                return service.GetActives()
                              .ToList()
                              .Select(
                                  c => new ContactInfo
                                       {
                                           Id = c.Id,
                                           Code = c.Code,
                                           FirstName = c.FirstName,
                                           LastName = c.LastName,
                                           Phone = c.Phone,
                                           Type = ContactType.Contact,
                                           Active = c.Active
                                       })
                              .ToList();
            }
        }
    }
}
