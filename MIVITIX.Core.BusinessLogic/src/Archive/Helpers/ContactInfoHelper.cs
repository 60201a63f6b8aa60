/*
 * Builds the ordered call list for a call rule by reading its contact and physician join rows.
 * Each join row is resolved to its person, and that person's name and phone are copied into a
 * ContactInfo tagged 'C' or 'P'. The two lists are then merged and sorted by the order stored on
 * each join row.
 */
namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    using Domain.Data;
    using Domain.Data.Entities.OrderEntry;
    using Domain.Data.Entities.Rules.Calls;
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
    using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Obsolete("This wont be used anymore.")]
    public static class ContactInfoHelper
    {

        /// <summary>
        /// The result is sorted by the join rows' Order values. Because OrderBy is stable, contacts
        /// stay ahead of physicians when their Order values tie.
        /// </summary>
        public static IEnumerable<ContactInfo> FilterByCallRuleId(this IRepository<CallRule> repository, int callRuleId, IUnitOfWork context)
        {
            var contactstRepository = context.GetRepository<Contact>();
            var physiciansRepository = context.GetRepository<Physician>();

            var contacts = GetContactsByCallRuleId(contactstRepository, callRuleId, context);
            var physicians = GetPhysicianByCallRuleId(physiciansRepository, callRuleId, context);

            return contacts.Concat(physicians).OrderBy(c => c.Order);
        }

        /// <summary>
        /// Loads the rule's contact join rows and looks up each contact by id, one lookup per row.
        /// Rows whose contact is not found are skipped.
        /// </summary>
        private static IEnumerable<ContactInfo> GetContactsByCallRuleId(this IRepository<Contact> repository, int callRuleId, IUnitOfWork context)
        {
            var contacts = new List<ContactInfo>();

            var contactLst = context.GetRepository<M2MCallRuleContact>()
                                    .GetAll(false)
                                    .Where(c => c.CallRuleId == callRuleId);

            foreach (var contactRule in contactLst)
            {
                var contact = repository.GetById(contactRule.ContactId);

                if (contact != null)
                {
                    // Id takes the join row's Id, not the contact's, and Order also comes from the
                    // join row, so the same contact can appear twice with different positions.
                    contacts.Add(new ContactInfo
                    {
                        Id = contactRule.Id,
                        LastName = contact.LastName,
                        FirstName = contact.FirstName,
                        Phone = contact.Phone,
                        Type = 'C',
                        Order = contactRule.Order
                    });
                }
            }
            return contacts;
        }

        /// <summary>
        /// Works the same way as GetContactsByCallRuleId, but reads the physician join table and
        /// looks up rows by PhysicianId.
        /// </summary>
        private static IEnumerable<ContactInfo> GetPhysicianByCallRuleId(this IRepository<Physician> repository, int callRuleId, IUnitOfWork context)
        {
            var contacts = new List<ContactInfo>();

            var physicianLst = context.GetRepository<M2MCallRulePhysician>()
                                      .GetAll(false)
                                      .Where(c => c.CallRuleId == callRuleId);

            foreach (var contactRule in physicianLst)
            {
                var contact = repository.GetById(contactRule.PhysicianId);

                if (contact != null)
                {
                    // The 'P' tag and the join-row Id let callers tell physician entries from
                    // contact entries whose ids may collide.
                    contacts.Add(new ContactInfo
                    {
                        Id = contactRule.Id,
                        LastName = contact.LastName,
                        FirstName = contact.FirstName,
                        Phone = contact.Phone,
                        Type = 'P',
                        Order = contactRule.Order
                    });
                }
            }
            return contacts;
        }
    }
}
