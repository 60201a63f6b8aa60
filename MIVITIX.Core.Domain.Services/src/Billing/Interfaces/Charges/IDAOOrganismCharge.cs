/*
 * Gives access to organism charges through IDAO<OrganismCharge> and IDisposable, with the same
 * shape as the additional fee charge contract. It offers DTO reads by order, id or date range,
 * insert, delete, and an HL7 rejection report query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges
{
    public interface IDAOOrganismCharge : IDAO<OrganismCharge>, IDisposable
    {
        IQueryable<OrganismChargeDTO> GetAllOrganismCharges();

        IQueryable<OrganismChargeDTO> GetActiveOrganismCharges();

        /// <summary>
        /// The lookup needs order, test and organism ids, one key more than the additional fee
        /// variant. Only the CPT code id accepts null.
        /// </summary>
        OrganismChargeDTO GetOrganismChargeBy(int chargeOrderId, int chargeTestId, int chargeOrganismId, int? chargeCptCodeId);

        void Delete(OrganismChargeDTO entity);

        int InsertCharge(OrganismChargeDTO charge);

        void DeletePendingCharges(int orderId);

        IEnumerable<OrganismChargeDTO> GetChargesByOrderId(int orderId);

        IEnumerable<OrganismChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds);

        IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId);

        IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids);

        IEnumerable<OrganismChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate);

        IEnumerable<ChargeDTO> GetOrganismChargesToDftRejectionReport(IEnumerable<int> orderIds, HL7ExportType exportMode);
    }
}
