/*
 * Builds insurance invoice DTOs for a set of order ids and attaches to each invoice its matching
 * insurance charges, with each charge pointing back to its invoice through Parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Projections;

using MIVITIX.Core.Domain.Services.Orders;

using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;



namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        #region DTO

        public IEnumerable<InvoiceInsuranceDTO> GetInvoicesByOrderIds(IEnumerable<Int32> eOrderIds)
        {
            // Materialized once so the input is enumerated a single time and the same ids feed
            // both queries.
            List<Int32> orderIds = eOrderIds.ToList<Int32>();

            // ToList keeps one set of objects, so the invoices returned are the ones whose Charges
            // are set below.
            List<InvoiceInsuranceDTO> invoices = GetInvoices(orderIds).ToList<InvoiceInsuranceDTO>();
            IList<ChargeInsuranceDTO> charges = GetCharges(orderIds);

            foreach (InvoiceInsuranceDTO invoiceInsuranceDto in invoices)
            {
                // A charge belongs to an invoice when its OrderId equals the invoice's Id; an
                // invoice with no match gets an empty list, not null.
                List<ChargeInsuranceDTO> findings = charges.Where(x => x.OrderId == invoiceInsuranceDto.Id).ToList<ChargeInsuranceDTO>();
                foreach (ChargeInsuranceDTO finding in findings)
                {
                    finding.Parent = invoiceInsuranceDto;
                }
                invoiceInsuranceDto.Charges = findings;

            }

            return invoices;
        }
        #endregion DTO
    }
}
