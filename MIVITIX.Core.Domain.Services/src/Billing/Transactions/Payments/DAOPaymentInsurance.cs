/*
 * Reads insurance invoices for payment entry, turning each active invoice and each of its orders
 * into one flat record with patient, payer, bill type and amount data, then attaching charges to
 * each record. The constructor builds transaction, invoice and charge helpers on the same
 * connection string and configuration given to the base data access class.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        private readonly IDAOTransaction _daoTransaction;
        private readonly IDAOInvoice _daoInvoice;
        private readonly IDAOCharge _daoCharge;

        public DAOPaymentInsurance(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            _daoTransaction = new DAOTransaction(connectionString, configuration);
            _daoInvoice = new DAOInvoice(connectionString, configuration);
            _daoCharge = new DAOCharge(connectionString, configuration);
        }

        /// <summary>
        /// An empty or unmatched id list gives an empty result, and an invoice with no orders
        /// yields no record, since SelectMany makes one record per invoice and order pair.
        /// </summary>
        public IList<PaymentInsuranceDTO> GetInvoicesInfo_DEPRECATED(IList<int> invoiceIds)
        {
            // Id and InvoiceId both hold the invoice id. A missing payer becomes an empty name,
            // while PayerId is copied as it stands.
            List<PaymentInsuranceDTO> insurances = _context
                .GetRepository<BillingInvoiceInsurance>()
                .GetActives()
                .Where(x => invoiceIds.Contains(x.Id))
                .SelectMany(t => t.Orders, (x, o) => new PaymentInsuranceDTO
                {
                    Id = x.Id,
                    ParentTransactionId = x.ParentTransactionId,
                    FirstName = o.PatientFirstName,
                    LastName = o.PatientLastName,
                    Billtype = x.BillType.Name,
                    Payer = x.Payer != null ? x.Payer.Name : string.Empty,
                    BirthDate = o.Patient.BirthDate,
                    Client = o.PatientClient.Name,
                    InvoiceCode = x.Code,
                    InvoiceDate = x.Date,
                    InvoiceId = x.Id,
                    Billed = x.Amount,
                    OrderCode = o.CodeValue,
                    OrderId = o.Id,
                    PatientId = o.PatientId,
                    BillTypeId = x.BillType.Id,
                    PayerId = x.PayerId
                })
                .ToList();

            foreach (PaymentInsuranceDTO i in insurances)
            {
                // GetCharges runs once per record and is keyed by invoice id, not order id, so an
                // invoice with three orders is looked up three times with the same id and each
                // record gets its own result.
                i.Charges = GetCharges(i.Id);
            }

            return insurances;
        }
    }
}
