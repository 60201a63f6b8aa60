/*
 * Builds a client's billing account summary and records credits and refunds against a client.
 * GetAccountInfo merges two queries into one list of transaction DTOs: non-invoice transactions
 * from the base DAO's transaction set, and invoice rows from the invoice repository. It then
 * totals that list in memory by type and status. Per-diem invoices, their payments and those
 * payments' adjustments are loaded and totaled separately, and available credit comes from
 * per-type running-total rows. AddCredit and AddRefund each queue a transaction, adjust the
 * matching running total, optionally queue a comment, and persist everything in one BulkCommit on
 * the shared _context.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.AccountManagement;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.AccountManagement
{
    /// <summary>
    /// The base DAO is typed to BillingTransaction, so the inherited GetAll reads the general
    /// transaction table, while other entities are reached through _context repositories.
    /// </summary>
    public class DAOAccountManagementClient : DAO<Core.Domain.Data.Entities.Billing.Transactions.BillingTransaction>, IDAOAccountManagementClient
    {
        private readonly IDAOTransaction _daoTransaction;
        public DAOAccountManagementClient(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            _daoTransaction = new DAOTransaction(connectionString, configuration);
        }

        /// <summary>
        /// Projects the client's non-invoice transactions into the same DTO shape as
        /// GetInvoiceTransactions so the two queries can be combined with Union. Balance and Paid
        /// are fixed at 0 and Status at null because only invoice rows carry them. Name comes from
        /// the client passed in rather than from a join.
        /// </summary>
        private IQueryable<AccountManagementClientTransactionsDTO> GetTransactions(Core.Domain.Data.Entities.OrderEntry.Clients.Client client)
        {
            return GetAll(false)
                .Where(x => x.TransactionClientId == client.Id &&
                        x.TransactionType != (int)BillingTransactionType.Invoice)
                        .Select(x => new AccountManagementClientTransactionsDTO
                        {
                            Id = x.Id,
                            Active = x.Active,
                            Amount = x.Amount,
                            Balance = 0,
                            Code = x.Code,
                            Name = client.Name,
                            Status = null,
                            TransactionType = x.TransactionType,
                            Paid = 0,
                            ParentId = x.ParentTransactionId,
                        });
        }
        /// <summary>
        /// Projects the client's invoices. Balance is Amount minus the sum of all child
        /// transactions, floored at 0. For example, Amount 100 with children 30 and 50 gives 20,
        /// children 70 and 50 give 0, and no children give 100. Paid counts only child payments
        /// whose HoldCriteria is None. The cast to decimal? lets an empty Sum come back null, which
        /// ?? then turns into 0.
        /// </summary>
        private IQueryable<AccountManagementClientTransactionsDTO> GetInvoiceTransactions(Core.Domain.Data.Entities.OrderEntry.Clients.Client client)
        {
            return _context.GetRepository<Core.Domain.Data.Entities.Billing.Transactions.Invoices.BillingInvoiceClient>()
                .GetAll(false)
                .Where(x => x.TransactionClientId == client.Id)
                .Select(x => new AccountManagementClientTransactionsDTO
                {
                    Id = x.Id,
                    Active = x.Active,
                    Amount = x.Amount,
                    Balance = x.Children.Count == 0
                    ? x.Amount
                    : x.Amount >= x.Children.Sum(c => c.Amount) ? x.Amount - x.Children.Sum(c => c.Amount) : 0,
                    Code = x.Code,
                    Name = client.Name,
                    Status = (BillingInvoiceStatus?)x.Status,
                    TransactionType = x.TransactionType,
                    Paid = x.Children.Where(t =>
                        t.HoldCriteria == BillingHoldCriteria.None && t.TransactionType == BillingTransactionType.Payment
                    ).Sum(t => (decimal?)t.Amount) ?? 0,
                    ParentId = x.ParentTransactionId
                });
        }

        /// <summary>
        /// Returns null when the client id is not found. If the client exists but has no
        /// transactions and no per-diem invoices, it returns contact data with an empty transaction
        /// list and the totals left at their defaults.
        /// </summary>
        public AccountManagementClientDTO GetAccountInfo(int clientId)
        {
            AccountManagementClientDTO result = new AccountManagementClientDTO();
            var client = _context.GetRepository<Core.Domain.Data.Entities.OrderEntry.Clients.Client>().GetById(clientId);
            if (client == null)
            {
                return null;
            }
            // Union is a set union, so a row equal in every projected field to another is kept
            // once. The combined query is still deferred here: Any() and the later ToList() each
            // run it.
            var transactions = GetTransactions(client).Union(GetInvoiceTransactions(client));

            // Per-diem invoices are materialized, so the SelectMany calls below run in memory over
            // their Payments collections.
            var perDiems = _context.GetRepository<Core.Domain.Data.Entities.Billing.Transactions.Invoices.BillingInvoicePerDiem>()
                .GetAll(false)
                .Where(x => x.ClientId == clientId)
                .ToList();


            var paymentPerDiems = perDiems
                .SelectMany(x => x.Payments)
                .ToList();

            // Adjustments hang off per-diem payments, not directly off per-diem invoices.
            var adjustmentPerDiems = paymentPerDiems
                .SelectMany(x => x.Adjustments)
                .ToList();


            // Chooses the full summary when the client has any regular or per-diem billing
            // activity; otherwise it uses the contact-only fallback below.
            if (transactions.Any() || perDiems.Any())
            {
                result = new AccountManagementClientDTO
                {
                    Code = client.Code,
                    Name = client.Name,
                    Phone = client.Phone,
                    Fax = client.Fax,
                    Email = client.Email,
                    FederalId = client.FederalId,
                    StateId = client.ZipCode.City.State.USPCode,
                    WebSite = client.WebSite,
                    Address = client.Address,
                    State = client.ZipCode.City.State.Name,
                    City = client.ZipCode.City.Name,
                    ZipCode = client.ZipCode.Code,
                    Country = client.ZipCode.City.State.Country.Name,
                    Transactions = transactions.ToList()
                };

                // Every invoice whose status is neither Paid nor Void counts, including statuses
                // other than NoPayment and PartiallyPaid. Amounts are gross; payments are not
                // deducted.
                result.TotalInvoices = result.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.Invoice &&
                                x.Status != BillingInvoiceStatus.Paid &&
                                x.Status != BillingInvoiceStatus.Void)
                    .Sum(x => x.Amount);


                // Open means NoPayment or PartiallyPaid. Both sequences are lazy LINQ over the
                // materialized list, so openInvoiceIds is re-evaluated on each Contains call
                // below.
                var openInvoices = result.Transactions.Where(x => x.TransactionType == BillingTransactionType.Invoice &&
                    (x.Status == BillingInvoiceStatus.NoPayment || x.Status == BillingInvoiceStatus.PartiallyPaid));
                var openInvoiceIds = openInvoices.Select(x => x.Id);//ids of invoices with no payments or partially paid

                //open invoice adjustments
                result.TotalOpenAdjusment = result.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.Adjustment && x.ParentId != null && openInvoiceIds.Contains((int)x.ParentId))
                    .Sum(x => x.Amount);

                // Counts only payments whose ParentId points at an open invoice. Payments without
                // a parent, or linked to other invoices, are left out.
                result.TotalOpenPayments = result.Transactions
                .Where(x => x.TransactionType == BillingTransactionType.Payment && x.ParentId != null && openInvoiceIds.Contains((int)x.ParentId))
                .Sum(x => x.Amount);

                // Same parent rule as the open payments, applied to Credit transactions.
                result.TotalOpenUsedCredits = result.Transactions
                .Where(x => x.TransactionType == BillingTransactionType.Credit && x.ParentId != null && openInvoiceIds.Contains((int)x.ParentId))
                .Sum(x => x.Amount);

                // Sums the gross Amount of open invoices, not their remaining Balance.
                result.TotalOpenInvoices = openInvoices.Sum(x => x.Amount);


                // Filters on Status alone. Only invoice rows get a non-null Status in the
                // projection, so in effect this totals voided invoices.
                result.TotalInvoiceVoided = result.Transactions
                    .Where(x => x.Status == BillingInvoiceStatus.Void)
                    .Sum(x => x.Amount);

                // Unlike the open totals above, these totals cover every transaction of the type,
                // whatever its parent.
                result.TotalAdjustments = result.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.Adjustment)
                    .Sum(x => x.Amount);

                result.TotalRefunds = result.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.Refund)
                    .Sum(x => x.Amount);

                result.TotalUsedCredits = result.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.Credit)
                    .Sum(x => x.Amount);

                result.TotalPayments = result.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.Payment)
                    .Sum(x => x.Amount);

                // Sums CreditRefund transactions, the type AddCredit writes for refundable
                // credits. CreditNonRefund transactions are not totaled here.
                result.TotalRefundableCredits = result.Transactions
                    .Where(x => x.TransactionType == BillingTransactionType.CreditRefund)
                    .Sum(x => x.Amount);

                // Per-diem figures are kept apart from the regular invoice totals above.
                result.TotalInvoicesPerDiem = perDiems.Sum(x => x.Amount);
                result.TotalPaymentsPerDiem = paymentPerDiems.Sum(x => x.Amount);
                result.TotalAdjustmentsPerDiem = adjustmentPerDiems.Sum(x => x.Amount);

                // Running credit balances per type, as maintained by AddCredit and AddRefund. If
                // several rows share a type, FirstOrDefault uses the first, and a missing type
                // leaves its Available field at its default.
                List<BillingCreditTotalClient> credits = _context.GetRepository<BillingCreditTotalClient>().GetAll(false).Where(x => x.ClientId == clientId).ToList();
                var refundableCredits = credits.FirstOrDefault(x => x.CreditType == BillingCreditType.Refundable);
                if (refundableCredits != null)
                {
                    result.AvailableRefundableCredit = refundableCredits.Amount;
                }
                var nonRefundableCredits = credits.FirstOrDefault(x => x.CreditType == BillingCreditType.NonRefundable);
                if (nonRefundableCredits != null)
                {
                    result.AvailableNonRefundableCredit = nonRefundableCredits.Amount;
                }

            }
            else
            {
                result = _context.GetRepository<Core.Domain.Data.Entities.OrderEntry.Clients.Client>().GetAll(false)
                .Where(x => x.Id == clientId)
                .Select(c => new AccountManagementClientDTO
                {
                    Code = c.Code,
                    Name = c.Name,
                    Phone = c.Phone,
                    Fax = c.Fax,
                    Email = c.Email,
                    FederalId = c.FederalId,
                    StateId = c.ZipCode.City.State.USPCode,
                    WebSite = c.WebSite,
                    Address = c.Address,
                    State = c.ZipCode.City.State.Name,
                    City = c.ZipCode.City.Name,
                    ZipCode = c.ZipCode.Code,
                    Country = c.ZipCode.City.State.Country.Name,
                })
                .FirstOrDefault();
                // FirstOrDefault returns null only if the client row disappeared between the
                // GetById check and this query.
                if (result != null)
                {
                    result.Transactions = new List<AccountManagementClientTransactionsDTO>();
                }
            }

            return result;
        }

        /// <summary>
        /// Refundable credits are recorded as CreditRefund and any other credit type as
        /// CreditNonRefund. The amount is also added to the client's running total for that credit
        /// type.
        /// </summary>
        public void AddCredit(int clientId, decimal amount, BillingCreditType creditType, string comment, int? userId)
        {
            var transactionType = creditType == BillingCreditType.Refundable ? BillingTransactionType.CreditRefund : BillingTransactionType.CreditNonRefund;

            Core.Domain.Data.Entities.Billing.Transactions.BillingTransaction newBillTransaction = new Core.Domain.Data.Entities.Billing.Transactions.BillingTransaction
            {
                Amount = amount,
                Active = true,
                Date = System.DateTime.Now,
                TransactionClientId = clientId,
                TransactionType = transactionType
            };

            // Insert only queues the row. Nothing is saved until BulkCommit at the end, so the
            // transaction, the total and the comment are persisted together.
            _context.Insert(newBillTransaction);

            //update BillingCreditTotalClient by type
            var totalClientCreditByType = _context.GetRepository<Core.Domain.Data.Entities.Billing.Transactions.AccountCredits.BillingCreditTotalClient>().GetAll(false).FirstOrDefault(x => x.ClientId == clientId && (int)x.CreditType == (int)creditType);

            // Adds to the existing total. For example, a total of 50 plus a credit of 20 becomes
            // 70.
            if (totalClientCreditByType != null)
            {
                totalClientCreditByType.Amount += amount;
                _context.Update(totalClientCreditByType);
            }
            else
            {
                // The first credit of a type for this client creates its running-total row,
                // starting at this amount.
                BillingCreditTotalClient newTotalClient = new BillingCreditTotalClient
                {
                    Active = true,
                    Amount = amount,
                    ClientId = clientId,
                    CreditType = creditType
                };
                _context.Insert(newTotalClient);
            }

            //save comment

            if (!string.IsNullOrEmpty(comment))
            {
                // The comment is skipped when it is null or empty. The employee id may be null.
                ClientBillingComment newComment = new ClientBillingComment()
                {
                    Active = true,
                    ClientId = clientId,
                    Date = System.DateTime.Now,
                    Text = comment,
                    Origin = LocationType.Billing,
                    EmployeeId = userId
                };
                _context.Insert(newComment);
            }

            // Persists every change queued in this call at once.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Records a Refund transaction and subtracts the amount from the client's refundable
        /// running total. For example, 80 minus a refund of 30 leaves 50. If no refundable total
        /// row exists, the refund is still recorded and no total changes.
        /// </summary>
        public void AddRefund(int clientId, decimal amount, string comment, int? userId)
        {
            Core.Domain.Data.Entities.Billing.Transactions.BillingTransaction newBillTransaction = new Core.Domain.Data.Entities.Billing.Transactions.BillingTransaction
            {
                Amount = amount,
                Active = true,
                Date = System.DateTime.Now,
                TransactionClientId = clientId,
                TransactionType = BillingTransactionType.Refund
            };

            _context.Insert(newBillTransaction);

            //get previous refundable credits
            //since only refundable credits are refundable
            var refundableCredits = _context.GetRepository<BillingCreditTotalClient>().GetAll(false)
                .FirstOrDefault(x => x.ClientId == clientId && (int)x.CreditType == (int)BillingCreditType.Refundable);
            if (refundableCredits != null)
            {
                // No lower bound is applied here. The refund amount is subtracted from the stored
                // total as given.
                refundableCredits.Amount -= amount;
                _context.Update(refundableCredits);
            }

            //save comment
            if (!string.IsNullOrEmpty(comment))
            {
                Core.Domain.Data.Entities.Common.Comments.ClientBillingComment newComment = new Core.Domain.Data.Entities.Common.Comments.ClientBillingComment()
                {
                    Active = true,
                    ClientId = clientId,
                    Date = System.DateTime.Now,
                    Text = comment,
                    Origin = LocationType.Billing,
                    EmployeeId = userId
                };
                _context.Insert(newComment);
            }

            // Persists the refund, the total update and the comment together.
            _context.BulkCommit(true);
        }
    }
}
