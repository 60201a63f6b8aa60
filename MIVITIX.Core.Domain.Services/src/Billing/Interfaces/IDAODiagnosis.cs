/*
 * Declares diagnosis data access and the links between diagnoses and patients, orders,
 * requisitions and standing orders. Reads come back as entity queries, DTO sequences or plain id
 * lists. The Update* link writes take one owner id plus a list of diagnosis ids. The Add* writes
 * take id collections on both sides, so one call spans many owners.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAODiagnosis : IDAO<BillingDiagnosis>
    {
        IQueryable<BillingDiagnosis> GetAllDiagnosisEntities();
        IQueryable<DiagnosisDTO> GetAllDiagnosis();
        IQueryable<DiagnosisDTO> GetActivesDiagnosis();
        IEnumerable<DiagnosisDTO> GetDiagnosis();
        DiagnosisDTO GetByIdDiagnosis(int id);
        /// <summary>
        /// The lookup takes both the diagnosis code string and a BillingIcdVersion value.
        /// </summary>
        DiagnosisDTO GetBy(string diagnosisCode, BillingIcdVersion diagnosisType);
        IEnumerable<int> GetDiagnosisByPatient(int patientId);
        IEnumerable<int> GetDiagnosisByOrder(int orderId);
        IEnumerable<int> GetDiagnosisByStandingOrder(int standingOrderId);
        /// <summary>
        /// The batch readers take IList&lt;int&gt; of order or requisition ids, so callers pass an
        /// already built list.
        /// </summary>
        IEnumerable<DiagnosisDTO> GetDiagnosisDtoByOrders(IList<int> orderIds);
        IQueryable<BillingDiagnosis> GetDiagnosisEntityByOrder(int orderId);
        IEnumerable<int> GetDiagnosisByRequisition(int requisitionId);
        IQueryable<BillingDiagnosis> GetDiagnosisEntityByRequisition(int requisitionId);
        int InsertDiagnosis(DiagnosisDTO diagnosisProjection);
        DiagnosisDTO UpdateDiagnosis(DiagnosisDTO diagnosisProjection);
        void UpdatePatients(int patientId, IList<int> idsDiagnosis);
        void UpdateOrders(int orderId, IList<int> idsDiagnosis);
        void UpdateRequisitions(int requisitionId, IList<int> idsDiagnosis);
        void AddDiagnosisToOrder(IList<int> orderIds, IList<int> diagnosisIds);
        void AddDiagnosisToRequisitions(IList<int> requisitionIds, IList<int> diagnosisIds);
        void AddDiagnosisToPatient(IEnumerable<int> patientIds, IEnumerable<int> diagnosisIds);
        IEnumerable<DiagnosisDTO> GetDiagnosisByOrderId(int orderId);
        void UpdateStandingOrder(int standingOrderId, IEnumerable<int> diagnosisIds);
        void AddDiagnosisStandingOrder(IEnumerable<int> standingOrderIds, IEnumerable<int> diagnosisIds);
        IEnumerable<DiagnosisDTO> GetDiagnosisDtoByRequisitions(IList<int> reqIds);
        /// <summary>
        /// Takes only order ids; no patient ids are passed in.
        /// </summary>
        void CopyDxFromPatientToOrder(IEnumerable<int> orderIds);
        /// <summary>
        /// The two M2M reads return link-row DTOs rather than DiagnosisDTO, keyed by order ids and
        /// by patient ids respectively.
        /// </summary>
        IEnumerable<M2MBillingDiagnosisOrderDTO> GetM2MDiagnosisOrderDtoByOrders(IList<int> orderIds);
        IEnumerable<M2MBillingDiagnosisPatientDTO> GetM2MDiagnosisPatientDtoByPatients(IList<int> patientIds);
    }
}
