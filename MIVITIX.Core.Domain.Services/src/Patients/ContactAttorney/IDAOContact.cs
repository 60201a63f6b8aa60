/*
 * Declares data access for Contact entities on top of the generic IDAO base, adding one query that
 * returns contacts in the same responsible-party DTO shape used for attorneys.
 */
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Patients.ContactAttorney
{
    /// <summary>
    /// IDAOContact interface expose methods to manage Contact entries
    /// </summary>
    public interface IDAOContact : IDAO<Contact>
    {
        /// <summary>
        /// Returns an IQueryable, so further filtering is composed into the query before it runs.
        /// </summary>
        IQueryable<ResponsiblePartyDTO> GetActiveContactForResponsibleParty();
    }
}
