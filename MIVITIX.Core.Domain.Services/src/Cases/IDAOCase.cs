/*
 * Declares case data access on the generic IDAO for Case. Cases are read as entity or DTO queries,
 * by one or several ids, or as case ids for given clients. Each related set (requisitions, orders,
 * physicians, salesmen, destinations, patients, standing orders, documents, tests, QC controls and
 * QC lots) has its own Update method taking the case id and the related ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.Domain.Services.Cases
{
	public interface IDAOCase : IDAO<Case>, IDisposable
	{
		/// <summary>
		/// Takes a nullable user id, so callers may pass null.
		/// </summary>
		IQueryable<Case> GetAllValidEntities(int? userId);
		IQueryable<CaseDTO> GetAllCases();

		IQueryable<CaseDTO> GetActiveCases();

		CaseDTO GetCaseById(int id);

		IEnumerable<CaseDTO> GetCaseById(IEnumerable<int> ids);

		IEnumerable<int> GetCasesByClientsIds(IEnumerable<int> clientIds);

		CaseDTO GetCaseDtoById(int id);
		void UpdateBaseCaseRelations(int caseId, CaseDTO dto);
		void UpdateCaseRequisition(int caseId, IEnumerable<int> foreignIds);
		void UpdateCaseOrders(int caseId, IEnumerable<int> orderIds);
		void UpdateCasePhysicians(int caseId, IEnumerable<int> physiciansIds);
		void UpdateCaseSalesman(int caseId, IEnumerable<int> foreignIds);
		void UpdateCaseDestination(int caseId, IEnumerable<int> foreignIds);
		void UpdateCasePatients(int caseId, IEnumerable<int> foreignIds);
		void UpdateCaseStandingOrder(int caseId, IEnumerable<int> foreignIds);
		void UpdateCaseDocuments(int caseId, IEnumerable<int> foreignIds);
		void UpdateCaseTests(int caseId, IEnumerable<int> foreignIds);
		void UpdateCaseQCControl(int caseId, IEnumerable<int> foreignIds);
		void UpdateCaseQCLot(int caseId, IEnumerable<int> foreignIds);

		CaseOrderRequisitionDTO GetByIdCaseForOrderRequisition(int id);
	}
}
