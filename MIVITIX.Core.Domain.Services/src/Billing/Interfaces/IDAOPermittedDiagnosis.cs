/*
 * Gives access to permitted diagnosis rules through IDAO<BillingPermittedDiagnosis> and
 * IDisposable. Reads come in a plain form and a WithRelations form. Updates come in several
 * scopes, from the record alone to record and relations, comments only or diagnoses only, and each
 * takes a whole PermittedDiagnosisDTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOPermittedDiagnosis : IDAO<BillingPermittedDiagnosis>, IDisposable
    {
        IQueryable<BillingPermittedDiagnosis> GetAllPermittedDiagnosisEntities();

        IQueryable<PermittedDiagnosisDTO> GetAllPermittedDiagnosis();

        IQueryable<PermittedDiagnosisDTO> GetAllPermittedDiagnosisWithRelations();

        IQueryable<PermittedDiagnosisDTO> GetActivePermittedDiagnosis();

        IQueryable<PermittedDiagnosisDTO> GetActivePermittedDiagnosisWithRelations();

        PermittedDiagnosisDTO GetByIdPermittedDiagnosis(int id);

        int InsertPermittedDiagnosis(PermittedDiagnosisDTO permittedDiagnosisProjection);

        PermittedDiagnosisDTO UpdatePermittedDiagnosis(PermittedDiagnosisDTO permittedDiagnosisProjection);

        PermittedDiagnosisDTO UpdatePermittedDiagnosisAndRelations(PermittedDiagnosisDTO permittedDiagnosisProjection);

        IEnumerable<DiagnosisDTO> GetDiagnosisByPermittedDiagnosisId(int permittedDiagnosisRuleId);

        void UpdatePermittedDiagnosisComments(PermittedDiagnosisDTO permittedDiagnosisProjection);

        /// <summary>
        /// Returns comments as a plain string, whereas UpdatePermittedDiagnosisComments writes them
        /// through a whole PermittedDiagnosisDTO.
        /// </summary>
        string GetCommentsById(int id);

        void UpdatePermittedDiagnosisDiagnosis(PermittedDiagnosisDTO permittedDiagnosisProjection);
    }
}
