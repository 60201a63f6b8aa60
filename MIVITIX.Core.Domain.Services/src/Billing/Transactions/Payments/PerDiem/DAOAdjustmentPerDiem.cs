/*
 * Reads per diem billing adjustments through the inherited DAO base and turns them into
 * transaction search DTOs that carry client data from each adjustment's linked payment and
 * invoice. It also gives new adjustments daily sequential codes, numbered after the adjustments
 * already stored in the current day window. GetRelatedTransactionsById joins its own projection
 * with the payment and invoice DAOs' projections, building those DAOs from this instance's
 * connection string and configuration.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments.PerDiem;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;


namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments.PerDiem
{
    public class DAOAdjustmentPerDiem : DAO<Domain.Data.Entities.Billing.Transactions.Payments.BillingAdjustmentPerDiem>, IDAOAdjustmentPerDiem
    {

        public DAOAdjustmentPerDiem(EfUnitOfWork context)
            : base(context) { }



        public DAOAdjustmentPerDiem(string connectionString,
                           SqlConfiguration configuration)
            : base(connectionString, configuration) { }

        public IList<TransactionSearchPerDiemDTO> GetAllAdjustments()
        {
            var result = new List<TransactionSearchPerDiemDTO>();
            // Payment and invoice are eager-loaded because the projection reads the invoice's
            // client fields through them.
            var allAdjustments = GetAll(false).Include(x => x.BillingPaymentPerDiem.BillingInvoicePerDiem).ToList();
            result.AddRange(BuildTransactionSearchPerDiemDto(allAdjustments));
            return result;
        }

        public IList<TransactionSearchPerDiemDTO> GetRelatedTransactionsById(int adjustmentId)
        {
            var result = new List<TransactionSearchPerDiemDTO>();

            var currentAdjustment = GetById(adjustmentId);
            // Both helper DAOs are built from this DAO's connection string and configuration so
            // they can reuse their own projection methods.
            var daoInvoices = new Invoices.DAOInvoicePerDiem(_connectionString, _configuration);
            var DaoPayments = new DAOPaymentPerDiem(_connectionString, _configuration);

            // The result always has three entries in a fixed order: the adjustment, then its
            // payment, then that payment's invoice.
            result.AddRange(BuildTransactionSearchPerDiemDto(new List<Domain.Data.Entities.Billing.Transactions.Payments.BillingAdjustmentPerDiem> { currentAdjustment }));
            result.AddRange(DaoPayments.BuildTransactionSearchPerDiemDto(new List<BillingPaymentPerDiem> { currentAdjustment.BillingPaymentPerDiem }));
            result.AddRange(daoInvoices.BuildTransactionSearchPerDiemDto(new List<Domain.Data.Entities.Billing.Transactions.Invoices.BillingInvoicePerDiem> {
                currentAdjustment.BillingPaymentPerDiem.BillingInvoicePerDiem
            }));
            return result;
        }


        public List<BillingAdjustmentPerDiem> CalculateCodeMemoryAdjustment(List<BillingAdjustmentPerDiem> payments)
        {
            var dateTimeNow = DateTime.UtcNow;
            // The window starts at today's UTC midnight and ends 24 hours after the current
            // moment, not at the next midnight.
            var starDate = new DateTime(dateTimeNow.Year, dateTimeNow.Month, dateTimeNow.Day, 0, 0, 0);
            var tomorrow = dateTimeNow.AddDays(1);
            var neWPaymentList = new List<BillingAdjustmentPerDiem>();
            if (payments.Any())
            {
                // Numbering continues after stored adjustments dated in that window: with 3 found,
                // the first new code uses 4 and the next uses 5. An empty input skips this query
                // and returns an empty list.
                var number = GetAll(false).Count(t => t.Date >= starDate && t.Date < tomorrow) + 1;
                foreach (var payment in payments)
                {
                    // Codes are set on the passed objects themselves, which are returned in the
                    // same order.
                    payment.Code = $"ADJ{GetSequence(DateTime.UtcNow, number)}";
                    neWPaymentList.Add(payment);
                    number++;
                }
            }

            return neWPaymentList;

        }

        string GetSequence(DateTime dateParam, int lastCount)
        {
            var culture = System.Globalization.CultureInfo.InvariantCulture;

            var date = dateParam.Date;
            var number = lastCount.ToString(culture);

            // Zeros are added on the left until there are five digits, so 4 becomes 00004. Values
            // of five or more digits are left as they are, so 123456 keeps six digits.
            for (int i = number.Length; i < 5; i++)
            {
                // Adding the int 0 to a string concatenates, putting a "0" in front.
                number = 0 + number;
            }
            // The code is two-digit month, day and year, followed by the padded number.
            return date.ToString("MMddyy") + number;
        }

        public IList<TransactionSearchPerDiemDTO> BuildTransactionSearchPerDiemDto(IEnumerable<Domain.Data.Entities.Billing.Transactions.Payments.BillingAdjustmentPerDiem> adjustments)
        {
            var listDTos = new List<TransactionSearchPerDiemDTO>();
            foreach (var adjustment in adjustments)
            {
                var dto = new TransactionSearchPerDiemDTO()
                {
                    Id = adjustment.Id,
                    Code = adjustment.Code,
                    Date = adjustment.Date.ToLocalTime(),
                    Type = Enum.GetName(typeof(BillingTransactionTypePerDiem), BillingTransactionTypePerDiem.RECEIVABLE_ADJUSTMENT),
                    ClientId = adjustment.BillingPaymentPerDiem.BillingInvoicePerDiem.ClientId,
                    ClientName = adjustment.BillingPaymentPerDiem.BillingInvoicePerDiem.Client.Name,
                    Amount = adjustment.Amount,
                    Status = string.Empty,
                    SendingStatus = string.Empty,
                    Balance = null
                };
                listDTos.Add(dto);
            }
            return listDTos;
        }
    }
}
