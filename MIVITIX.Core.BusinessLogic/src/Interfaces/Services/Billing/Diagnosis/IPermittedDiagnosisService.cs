/*
 * Same shape as the diagnosis contract, applied to permitted diagnoses. It adds IService over
 * PermittedDiagnosisDTO, BillingPermittedDiagnosis entities as an IQueryable, and a DTO lookup,
 * update and insert; insert returns an int.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Diagnosis
{
    public interface IPermittedDiagnosisService : IService<PermittedDiagnosisDTO>, IDisposable
    {
        IQueryable<BillingPermittedDiagnosis> GetAllEntities();
        PermittedDiagnosisDTO GetById(int id);
        PermittedDiagnosisDTO Update(PermittedDiagnosisDTO permittedDiagnosisProjection);
        int Insert(PermittedDiagnosisDTO permittedDiagnosisProjection);
    }
}
