/*
 * Data access for billing transactions: it projects transaction entities into list and search
 * DTOs, walks the invoice, payment and credit hierarchy through ParentTransaction links, builds
 * sequential transaction codes, manages case and document links, and removes held or under-review
 * payments together with their charges and payment methods. Queries start from the inherited
 * GetAll, GetActives and GetById, or from repositories taken from the shared _context. Invoices
 * sit at the top of a trail, payments, refunds and adjustments point to an invoice as parent, and
 * credits point to a payment whose parent is the invoice. Every write method stages changes on
 * _context and ends with a Commit or BulkCommit, so each public call saves its own work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions
{
    /// <summary>
    /// Repository for BillingTransaction entities. The invoice, payment and payment-method subtypes
    /// are told apart with type checks on the entity, and those checks are also translated inside
    /// the query projections.
    /// </summary>
    public class DAOTransaction : DAO<BillingTransaction>, IDAOTransaction
    {
        /// <summary>
        /// Builds the base DAO from a connection string and SQL settings instead of an existing
        /// unit of work.
        /// </summary>
        public DAOTransaction(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Shares an existing unit of work, so this DAO's changes are staged and committed through
        /// the same _context as the other repositories that use it.
        /// </summary>
        public DAOTransaction(EfUnitOfWork context)
            : base(context)
        {
        }

        #region Private methods

        /// <summary>
        ///     Calculate credit sequence: mmddyy00000 to the given date.
        /// </summary>
        /// <param name="dateParam">The base date.</param>
        /// <returns>Automatic credit code.</returns>
        private string GetCreditSequence(DateTime dateParam)
        {
            var culture = CultureInfo.InvariantCulture;
            var date = dateParam.Date;
            var tomorrow = date.AddDays(1);
            var count = GetAll(false).Count(t => t.Date >= date && t.Date < tomorrow && (t.TransactionType == BillingTransactionType.Debit || t.TransactionType == BillingTransactionType.Credit)) + 1;

            var countStr = count.ToString(culture);
            for (int i = countStr.Length, j = 0; j < 5 - i; j++)
                countStr = '0' + countStr;

            return string.Concat(date.ToString("MMddyy"), countStr);
        }

        #endregion

        /// <summary>
        /// The whole lambda is an expression tree over IQueryable, so it is translated into one
        /// query rather than run per row. BillTo is Insurance when a bill type id is set, otherwise
        /// Client when a client id is set, otherwise Patient. Patient fields show the resource
        /// placeholder for client invoices, come from the first order for insurance and patient
        /// invoices, and come from TransactionPatient otherwise. Order is looked up on the
        /// transaction itself, then on its parent invoice, then on its grandparent invoice, and
        /// falls back to the payment placeholder text.
        /// </summary>
        public IQueryable<TransactionSearchDTO> ProjectionTransactionSearch(IQueryable<BillingTransaction> query)
        {
            return query.Select(x => new TransactionSearchDTO
            {
                Id = x.Id,
                Code = x.Code,
                CreatedDate = x.CreatedDate,
                Type = x.TransactionType,
                Date = x.Date,
                Amount = x.Amount,
                ParentTransactionId = x.ParentTransactionId,

                BillTo = x.TransactionBillTypeId.HasValue ? BillingType.Insurance : x.TransactionClientId.HasValue ? BillingType.Client : BillingType.Patient,
                BillTypeId = x.TransactionBillTypeId,
                BillType = x.TransactionBillType != null ? x.TransactionBillType.Name : string.Empty,

                PayerId = x.TransactionPayerId,
                Payer = x.TransactionPayer != null ? x.TransactionPayer.Name : string.Empty,

                ClientId = x.TransactionClientId,
                Client = x.TransactionClient != null ? x.TransactionClient.Name : string.Empty,

                PatientId = x is BillingInvoiceInsurance || x is BillingInvoicePatient ? (x as BillingInvoice).Orders.FirstOrDefault().PatientId : null,
                PatientFirstName = x is BillingInvoiceClient
                    ? Resources.EmptyInvoiceFieldText
                    : (x is BillingInvoiceInsurance || x is BillingInvoicePatient ? (x as BillingInvoice).Orders.FirstOrDefault().PatientFirstName : x.TransactionPatient != null ? x.TransactionPatient.FirstName : string.Empty),
                PatientLastName = x is BillingInvoiceClient ? Resources.EmptyInvoiceFieldText : (x is BillingInvoiceInsurance || x is BillingInvoicePatient ? (x as BillingInvoice).Orders.FirstOrDefault().PatientLastName : x.TransactionPatient != null ? x.TransactionPatient.LastName : string.Empty),
                PatientBirthDate = x is BillingInvoiceClient ? null : (x is BillingInvoiceInsurance || x is BillingInvoicePatient ? (x as BillingInvoice).Orders.FirstOrDefault().Patient.BirthDate : x.TransactionPatient != null ? x.TransactionPatient.BirthDate : null),

                Order =
                    x is BillingInvoiceInsurance || x is BillingInvoicePatient || x is BillingInvoiceClient ? (x as BillingInvoice).Orders.FirstOrDefault().CodeValue :
                    (x is BillingPayment && x.TransactionType == BillingTransactionType.Payment && x.ParentTransaction != null && (x.ParentTransaction is BillingInvoiceInsurance || x.ParentTransaction is BillingInvoicePatient) ? (x.ParentTransaction as BillingInvoice).Orders.FirstOrDefault().CodeValue :
                    (x.ParentTransaction is BillingPayment && x.ParentTransaction.TransactionType == BillingTransactionType.Payment && x.ParentTransaction.ParentTransaction != null && (x.ParentTransaction.ParentTransaction is BillingInvoiceInsurance || x.ParentTransaction.ParentTransaction is BillingInvoicePatient) ? (x.ParentTransaction.ParentTransaction as BillingInvoice).Orders.FirstOrDefault().CodeValue :
                    Resources.EmptyPaymentFieldText)),

                InvoiceStatus = x is BillingInvoice ? (x as BillingInvoice).Status : null,
                InvoiceSendingStatus = x is BillingInvoice ? (x as BillingInvoice).SendingStatus : null,

                PaymentMethod = x is BillingPayment && x.TransactionType == BillingTransactionType.Payment ?
                                    ((x as BillingPayment).PaymentMethod is BillingPaymentCash ? PaymentMethod.Cash : ((x as BillingPayment).PaymentMethod is BillingPaymentCreditCard ? PaymentMethod.CreditCard : ((x as BillingPayment).PaymentMethod is BillingPaymentCheck && ((x as BillingPayment).PaymentMethod as BillingPaymentCheck).CheckType == BillingCheckType.Personal ? PaymentMethod.PersonalCheck : ((x as BillingPayment).PaymentMethod is BillingPaymentCheck && ((x as BillingPayment).PaymentMethod as BillingPaymentCheck).CheckType == BillingCheckType.Company ? PaymentMethod.CompanyCheck : ((x as BillingPayment).PaymentMethod is BillingPaymentCheck && ((x as BillingPayment).PaymentMethod as BillingPaymentCheck).CheckType == BillingCheckType.Government ? PaymentMethod.GovCheck : PaymentMethod.WireTransfer))))) : null,

                Balance = x is BillingInvoice ? (x as BillingInvoice).Balance : null,

                PatientResponsability = x is BillingInvoicePatient ? (x as BillingInvoicePatient).PatientResponsability : false,

                Active = x.Active,
                OnHold = x.HoldCriteria == BillingHoldCriteria.Hold,
            });
        }

        /// <summary>
        /// Create a projection using the data from BillingTransactions.
        /// </summary>
        /// <param name="query">BillingTransaction query.</param>
        /// <returns>A TransactionDTO list IQueryable.</returns>
        public IQueryable<TransactionDTO> Projection(IQueryable<BillingTransaction> query)
        {
            // Lighter projection with only the common columns, for lists that need no bill-to,
            // patient or payment-method data.
            return query.Select(x => new TransactionDTO()
            {
                Id = x.Id,
                Code = x.Code,
                Date = x.Date,
                Type = x.TransactionType,
                Amount = x.Amount,
                Active = x.Active,
            });
        }

        /// <summary>
        /// Get all the BillingTransactions and project them in a TransactionDTO.
        /// </summary>
        /// <returns>A TransactionDTO list IQueryable.</returns>
        public IQueryable<TransactionDTO> GetAllTransactions()
        {
            // The result is still an IQueryable, so callers can filter or page it before it runs.
            return Projection(GetAll(true));
        }

        /// <summary>
        /// Get one BillingTransaction by id and project it in a TransactionDTO.
        /// </summary>
        /// <returns>A TransactionDTO.</returns>
        public TransactionDTO GetByIdTransaction(int id)
        {
            // First throws when no transaction has this id, so callers get an exception rather
            // than a null DTO.
            return Projection(GetAll(true).Where(x => x.Id == id)).First();
        }

        /// <summary>
        /// Get all the active BillingTransactions and project them in a TransactionDTO.
        /// </summary>
        /// <returns>A TransactionDTO list IQueryable.</returns>
        public IQueryable<TransactionDTO> GetActiveTransactions()
        {
            // Same projection as GetAllTransactions, but it starts from GetActives.
            return Projection(GetActives());
        }

        /// <summary>
        /// Get all the BillingTransactions and convert them in TransactionSearchDTOs.
        /// </summary>
        /// <returns>A TransactionSearchDTO list IQueryable.</returns>
        public IQueryable<TransactionSearchDTO> GetAllTransactionSearch()
        {
            // Search rows for all transactions, built from GetAll(true) by
            // ProjectionTransactionSearch.
            return ProjectionTransactionSearch(GetAll(true));
        }

        /// <summary>
        /// Get all the active BillingTransactions and convert them in TransactionSearchDTOs.
        /// </summary>
        /// <returns>A TransactionSearchDTO list IQueryable.</returns>
        public IQueryable<TransactionSearchDTO> GetActiveTransactionSearch()
        {
            // Search rows limited to the set returned by GetActives.
            return ProjectionTransactionSearch(GetActives());
        }

        /// <summary>
        /// Get all the cases associated with a billing transaction.
        /// </summary>
        /// <param name="id">BillingTransaction ID.</param>
        /// <returns>A TransactionCaseDTO list.</returns>
        public IList<TransactionCaseDTO> GetTransactionCases(int id)
        {
            // The cases are copied into DTOs in memory from the loaded Cases navigation. A case
            // with no assignee or no client gets null names rather than an error.
            var cases = new List<TransactionCaseDTO>();
            foreach (var c in GetById(id).Cases)
            {
                cases.Add(new TransactionCaseDTO
                {
                    Id = c.Id,
                    Active = c.Active,
                    Code = c.Code,
                    Status = c.Status,
                    Priority = c.Priority,
                    LastName = c.Assignee?.LastName,
                    FirstName = c.Assignee?.FirstName,
                    CreationDate = c.CreationDate,
                    Client = c.Client?.Name,
                    Subject = c.Subject,
                    AssigneeId = c.AssigneeId,
                    CreatedById = c.CreatedById,
                });
            }

            return cases;
        }


        /// <summary>
        /// it return the credit type for a given credit id
        /// </summary>
        public BillingCreditType GetCreditType(int creditId)
        {
            return BillingCreditType.Credit;
        }

        /// <summary>
        /// Gets the id of the order related to a billing transaction.
        /// </summary>
        /// <param name="transactionId">BillingTransaction ID.</param>
        /// <returns>The order id, or null when there is none.</returns>
        public int? GetRelatedOrderByTransactionId(int transactionId)
        {
            // The order is found through the invoice at the head of the trail. Only patient and
            // insurance invoices are followed, so client invoices always give null.
            var transaction = GetById(transactionId);

            if (transaction == null) return null;

            switch (transaction.TransactionType)
            {
                // For an invoice the order is read from the transaction itself.
                case BillingTransactionType.Invoice:
                    if (transaction is BillingInvoicePatient || transaction is BillingInvoiceInsurance)
                    {
                        // When an invoice has several orders, the first one is returned. An
                        // invoice with no orders gives null.
                        return (transaction as BillingInvoice).Orders.FirstOrDefault()?.Id;
                    }
                    return null;
                // Payments, refunds and adjustments hang directly under their invoice, so the
                // parent is checked.
                case BillingTransactionType.Payment:
                case BillingTransactionType.Refund:
                case BillingTransactionType.Adjustment:
                    if (transaction.ParentTransaction is BillingInvoicePatient || transaction.ParentTransaction is BillingInvoiceInsurance)
                    {
                        return (transaction.ParentTransaction as BillingInvoice).Orders.FirstOrDefault()?.Id;
                    }
                    return null;
                // A credit sits under a payment, which sits under the invoice, so the lookup goes
                // two levels up. A grandparent of any other type, or none at all, fails the is
                // checks and gives null.
                case BillingTransactionType.Credit:
                    var tempTransaction = transaction.ParentTransaction.ParentTransaction;
                    if (tempTransaction is BillingInvoicePatient || tempTransaction is BillingInvoiceInsurance)
                    {
                        return (tempTransaction as BillingInvoice).Orders.FirstOrDefault()?.Id;
                    }
                    return null;
                // Charges, Ncra and any other type have no order link here.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Get all the documents associated with a billing transaction.
        /// </summary>
        /// <param name="id">BillingTransaction ID.</param>
        /// <returns>A TransactionDocumentDTO list.</returns>
        public IList<TransactionDocumentDTO> GetTransactionDocuments(int id)
        {
            var docs = new List<TransactionDocumentDTO>();
            foreach (var d in GetById(id).Documents)
            {
                docs.Add(new TransactionDocumentDTO
                {
                    Id = d.Id,
                    Name = d.Name,
                    Size = d.Size,
                    CreationDate = d.CreationDate,
                    Active = d.Active
                });
            }

            return docs;
        }

        /// <summary>
        /// Get ids for all the transactions where an order was involved.
        /// </summary>
        /// <param name="orderId">Order ID.</param>
        /// <returns>List of BillingTransaction IDs.</returns>
        public IList<int> GetTransactionsByOrder(int orderId)
        {
            var result = new List<int>();

            // Step one finds every invoice whose Orders include the order, reading BillingInvoice
            // through its own repository.
            var invoiceIds = _context.GetRepository<BillingInvoice>().GetAll(false).Where(x => x.Orders.Select(y => y.Id).Contains(orderId)).Select(x => x.Id).ToList();
            result.AddRange(invoiceIds);

            // When no invoice matches, the second query is skipped and the list stays empty.
            if (invoiceIds.Any())
            {
                // Step two adds transactions whose parent or grandparent is one of those invoices,
                // which covers payments, refunds, adjustments and the credits under payments.
                // Example: order 7 on invoice 10, payment 11 under 10 and credit 12 under 11 gives
                // [10, 11, 12].
                var paymentIds = GetAll(false).Where(x => invoiceIds.Contains(x.ParentTransactionId.Value) || invoiceIds.Contains(x.ParentTransaction.ParentTransactionId.Value)).Select(x => x.Id).ToList();
                result.AddRange(paymentIds);
            }

            return result;
        }

        /// <summary>
        /// Get Related transactions to an Invoice 
        /// </summary>
        /// <param name="invoiceId">invoiceId.</param>
        /// <returns>List of BillingTransaction IDs.</returns>
        public IList<int> GetRelatedTransactionsByInvoice(int invoiceId)
        {
            // The invoice id is always the first element, even when no transaction with that id
            // exists.
            var result = new List<int>() { invoiceId };


            // Adds children of the invoice and grandchildren through one intermediate transaction,
            // in the order the query returns them. Deeper descendants are not included.
            var paymentIds = GetAll(false).Where(x => (x.ParentTransactionId.Value == invoiceId || x.ParentTransaction.ParentTransactionId.Value == invoiceId)).Select(x => x.Id).ToList();
            result.AddRange(paymentIds);

            return result;
        }



        /// <summary>
        /// Get the ids of the transactions in the billing trail of a transaction.
        /// </summary>
        /// <param name="transactionId">BillingTransaction ID.</param>
        /// <returns>Ids of the invoice of the trail and all its descendants.</returns>
        public IEnumerable<int> GetBillingTrail(int transactionId)
        {
            // Zero marks that no invoice was found, which leads to an empty result below.
            int invoiceId = 0;

            var transaction = GetById(transactionId);

            // Each type is mapped to the id of the invoice at the head of its trail, using the
            // same parent and grandparent rule as GetRelatedOrderByTransactionId.
            switch (transaction.TransactionType)
            {
                case BillingTransactionType.Invoice:
                    invoiceId = transactionId;
                    break;
                case BillingTransactionType.Payment:
                case BillingTransactionType.Refund:
                case BillingTransactionType.Adjustment:
                    if (transaction.ParentTransactionId.HasValue)
                    {
                        invoiceId = transaction.ParentTransactionId.Value;
                    }
                    break;
                case BillingTransactionType.Credit:
                    // The null-conditional lets a credit without a parent, or one whose parent has
                    // no parent, fall through with no invoice.
                    if (transaction.ParentTransaction?.ParentTransactionId != null)
                    {
                        invoiceId = transaction.ParentTransaction.ParentTransactionId.Value;
                    }
                    break;
                // Charges and Ncra transactions have no invoice trail, so they return an empty
                // sequence.
                case BillingTransactionType.Charges:
                    break;
                case BillingTransactionType.Ncra:
                    break;
                default:
                    break;
            }

            // The invoice is loaded again and walked depth-first, so its whole subtree is
            // returned, including levels below a grandchild. Because the walk is post-order, the
            // invoice id comes last.
            return invoiceId != 0 ? GetChildrenByTransaction(GetById(invoiceId)) : Enumerable.Empty<int>();
        }

        /// <summary>
        /// Calculates a transaction code through a stored procedure.
        /// </summary>
        /// <param name="id">orderId.</param>
        /// <param name="transactionType">Billing transaction type.</param>
        /// <returns>The first value returned by the stored procedure.</returns>
        public object CalculateCodeFromSp(int id, BillingTransactionType transactionType)
        {
            // Both values are sent as typed Int parameters, so the enum travels as its numeric
            // value and not as text.
            var orderIdParam = new SqlParameter()
            {
                ParameterName = "@Id",
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Int,
                Value = id,
            };
            var typeParam = new SqlParameter()
            {
                ParameterName = "@TransactionType",
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Int,
                Value = (int)transactionType,
            };

            // The stored procedure works out the code. FirstOrDefault returns the first value of
            // its result set, or null when it returns no rows.
            return _context.Database.SqlQuery<object>("EXEC BillingInvoice_SetTransactionCode @Id, @TransactionType", orderIdParam, typeParam).FirstOrDefault();
        }

        /// <summary>
        /// Calculates automatic codes for the transactions.
        /// </summary>
        /// <param name="transactions">List of transactions to which the code will be setted.</param>
        /// <param name="dateParam">Base date for the codes.</param>
        public void CalculateCodeMemory(ref List<BillingTransaction> transactions, DateTime dateParam)
        {
            // The day window [date, date + 1) is used to count the codes already given out on that
            // day.
            var date = dateParam.Date;
            var tomorrow = date.AddDays(1);

            // Refunds are grouped with payments, so they share the PAY prefix and one counter.
            var payments = transactions.Where(t => t.TransactionType == BillingTransactionType.Payment || t.TransactionType == BillingTransactionType.Refund).ToList();
            var adjustments = transactions.Where(t => t.TransactionType == BillingTransactionType.Adjustment).ToList();
            var invoices = transactions.Where(t => t.TransactionType == BillingTransactionType.Invoice).ToList();
            var credits = transactions.Where(t => t.TransactionType == BillingTransactionType.Credit).ToList();

            // One running counter per code series. Each block adds its key once, so no key is
            // added twice in one call.
            var dictLastCount = new Dictionary<BillingTransactionType, int>();

            if (payments.Any())
            {
                // The counter starts after the transactions of that day that are stored in the
                // database and not on hold. Example: three such payments or refunds already exist,
                // so the first new one is numbered 4 and gets PAY followed by the MMddyy date and
                // 00004.
                dictLastCount.Add(BillingTransactionType.Payment, GetAll(false).Count(t => t.Date >= date && t.Date < tomorrow && t.HoldCriteria == BillingHoldCriteria.None && (t.TransactionType == BillingTransactionType.Payment || t.TransactionType == BillingTransactionType.Refund)) + 1);
                foreach (var payment in payments)
                {
                    // Held transactions are skipped and do not use up a number. Their Code is left
                    // unchanged.
                    if (payment.HoldCriteria == BillingHoldCriteria.None)
                    {
                        payment.Code = string.Concat("PAY", GetSequenceMemory(BillingTransactionType.Payment, DateTime.Now, dictLastCount));
                        // The counter moves forward only after a code is given out, so the numbers
                        // in one batch run on without gaps.
                        dictLastCount[BillingTransactionType.Payment] += 1;
                    }
                }
            }

            if (credits.Any())
            {
                // Credits share their count with debits, so both types use one daily series under
                // the CRE prefix.
                dictLastCount.Add(BillingTransactionType.Credit, GetAll(false).Count(t => t.Date >= date && t.Date < tomorrow && t.HoldCriteria == BillingHoldCriteria.None && (t.TransactionType == BillingTransactionType.Credit || t.TransactionType == BillingTransactionType.Debit)) + 1);
                foreach (var payment in credits)
                {
                    if (payment.HoldCriteria == BillingHoldCriteria.None)
                    {
                        payment.Code = string.Concat("CRE", GetSequenceMemory(BillingTransactionType.Credit, DateTime.Now, dictLastCount));
                        dictLastCount[BillingTransactionType.Credit] += 1;
                    }
                }
            }

            if (adjustments.Any())
            {
                // Adjustments have their own series under the ADJ prefix.
                dictLastCount.Add(BillingTransactionType.Adjustment, GetAll(false).Count(t => t.Date >= date && t.Date < tomorrow && t.HoldCriteria == BillingHoldCriteria.None && t.TransactionType == BillingTransactionType.Adjustment) + 1);
                foreach (var adjustment in adjustments)
                {
                    if (adjustment.HoldCriteria == BillingHoldCriteria.None)
                    {
                        adjustment.Code = string.Concat("ADJ", GetSequenceMemory(BillingTransactionType.Adjustment, DateTime.Now, dictLastCount));
                        dictLastCount[BillingTransactionType.Adjustment] += 1;
                    }
                }
            }

            if (invoices.Any())
            {
                // Invoices have their own series under the INV prefix. The codes are only set on
                // the entities in the list, and nothing is saved here.
                dictLastCount.Add(BillingTransactionType.Invoice, GetAll(false).Count(t => t.Date >= date && t.Date < tomorrow && t.HoldCriteria == BillingHoldCriteria.None && t.TransactionType == BillingTransactionType.Invoice) + 1);
                foreach (var invoice in invoices)
                {
                    if (invoice.HoldCriteria == BillingHoldCriteria.None)
                    {
                        invoice.Code = string.Concat("INV", GetSequenceMemory(BillingTransactionType.Invoice, DateTime.Now, dictLastCount));
                        dictLastCount[BillingTransactionType.Invoice] += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Constructs a transaction code using a sequence.
        /// </summary>
        /// <param name="type">Transaction type.</param>
        /// <param name="dateParam">Base date.</param>
        /// <param name="lastCount">Dictionary with the last used sequence number</param>
        /// <returns>Constructed sequence</returns>
        private string GetSequenceMemory(BillingTransactionType type, DateTime dateParam, Dictionary<BillingTransactionType, int> lastCount)
        {
            // The number comes from the caller's dictionary, not from a query, so several codes
            // can be made in one batch without saving in between.
            var culture = CultureInfo.InvariantCulture;
            var date = dateParam.Date;

            var countStr = lastCount[type].ToString(culture);
            // Pads on the left with zeros to five digits: 42 becomes 00042. A count of 100000 or
            // more keeps all its digits, so the code grows longer.
            for (int i = countStr.Length, j = 0; j < 5 - i; j++)
                countStr = '0' + countStr;

            // The result is the six-digit MMddyy form of the given date followed by the padded
            // number, with no prefix. The caller adds the prefix.
            return string.Concat(date.ToString("MMddyy"), countStr);
        }

        /// <summary>
        /// Get an IQueryable of TransactionDTO by id parent.
        /// </summary>
        /// <param name="id">Parent ID.</param>
        /// <returns>IQueryable of TransactionDTO by id parent.</returns>
        public IEnumerable<TransactionDTO> GetByParentId(int id)
        {
            // Only direct children are returned. Use GetBillingTrail for the deeper levels.
            return Projection(_context.GetRepository<BillingTransaction>().GetAll(true).Where(x => x.ParentTransactionId == id));
        }

        /// <summary>
        /// Add cases to billing transactions.
        /// </summary>
        /// <param name="caseIds">Case IDs to be added.</param>
        /// <param name="transationIds">Billing transactions IDs to associate the cases.</param>
        /// <returns>void.</returns>
        public void AddCasesToTransaction(IList<int> caseIds, IList<int> transationIds)
        {
            var repoCase = _context.GetRepository<Case>();
            // Ids with no matching row are simply missing from these lists and are ignored.
            var transactions = GetById(transationIds, false, 1000).ToList();
            var cases = repoCase.GetById(caseIds, false, 1000).ToList();
            foreach (var transaction in transactions)
            {
                // Only cases that are not already linked are added, so repeated calls or ids that
                // are already linked create no duplicate links.
                var add = cases.Where(x => !transaction.Cases.Select(y => y.Id).Contains(x.Id)).ToList();
                foreach (var c in add)
                {
                    transaction.Cases.Add(c);
                }
                _context.Update(transaction);
            }

            // All transactions are staged first and saved together in one bulk commit at the end.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Add documents to billing transactions.
        /// </summary>
        /// <param name="documentIds">Document IDs to be added.</param>
        /// <param name="transationIds">Billing transaction IDs to associate the documents.</param>
        public void AddDocumentToTransaction(IList<int> documentIds, IList<int> transationIds)
        {
            var repoDoc = _context.GetRepository<Document>();
            var transactions = GetById(transationIds, false, 1000).ToList();
            // Same pattern as AddCasesToTransaction, applied to documents.
            var docs = repoDoc.GetById(documentIds, false, 1000).ToList();
            foreach (var transaction in transactions)
            {
                // Documents already on the transaction are skipped, so each link stays unique.
                var add = docs.Where(x => !transaction.Documents.Select(y => y.Id).Contains(x.Id)).ToList();
                foreach (var d in add)
                {
                    transaction.Documents.Add(d);
                }
                _context.Update(transaction);
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Remove cases from billing transactions.
        /// </summary>
        /// <param name="caseIds">Case IDs to remove.</param>
        /// <param name="transactionIds">Billing transaction IDs to remove the cases.</param>
        public void RemoveCasesFromTransaction(IList<int> caseIds, IList<int> transactionIds)
        {
            var transactions = GetById(transactionIds, false, 1000);
            // The transactions are materialized before the loop, because their Cases collections
            // are changed inside it.
            foreach (var transaction in transactions.ToList())
            {
                foreach (var caseId in caseIds)
                {
                    var c = transaction.Cases.FirstOrDefault(x => x.Id == caseId);
                    // A case id that is not linked to this transaction is ignored.
                    if (c != null)
                    {
                        transaction.Cases.Remove(c);
                    }
                }

                _context.Update(transaction);
            }

            // One bulk commit saves every transaction that was changed.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Remove documents from billing transactions.
        /// </summary>
        /// <param name="documentIds">Document IDs to remove.</param>
        /// <param name="transactionIds">Billing transaction IDs to remove the documents.</param>
        public void RemoveDocumentFromTransaction(IList<int> documentIds, IList<int> transactionIds)
        {
            var transactions = GetById(transactionIds, false, 1000);
            // Same pattern as RemoveCasesFromTransaction, applied to documents.
            foreach (var transaction in transactions.ToList())
            {
                foreach (var documentId in documentIds)
                {
                    var d = transaction.Documents.FirstOrDefault(x => x.Id == documentId);
                    // A document id that is not linked is ignored.
                    if (d != null)
                    {
                        transaction.Documents.Remove(d);
                    }
                }

                _context.Update(transaction);
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Remove payments with pending review
        /// </summary>
        /// <param name="invoicesIds">Invoice id</param>
        public void RemovePaymentsPendingReview(IEnumerable<int> invoicesIds)
        {
            // The ids are first narrowed to insurance invoices, so patient or client invoice ids
            // in the input have no effect.
            var invoicesInsurance = _context.GetRepository<BillingInvoiceInsurance>().GetAll(false).Where(x => invoicesIds.Contains(x.Id)).Select(x => x.Id).ToList();
            // Selects child transactions under those invoices that are in the OnCoveyReview hold
            // state.
            var paymentIds = GetAll(false).Where(t => t.ParentTransactionId != null && invoicesInsurance.Contains(t.ParentTransactionId.Value) && t.HoldCriteria == BillingHoldCriteria.OnCoveyReview).Select(t => t.Id).ToArray();
            // Charges point to their payment through BillingPaymentId, so they are deleted first.
            // No charge row is left pointing at a payment that is removed in the next step.
            RemoveTransactionChargesByPayment(paymentIds);
            RemovePaymentById(paymentIds);
        }

        /// <summary>
        /// Remove transactions that are on hold and charges asociated.
        /// </summary>
        /// <param name="invoiceIds">Invoice ids parents</param>
        public void RemoveTransactionOnHold(IEnumerable<int> invoiceIds)
        {
            // The ids of the held children are gathered first. Only children with Hold are
            // removed, not those under OnCoveyReview.
            var ids = GetAll(false).Where(t => t.ParentTransactionId != null && invoiceIds.Contains(t.ParentTransactionId.Value) && t.HoldCriteria == BillingHoldCriteria.Hold).Select(t => t.Id).ToArray();
            // The listed invoices themselves are released to None rather than deleted.
            RemoveInvoicesOnHold(invoiceIds);
            RemoveTransactionChargesByPayment(ids);
            // Only ids that belong to BillingPayment rows are deleted there. The payment-method
            // ids of those payments are returned for the cleanup step.
            var payMethodIdsDeleted = RemovePaymentById(ids);
            // This step must run after the payments are committed. Otherwise the deleted payments
            // would still count as users of their payment methods. Each step commits on its own,
            // so the steps are not saved as a single unit.
            RemovePaymentMethodsByPaymentMethodsIds(payMethodIdsDeleted);
        }

        /// <summary>
        /// Remove Invoices in hold criteria, setting all  is property on none.
        /// </summary>
        /// <param name="invoiceIds">id's</param>
        private void RemoveInvoicesOnHold(IEnumerable<int> invoiceIds)
        {
            // Every listed invoice is set to None, whatever its hold state was, including
            // OnCoveyReview.
            foreach (var invoice in GetById(invoiceIds, false, 1000))
            {
                invoice.HoldCriteria = BillingHoldCriteria.None;
                _context.Update(invoice);
            }
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Remove Payment methods given an list of  ids.
        /// </summary>
        /// <param name="paymentMethodIds">ids</param>
        private void RemovePaymentMethodsByPaymentMethodsIds(IEnumerable<int> paymentMethodIds)
        {
            // Finds which of the given methods are still used by a payment that remains after the
            // earlier delete.
            var payMethodIdsAssociatedByPayment = _context.GetRepository<BillingPayment>().GetAll(false).Where(t => t.PaymentMethodId != null && paymentMethodIds.Contains(t.PaymentMethodId.Value)).Select(t => t.PaymentMethodId.Value).Distinct().ToList();
            // Example: given methods 5 and 6, where a remaining payment still uses 6, only method
            // 5 is deleted.
            var payMethodTodelete = paymentMethodIds.Except(payMethodIdsAssociatedByPayment);
            foreach (var payment in _context.GetRepository<BillingPaymentMethod>().GetAll(false).Where(t => payMethodTodelete.Contains(t.Id)).ToList())
            {
                _context.Delete(payment);
            }
            _context.Commit(true);
        }

        /// <summary>
        /// Remove payments given an list of Payment ids.
        /// </summary>
        /// <param name="ids">ids</param>
        private List<int> RemovePaymentById(IEnumerable<int> ids)
        {
            List<int> payMethodIds = new List<int>();
            // The query is materialized with ToArray before deletes are staged, so the result set
            // is not changed while it is being read.
            foreach (var payment in _context.GetRepository<BillingPayment>().GetAll(false).Where(t => ids.Contains(t.Id)).ToArray())
            {
                // A payment with no method adds nothing. Two payments that share a method add its
                // id twice, and the later Contains check handles duplicates.
                if (payment.PaymentMethodId.HasValue)
                    payMethodIds.Add(payment.PaymentMethodId.Value);
                _context.Delete(payment);
            }
            _context.Commit(true);

            return payMethodIds;
        }

        /// <summary>
        /// Remove Charges given an list of Payment ids.
        /// </summary>
        /// <param name="paymentIds">ids</param>
        private void RemoveTransactionChargesByPayment(IEnumerable<int> paymentIds)
        {
            // Deletes every charge row linked to any of the given payment ids, then commits.
            foreach (var paymentCharge in _context.GetRepository<BillingPaymentCharges>().GetAll(false).Where(t => paymentIds.Contains(t.BillingPaymentId)).ToArray())
            {
                _context.Delete(paymentCharge);
            }
            _context.Commit(true);
        }

        /// <summary>
        /// Update a transaction on Hold value by given the transaction ids.
        /// </summary>
        /// <param name="ids">ids</param>
        /// <param name="onHold">OnHold value to update</param>
        public void UpdateOnHoldTransaction(IEnumerable<int> ids, bool onHold = true)
        {
            foreach (var transaction in _context.GetRepository<BillingTransaction>().GetById(ids, false, 1000))
            {
                // true sets Hold and false sets None. Any other hold state, such as OnCoveyReview,
                // is overwritten.
                transaction.HoldCriteria = onHold ? BillingHoldCriteria.Hold : BillingHoldCriteria.None;
                _context.Update(transaction);
            }

            // All updates are saved in one bulk commit.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Update documents from billing transactions.
        /// </summary>
        /// <param name="documentIds">Document IDs to be added or removed.</param>
        /// <param name="transationId">Billing transaction ID to associate the documents.</param>
        public void UpdateDocumentFromTransaction(IList<int> documentIds, int transationId)
        {
            var repoDoc = _context.GetRepository<Document>();
            // Makes the document set of one transaction equal to the given ids. An empty list
            // removes every linked document.
            var transaction = GetById(transationId);

            // The ids that are not linked yet are added. Ids with no document row are dropped by
            // GetById.
            var add = repoDoc.GetById(documentIds, false, 1000).ToList().Where(x => !transaction.Documents.Select(y => y.Id).Contains(x.Id)).ToList();
            // ToList takes a snapshot before Documents is changed below, because changing a
            // collection while it is enumerated throws.
            var remove = transaction.Documents.Where(x => !documentIds.Contains(x.Id)).ToList();

            foreach (var doc in add)
            {
                transaction.Documents.Add(doc);
            }
            foreach (var doc in remove)
            {
                transaction.Documents.Remove(doc);
            }

            _context.Update(transaction);

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Update cases from billing transactions.
        /// </summary>
        /// <param name="caseIds">Case IDs to be added or removed.</param>
        /// <param name="transationId">Billing transaction ID to associate the cases.</param>
        public void UpdateCasesFromTransaction(IList<int> caseIds, int transationId)
        {
            var repoCase = _context.GetRepository<Case>();
            // Makes the case set of one transaction equal to the given ids, using the same add and
            // remove rule as UpdateDocumentFromTransaction.
            var transaction = GetById(transationId);

            var add = repoCase.GetById(caseIds, false, 1000).ToList().Where(x => !transaction.Cases.Select(y => y.Id).Contains(x.Id)).ToList();
            // The snapshot is taken before removal, for the same reason as with documents.
            var remove = transaction.Cases.Where(x => !caseIds.Contains(x.Id)).ToList();

            foreach (var c in add)
            {
                transaction.Cases.Add(c);
            }
            foreach (var c in remove)
            {
                transaction.Cases.Remove(c);
            }

            _context.Update(transaction);

            _context.BulkCommit(true);
        }

        /// <summary>
        ///     Gets the matching sequence code of the object.
        /// </summary>
        /// <param name="type">Transaction type.</param>
        /// <param name="dateParam">Base date.</param>
        /// <returns>A string that represent the matched code.</returns>
        private string GetSequence(BillingTransactionType type, DateTime dateParam)
        {
            var culture = CultureInfo.InvariantCulture;
            var date = dateParam.Date;
            var tomorrow = date.AddDays(1);
            var count = GetAll(false).Count(t => t.Date >= date && t.Date < tomorrow && t.TransactionType == type) + 1;

            var countStr = count.ToString(culture);
            for (int i = countStr.Length, j = 0; j < 5 - i; j++)
                countStr = '0' + countStr;

            return string.Concat(date.ToString("MMddyy"), countStr);
        }

        /// <summary>
        ///     Gets the ids of a transaction and all its descendants.
        /// </summary>
        /// <param name="transaction">Billing transaction entity.</param>
        /// <returns>The ids of the descendants, followed by the id of the transaction.</returns>
        private IEnumerable<int> GetChildrenByTransaction(BillingTransaction transaction)
        {
            // A recursive iterator that runs only when the result is enumerated. Each child's
            // subtree is yielded in full before the parent's own id, so the deepest ids come
            // first.
            foreach (var child in transaction.Children)
            {
                foreach (var children in GetChildrenByTransaction(child))
                {
                    yield return children;
                }
            }

            // The root id comes last. Example: invoice 10 with payment 11, which has credit 12,
            // yields 12, 11, 10.
            yield return transaction.Id;
        }
    }
}
