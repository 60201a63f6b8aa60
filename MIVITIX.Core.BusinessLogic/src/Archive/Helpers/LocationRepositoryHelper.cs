/*
 * Builds the combined list of lab directors for one location, made up of physicians and employees,
 * each wrapped in a shared contact type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class LocationRepositoryHelper
    {
        public static IEnumerable<ContactAssociated> LoadLabDirectors(this IRepository<Location> repository, int id)
        {
            var location = repository.GetById(id);

            // An unknown id gives an empty array rather than null or an exception.
            if (location == null)
                return new ContactAssociated[0];

            // Single throws unless exactly one location matches the id, which the earlier lookup
            // makes expected.
            var physicians = repository.GetAll().Where(c => c.Id == id).Select(c => c.LabDirectorPhysicians).Single().Select(p => new ContactAssociated<Physician>(p));
            var employees = repository.GetAll().Where(c => c.Id == id).Select(c => c.LabDirectors).Single().Select(e => new ContactAssociated<Employee>(e));

            // Physicians come before employees in the result, and ToList runs both queries here,
            // not when the caller enumerates.
            return physicians.Cast<ContactAssociated>().Concat(employees).ToList();
        }
    }
}
