/*
 * Exposes billing diagnosis reads and writes by forwarding almost every call to one DAODiagnosis
 * created in the constructor, and returns its DTOs, entity queries and id lists unchanged. Only
 * the standing-order writes add logic of their own. After changing a standing order's diagnosis
 * links, they push the same change into that standing order's pending requisitions. Those
 * requisitions are found through a short-lived RequisitionTestService built from the stored
 * connection string and a copy of the configuration. Dispose releases the DAO, and each
 * RequisitionTestService is disposed by its own using block.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Diagnosis;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class DiagnosisService : IDiagnosisService
    {
        #region Private Members

        /// <summary>
        /// Kept, together with _configuration, only so NewRequisitionTestService can open further
        /// services on the same database.
        /// </summary>
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IDAODiagnosis _daoDiagnosis;

        #endregion

        #region Constructor

        public DiagnosisService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            // Every public method except the static Projection goes through this one DAO, and
            // Dispose releases it.
            _daoDiagnosis = new DAODiagnosis(connectionString, configuration);
        }

        #endregion

        #region Public Methods

        public IQueryable<DiagnosisDTO> GetActives()
        {
            return _daoDiagnosis.GetActivesDiagnosis();
        }

        public IEnumerable<DiagnosisDTO> GetDiagnosis()
        {
            return _daoDiagnosis.GetDiagnosis();
        }

        public IQueryable<DiagnosisDTO> GetAll()
        {
            return _daoDiagnosis.GetAllDiagnosis();
        }

        public DiagnosisDTO GetById(int id)
        {
            return _daoDiagnosis.GetByIdDiagnosis(id);
        }

        public DiagnosisDTO GetBy(string diagnosisCode, BillingIcdVersion diagnosisType)
        {
            return _daoDiagnosis.GetBy(diagnosisCode, diagnosisType);
        }

        public IList<int> GetByPatient(int patientId)
        {
            // ToList runs the DAO query here so the caller receives a filled list;
            // GetByStandingOrder and GetByRequisition hand back the DAO sequence as it is.
            return _daoDiagnosis.GetDiagnosisByPatient(patientId).ToList();
        }

        public IList<int> GetByOrder(int orderId)
        {
            return _daoDiagnosis.GetDiagnosisByOrder(orderId).ToList();
        }

        public IEnumerable<int> GetByStandingOrder(int standingOrderId)
        {
            return _daoDiagnosis.GetDiagnosisByStandingOrder(standingOrderId);
        }

        public IEnumerable<DiagnosisDTO> GetDiagnosisDtoByOrders(IList<int> orderIds)
        {
            return _daoDiagnosis.GetDiagnosisDtoByOrders(orderIds);
        }

        public IEnumerable<DiagnosisDTO> GetDiagnosisDtoByRequisitions(IList<int> requisitionIds)
        {
            return _daoDiagnosis.GetDiagnosisDtoByRequisitions(requisitionIds);
        }

        public IQueryable<BillingDiagnosis> GetDiagnosisEntityByOrder(int orderId)
        {
            return _daoDiagnosis.GetDiagnosisEntityByOrder(orderId);
        }

        public IEnumerable<int> GetByRequisition(int requisitionId)
        {
            return _daoDiagnosis.GetDiagnosisByRequisition(requisitionId);
        }

        public IQueryable<BillingDiagnosis> GetDiagnosisEntityByRequisition(int orderId)
        {
            return _daoDiagnosis.GetDiagnosisEntityByRequisition(orderId);
        }

        public int Insert(DiagnosisDTO diagnosisProjection)
        {
            return _daoDiagnosis.InsertDiagnosis(diagnosisProjection);
        }

        public DiagnosisDTO Update(DiagnosisDTO diagnosisProjection)
        {
            return _daoDiagnosis.UpdateDiagnosis(diagnosisProjection);
        }

        public void UpdatePatients(int patientId, IList<int> idsDiagnosis)
        {
            _daoDiagnosis.UpdatePatients(patientId, idsDiagnosis);
        }

        public void UpdateOrders(int orderId, IList<int> idsDiagnosis)
        {
            _daoDiagnosis.UpdateOrders(orderId, idsDiagnosis);
        }

        public void UpdateRequisitions(int requisitionId, IList<int> idsDiagnosis)
        {
            _daoDiagnosis.UpdateRequisitions(requisitionId, idsDiagnosis);
        }

        public void AddDiagnosisToOrder(IList<int> orderIds, IList<int> diagnosisIds)
        {
            _daoDiagnosis.AddDiagnosisToOrder(orderIds, diagnosisIds);
        }

        public void CopyDxFromPatientToOrder(IEnumerable<int> orderIds)
        {
            _daoDiagnosis.CopyDxFromPatientToOrder(orderIds);
        }

        public void AddDiagnosisToRequisitions(IList<int> requisitionIds, IList<int> diagnosisIds)
        {
            _daoDiagnosis.AddDiagnosisToRequisitions(requisitionIds, diagnosisIds);
        }

        public void AddDiagnosisToPatient(IEnumerable<int> patientIds, IEnumerable<int> diagnosisIds)
        {
            _daoDiagnosis.AddDiagnosisToPatient(patientIds, diagnosisIds);
        }

        public IQueryable<BillingDiagnosis> GetAllEntities()
        {
            return _daoDiagnosis.GetAllDiagnosisEntities();
        }

        public void Dispose()
        {
            _daoDiagnosis?.Dispose();
        }

        public IEnumerable<DiagnosisDTO> GetDiagnosisByOrderId(int orderId)
        {
            return _daoDiagnosis.GetDiagnosisByOrderId(orderId);
        }

        /// <summary>
        /// Static, so it needs no instance or connection: it returns the DAO's mapping from
        /// diagnosis entities to DTOs, which callers can apply to their own entity queries.
        /// </summary>
        public static Func<IQueryable<BillingDiagnosis>, IQueryable<DiagnosisDTO>> Projection()
        {
            return DAODiagnosis.Projection();
        }

        public void UpdateStandingOrder(int standingOrderId, IEnumerable<int> diagnosisIds)
        {
            // The current links are read before the write below; read afterwards, they would equal
            // newIds and no removed id would ever be found.
            var previousIds = _daoDiagnosis.GetDiagnosisByStandingOrder(standingOrderId).ToList();
            // Materialised once so the same ids reach the standing order and its pending
            // requisitions, even when diagnosisIds is a lazy sequence.
            var newIds = diagnosisIds.ToList();
            _daoDiagnosis.UpdateStandingOrder(standingOrderId, newIds);
            // Adds every new id to each pending requisition of the standing order, including ids
            // the standing order already had before this call.
            UpdateFutureRequisitionFromStandingOrder(new[] { standingOrderId }, newIds);
            // Worked example: previous {1,2,3} and new {2,4} give removedIds {1,3}, after 2 and 4
            // have already been added to the requisitions.
            var removedIds = previousIds.Except(newIds).ToList();
            // When nothing was dropped, the second pass over the requisitions is skipped.
            if (removedIds.Count > 0)
                RemoveDiagnosisFromPendingRequisitions(standingOrderId, removedIds);
        }

        private void RemoveDiagnosisFromPendingRequisitions(int standingOrderId, IList<int> removedIds)
        {
            using (RequisitionTestService requisitionTestService = NewRequisitionTestService())
            {
                // Opens its own service, separate from the one in
                // UpdateFutureRequisitionFromStandingOrder, so one update creates two in sequence.
                var requisitionsIds = requisitionTestService.GetPendingRequisitionBySO(new[] { standingOrderId }).ToList();
                foreach (int requisitionId in requisitionsIds)
                {
                    // A pending requisition read back as {1,2,4,5} with removedIds {1,3} keeps
                    // {2,4,5}; Except also drops duplicate ids. Every removed id goes, even one
                    // the requisition did not get from this standing order.
                    var remaining = _daoDiagnosis.GetDiagnosisByRequisition(requisitionId).Except(removedIds).ToList();
                    // The remaining ids are passed as the requisition's whole diagnosis list.
                    _daoDiagnosis.UpdateRequisitions(requisitionId, remaining);
                }
            }
        }

        public void AddDiagnosisToStandingOrder(IEnumerable<int> standingOrderIds, IEnumerable<int> diagnosisIds)
        {
            // Links are created first, and then the pending requisitions of every given standing
            // order receive the same ids. diagnosisIds is enumerated by both calls, so a lazy
            // sequence runs twice.
            _daoDiagnosis.AddDiagnosisStandingOrder(standingOrderIds, diagnosisIds);
            UpdateFutureRequisitionFromStandingOrder(standingOrderIds, diagnosisIds);
        }

        private void UpdateFutureRequisitionFromStandingOrder(IEnumerable<int> standingOrderIds, IEnumerable<int> diagnosisIds)
        {
            using (RequisitionTestService requisitionTestService = NewRequisitionTestService())
            {
                // Only requisitions that GetPendingRequisitionBySO returns for these standing
                // orders are touched; all other requisitions keep their diagnoses.
                var requisitionsIds = requisitionTestService.GetPendingRequisitionBySO(standingOrderIds).ToList();
                _daoDiagnosis.AddDiagnosisToRequisitions(requisitionsIds, diagnosisIds.ToList());
            }
        }

        private RequisitionTestService NewRequisitionTestService()
        {
            // A null configuration is passed on as null. Otherwise a new SqlConfiguration carries
            // only these three flags, so the requisition service never shares the object held in
            // _configuration.
            SqlConfiguration configuration = _configuration is null
                ? null
                : new SqlConfiguration
                {
                    AutoDetectChangesEnabled = _configuration.AutoDetectChangesEnabled,
                    LazyLoadingEnabled = _configuration.LazyLoadingEnabled,
                    EnableProxy = _configuration.EnableProxy
                };

            return new RequisitionTestService(_connectionString, configuration);
        }

        public IEnumerable<M2MBillingDiagnosisOrderDTO> GetM2MDiagnosisOrderDtoByOrders(IList<int> orderIds)
        {
            return _daoDiagnosis.GetM2MDiagnosisOrderDtoByOrders(orderIds);
        }

        public IEnumerable<M2MBillingDiagnosisPatientDTO> GetM2MDiagnosisPatientDtoByPatients(IList<int> patientIds)
        {
            return _daoDiagnosis.GetM2MDiagnosisPatientDtoByPatients(patientIds);
        }

        #endregion
    }
}
