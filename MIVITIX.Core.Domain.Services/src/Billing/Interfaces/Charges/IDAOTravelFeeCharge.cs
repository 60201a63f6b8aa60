/*
 * Declares the data-access contract for travel fee charges, looked up by order, travel fee and
 * optional CPT code id. It has the same queryable, insert, delete, order-based, date-range and
 * rejection-report reads as the other charge interfaces here.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges
{
    public interface IDAOTravelFeeCharge : IDAO<TravelFeeCharge>, IDisposable
    {
        #region Methods

        IQueryable<TravelFeeChargeDTO> GetAllTravelFeeCharges();

        IQueryable<TravelFeeChargeDTO> GetActiveTravelFeeCharges();

        TravelFeeChargeDTO GetTravelFeeChargeBy(int orderId, int travelFeeId, int? cptCodeId);

        /// <summary>
        /// Takes the DTO rather than the TravelFeeCharge entity that the inherited
        /// IDAO&lt;TravelFeeCharge&gt; is built on.
        /// </summary>
        void Delete(TravelFeeChargeDTO entity);

        int InsertCharge(TravelFeeChargeDTO charge);

        void DeletePendingCharges(int orderId);

        IEnumerable<TravelFeeChargeDTO> GetChargesByOrderId(int orderId);
   IEnumerable<TravelFeeChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds);
  IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId);
   IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids);
  /// <summary>
  /// minDate must always be supplied, while maxDate is nullable and callers may pass null for it.
  /// </summary>
  IEnumerable<TravelFeeChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate);
 IEnumerable<ChargeDTO> GetTravelFeeChargesToDftRejectionReport(IEnumerable<int> orderIds,
    HL7ExportType exportMode);
        #endregion
    }
}
