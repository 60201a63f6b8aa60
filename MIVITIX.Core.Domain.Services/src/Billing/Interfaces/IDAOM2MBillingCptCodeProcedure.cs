/*
 * Declares CPT code links for procedures: entity and DTO queries, a query by procedure id, insert
 * of a list, update of a list for one procedure, and a lookup from links back to procedure ids.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOM2MBillingCptCodeProcedure : IDAO<M2MBillingCptCodeProcedure>
    {
        IQueryable<M2MBillingCptCodeProcedure> GetAllM2MBillingCptCodeProcedureEntities();
        IQueryable<M2MBillingCptCodeProcedureDTO> GetActivesM2MBillingCptCodeProcedure();
        IQueryable<M2MBillingCptCodeProcedureDTO> GetAllM2MBillingCptCodeProcedures();
        IQueryable<M2MBillingCptCodeProcedureDTO> GetAllM2MBillingCptCodeProceduresByProcedureId(int procedureId);
        M2MBillingCptCodeProcedureDTO GetByIdM2MBillingCptCodeProcedure(int id);
        void InsertM2MBillingCptCodeProcedure(List<M2MBillingCptCodeProcedureDTO> m);
        void UpdateM2MBillingCptCodeProcedure(List<M2MBillingCptCodeProcedureDTO> relations, int procedureId);
        /// <summary>
        /// Takes link DTOs and returns procedure ids as a List&lt;int&gt;, the reverse direction of
        /// the by-procedure reads.
        /// </summary>
        List<int> GetProcedureIdsByCptCodes(List<M2MBillingCptCodeProcedureDTO> m2m);
        IEnumerable<M2MBillingCptCodeProcedureDTO> GetCptCodesByProcedureId(int procedureId);
    }
}
