/*
 * Disposable charge contract. Void create and recalculate calls take order id lists, and several
 * reads return charge DTO lists for orders, invoices or charge ids. Per diem calls set a per diem
 * or change status for given ids, and a price search takes a PriceSearchFilterDTO.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices
{
    public interface IChargeServices : IDisposable
    {
        /// <summary>
        /// Takes a concrete List&lt;int&gt;, not an IEnumerable, as ReCalculateChargesBySp does
        /// too.
        /// </summary>
        void CreateChargesBySp(List<int> orderIds);

        /// <summary>
        /// The bool parameter is optional; leaving it out passes false, as in GetCharges.
        /// </summary>
        IList<ChargeInsuranceDTO> GetInsuranceCharges(IEnumerable<int> orderIds, bool includePermittedDx = false);

        IList<ChargeClientPatientDTO> GetCharges(IEnumerable<int> orderIds, bool onlyPatientResponsability = false);

        IList<ChargeClientPatientDTO> GetInvoiceCharges(int invoiceId, IEnumerable<int> orderIds);


        void ReCalculateChargesBySp(List<int> orderIds);

        void SetChargePerdiem(IEnumerable<int> ids);
        void UpdateStatusByPerDiem(IEnumerable<int> ids, BillingChargeStatus status);

        IList<ChargeInfoDTO> GetChargeType(IEnumerable<int> ids);
        IList<ChargeInsuranceDTO> GetDiagnosisModifierByCharges(IEnumerable<int> chargeIds);
        IList<ChargeClientPatientDTO> GetPatientResponsabilityInvoiceCharges(
            IList<InvoiceDataDTO> invoiceDatas);
        IList<ChargeClientPatientDTO> GetPatientInvoiceCharges(
            IList<InvoiceDataDTO> invoiceDatas);
        IEnumerable<PriceSearchDTO> GetPriceCharges(PriceSearchFilterDTO filters);
    }
}
