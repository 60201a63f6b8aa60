/*
 * Declares the data-access contract for sensitivity charges, with the same set of operations as
 * the procedure charge interface. Its single-charge lookup is keyed by order, test, organism and
 * sensitivity, plus an optional CPT code id. It is disposable and inherits
 * IDAO<SensitivityCharge>.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges
{
    public interface IDAOSensitivityCharge : IDAO<SensitivityCharge>, IDisposable
    {
        #region Methods

        IQueryable<SensitivityChargeDTO> GetAllSensitivityCharges();

        IQueryable<SensitivityChargeDTO> GetActiveSensitivityCharges();

        /// <summary>
        /// All four ids are required. Only chargeCptCodeId is nullable, so a lookup can be made
        /// when no CPT code id value is available.
        /// </summary>
        SensitivityChargeDTO GetSensitivityChargeBy(int chargeOrderId, int chargeTestId, int chargeOrganismId, int chargeSensitivityId,
            int? chargeCptCodeId);

        void Delete(SensitivityChargeDTO entity);

        int InsertCharge(SensitivityChargeDTO charge);

        void DeletePendingCharges(int orderId);

        IEnumerable<SensitivityChargeDTO> GetChargesByOrderId(int orderId);
        IEnumerable<SensitivityChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds);
        IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId);
        /// <summary>
        /// The element type is int?, so the list passed in may itself hold null entries.
        /// </summary>
        IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids);
        IEnumerable<SensitivityChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate);
        IEnumerable<ChargeDTO> GetSensitivitiesChargesToDftRejectionReport(IEnumerable<int> orderIds,
            HL7ExportType exportMode);
        #endregion
    }
}
