/*
 * Forwards each employer call to a `DAOEmployer` created from the connection string and
 * configuration, and releases that object in `Dispose`. Reads return `IQueryable` results, so
 * callers can add filters before the query runs.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employers;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Employers;

namespace MIVITIX.Core.BusinessLogic.Services.LabManagement;

public class EmployerService
{
    private readonly IDAOEmployer _dao;

    public EmployerService(string connectionString, SqlConfiguration configuration)
    {
        // Each service instance owns its own data-access object.
        _dao = new DAOEmployer( connectionString, configuration);
        
    }
    
    public void Dispose()
    {
        _dao?.Dispose();
    }
    /// <summary>
    /// Returns entities, while `GetActive` and `GetAllEmployersForOrderRequisition` return DTO
    /// projections.
    /// </summary>
    public IQueryable<Employer> GetAllEntities()
    {
        return _dao?.GetAllEmployersEntities();
    }
    public IQueryable<EmployerDTO> GetActive()
    {
        return _dao?.GetActiveEmployers();
    }

    public IEnumerable<int> GetContacts(int id)
    {
        return _dao.GetContacts(id);
    }

    public void UpdateContacts(int id, IEnumerable<int> contactIds)
    {
        _dao.UpdateContacts(id,contactIds);
    }

    public IQueryable<EmployerOrderRequisitionDTO> GetAllEmployersForOrderRequisition()
    {
        return _dao?.GetAllEmployersForOrderRequisition();
    }

    public string GetComments(int id)
    {
        return _dao.GetComments(id);
    }

    public void SetComments(int id, string comment)
    {
        _dao.SetComments(id, comment);
    }
}
