/*
 * Declares the data-access contract for test charges. It offers queryable listings, insert,
 * order-based reads, lookup by order, test and optional CPT code, deletes, and date-range reads.
 * It also has two export-side reads that both take an HL7BillingTestExportMode along with the
 * order ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges
{
    public interface IDAOTestCharge : IDAO<TestCharge>, IDisposable
    {
        /// <summary>
        /// Returning IQueryable lets the caller add filters, ordering or projections before the
        /// results are enumerated.
        /// </summary>
        IQueryable<TestChargeDTO> GetAllTestCharges();

        IQueryable<TestChargeDTO> GetActiveTestCharges();

        int InsertCharge(TestChargeDTO charge);

        IEnumerable<TestChargeDTO> GetChargesByOrderId(int orderId);
        IEnumerable<TestChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds);
        IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId);
        IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids);

        TestChargeDTO GetTestChargeBy(int orderId, int testId, int? cptCodeId);

        void Delete(TestChargeDTO dto);

        void DeletePendingCharges(int orderId);

        IEnumerable<TestChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate);
        
        IEnumerable<ChargeDTO> GetTestChargesToDftRejectionReport(IEnumerable<int> orderIdsParam, HL7ExportType exportMode,
             HL7BillingTestExportMode billingExportMode);

        /// <summary>
        /// Unlike the rejection-report read above, this one takes a BillingChargeStatus in place of
        /// an HL7ExportType. It returns ChargeExtendedDTO rows rather than ChargeDTO.
        /// </summary>
        IEnumerable<ChargeExtendedDTO> GetTestChargesToExportDft(IEnumerable<int> orderIdsParam, BillingChargeStatus status,
            HL7BillingTestExportMode billingExportMode);
    }
}
