/*
 * Extension on a reference-laboratory repository that gathers one lab's directors into a single
 * list of ContactAssociated wrappers. Physician directors and contact directors are read by
 * separate queries and then joined.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class RefLabRepositoryHelper
    {
        public static IEnumerable<ContactAssociated> LoadLabDirectors(this IRepository<ReferenceLaboratory> repository, int id)
        {
            var heReferenceLab = repository.GetById(id);
            // An unknown id gives an empty array rather than null.
            if (heReferenceLab == null) return new ContactAssociated[]{};
            // Single throws if the id filter yields anything other than exactly one lab. The query
            // runs again for the contacts below.
            var physicianDirectors = repository.GetAll().Where(c => c.Id == id).Select(c => c.LabDirectorPhysicians).Single().Select(p => new ContactAssociated<Physician>(p));
            var contactDirectors = repository.GetAll().Where(c => c.Id == id).Select(c => c.LabDirectorContacts).Single().Select(e => new ContactAssociated<Domain.Data.Entities.Common.ResponsibleParties.Contact>(e));
            // ToList runs both projections, so the result lists physicians first, then contacts.
            return physicianDirectors.Cast<ContactAssociated>().Concat(contactDirectors).ToList();
        }
    }
}
