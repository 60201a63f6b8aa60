/*
 * Disposable insurance invoice contract. Most reads take order ids and return invoice, billing,
 * physician, case or charge DTO lists. An invoice id loads a QuitEditInsuranceInvoiceDTO, which
 * the matching update takes back, and invoice ids also yield CMS1500 items. Other calls take
 * charge ids or a single order id.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices
{
    public interface IInsuranceInvoiceServices : IDisposable
    {
        IList<InvoiceInsuranceDTO> GetInvoicesDtoFromOrderView(IEnumerable<int> orderIds);

        IList<BasicBillingInfoDTO> GetBillingInformation(IEnumerable<int> orderIds);
        IList<OrderingPhysicianDTO> GetOrderingPhysicianByOrderId(IEnumerable<int> orderIds);

        IList<CaseOrderDTO> GetCasesByOrderId(IEnumerable<int> orderIds);

        IList<ChargeInsuranceDTO> GetInsuranceCharges(IEnumerable<int> orderIds,
            bool reCalculate = false);

        /// <summary>
        /// Same parameters as GetInsuranceCharges; both default reCalculate to false.
        /// </summary>
        IList<ChargeInsuranceDTO> GetInsuranceChargesManualMode(IEnumerable<int> orderIds,
            bool reCalculate = false);

        QuitEditInsuranceInvoiceDTO LoadCommonInfoInsuranceInvoice(int invoiceId);

        void UpdateCommonInfoInsuranceInvoice(QuitEditInsuranceInvoiceDTO infoDto);
        /// <summary>
        /// Takes one order id and one reference lab id and returns a nullable decimal, so callers
        /// must handle null.
        /// </summary>
        decimal? GetReferenceLabCost(int orderId, int renferenceLabId);

        IEnumerable<CMS1500> GetCMS1500Data(IEnumerable<int> invoiceIds);
        /// <summary>
        /// Takes charge ids and a single ChargeRenderingProviderDTO, and returns nothing.
        /// </summary>
        void UpdateRenderingProviderCharges(IEnumerable<int> chargesIds, ChargeRenderingProviderDTO chargeRenderingProvider);

        /// <summary>
        /// Takes order ids and returns int ids as an IEnumerable.
        /// </summary>
        IEnumerable<int> GetOrderIdsWithPatientResponsibilityCharges(IEnumerable<int> orderIds);
    }
}
