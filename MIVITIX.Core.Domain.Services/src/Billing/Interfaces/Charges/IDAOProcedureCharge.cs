/*
 * Declares the data-access contract for procedure charges. It covers queryable listings, a
 * single-charge lookup by order, test, procedure and optional CPT code, insert and delete,
 * order-based reads, and rows for the rejection report. Instances are disposable, so callers
 * should release them, for example with a using block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges
{
    public interface IDAOProcedureCharge : IDAO<ProcedureCharge>, IDisposable
    {
        #region Methods

        IQueryable<ProcedureChargeDTO> GetAllProcedureCharges();

        IQueryable<ProcedureChargeDTO> GetActiveProcedureCharges();

        ProcedureChargeDTO GetProcedureChargeBy(int chargeOrderId, int chargeTestId, int chargeProcedureId, int? chargeCptCodeId);

        void Delete(ProcedureChargeDTO entity);

        int InsertCharge(ProcedureChargeDTO charge);

        void DeletePendingCharges(int orderId);

        IEnumerable<ProcedureChargeDTO> GetChargesByOrderId(int orderId);
        /// <summary>
        /// The two GetChargesByOrderIds overloads differ in arity. A call with only the ids binds
        /// here and returns ProcedureChargeDTO, while adding a clientId binds to the next one,
        /// which returns ChargeDescriptionDTO.
        /// </summary>
        IEnumerable<ProcedureChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds);
        IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId);
        IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids);
        
        IEnumerable<ProcedureChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate);

        IEnumerable<ChargeDTO> GetProcedureChargesToDftRejectionReport(IEnumerable<int> orderIds,
            HL7ExportType exportMode);
        #endregion
    }
}
