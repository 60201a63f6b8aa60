/*
 * Declares the disposable case service, which looks up case entities and DTOs and updates each
 * relation of a case from a list of related ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Cases
{
    public interface ICaseService : IService<CaseDTO>, IDisposable
    {
        Case GetById(int id);

        CaseOrderRequisitionDTO GetByIdCaseForOrderRequisition(int id);

        /// <summary>
        /// userId is nullable, and the result stays an IQueryable, so callers can add filters
        /// before the query runs.
        /// </summary>
        IQueryable<Case> GetAllValidEntities(int? userId);

        IQueryable<CaseDTO> GetAllCases();

        IQueryable<Case> GetAllEntities();

        IQueryable<Case> GetActiveEntities();

        IQueryable<CaseDTO> GetActiveCases();

        new CaseDTO GetCaseById(int id);

        /// <summary>
        /// Overload of the single-id lookup above that takes many ids and returns a sequence of
        /// DTOs.
        /// </summary>
        IEnumerable<CaseDTO> GetCaseById(IEnumerable<int> ids);

        IEnumerable<int> GetCasesByClientsIds(IEnumerable<int> clientIds);

        /// <summary>
        /// Every Update method below takes the case id; this one takes a whole DTO, while the
        /// others take a list of ids of the records to relate to the case.
        /// </summary>
        void UpdateBaseCaseRelations(int caseId, CaseDTO dto);

        void UpdateCaseRequisition(int caseId, IEnumerable<int> foreignIds);

        void UpdateCaseOrders(int caseId, IEnumerable<int> orderIds);
        
        void UpdateCasePhysicians(int caseId, IEnumerable<int> physicianIds);
        
        void UpdateCaseSalesman(int caseId, IEnumerable<int> foreignIds);

        void UpdateCasePatients(int caseId, IEnumerable<int> foreignIds);
        
        void UpdateCaseStandingOrder(int caseId, IEnumerable<int> foreignIds);
        
        void UpdateCaseDocuments(int caseId, IEnumerable<int> foreignIds);

        void UpdateCaseDestination(int caseId, IEnumerable<int> foreignIds);

        void UpdateCaseTests(int caseId, IEnumerable<int> foreignIds);

        void UpdateCaseQCControl(int caseId, IEnumerable<int> foreignIds);

        void UpdateCaseQCLot(int caseId, IEnumerable<int> foreignIds);
    }
}
