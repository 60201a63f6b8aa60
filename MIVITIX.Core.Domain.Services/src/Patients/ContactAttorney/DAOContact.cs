/*
 * Turns contacts into ResponsiblePartyDTO rows for responsible-party lists. The mapping lives in
 * the static ProjectionResponsibleParty, which returns a function that can be applied to any
 * Contact query. GetActiveContactForResponsibleParty applies it to the base GetActives query.
 */
#region Namespaces
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;
#endregion // Namespaces

namespace MIVITIX.Core.Domain.Services.Patients.ContactAttorney
{
    public class DAOContact : DAO<Contact>, IDAOContact
    {
        #region Constructors
        public DAOContact(EfUnitOfWork context) : base(context) { }

        public DAOContact(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration) { }

        #endregion//Constructors

        public IQueryable<ResponsiblePartyDTO> GetActiveContactForResponsibleParty()
        {
            // The projection is obtained first and then invoked on GetActives(), and the result
            // stays a deferred query.
            return ProjectionResponsibleParty()(GetActives());
        }

        /// <summary>
        /// Because it is static and returns a delegate, it needs no DAO instance or context.
        /// </summary>
        public static Func<IQueryable<Contact>, IQueryable<ResponsiblePartyDTO>> ProjectionResponsibleParty()
        {
            // Type is set to Contact for every row, whatever query the function is applied to.
            return t => t.Select(l => new ResponsiblePartyDTO
            {
                Id = l.Id,
                FirstName = l.FirstName,
                LastName = l.LastName,
                Phone = l.Phone,
                Type = ResponsiblePartyType.Contact,
                Active = l.Active
            });
        }
    }
}
