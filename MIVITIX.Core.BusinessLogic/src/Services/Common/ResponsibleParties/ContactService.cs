/*
 * Serves contact data from two sources opened on the same connection string. A DAOContact handles
 * DTO and entity queries, comments, and the links from a contact to attorneys, clients,
 * departments, employers, locations, patients, physicians, reference labs and salesmen. An EF unit
 * of work is used only by the explicit IBasicOperationService GetAll. Each link getter returns the
 * linked ids for a contact id, and each Update method sends a new id list to the DAO. The
 * remaining IBasicOperationService members throw NotSupportedException.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Services.Contacts;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Common.ResponsibleParties;

public class ContactService : IContactService
{
    private readonly IDAOContact _dao;
    /// <summary>
    /// Used only by the explicit GetAll below; the configuration argument does not reach it.
    /// </summary>
    private readonly IUnitOfWork _context;

    public ContactService(string connectionString, SqlConfiguration configuration)
    {
        _dao = new DAOContact(connectionString, configuration);
        _context = new EfUnitOfWork(connectionString);
    }

    /// <summary>
    /// Called only through an IBasicOperationService&lt;ContactDTO&gt; reference, and projects
    /// Contact entities with the shared DataAccessMapper configuration. A ContactService-typed
    /// reference reaches the DAO-backed public GetAll instead, so the two kinds of caller can get
    /// differently built results.
    /// </summary>
    IQueryable<ContactDTO> IBasicOperationService<ContactDTO>.GetAll()
    {
        return _context.GetRepository<Contact>()
            .GetAll(true)
            .ProjectTo<ContactDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }

    /// <summary>
    /// Releases both data sources; the DAO is disposed first.
    /// </summary>
    public void Dispose()
    {
        _dao?.Dispose();
        _context?.Dispose();
    }

    public IQueryable<ContactDTO> GetAll()
    {
        return _dao.GetAllContacts();
    }

    public IQueryable<ContactDTO> GetActives()
    {
        return _dao.GetActiveContacts();
    }

    /// <summary>
    /// Returns Contact entities rather than DTOs, for callers that need the entity model.
    /// </summary>
    public IQueryable<Contact> GetAllEntities()
    {
        return _dao.GetAllContactEntities();
    }

    /// <summary>
    /// The link getters from here to GetSalesmen all take a contact id and return the DAO's id list
    /// for one relation.
    /// </summary>
    public IEnumerable<int> GetAttorneys(int id)
    {
        return _dao.GetAttorneys(id);
    }

    public IEnumerable<int> GetClients(int id)
    {
        return _dao.GetClients(id);
    }

    public string GetComments(int id)
    {
        return _dao.GetComments(id);
    }

    public IEnumerable<int> GetDepartments(int id)
    {
        return _dao.GetDepartments(id);
    }

    public IEnumerable<int> GetEmployers(int id)
    {
        return _dao.GetEmployers(id);
    }

    public IEnumerable<int> GetLocations(int id)
    {
        return _dao.GetLocations(id);
    }

    public IEnumerable<int> GetPatients(int id)
    {
        return _dao.GetPatients(id);
    }

    public IEnumerable<int> GetPhysicians(int id)
    {
        return _dao.GetPhysicians(id);
    }

    public IEnumerable<int> GetReferenceLabs(int id)
    {
        return _dao.GetReferenceLabs(id);
    }

    public IEnumerable<int> GetSalesmen(int id)
    {
        return _dao.GetSalesmen(id);
    }

    /// <summary>
    /// Sends the comment for the contact id to the same DAO that GetComments reads from.
    /// </summary>
    public void SetComments(int id, string comment)
    {
        _dao.SetComments(id, comment);
    }

    /// <summary>
    /// The Update methods from here on pass the id list to the DAO unchanged; nothing in this class
    /// checks, enumerates or commits it.
    /// </summary>
    public void UpdateAttorney(int id, IEnumerable<int> attorneyIds)
    {
        _dao.UpdateAttorney(id, attorneyIds);
    }

    public void UpdateClient(int id, IEnumerable<int> clientIds)
    {
        _dao.UpdateClient(id, clientIds);
    }

    public void UpdateDepartment(int id, IEnumerable<int> departmentIds)
    {
        _dao.UpdateDepartment(id, departmentIds);
    }

    public void UpdateEmployer(int id, IEnumerable<int> employerIds)
    {
        _dao.UpdateEmployer(id, employerIds);
    }

    public void UpdateLocation(int id, IEnumerable<int> locationIds)
    {
        _dao.UpdateLocation(id, locationIds);
    }

    public void UpdatePatient(int id, IEnumerable<int> patientIds)
    {
        _dao.UpdatePatient(id, patientIds);
    }

    public void UpdatePhysician(int id, IEnumerable<int> physicianIds)
    {
        _dao.UpdatePhysician(id, physicianIds);
    }

    public void UpdateReferenceLab(int id, IEnumerable<int> referenceLabIds)
    {
        _dao.UpdateReferenceLab(id, referenceLabIds);
    }

    public void UpdateSalesman(int id, IEnumerable<int> salesmanIds)
    {
        _dao.UpdateSalesman(id, salesmanIds);
    }
    /// <summary>
    /// The grids read ContactDTO through GetAll only; this service adds, edits and validates none.
    /// </summary>
    bool IBasicOperationService<ContactDTO>.Add(ContactDTO instance) => throw new global::System.NotSupportedException();
    bool IBasicOperationService<ContactDTO>.Edit(ContactDTO instance) => throw new global::System.NotSupportedException();
    bool IBasicOperationService<ContactDTO>.Edit(global::System.Collections.Generic.IEnumerable<ContactDTO> instance) => throw new global::System.NotSupportedException();
    bool IBasicOperationService<ContactDTO>.Validate(ContactDTO entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<ContactDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
    /// <summary>
    /// Throws for every field type TProperty, so per-field checks through this interface are
    /// unavailable as well.
    /// </summary>
    bool IBasicOperationService<ContactDTO>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<ContactDTO, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<ContactDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
}
