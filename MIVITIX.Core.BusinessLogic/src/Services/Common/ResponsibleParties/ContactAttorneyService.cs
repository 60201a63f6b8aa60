/*
 * Supplies active contacts and active attorneys as ResponsiblePartyDTO queries, each from its own
 * DAO, so both lists share one DTO type. The two DAOs are built from the same connection string
 * and configuration and are disposed together.
 */
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Patients.ContactAttorney;

namespace MIVITIX.Core.BusinessLogic.Services.Common.ResponsibleParties;

public class ContactAttorneyService : IContactAttorneyService
{
    private readonly IDAOContact _daoContact;
    private readonly IDAOAttorney _daoAttorney;
    public ContactAttorneyService (string connectionString, SqlConfiguration configuration)
    {
        _daoContact = new DAOContact(connectionString, configuration);
        _daoAttorney = new DAOAttorney(connectionString, configuration);
    }
    public IQueryable<ResponsiblePartyDTO> GetActiveContact()
    {
        return _daoContact.GetActiveContactForResponsibleParty();
    }
    public IQueryable<ResponsiblePartyDTO> GetActiveAttorney()
    {
        return _daoAttorney.GetActiveAttorneyForResponsibleParty();
    }
    /// <summary>
    /// Disposes the contact DAO before the attorney DAO; each is null-checked separately.
    /// </summary>
    public void Dispose()
    {
        _daoContact?.Dispose();
        _daoAttorney?.Dispose();
    }
}
