/*
 * Exposes case reads and case relation updates by forwarding each call to a DAOCase that the
 * service builds in its constructor and disposes in Dispose. Reads come back as Case entities or
 * as CaseDTO projections, either singly or as queries, and no method adds filtering or mapping of
 * its own. Each Update method takes a case id and a list of foreign ids and hands both to the
 * matching DAO method. Each call updates one relation, so a caller that changes several relations
 * makes several calls.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Cases;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Cases;

namespace MIVITIX.Core.BusinessLogic.Services.Common.Cases
{
    public class CaseService : ICaseService
    {
        /// <summary>
        /// Created once per service instance and owned by it, so every method of this class works
        /// through this same DAO and its connection settings.
        /// </summary>
        readonly IDAOCase _dao;
        public CaseService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCase(connectionString, configuration);
        }
        public void Dispose() => _dao?.Dispose();

        /// <summary>
        /// Calls the same DAO method as GetAllCases, so both return the same result.
        /// </summary>
        public IQueryable<CaseDTO> GetAll()
        {
            return _dao.GetAllCases();
        }

        /// <summary>
        /// Calls the same DAO method as GetActiveCases.
        /// </summary>
        public IQueryable<CaseDTO> GetActives()
        {
            return _dao.GetActiveCases();
        }

        /// <summary>
        /// A null userId is passed to the DAO unchanged, and the DAO decides how it narrows the
        /// set.
        /// </summary>
        public IQueryable<Case> GetAllValidEntities(int? userId) => 
            _dao?.GetAllValidEntities(userId);

        public IQueryable<CaseDTO> GetAllCases() => _dao.GetAllCases();
        /// <summary>
        /// Passes false to the DAO's GetAll, as CaseCategoryService does for categories.
        /// </summary>
        public IQueryable<Case> GetAllEntities() => _dao.GetAll(false);
        /// <summary>
        /// Returns entities from the DAO's GetActives, whereas GetActiveCases returns DTOs.
        /// </summary>
        public IQueryable<Case> GetActiveEntities() => _dao.GetActives();
        public IQueryable<CaseDTO> GetActiveCases() => _dao.GetActiveCases();
        /// <summary>
        /// Calls the DAO's GetCaseById, which is a different DAO method from the GetCaseDtoById
        /// below, although both return a CaseDTO.
        /// </summary>
        public CaseDTO GetCaseById(int id) => _dao.GetCaseById(id);
        public CaseDTO GetCaseDtoById(int id) => _dao.GetCaseDtoById(id);
        /// <summary>
        /// Overload of GetCaseById that takes several ids and returns a sequence instead of a
        /// single DTO.
        /// </summary>
        public IEnumerable<CaseDTO> GetCaseById(IEnumerable<int> ids) => _dao.GetCaseById(ids);
        /// <summary>
        /// Returns case ids, not cases, for the given client ids.
        /// </summary>
        public IEnumerable<int> GetCasesByClientsIds(IEnumerable<int> clientIds) => _dao?.GetCasesByClientsIds(clientIds);
        /// <summary>
        /// Unlike the list-based updates below, this one takes a whole CaseDTO for the case named
        /// by caseId.
        /// </summary>
        public void UpdateBaseCaseRelations(int caseId, CaseDTO dto) => _dao?.UpdateBaseCaseRelations(caseId, dto);
        public void UpdateCaseRequisition(int caseId, IEnumerable<int> foreignIds) => _dao?.UpdateCaseRequisition(caseId, foreignIds);
        public void UpdateCaseOrders(int caseId, IEnumerable<int> orderIds) => _dao?.UpdateCaseOrders(caseId, orderIds);
        public void UpdateCasePhysicians(int caseId, IEnumerable<int> physicianIds) => _dao?.UpdateCasePhysicians(caseId, physicianIds);
        public void UpdateCaseSalesman(int caseId, IEnumerable<int> foreignIds) => _dao?.UpdateCaseSalesman(caseId, foreignIds);
        public void UpdateCasePatients(int caseId, IEnumerable<int> foreignIds) => _dao?.UpdateCasePatients(caseId, foreignIds);
        public void UpdateCaseStandingOrder(int caseId, IEnumerable<int> foreignIds) => _dao?.UpdateCaseStandingOrder(caseId, foreignIds);
        public void UpdateCaseDocuments(int caseId, IEnumerable<int> foreignIds) => _dao?.UpdateCaseDocuments(caseId, foreignIds);
        public void UpdateCaseDestination(int caseId, IEnumerable<int> foreignIds) => _dao?.UpdateCaseDestination(caseId, foreignIds);
        public void UpdateCaseTests(int caseId, IEnumerable<int> foreignIds) => _dao?.UpdateCaseTests(caseId, foreignIds);
        public void UpdateCaseQCControl(int caseId, IEnumerable<int> foreignIds) => _dao?.UpdateCaseQCControl(caseId, foreignIds);
        public void UpdateCaseQCLot(int caseId, IEnumerable<int> foreignIds) => _dao?.UpdateCaseQCLot(caseId, foreignIds);
        public Case GetById(int id) => _dao.GetById(id);
        public CaseOrderRequisitionDTO GetByIdCaseForOrderRequisition(int id) => _dao.GetByIdCaseForOrderRequisition(id);
    }
}
