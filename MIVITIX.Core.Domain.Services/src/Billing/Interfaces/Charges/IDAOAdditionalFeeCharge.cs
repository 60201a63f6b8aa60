/*
 * Gives access to additional fee charges. It extends IDAO<AdditionalFeeCharge> and IDisposable, so
 * whoever creates an implementation must dispose it. It passes AdditionalFeeChargeDTO,
 * ChargeDescriptionDTO and ChargeDTO objects rather than entities. Query results come either as
 * IQueryable, which a caller can still compose before it runs, or as an IEnumerable sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges
{
    public interface IDAOAdditionalFeeCharge : IDAO<AdditionalFeeCharge>, IDisposable
    {
        IQueryable<AdditionalFeeChargeDTO> GetAllAdditionalFeeCharges();

        IQueryable<AdditionalFeeChargeDTO> GetActiveAdditionalFeeCharges();

        /// <summary>
        /// chargeOrderId and chargeAdditionalFeeId are required, while chargeCptCodeId accepts
        /// null.
        /// </summary>
        AdditionalFeeChargeDTO GetAdditionalFeeChargeBy(int chargeOrderId, int chargeAdditionalFeeId, int? chargeCptCodeId);

        void Delete(AdditionalFeeChargeDTO entity);

        int InsertCharge(AdditionalFeeChargeDTO charge);

        void DeletePendingCharges(int orderId);

        IEnumerable<AdditionalFeeChargeDTO> GetChargesByOrderId(int orderId);

        IEnumerable<AdditionalFeeChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds);

        /// <summary>
        /// This overload is chosen by an IList&lt;int&gt; together with a clientId and returns
        /// ChargeDescriptionDTO. Passing ids alone binds to the IEnumerable&lt;int&gt; overload
        /// above, which returns AdditionalFeeChargeDTO.
        /// </summary>
        IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId);

        IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids);

        /// <summary>
        /// maxDate is nullable but has no default here, unlike in IDAOCharge, so callers must
        /// always pass it, even if only as null.
        /// </summary>
        IEnumerable<AdditionalFeeChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate);

        IEnumerable<ChargeDTO> GetAdditionalFeeChargesToDftRejectionReport(IEnumerable<int> orderIds, HL7ExportType exportMode);
    }
}
