/*
 * Passes attorney queries, contact links and comments through to a DAOAttorney built in the
 * constructor. Reads return Attorney entities, active-attorney DTOs or order-requisition DTOs.
 * Writes send contact ids or a comment for an attorney id.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Attorneys;

namespace MIVITIX.Core.BusinessLogic.Services.Common.ResponsibleParties;

public class AttorneyService
{
    private readonly IDAOAttorney _dao;

    public AttorneyService(string connectionString, SqlConfiguration configuration)
    {
        _dao = new DAOAttorney(connectionString, configuration);
    }

    /// <summary>
    /// The class does not declare IDisposable, so a using statement cannot release it, and callers
    /// must call Dispose directly to release the DAO.
    /// </summary>
    public void Dispose()
    {
        _dao?.Dispose();
    }

    public IQueryable<Attorney> GetAllEntities()
    {
        return _dao?.GetAllAttorneysEntities();
    }

    public IQueryable<AttorneyDTO> GetActive()
    {
        return _dao?.GetActiveAttorneys();
    }

    public IEnumerable<int> GetContacts(int id)
    {
        return _dao.GetContacts(id);
    }

    /// <summary>
    /// contactIds goes to the DAO as given, without being enumerated or checked here.
    /// </summary>
    public void UpdateContacts(int id, IEnumerable<int> contactIds)
    {
        _dao.UpdateContacts(id, contactIds);
    }

    public string GetComments(int id)
    {
        return _dao.GetComments(id);
    }

    public void SetComments(int id, string comment)
    {
        _dao.SetComments(id, comment);
    }

    public IQueryable<AttorneyOrderRequisitionDTO> GetAllAttorneysForOrderRequisition()
    {
        return _dao?.GetAllAttorneysForOrderRequisition();
    }
}
