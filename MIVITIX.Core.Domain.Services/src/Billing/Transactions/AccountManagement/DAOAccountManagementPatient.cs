/*
 * Builds a patient's billing account summary and records credits and refunds for that patient.
 * GetAccountInfo merges the patient's non-invoice transactions with their invoices into one query,
 * loads the result once and computes every total in memory over that list. Available credit is not
 * summed from transactions but read from per-type running-total rows, which AddCredit and
 * AddRefund keep up to date. Each write method inserts a transaction, adjusts the matching running
 * total, optionally adds an internal comment and ends with a single BulkCommit(true). A patient
 * who exists but has no transactions gets contact details and an empty transaction list.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.AccountManagement;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.AccountManagement
{
    using Patient = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient;

    /// <summary>
    /// Derives from the DAO for BillingTransaction, whose GetAll feeds GetTransactions; every other
    /// entity is reached through _context repositories.
    /// </summary>
    public class DAOAccountManagementPatient : DAO<BillingTransaction>, IDAOAccountManagementPatient
    {
        private readonly IDAOTransaction _daoTransaction;

        public DAOAccountManagementPatient(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
            _daoTransaction = new DAOTransaction(connectionString, configuration);
        }

        /// <summary>
        /// Projects all of the patient's transactions except invoices into the shared DTO shape,
        /// with Balance fixed at 0 and Status null, so it can be unioned with
        /// GetInvoiceTransactions; invoices come from that query instead, carrying their status and
        /// computed balance. Name and birth date are copied from the already loaded patient rather
        /// than joined.
        /// </summary>
        private IQueryable<AccountManagementPatientTransactionsDTO> GetTransactions(Patient patient)
        {
            return GetAll()
                .Where(x => x.TransactionPatientId == patient.Id && x.TransactionType != BillingTransactionType.Invoice)
                .Select(x => new AccountManagementPatientTransactionsDTO()
                {
                    Id = x.Id,
                    Active = x.Active,
                    Amount = x.Amount,
                    Balance = 0,
                    BirthDate = patient.BirthDate,
                    Code = x.Code,
                    FirstName = patient.FirstName,
                    LastName = patient.LastName,
                    Status = null,
                    TransactionType = x.TransactionType,
                    ParentId = x.ParentTransactionId,
                });
        }

        private IQueryable<AccountManagementPatientTransactionsDTO> GetInvoiceTransactions(Patient patient)
        {
            // Balance is the invoice amount minus the sum of its child transactions, floored at
            // zero: Amount 100 with children 30 and 50 gives 20, children totalling 120 give 0,
            // and no children give 100.
            return _context.GetRepository<BillingInvoicePatient>().GetAll()
                .Where(x => x.TransactionPatientId == patient.Id)
                .Select(x => new AccountManagementPatientTransactionsDTO()
                {
                    Id = x.Id,
                    Active = x.Active,
                    Amount = x.Amount,
                    Balance = x.Children.Count == 0 ? x.Amount : (x.Amount >= x.Children.Sum(c => c.Amount) ? x.Amount - x.Children.Sum(c => c.Amount) : 0),
                    BirthDate = patient.BirthDate,
                    Code = x.Code,
                    FirstName = patient.FirstName,
                    LastName = patient.LastName,
                    Status = x.Status,
                    TransactionType = x.TransactionType,
                    ParentId = x.ParentTransactionId,
                });
        }

        /// <summary>
        /// Returns null when no patient has the id; otherwise returns a DTO from one of two paths
        /// depending on whether any transactions exist.
        /// </summary>
        public AccountManagementPatientDTO GetAccountInfo(int patientId)
        {
            var accountManagementPatientDTO = new AccountManagementPatientDTO();

            var patient = _context.GetRepository<Patient>().GetById(patientId);
            if (patient == null)
            {
                return null;
            }

            // Union rather than Concat, so rows equal in every projected field appear once. The
            // query is still deferred, so Any and ToList each run it.
            var transactions = GetTransactions(patient).Union(GetInvoiceTransactions(patient));

            if (transactions.Any())
            {
                accountManagementPatientDTO.Code = patient.Code;
                accountManagementPatientDTO.Name = patient.LastName + ", " + patient.FirstName;
                accountManagementPatientDTO.BirthDate = patient.BirthDate;
                accountManagementPatientDTO.Phone = patient.Phone;
                accountManagementPatientDTO.Mobile = patient.Mobile;
                accountManagementPatientDTO.Fax = patient.Fax;
                accountManagementPatientDTO.Email = patient.Email;
                accountManagementPatientDTO.Address = patient.Address;
                // Unit, Room and ZipCode may be absent; the null-conditionals leave those fields
                // null instead of throwing.
                accountManagementPatientDTO.Unit = patient.Unit?.Name;
                accountManagementPatientDTO.Room = patient.Room?.Name;
                accountManagementPatientDTO.ZipCode = patient.ZipCode?.Code;
                accountManagementPatientDTO.City = patient.ZipCode?.City.Name;
                accountManagementPatientDTO.State = patient.ZipCode?.City.State.Name;
                accountManagementPatientDTO.Country = patient.ZipCode?.City.State.Country.Name;

                // Materialised once here; every total below filters this in-memory list, not the
                // database.
                accountManagementPatientDTO.Transactions = transactions.ToList();

                // Invoices count unless Void or ChargeCorrection: invoices of 100 (Unpaid), 50
                // (Void) and 20 (ChargeCorrection) give TotalInvoices 100.
                accountManagementPatientDTO.TotalInvoices = accountManagementPatientDTO.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.Invoice
                        && x.Status != BillingInvoiceStatus.Void
                        && x.Status != BillingInvoiceStatus.ChargeCorrection)
                    .Sum(x => x.Amount);

                // Open invoices are those Unpaid or PartialPaid. This sequence is lazy and is
                // re-filtered each time it is enumerated.
                var invoices = accountManagementPatientDTO.Transactions
                 .Where(x => x.TransactionType == BillingTransactionType.Invoice
                        && (x.Status == BillingInvoiceStatus.Unpaid
                           || x.Status == BillingInvoiceStatus.PartialPaid));

                // Also lazy, so each Contains call below re-runs the filter over the transaction
                // list.
                var openInvoiceIds = invoices.Select(x => x.Id);

                // Adjustments, payments and used credits count toward the open totals only when
                // their ParentId names an open invoice: a 40 payment on an Unpaid invoice counts,
                // while one on an invoice in any other status, or with no parent, does not.
                accountManagementPatientDTO.TotalOpenAdjusments = accountManagementPatientDTO.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.Adjustment && x.ParentId.HasValue && openInvoiceIds.Contains(x.ParentId.Value))
                    .Sum(x => x.Amount);

                accountManagementPatientDTO.TotalOpenPayments = accountManagementPatientDTO.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.Payment && x.ParentId.HasValue && openInvoiceIds.Contains(x.ParentId.Value))
                    .Sum(x => x.Amount);

                accountManagementPatientDTO.TotalOpenUsedCredits = accountManagementPatientDTO.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.UsedCredit && x.ParentId.HasValue && openInvoiceIds.Contains(x.ParentId.Value))
                    .Sum(x => x.Amount);

                // Sums only the open invoices' face amounts, not their balances.
                accountManagementPatientDTO.TotalOpenInvoices = invoices.Sum(x => x.Amount);

                // Filters on Status alone; non-invoice rows carry a null Status, so only invoices
                // can match.
                accountManagementPatientDTO.TotalInvoiceVoided = accountManagementPatientDTO.Transactions
                  .Where(x => x.Status == BillingInvoiceStatus.Void)
                  .Sum(x => x.Amount);

                // Unlike the open totals, these sum every transaction of the type regardless of
                // its parent.
                accountManagementPatientDTO.TotalAdjustments = accountManagementPatientDTO.Transactions
                  .Where(x => x.TransactionType == BillingTransactionType.Adjustment)
                  .Sum(x => x.Amount);

                accountManagementPatientDTO.TotalRefunds = accountManagementPatientDTO.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.Refund)
                    .Sum(x => x.Amount);

                accountManagementPatientDTO.TotalUsedCredits = accountManagementPatientDTO.Transactions
                  .Where(x => x.TransactionType == BillingTransactionType.UsedCredit)
                  .Sum(x => x.Amount);

                accountManagementPatientDTO.TotalPayments = accountManagementPatientDTO.Transactions
                   .Where(x => x.TransactionType == BillingTransactionType.Payment)
                   .Sum(x => x.Amount);

                // Sums only AddRefundableCredit transactions; non-refundable credit additions have
                // no matching total here.
                accountManagementPatientDTO.TotalRefundableCredits = accountManagementPatientDTO.Transactions
                   .Where(x => x.TransactionType == BillingTransactionType.AddRefundableCredit)
                   .Sum(x => x.Amount);

                // Available credit comes from the running totals kept by AddCredit and AddRefund.
                // When a credit type has no row, that DTO field keeps its default value.
                var billingCreditTotalPatients = _context.GetRepository<BillingCreditTotalPatient>().GetAll().Where(x => x.PatientId == patientId).ToList();

                var refundableCreditPatient = billingCreditTotalPatients.FirstOrDefault(x => x.CreditType == BillingCreditType.Refundable);

                if (refundableCreditPatient != null)
                {
                    accountManagementPatientDTO.AvailableRefundableCredit = refundableCreditPatient.Amount;
                }

                var nonRefundableCreditPatient = billingCreditTotalPatients.FirstOrDefault(x => x.CreditType == BillingCreditType.NonRefundable);

                if (nonRefundableCreditPatient != null)
                {
                    accountManagementPatientDTO.AvailableNonRefundableCredit = nonRefundableCreditPatient.Amount;
                }
            }
            else
            {
                // Reloads the patient as a projection. Here City and State come from the patient's
                // own references, whereas the other branch reaches them through ZipCode. Paths
                // such as p.Unit.Name need no null checks because the projection is translated
                // into the query.
                accountManagementPatientDTO = _context.GetRepository<Patient>().GetAll()
                  .Where(x => x.Id == patientId)
                  .Select(p => new AccountManagementPatientDTO()
                  {
                      Code = p.Code,
                      Name = p.LastName + ", " + p.FirstName,
                      BirthDate = p.BirthDate,
                      Phone = p.Phone,
                      Mobile = p.Mobile,
                      Fax = p.Fax,
                      Email = p.Email,
                      Unit = p.Unit.Name,
                      Room = p.Room.Name,
                      Address = p.Address,
                      State = p.State.Name,
                      City = p.City.Name,
                      ZipCode = p.ZipCode.Code,
                      Country = p.ZipCode.City.State.Country.Name,
                  }).FirstOrDefault();

                // FirstOrDefault can yield null. Otherwise Transactions is set to an empty list,
                // so callers get an empty list rather than null.
                if (accountManagementPatientDTO != null)
                {
                    accountManagementPatientDTO.Transactions = new List<AccountManagementPatientTransactionsDTO>();
                }
            }

            return accountManagementPatientDTO;
        }

        /// <summary>
        /// Any credit type other than Refundable is recorded as AddNonRefundableCredit.
        /// </summary>
        public void AddCredit(int patientId, decimal amount, BillingCreditType creditType, string comment, int? userId)
        {
            var transactionType = creditType == BillingCreditType.Refundable
                ? BillingTransactionType.AddRefundableCredit
                : BillingTransactionType.AddNonRefundableCredit;

            var transaction = new BillingTransaction()
            {
                Amount = amount,
                Active = true,
                Date = DateTime.Now,
                TransactionPatientId = patientId,
                TransactionType = transactionType,
            };

            // The transaction, the credit total and the comment are all persisted by the single
            // BulkCommit(true) at the end.
            _context.Insert(transaction);

            // Looks up the patient's running total for this credit type, comparing both sides as
            // int.
            var billingCreditTotalPatient = _context.GetRepository<BillingCreditTotalPatient>().GetAll().FirstOrDefault(x => x.PatientId == patientId && (int)x.CreditType == (int)creditType);

            if (billingCreditTotalPatient != null)
            {
                // Adds to the existing total: 50 plus a 25 credit gives 75. With no row yet, a new
                // row starts at the credited amount.
                billingCreditTotalPatient.Amount += amount;

                _context.Update(billingCreditTotalPatient);
            }
            else
            {
                var creditTotal = new BillingCreditTotalPatient()
                {
                    Active = true,
                    Amount = amount,
                    PatientId = patientId,
                    CreditType = creditType,
                };

                _context.Insert(creditTotal);
            }

            // A null or empty comment adds no comment row. userId may be null and is stored as
            // EmployeeId unchanged.
            if (!string.IsNullOrEmpty(comment))
            {
                var patientInternalComment = new PatientInternalComment()
                {
                    Active = true,
                    PatientId = patientId,
                    Date = DateTime.Now,
                    Text = comment,
                    Origin = LocationType.AccountManagement,
                    EmployeeId = userId
                };

                _context.Insert(patientInternalComment);
            }

            // One commit for everything staged above, so the transaction and total update are
            // saved together.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Records a Refund transaction and lowers the refundable running total by the amount: 75
        /// minus a 30 refund gives 45.
        /// </summary>
        public void AddRefund(int patientId, decimal amount, string comment, int? userId)
        {
            var transaction = new BillingTransaction()
            {
                Amount = amount,
                Active = true,
                Date = DateTime.Now,
                TransactionPatientId = patientId,
                TransactionType = BillingTransactionType.Refund
            };

            _context.Insert(transaction);

            var patientCredit = _context.GetRepository<BillingCreditTotalPatient>().GetAll().FirstOrDefault(x => x.PatientId == patientId && (int)x.CreditType == (int)BillingCreditType.Refundable);

            // When the patient has no refundable total row, only the transaction (and any comment)
            // is saved.
            if (patientCredit != null)
            {
                patientCredit.Amount = patientCredit.Amount - amount;
                _context.Update(patientCredit);
            }

            // Same comment rule as AddCredit: only a non-empty comment is stored, tagged with the
            // AccountManagement origin.
            if (!string.IsNullOrEmpty(comment))
            {
                var patientInternalComment = new PatientInternalComment()
                {
                    Active = true,
                    PatientId = patientId,
                    Date = DateTime.Now,
                    Text = comment,
                    Origin = LocationType.AccountManagement,
                    EmployeeId = userId,
                };

                _context.Insert(patientInternalComment);
            }

            // Saves the refund transaction, the total update and the comment in one
            // BulkCommit(true).
            _context.BulkCommit(true);
        }
    }
}
