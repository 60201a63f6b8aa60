/*
 * Extends IService for DiagnosisDTO with a BillingDiagnosis entity IQueryable, a DTO lookup, an
 * update that returns the DTO and an insert that returns an int. Two batch reads take lists of
 * order ids or patient ids and return the matching M2M DTOs.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Diagnosis
{
    public interface IDiagnosisService : IService<DiagnosisDTO>, IDisposable
    {
        IQueryable<BillingDiagnosis> GetAllEntities();
        DiagnosisDTO GetById(int id);
        DiagnosisDTO Update(DiagnosisDTO diagnosisProjection);
        int Insert(DiagnosisDTO diagnosisProjection);

        IEnumerable<M2MBillingDiagnosisOrderDTO> GetM2MDiagnosisOrderDtoByOrders(IList<int> orderIds);
        IEnumerable<M2MBillingDiagnosisPatientDTO> GetM2MDiagnosisPatientDtoByPatients(IList<int> patientIds);
    }
}
