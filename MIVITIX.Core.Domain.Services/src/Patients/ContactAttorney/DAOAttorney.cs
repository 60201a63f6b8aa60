/*
 * Turns the active attorney records into responsible-party rows. The public method takes the
 * active attorneys from the base DAO's GetActives and passes that query through the static
 * projection. Each row gets the attorney's id, name, phone and active flag, and its type is marked
 * as attorney. The result is still an IQueryable, so callers can keep filtering before it runs.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Patients.ContactAttorney
{
    public class DAOAttorney : DAO<MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Attorney>, IDAOAttorney
    {
        public DAOAttorney(EfUnitOfWork context)
        : base(context)
        { }
        public DAOAttorney(string connectionString, SqlConfiguration configuration)
        : base(connectionString, configuration)
        { }
        public IQueryable<ResponsiblePartyDTO> GetActiveAttorneyForResponsibleParty()
        {
            // The projection is applied to the query itself, so the Select becomes part of the
            // database query instead of running over loaded entities.
            return ProjectionResponsibleParty()(GetActives());
        }
        /// <summary>
        /// A static function from query to query, so the same mapping can be applied to any
        /// attorney query. Type is set to the constant Attorney for every row.
        /// </summary>
        public static Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Attorney>, IQueryable<ResponsiblePartyDTO>> ProjectionResponsibleParty()
                        => t => t.Select(l => new ResponsiblePartyDTO()

                        {
                            Id = l.Id,          
                            FirstName = l.FirstName,
                            LastName = l.LastName,
                            Phone = l.Phone,
                            Type = ResponsiblePartyType.Attorney,
                            Active = l.Active,
                        });
    }
}
