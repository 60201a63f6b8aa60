/*
 * Finds every active record that lists a given contact among its Contacts and returns them as one
 * flat list. It first checks that the contact exists, then runs one filtered query for each of
 * nine entity types and wraps each match in a typed ContactAssociated. The nine sequences stay
 * deferred until the final ToList, which runs them in the order they are joined.
 */
namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.LabManagement;
    using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using System;

    [Obsolete("This wont be used anymore.")]
    public static class ContactHelper
    {
        /// <summary>
        /// Returns an empty array for an unknown contactId; otherwise it returns a materialized
        /// list ordered by entity type (clients, physicians, employers, salesmen, attorneys,
        /// reference labs, locations, departments, patients), and within each type in repository
        /// order.
        /// </summary>
        public static IEnumerable<ContactAssociated> LoadAssociatedFields(int contactId, IUnitOfWork context)
        {
            // The existence check lets a missing contact return at once, without running any of
            // the nine queries below.
            if (context.GetRepository<Contact>().GetById(contactId) == null)
            {
                return new ContactAssociated[0];
            }

            // Each block keeps the filter ahead of AsEnumerable, so only rows whose Contacts
            // include the id are loaded, and the ContactAssociated wrapper is then built in memory
            // for each loaded entity.
            var clients = context.GetRepository<Client>()
                                .GetActives()
                                .Where(cl => cl.Contacts.Select(c => c.Id).Contains(contactId))
                                .AsEnumerable()
                                .Select(x => new ContactAssociated<Client>(x));

            var physicians = context.GetRepository<Physician>()
                                .GetActives()
                                .Where(ph => ph.Contacts.Select(c => c.Id).Contains(contactId))
                                .AsEnumerable()
                                .Select(x => new ContactAssociated<Physician>(x));

            var employers = context.GetRepository<Employer>()
                                .GetActives()
                                .Where(em => em.Contacts.Select(c => c.Id).Contains(contactId))
                                .AsEnumerable()
                                .Select(x => new ContactAssociated<Employer>(x));

            var salesmen = context.GetRepository<Salesman>()
                                .GetActives()
                                .Where(sm => sm.Contacts.Select(c => c.Id).Contains(contactId))
                                .AsEnumerable()
                                .Select(x => new ContactAssociated<Salesman>(x));

            var attorneys = context.GetRepository<Attorney>()
                                .GetActives()
                                .Where(at => at.Contacts.Select(c => c.Id).Contains(contactId))
                                .AsEnumerable()
                                .Select(x => new ContactAssociated<Attorney>(x));

            var referenceLabs = context.GetRepository<ReferenceLaboratory>()
                                .GetActives()
                                .Where(rl => rl.Contacts.Select(c => c.Id).Contains(contactId))
                                .AsEnumerable()
                                .Select(x => new ContactAssociated<ReferenceLaboratory>(x));

            var locations = context.GetRepository<Location>()
                                .GetActives()
                                .Where(lo => lo.Contacts.Select(c => c.Id).Contains(contactId))
                                .AsEnumerable()
                                .Select(x => new ContactAssociated<Location>(x));

            var departments = context.GetRepository<Department>()
                                .GetActives()
                                .Where(de => de.Contacts.Select(c => c.Id).Contains(contactId))
                                .AsEnumerable()
                                .Select(x => new ContactAssociated<Department>(x));

            var patients = context.GetRepository<Patient>()
                                .GetActives()
                                .Where(lo => lo.Contacts.Select(c => c.Id).Contains(contactId))
                                .AsEnumerable()
                                .Select(x => new ContactAssociated<Patient>(x));

            // Cast lifts the client sequence to the base ContactAssociated type, so the other
            // typed sequences can be joined through IEnumerable covariance. For example, a contact
            // linked to two clients and one patient yields three items: the two clients first,
            // then the patient.
            return clients
                .Cast<ContactAssociated>()
                .Concat(physicians)
                .Concat(employers)
                .Concat(salesmen)
                .Concat(attorneys)
                .Concat(referenceLabs)
                .Concat(locations)
                .Concat(departments)
                .Concat(patients)
                .ToList();
        }
    }
}
