/*
 * Loads every physician through PhysicianService and turns each into a ContactInfo tagged as a
 * physician contact, so physicians can be served through the same IDtoRepository<ContactInfo>
 * shape as other contacts; GetForeignIds supplies the selected ids.
 */
using System.Collections.Generic;
using System.Linq;
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls.Clients.ExpressContactInfo;

namespace LIS.Express.AccessDbRelation.Physicians
{
    /// <summary>
    ///     'Physicians Contact Access Db Relation'
    /// </summary>
    public class PhysicianContactAccessDbRelation : IDtoRepository<ContactInfo>
    {
        /// <summary>
        ///     'List Identifiers'
        /// </summary>
        public IList<int> ListIds { get; set; }

        /// <summary>
        ///     'Get Primary All Elements'
        /// </summary>
        /// <returns>return Primary All Elements</returns>
        public IList<ContactInfo> GetPrimaryAllElements()
        {
            // A new service is created on each call and disposed when the block ends.
            using (var sv = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>())
            {
                // GetAll, not GetActive, so inactive physicians are included; the copied Active
                // flag lets callers tell them apart.
                return sv.GetAll().ToList()
                    .Select(p => new ContactInfo
                    {
                        Id = p.Id,
                        Code = p.Code,
                        FirstName = p.FirstName,
                        LastName = p.LastName,
                        Phone = p.Phone,
                        Type = ContactType.Physician,
                        Active = p.Active
                    }).ToList();
            }
        }

        /// <summary>
        ///     'Get Foreign Ids'
        /// </summary>
        /// <returns>return Foreign Ids</returns>
        public IList<int> GetForeignIds()
        {
            // An unset ListIds yields a fresh empty list, so callers need no null check.
            return ListIds ?? new List<int>();
        }
    }
}
