/*
 * Manages patient payments against invoices. It reads invoice totals for payment entry, posts new
 * payments along with their overpayment credits, applied credits and adjustments, edits saved
 * payments, and rebuilds the payment view for a saved transaction. Reads build PaymentPatientDTO
 * rows by summing the child transactions (payments, adjustments, credit payments) under each
 * invoice and pairing them with the patient's BillingCreditTotalPatient rows. Writes queue Insert
 * and Update calls on the shared _context and then call BulkCommit once; invoice and charge
 * statuses are set through the DAOInvoice held in a field. Payment method entities are built or
 * overwritten from PaymentInfoDTO, and card numbers pass through ReplaceCreditCardNumber before
 * assignment.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    /// <summary>
    ///     Class DAOPaymentPatient responsible for Payment patient operations
    /// </summary>
    /// <seealso cref="MIVITIX.Core.Domain.Services.DAO{MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments.BillingPayment}" />
    public class DAOPaymentPatient : DAO<BillingPayment>, IDAOPaymentPatient
    {
        /// <summary>
        /// Transaction DAO built in the constructor from the same connection string and
        /// configuration as this instance.
        /// </summary>
        readonly IDAOTransaction _daoTransaction;
        /// <summary>
        /// Invoice DAO through which every status change on invoices and their charges, to Pending
        /// or Paid, is made by this class.
        /// </summary>
        readonly IDAOInvoice _daoInvoice;

        /// <summary>
        ///     Initializes a new instance of the <see cref="DAOPaymentPatient" /> class.
        /// </summary>
        /// <param name="connectionString">String with connection configuration to be used to connect to the database.</param>
        /// <param name="configuration">SQL configuration.</param>
        public DAOPaymentPatient(string connectionString, SqlConfiguration configuration) :
            base(connectionString, configuration)
        {
            // Both helper DAOs are constructed here rather than passed in, each with the same
            // connection string and configuration that the base receives.
            _daoTransaction = new DAOTransaction(connectionString, configuration);
            _daoInvoice = new DAOInvoice(connectionString, configuration);
        }

        /// <summary>
        /// Gets the invoices information.
        /// </summary>
        /// <param name="invoiceIds">The invoice ids.</param>
        /// <returns>IList&lt;PaymentPatientDTO&gt;.</returns>
        public IList<PaymentPatientDTO> GetInvoicesInfo(IList<int> invoiceIds)
        {
            var returnList = new List<PaymentPatientDTO>();
            // Loads each requested invoice in one query, together with its direct children (linked
            // by ParentTransactionId) and its grandchildren (rows whose parent's parent is in the
            // list, such as an overpayment under a payment). A null parent id is compared as 0, so
            // a row without a parent matches only through its own Id unless 0 is itself in
            // invoiceIds. Patient and address columns are projected flat, so the code below never
            // reads a navigation property.
            var data = _context.GetRepository<BillingTransaction>().GetAll(false).Where(x => invoiceIds.Contains(x.Id) || invoiceIds.Contains(x.ParentTransactionId ?? 0) ||
                                                                                             invoiceIds.Contains(x.ParentTransaction.ParentTransactionId ?? 0))
                .Select(x => new
                {
                    TransactionId = x.Id,
                    x.ParentTransactionId,
                    x.TransactionType,
                    x.TransactionPatientId,
                    x.TransactionPatient.LastName,
                    x.TransactionPatient.FirstName,
                    x.TransactionPatient.BirthDate,
                    x.Code,
                    TransactionDate = x.Date,
                    x.Amount,
                    x.TransactionPatient.Address,
                    x.TransactionPatient.ZipCodeId,
                    x.TransactionPatient.ZipCodeExtra,
                    x.TransactionPatient.CityId,
                    x.TransactionPatient.StateId,
                    x.TransactionPatient.CountryId
                }).ToList();

            // Patients are taken only from invoice rows, so credit totals are read only for
            // patients who own a returned invoice.
            var patientIds = data.Where(x => x.TransactionType == BillingTransactionType.Invoice).Select(x => x.TransactionPatientId).Distinct().ToList();

            // One query reads every credit-total row for those patients; the per-invoice lookups
            // below filter this list in memory.
            var credits = _context.GetRepository<BillingCreditTotalPatient>().GetAll(false).Where(x => patientIds.Contains(x.PatientId)).ToList();

            // Only invoice rows produce output, and the child rows serve as lookup data for the
            // sums. The result holds one DTO per invoice, in the order the query returned them.
            data.ForEach(item =>
            {
                if (item.TransactionType == BillingTransactionType.Invoice)
                {
                    // Sums only the direct children of this invoice, by type; grandchildren such
                    // as overpayments are loaded but counted in none of these sums. An invoice
                    // with no payments sums to 0.
                    var appliedPayment = data.Where(x => x.TransactionType == BillingTransactionType.Payment &&
                                                         x.ParentTransactionId == item.TransactionId).Sum(x => x.Amount);
                    var adjusted = data.Where(x => x.TransactionType == BillingTransactionType.Adjustment &&
                                                   x.ParentTransactionId == item.TransactionId).Sum(x => x.Amount);
                    var credit = data.Where(x => x.TransactionType == BillingTransactionType.CreditPayment &&
                                                 x.ParentTransactionId == item.TransactionId).Sum(x => x.Amount);

                    // FirstOrDefault takes one row per credit type for the patient, and a missing
                    // row counts as 0. Example: account 20 and hidden 5 give AvailableCredit 25.
                    var accountCredit = credits.Where(x => x.PatientId == item.TransactionPatientId).FirstOrDefault(x => x.CreditType == BillingCreditType.AccountCredit)?.Amount ?? 0;
                    var hiddenCredit = credits.Where(x => x.PatientId == item.TransactionPatientId).FirstOrDefault(x => x.CreditType == BillingCreditType.HiddenCredit)?.Amount ?? 0;

                    var availableCredit = accountCredit + hiddenCredit;

                    // Payment, Adjustment, Credit, HiddenCredit and Overpay start at 0 as the
                    // amounts still to be entered, while TotalPayment, AppliedPayment, Adjusted
                    // and AppliedCredit carry what is already recorded. Balance is Billed minus
                    // payments, adjustments and credits, but is 0 whenever payments alone exceed
                    // Billed. Example: Billed 100, paid 30, adjusted 10, credit 5 give 55, and
                    // paid 120 gives 0. PatientId reads .Value, so an invoice without a
                    // TransactionPatientId throws here.
                    var invoice = new PaymentPatientDTO
                    {
                        Id = item.TransactionId,
                        Active = true,
                        Code = item.Code,
                        InvoiceDate = item.TransactionDate,
                        PatientId = item.TransactionPatientId.Value,
                        LastName = item.LastName,
                        FirstName = item.FirstName,
                        BirthDate = item.BirthDate,
                        Billed = item.Amount,
                        TotalPayment = appliedPayment,
                        AppliedPayment = appliedPayment,
                        Payment = 0,
                        Adjusted = adjusted,
                        Adjustment = 0,
                        AppliedCredit = credit,
                        AvailableCredit = availableCredit,
                        HiddenCredit = 0,
                        Credit = 0,
                        Overpay = 0,
                        Balance = item.Amount >= appliedPayment ? item.Amount - appliedPayment - adjusted - credit : 0,
                        Address = item.Address,
                        CityId = item.CityId,
                        ZipCodeId = item.ZipCodeId,
                        StateId = item.StateId,
                        CountryId = item.CountryId,
                        ZipCodeExtra = item.ZipCodeExtra
                    };
                    returnList.Add(invoice);
                }
            });

            return returnList;
        }

        /// <summary>
        /// Updates the payment.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="info">The information.</param>
        /// <param name="currentUserId">The current user identifier.</param>
        /// <param name="paymentId">The payment identifier.</param>
        public void UpdateAllPayments(IList<PaymentPatientDTO> param, PaymentInfoDTO info, int? currentUserId, int paymentId)
        {
            // Rewrites every Payment transaction that shares the stored payment's payment method,
            // using the amounts edited in param. It keeps the matching Overpayment rows in step
            // and moves the net change in overpayment onto the patient's AccountCredit total.
            // paymentId must exist and carry a patient, because PaymentMethod and
            // TransactionPatientId.Value are read without checks.
            var repository = _context.GetRepository<BillingPayment>();
            var payment = repository.GetById(paymentId);

            // The payment method groups the sibling payments posted together. Only rows of type
            // Payment are edited, and each is matched below to its invoice DTO through
            // ParentTransactionId.
            var paymentsDiffZero = payment.PaymentMethod.Payments.Distinct().Where(x => x.TransactionType == BillingTransactionType.Payment).ToList();

            // Ids of the same Payment rows, used to find the Overpayment transactions that sit
            // under them.
            var paymentsIds = payment.PaymentMethod.Payments.Where(x => x.TransactionType == BillingTransactionType.Payment).Select(x => x.Id).ToList();

            var entitiesPendingForCode = new List<BillingTransaction>();

            // Existing Overpayment rows whose parent is one of these payments are loaded once, so
            // the loop can pair each payment with its overpayment in memory.
            var credits = _context.GetRepository<BillingTransaction>().GetAll(false).Where(x =>
                paymentsIds.Contains(x.ParentTransactionId.Value) &&
                x.TransactionType == BillingTransactionType.Overpayment).ToList();

            // Running net change to the patient's account credit across all payments in this
            // batch; it can end negative when overpayments shrink.
            var accountCredit = (decimal)0;

            // One server UTC timestamp is shared by every Overpayment row created in this call.
            var currentDateTime = _context.GetUTCServerTime();

            paymentsDiffZero.ForEach(pay =>
            {
                // First throws when param has no DTO for an invoice paid through this method, so
                // param must cover every invoice in the group.
                var invoice = param.First(x => x.Id == pay.ParentTransactionId);

                var credit = credits.FirstOrDefault(x => x.ParentTransactionId == pay.Id);

                // The stored payment amount is replaced by the DTO's Payment, not added to it.
                pay.Amount = invoice.Payment;

                // When an overpayment row already exists, only the difference moves into account
                // credit. Example: old overpay 15 and new overpay 10 add -5, and the row becomes
                // 10. A new overpay of 0 leaves the row at amount 0 rather than removing it.
                if (credit != null)
                {
                    accountCredit += invoice.Overpay - credit.Amount;
                    credit.Amount = invoice.Overpay;
                    _context.Update(credit);
                }
                else if (invoice.Overpay > 0)
                {
                    // With no overpayment row yet and a positive Overpay, the whole overpay is
                    // added to account credit and a new Overpayment row is queued under this
                    // payment.
                    accountCredit += invoice.Overpay;
                    var refundableCredit = CreateRefundableCredit(invoice, pay, currentDateTime);
                    entitiesPendingForCode.Add(refundableCredit);
                }

                // Each payment is queued for update even when its amount is unchanged.
                _context.Update(pay);
            });

            // Looks up the patient's AccountCredit total by the patient on the stored payment, not
            // by the PatientId in the DTOs.
            var accountCredits = _context.GetRepository<BillingCreditTotalPatient>().GetAll(false).FirstOrDefault(x =>
                x.CreditType == BillingCreditType.AccountCredit &&
                x.PatientId == payment.TransactionPatientId.Value);

            // An existing total absorbs the net change as is, with no floor at 0.
            if (accountCredits != null)
            {
                accountCredits.Amount = accountCredits.Amount + accountCredit;

                _context.Update(accountCredits);
            }
            else
            {
                // Without a total, a new AccountCredit row is created carrying the net change,
                // even when that change is 0 or negative.
                var patientCredit = new BillingCreditTotalPatient
                {
                    CreditType = BillingCreditType.AccountCredit,
                    Active = true,
                    Amount = accountCredit,
                    PatientId = payment.TransactionPatientId.Value
                };
                _context.Insert(patientCredit);
            }

            _context.Update(payment);

            // New Overpayment rows are inserted after all updates are queued; each refers to its
            // payment through the ParentTransaction navigation rather than an id.
            if (entitiesPendingForCode.Any())
            {
                foreach (var insert in entitiesPendingForCode)
                {
                    _context.Insert(insert);
                }
            }

            // Statuses follow the Balance values in the DTOs as sent, not amounts recomputed here:
            // a positive balance goes to Pending and exactly 0 to Paid, while a negative Balance
            // lands in neither list.
            var pendingInvoices = param.Where(x => x.Balance > 0).Select(x => x.Id).ToList();

            if (pendingInvoices.Any())
            {
                // Both the invoices and their charges are switched, for Pending and Paid alike.
                _daoInvoice.UpdateStatus(pendingInvoices, BillingInvoiceStatus.Pending);
                _daoInvoice.UpdateStatusChargesToPending(pendingInvoices);
            }

            var paidInvoices = param.Where(x => x.Balance == 0).Select(x => x.Id).ToList();

            if (paidInvoices.Any())
            {
                _daoInvoice.UpdateStatus(paidInvoices, BillingInvoiceStatus.Paid);
                _daoInvoice.UpdateStatusChargesToPaid(paidInvoices);
            }

            // Everything queued through _context in this method goes through this single call.
            _context.BulkCommit();
        }

        /// <summary>
        /// Updates the payment.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="info">The information.</param>
        /// <param name="currentUserId">The current user identifier.</param>
        /// <param name="transactionId">The transaction identifier.</param>
        public void UpdatePayment(IList<PaymentPatientDTO> param, PaymentInfoDTO info, int? currentUserId, int transactionId)
        {
            // Edits one saved transaction chosen by transactionId (an Overpayment, an Adjustment
            // or a Payment), taking the new amounts from the first DTO in param. It also rewrites
            // the fields of the payment method behind the transaction from info, then sets invoice
            // statuses by NetBalance.
            var repositoryPayment = _context.GetRepository<BillingPayment>();

            var transaction = _context.GetRepository<BillingTransaction>().GetById(transactionId);
            // Resolves the Payment behind transactionId. A Payment resolves to itself and an
            // Overpayment to its parent; any other type loads the same id as a BillingPayment and
            // takes its Payment navigation. Example: Adjustment 42 reads BillingPayment 42 and
            // uses its Payment.
            var payment = transaction.TransactionType == BillingTransactionType.Payment ? transaction : transaction.TransactionType == BillingTransactionType.Overpayment ? transaction.ParentTransaction : repositoryPayment.GetById(transactionId).Payment;

            // The cast throws when the resolved row is not a BillingPayment. Otherwise the
            // method's fields are overwritten from info through BuildPaymentMethodUpdate.
            if (payment != null)
            {
                var paymentMethod = _context.GetRepository<BillingPaymentMethod>().GetById(((BillingPayment)payment).PaymentMethodId);
                BuildPaymentMethodUpdate(info, paymentMethod);
            }

            // Each case changes the transaction's own Amount and any credit that depends on it;
            // other transaction types change no amount here.
            switch (transaction.TransactionType)
            {
                case BillingTransactionType.Overpayment:

                    // Only the first DTO is read, so param must not be empty.
                    var overPayment = param.First().Overpay;

                    // The patient's AccountCredit moves by the difference between the new and the
                    // old overpay, read before the old amount is overwritten. Example: stored 20
                    // and new 12 move the credit by -8. UpdatePatientCreditById throws when the
                    // patient has no AccountCredit row.
                    UpdatePatientCreditById(transaction.TransactionPatientId.Value, overPayment - transaction.Amount);

                    transaction.Amount = overPayment;

                    break;

                case BillingTransactionType.Adjustment:

                    // The new adjustment amount replaces the old one outright, and no credit total
                    // is touched.
                    transaction.Amount = param.First().Adjustment;

                    break;

                case BillingTransactionType.Payment:

                    var accountCredit = (decimal)0;

                    // Despite its name, invoice holds the payment itself. The Payments of its
                    // method give the ids whose Overpayment children are searched.
                    var invoice = (payment as BillingPayment);

                    var paymentIds = invoice?.PaymentMethod?.Payments.Select(x => x.Id).ToList();

                    var entitiesPendingForCode = new List<BillingTransaction>();

                    // Loads the Overpayment rows under any payment of the same method; the next
                    // steps pick the one under this payment.
                    var credits = _context.GetRepository<BillingTransaction>().GetAll(false).Where(x =>
                                                                                                       paymentIds.Contains(x.ParentTransactionId.Value) &&
                                                                                                       x.TransactionType == BillingTransactionType.Overpayment).ToList();

                    var inv = param.First();

                    var credit = credits.FirstOrDefault(x => x.ParentTransactionId == payment?.Id);

                    // Replaces the stored payment amount with the DTO's Payment.
                    payment.Amount = inv.Payment;

                    var currentDateTime = _context.GetUTCServerTime();

                    // An existing Overpayment row takes the new overpay amount, and accountCredit
                    // collects the difference. Example: 15 changed to 10 gives -5.
                    if (credit != null)
                    {
                        accountCredit += inv.Overpay - credit.Amount;
                        credit.Amount = inv.Overpay;
                        _context.Update(credit);
                    }
                    else if (inv.Overpay > 0)
                    {
                        // A first overpayment queues a new Overpayment row under this payment and
                        // adds the full overpay to the AccountCredit total, creating that total
                        // when it is missing.
                        accountCredit += inv.Overpay;
                        var refundableCredit = CreateRefundableCredit(inv, invoice, currentDateTime);
                        entitiesPendingForCode.Add(refundableCredit);

                        var accountCredits = _context.GetRepository<BillingCreditTotalPatient>().GetAll(false).FirstOrDefault(x =>
                        x.CreditType == BillingCreditType.AccountCredit && x.PatientId == transaction.TransactionPatientId.Value);

                        if (accountCredits == null)
                        {
                            var newCredit = new BillingCreditTotalPatient
                            {
                                PatientId = transaction.TransactionPatientId.Value,
                                Amount = accountCredit,
                                CreditType = BillingCreditType.AccountCredit,
                                Active = true
                            };
                            _context.Insert(newCredit);
                        }
                        else
                        {
                            // The updated total is floored at 0. Example: a stored total of -20
                            // plus an overpay of 5 is stored as 0.
                            var totalAmount = accountCredits.Amount + accountCredit;

                            if (totalAmount < 0)
                                totalAmount = 0;

                            accountCredits.Amount = totalAmount;

                            _context.Update(accountCredits);
                        }
                    }

                    // The payment is updated, and any new Overpayment row is inserted, before the
                    // status updates below.
                    _context.Update(payment);

                    if (entitiesPendingForCode.Any())
                    {
                        foreach (var dto in entitiesPendingForCode)
                        {
                            _context.Insert(dto);
                        }
                    }

                    break;
            }

            // Statuses here follow NetBalance from the DTOs, whereas UpdateAllPayments uses
            // Balance: a positive value means Pending and exactly 0 means Paid.
            var pendingInvoices = param.Where(x => x.NetBalance > 0).Select(x => x.Id).ToList();

            if (pendingInvoices.Any())
            {
                _daoInvoice.UpdateStatus(pendingInvoices, BillingInvoiceStatus.Pending);
                _daoInvoice.UpdateStatusChargesToPending(pendingInvoices);
            }

            var paidInvoices = param.Where(x => x.NetBalance == 0).Select(x => x.Id).ToList();

            if (paidInvoices.Any())
            {
                _daoInvoice.UpdateStatus(paidInvoices, BillingInvoiceStatus.Paid);
                _daoInvoice.UpdateStatusChargesToPaid(paidInvoices);
            }

            // The edited transaction is queued last, and BulkCommit then runs once for the whole
            // edit.
            _context.Update(transaction);
            _context.BulkCommit();
        }

        /// <summary>
        /// Gets the information by paid.
        /// </summary>
        /// <param name="transactionId">The transaction identifier.</param>
        /// <returns>PaymentPatientInfoDTO.</returns>
        public PaymentPatientInfoDTO GetInfoByPaid(int transactionId)
        {
            // Rebuilds the payment screen for one saved transaction. It shows the invoice that the
            // transaction belongs to, with this transaction's amount as the editable value and
            // everything else on the invoice as already applied.
            var repositoryTransaction = _context.GetRepository<BillingTransaction>();
            var repositoryPayment = _context.GetRepository<BillingPayment>();

            var transaction = repositoryTransaction.GetById(transactionId);

            var result = new PaymentPatientInfoDTO
            {
                ListInvoices = new List<PaymentPatientDTO>(),
                TransactionType = transaction.TransactionType
            };

            // Uses the same resolution as UpdatePayment: itself for a Payment, the parent for an
            // Overpayment, and otherwise the Payment of the BillingPayment with this id.
            var payment = transaction.TransactionType == BillingTransactionType.Payment ? transaction : transaction.TransactionType == BillingTransactionType.Overpayment ? transaction.ParentTransaction : repositoryPayment.GetById(transactionId).Payment;

            // The invoice is one level up from a Payment or Adjustment and two levels up from an
            // Overpayment, which sits under its payment.
            var invoice = transaction.TransactionType == BillingTransactionType.Overpayment ? transaction.ParentTransaction.ParentTransaction : transaction.ParentTransaction;


            // Ids of the invoice's direct children, used next to include their own children, such
            // as overpayments.
            var paymentIds = repositoryTransaction.GetAll(false).Where(x => x.ParentTransactionId == invoice.Id).Select(x => x.Id).ToList();

            // Gathers the children and grandchildren of the invoice; the invoice row itself is not
            // part of this list.
            var transactionsFromInvoices = repositoryTransaction.GetAll(false).Where(x => x.ParentTransactionId == invoice.Id || paymentIds.Contains(x.ParentTransactionId.Value))
                .ToList();

            // Copies the payment method details into the result. The cast throws when the resolved
            // payment is not a BillingPayment.
            if (payment != null)
            {
                var paymentMethod = _context.GetRepository<BillingPaymentMethod>().GetById(((BillingPayment)payment).PaymentMethodId);
                BuildPaymentDTO(result, paymentMethod);
            }

            // Every credit type for the transaction's patient is loaded and later summed together.
            var creditTotal = _context.GetRepository<BillingCreditTotalPatient>().GetAll(false).Where(x => x.PatientId == transaction.TransactionPatientId).ToList();

            var appliedPayment = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.Payment).Sum(x => x.Amount);

            // When the viewed transaction is a Payment, its own amount is taken out of the applied
            // sum so it can appear as the editable Payment. Example: payments of 30 and 50 on the
            // invoice, viewing the 50 one, give AppliedPayment 30, Payment 50 and TotalPayment 80.
            var totalPayment = transaction.TransactionType == BillingTransactionType.Payment ? appliedPayment - transaction.Amount : appliedPayment;

            var payAmount = transaction.TransactionType == BillingTransactionType.Payment ? transaction.Amount : 0;


            var totalAdjustment = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.Adjustment).Sum(x => x.Amount);

            // Adjustments are split the same way. Example: viewing an Adjustment of 10 out of 25
            // in total gives Adjusted 15 and Adjustment 10; for other types Adjustment is 0.
            var totalCorrection = transaction.TransactionType == BillingTransactionType.Adjustment ? totalAdjustment - transaction.Amount : totalAdjustment;

            var correction = transaction.TransactionType == BillingTransactionType.Adjustment ? transaction.Amount : 0;


            // Credit payments on the invoice are summed into AppliedCredit.
            var adjusted = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.CreditPayment).Sum(x => x.Amount);

            // AvailableCredit adds every credit type of the patient, so account credit and hidden
            // credit are combined.
            var accountCredits = creditTotal.Where(x => x.PatientId == invoice.TransactionPatientId).Sum(x => x.Amount);


            // The city, state and country come through the patient's ZipCode chain. A null ZipCode
            // gives nulls, but a ZipCode whose City or State is null throws.
            var item = new PaymentPatientDTO
            {
                Id = invoice.Id,
                Active = true,
                Code = invoice.Code,
                InvoiceDate = invoice.Date,
                PatientId = invoice.TransactionPatientId.Value,
                LastName = invoice.TransactionPatient.LastName,
                FirstName = invoice.TransactionPatient.FirstName,
                BirthDate = invoice.TransactionPatient.BirthDate,
                Billed = invoice.Amount,
                TotalPayment = totalPayment + payAmount,
                AppliedPayment = totalPayment,
                Payment = payAmount,
                Adjusted = totalCorrection,
                Adjustment = correction,
                AppliedCredit = adjusted,
                AvailableCredit = accountCredits,
                HiddenCredit = 0,
                Credit = 0,
                Address = invoice.TransactionPatient.Address,
                CityId = invoice.TransactionPatient.ZipCode?.CityId,
                ZipCodeId = invoice.TransactionPatient.ZipCodeId,
                StateId = invoice.TransactionPatient.ZipCode?.City.StateId,
                CountryId = invoice.TransactionPatient.ZipCode?.City.State.CountryId,
                ZipCodeExtra = invoice.TransactionPatient.ZipCodeExtra
            };

            // t adds TotalPayment (which already includes the viewed payment), the viewed
            // Adjustment, the other adjustments, applied credits and Credit (0 here). Example:
            // Billed 100, TotalPayment 80, Adjusted 15 and Adjustment 10 give t 105, Balance 0 and
            // Overpay 5.
            var t = item.TotalPayment + item.Adjustment + item.Adjusted + item.AppliedCredit + item.Credit;
            var balance = invoice.Amount > t ? invoice.Amount - t : 0;

            item.Overpay = t > invoice.Amount ? t - invoice.Amount : 0;
            item.Balance = balance;

            result.ListInvoices.Add(item);

            return result;
        }

        /// <summary>
        /// Gets the information by paid.
        /// </summary>
        /// <param name="paymentId">The payment identifier.</param>
        /// <returns>PaymentPatientInfoDTO.</returns>
        public PaymentPatientInfoDTO GetInfoByPaid(int paymentId, bool allPayments)
        {
            // Rebuilds the screen for every invoice paid through the same payment method as
            // paymentId, producing one DTO per invoice with this method's rows as the editable
            // amounts.
            var repositoryPayment = _context.GetRepository<BillingPayment>();

            var payment = repositoryPayment.GetById(paymentId);
            var result = new PaymentPatientInfoDTO
            {
                ListInvoices = new List<PaymentPatientDTO>(),
                TransactionType = BillingTransactionType.Payment
            };


            // The parents of all rows attached to the payment method, with duplicates removed,
            // form the invoice list.
            var transactions = payment.PaymentMethod.Payments.Distinct().Select(x => x.ParentTransaction).Distinct().ToList();

            // Only this method's Payment rows count as the payment being viewed; payments made
            // with other methods on the same invoices are treated as already applied.
            var paymentsIds = payment.PaymentMethod.Payments.Where(x => x.TransactionType == BillingTransactionType.Payment).Select(x => x.Id).ToList();

            var invoiceIds = transactions.Select(x => x.Id).ToList();

            // Fills the result's payment method fields from the stored method.
            BuildPaymentDTO(result, payment.PaymentMethod);

            // DefaultIfEmpty(0) makes the sum 0 when the patient has no credit rows; all credit
            // types are added together.
            var availableCredit = _context.GetRepository<BillingCreditTotalPatient>().GetAll(false).Where(x => x.PatientId == payment.TransactionPatientId).Select(x => x.Amount).DefaultIfEmpty(0).Sum();

            // Reads every BillingPayment child of those invoices, projected to the fields needed.
            // Rows from this method and from other methods are told apart below by Id and
            // PaymentMethodId.
            var transactionsFromInvoices = _context.GetRepository<BillingPayment>().GetAll(false).Where(x => invoiceIds.Contains(x.ParentTransactionId.Value))
                .Select(x => new
                {
                    x.Id,
                    x.ParentTransactionId,
                    x.PaymentId,
                    x.TransactionType,
                    x.Code,
                    x.Date,
                    x.Amount,
                    x.PaymentMethodId
                }).ToList();

            transactions.ForEach(invoice =>
            {
                // appliedPayment leaves out this method's payments, and paymentValue takes the
                // first of them on this invoice. Example: 40 from another method and 60 from this
                // one give AppliedPayment 40, Payment 60 and TotalPayment 100.
                var appliedPayment = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.Payment &&
                                     paymentsIds.All(z => z != x.Id) &&
                                     x.ParentTransactionId == invoice.Id).Sum(x => x.Amount);

                var paymentValue = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.Payment &&
                                                                       paymentsIds.Any(z => z == x.Id) &&
                                                                       x.ParentTransactionId == invoice.Id).FirstOrDefault()?.Amount;

                var totalPayment2 = appliedPayment + paymentValue.GetValueOrDefault();

                // Adjustments and credit payments are split the same way: rows from other methods
                // are summed into Adjusted and AppliedCredit, and the first row from this method
                // becomes Adjustment and Credit.
                var adjusted = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.Adjustment &&
                                                                   x.ParentTransactionId == invoice.Id &&
                                                                   payment.PaymentMethodId != x.PaymentMethodId).Sum(x => x.Amount);

                var correction = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.Adjustment &&
                                                                   x.ParentTransactionId == invoice.Id &&
                                                                   payment.PaymentMethodId == x.PaymentMethodId).FirstOrDefault()?.Amount;

                var adjusted2 = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.CreditPayment &&
                                                                   x.ParentTransactionId == invoice.Id &&
                                                                   payment.PaymentMethodId != x.PaymentMethodId).Sum(x => x.Amount);

                var credit = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.CreditPayment &&
                                                                   x.ParentTransactionId == invoice.Id &&
                                                                   payment.PaymentMethodId == x.PaymentMethodId).FirstOrDefault()?.Amount;

                // HiddenCredit and Credit both receive this method's credit payment amount, and a
                // missing row gives 0.
                var item = new PaymentPatientDTO
                {
                    Id = invoice.Id,
                    Active = true,
                    Code = invoice.Code,
                    InvoiceDate = invoice.Date,
                    PatientId = invoice.TransactionPatientId.Value,
                    LastName = invoice.TransactionPatient.LastName,
                    FirstName = invoice.TransactionPatient.FirstName,
                    BirthDate = invoice.TransactionPatient.BirthDate,
                    Billed = invoice.Amount,
                    TotalPayment = totalPayment2,
                    AppliedPayment = appliedPayment,
                    Payment = paymentValue.GetValueOrDefault(),
                    Adjusted = adjusted,
                    Adjustment = correction.GetValueOrDefault(),
                    AppliedCredit = adjusted2,
                    AvailableCredit = availableCredit,
                    HiddenCredit = credit.GetValueOrDefault(),
                    Credit = credit.GetValueOrDefault(),
                    Address = invoice.TransactionPatient.Address,
                    CityId = invoice.TransactionPatient.ZipCode?.CityId,
                    ZipCodeId = invoice.TransactionPatient.ZipCodeId,
                    StateId = invoice.TransactionPatient.ZipCode?.City.StateId,
                    CountryId = invoice.TransactionPatient.ZipCode?.City.State.CountryId,
                    ZipCodeExtra = invoice.TransactionPatient.ZipCodeExtra
                };

                // Uses the same balance rule as the single-transaction overload, with Credit now
                // possibly non-zero. Example: Billed 100, TotalPayment 100 and Credit 10, with the
                // other terms 0, give t 110, Balance 0 and Overpay 10.
                var t = item.TotalPayment + item.Adjustment + item.Adjusted + item.AppliedCredit + item.Credit;
                var balance = invoice.Amount > t ? invoice.Amount - t : 0;

                item.Overpay = t > invoice.Amount ? t - invoice.Amount : 0;
                item.Balance = balance;

                result.ListInvoices.Add(item);
            });

            return result;
        }

        /// <summary>
        /// Gets the relatedTransactions for an invoice.
        /// </summary>
        /// <param name="invoiceId">The invoice identifier.</param>
        public List<int> GetRelatedTransactionsIds(int invoiceId)
        {
            // Only BillingPayment children of the invoice serve as parents for the second level.
            var paymentIds = _context.GetRepository<BillingPayment>().GetAll(false).Where(x => x.ParentTransactionId == invoiceId).Select(x => x.Id).ToList();
            // Returns the invoice's own id, its direct children and the children of those payments
            // in one query; an invoice with no children yields just its own id when it exists.
            var transactionIds = _context.GetRepository<BillingTransaction>().GetAll(false).Where(x => x.Id == invoiceId || x.ParentTransactionId == invoiceId ||
                                                                                                       paymentIds.Contains(x.ParentTransactionId.Value))
                .Select(x => x.Id)
                .ToList();

            return transactionIds;
        }

        /// <summary>
        /// Builds the payment method information.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="paymentMethod">The payment method.</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        void BuildPaymentMethodUpdate(PaymentInfoDTO result, BillingPaymentMethod paymentMethod, bool fromOnlinePayment = false)
        {
            // Overwrites a stored payment method's fields from the DTO according to the method's
            // runtime type. Methods that match neither case, such as cash, get no field changes
            // but are still passed to Update.
            switch (paymentMethod)
            {
                case BillingPaymentCreditCard value:
                    {
                        value.Address = result.Address;
                        value.CityId = result.CityId;
                        value.StateId = result.StateId;
                        value.CountryId = result.CountryId;
                        value.ZipCodeId = result.ZipCodeId;
                        value.ZipCodeExtra = result.ZipCodeExtra;
                        value.CreditCardHolder = result.CreditCardHolder;
                        // Passes through ReplaceCreditCardNumber, so every digit before the last
                        // four is stored as an asterisk.
                        value.CreditCardNumber = ReplaceCreditCardNumber(result.CreditCardNumber);
                        value.SecurityCode = result.SecurityCode;
                        value.ExpirationDate = result.ExpirationDate;
                        value.CreditCardType = result.CreditCardType;
                    }
                    break;

                case BillingPaymentCheck value:
                    {
                        value.CheckNumber = result.CheckNumber;
                        value.CheckDate = result.CheckDate;
                        // The check type comes from the DTO's PaymentMethod, so editing a check
                        // with a non-check PaymentMethod, such as CreditCard, throws instead of
                        // changing the method's type.
                        switch (result.PaymentMethod)
                        {
                            case PaymentMethod.PersonalCheck:
                                value.CheckType = BillingCheckType.PersonalCheck;
                                break;

                            case PaymentMethod.CorporateCheck:
                                value.CheckType = BillingCheckType.CorporateCheck;
                                break;

                            case PaymentMethod.TravelersCheck:
                                value.CheckType = BillingCheckType.TravelersCheck;
                                break;

                            case PaymentMethod.GovernmentCheck:
                                value.CheckType = BillingCheckType.GovernmentCheck;
                                break;

                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                    break;
            }
            // Runs for every method type, including those that matched neither case.
            _context.Update(paymentMethod);
        }

        /// <summary>
        /// Builds the payment method information.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="paymentMethod">The payment method.</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        void BuildPaymentDTO(PaymentPatientInfoDTO result, BillingPaymentMethod paymentMethod)
        {
            // Works as the reverse of BuildPaymentMethodUpdate: it copies the stored method fields
            // into the result DTO and derives PaymentMethod from the entity type and the check
            // type.
            switch (paymentMethod)
            {
                case BillingPaymentCreditCard value:
                    {
                        result.Address = value.Address;
                        result.CityId = value.CityId;
                        result.StateId = value.StateId;
                        result.CountryId = value.CountryId;
                        result.ZipCodeId = value.ZipCodeId;
                        result.ZipCodeExtra = value.ZipCodeExtra;
                        result.CreditCardHolder = value.CreditCardHolder;
                        // The stored number is copied as kept; when this class wrote it, that is
                        // the masked form.
                        result.CreditCardNumber = value.CreditCardNumber;
                        result.SecurityCode = value.SecurityCode;
                        result.ExpirationDate = value.ExpirationDate;
                        result.CreditCardType = value.CreditCardType;
                        result.PaymentMethod = PaymentMethod.CreditCard;
                    }
                    break;

                case BillingPaymentCheck value:
                    {
                        result.CheckNumber = value.CheckNumber;
                        result.CheckDate = value.CheckDate;

                        // An unknown check type throws, mirroring the mapping used when saving.
                        switch (value.CheckType)
                        {
                            case BillingCheckType.PersonalCheck:
                                result.PaymentMethod = PaymentMethod.PersonalCheck;
                                break;

                            case BillingCheckType.CorporateCheck:
                                result.PaymentMethod = PaymentMethod.CorporateCheck;
                                break;

                            case BillingCheckType.TravelersCheck:
                                result.PaymentMethod = PaymentMethod.TravelersCheck;
                                break;

                            case BillingCheckType.GovernmentCheck:
                                result.PaymentMethod = PaymentMethod.GovernmentCheck;
                                break;

                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                    break;
                default:
                    // Any other entity type maps to ThirdParty when it is a
                    // ThirdPartyPaymentMethod, and to Cash otherwise.
                    if (paymentMethod is ThirdPartyPaymentMethod)
                        result.PaymentMethod = PaymentMethod.ThirdParty;
                    else
                        result.PaymentMethod = PaymentMethod.Cash;

                    break;
            }
        }

        /// <summary>
        /// Updates the patient credit by identifier.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <param name="amount">The amount.</param>
        void UpdatePatientCreditById(int patientId, decimal amount)
        {
            // First throws when the patient has no AccountCredit row, so callers need one to
            // exist.
            var credit = _context.GetRepository<BillingCreditTotalPatient>().GetAll(false).First(x => x.PatientId == patientId &&
                                                                                                      x.CreditType == BillingCreditType.AccountCredit);

            // amount is a signed change, and a negative value lowers the total with no floor at 0.
            credit.Amount = credit.Amount + amount;
            _context.Update(credit);
        }

        /// <summary>
        /// Updates the patient credit.
        /// </summary>
        /// <param name="param">The parameter.</param>
        void UpdatePatientCredit(IList<PaymentPatientDTO> param)
        {
            // Takes the Credit amounts applied in the DTOs out of the patient's credit totals,
            // from the AccountCredit row first and then from the HiddenCredit row for any
            // remainder. The patient comes from the first DTO only, so the list is treated as one
            // patient.
            if (param.Any(t => t.Credit > 0))
            {
                var patientId = param.First().PatientId;

                var creditTotal = _context.GetRepository<BillingCreditTotalPatient>().GetAll(false).Where(x => x.PatientId == patientId).ToList();

                var creditTotalAmount = param.Where(p => p.Credit > 0).Sum(t => t.Credit);

                // creditTotalHidden holds the AccountCredit row and creditTotalAccount holds the
                // HiddenCredit row; the order of the draw follows these variables, not their
                // names.
                var creditTotalHidden = creditTotal.FirstOrDefault(c => c.CreditType == BillingCreditType.AccountCredit);
                var creditTotalAccount = creditTotal.FirstOrDefault(c => c.CreditType == BillingCreditType.HiddenCredit);

                if (creditTotalHidden != null)
                {
                    // When the AccountCredit row covers the amount, it is reduced and nothing
                    // remains; otherwise it drops to 0 and the rest carries on. Example: a credit
                    // of 30 against a row of 20 leaves 10 to take from the HiddenCredit row.
                    if (creditTotalAmount - creditTotalHidden.Amount <= 0)
                    {
                        creditTotalHidden.Amount -= creditTotalAmount;
                        creditTotalAmount = 0;
                    }
                    else
                    {
                        creditTotalAmount -= creditTotalHidden.Amount;
                        creditTotalHidden.Amount = 0;
                    }

                    _context.Update(creditTotalHidden);
                }
                if (creditTotalAccount != null && creditTotalAmount > 0)
                {
                    // The HiddenCredit row is reduced by what remains, or set to 0 when the
                    // remainder is larger. Example: 10 remaining against 4 sets it to 0, and the
                    // other 6 is not recorded anywhere.
                    if (creditTotalAmount - creditTotalAccount.Amount <= 0)
                    {
                        creditTotalAccount.Amount -= creditTotalAmount;
                    }
                    else
                    {
                        creditTotalAccount.Amount = 0;
                    }
                    _context.Update(creditTotalAccount);
                }
            }
        }

        /// <summary>
        /// Adds the credit to total.
        /// </summary>
        /// <param name="invoice">The invoice.</param>
        void AddCreditToTotal(IList<PaymentPatientDTO> invoice)
        {
            // Adds the sum of Overpay over every DTO in the list, not only the one being
            // processed, to the AccountCredit total of the first DTO's patient. Example: overpays
            // of 5 and 7 add 12.
            var creditTotalAmount = invoice.Sum(t => t.Overpay);

            var patientId = invoice.First().PatientId;

            var creditTotal = _context.GetRepository<BillingCreditTotalPatient>().GetAll(false).FirstOrDefault(x => x.PatientId == patientId &&
                                                                                              x.CreditType == BillingCreditType.AccountCredit);

            // A missing total is created with the summed amount as its starting balance.
            if (creditTotal != null)
            {
                creditTotal.Amount = creditTotal.Amount + creditTotalAmount;
                _context.Update(creditTotal);
            }
            else
            {
                var insert = new BillingCreditTotalPatient
                {
                    Active = true,
                    Amount = creditTotalAmount,
                    PatientId = patientId,
                    CreditType = BillingCreditType.AccountCredit
                };

                _context.Insert(insert);
            }
        }

        /// <summary>
        ///     Creates the refundable credit.
        /// </summary>
        /// <param name="invoice">The invoice DTO.</param>
        /// <param name="payment">The payment.</param>
        /// <returns>BillingTransaction.</returns>
        BillingTransaction CreateRefundableCredit(PaymentPatientDTO invoice, BillingPayment payment, DateTime date)
        {
            // Builds an unsaved Overpayment transaction for the DTO's Overpay amount. It is linked
            // to the payment through the ParentTransaction navigation rather than an id, so a
            // payment created in the same call can be its parent.
            var refundableCredit = new BillingTransaction
            {
                Active = true,
                ParentTransaction = payment,
                Amount = invoice.Overpay,
                Date = date,
                TransactionPatientId = invoice.PatientId,
                TransactionType = BillingTransactionType.Overpayment
            };

            return refundableCredit;
        }

        /// <summary>
        ///     Creates the applied credit.
        /// </summary>
        /// <param name="invoice">The invoice DTO.</param>
        /// <param name="payment">The payment.</param>
        /// <returns>BillingTransaction.</returns>
        BillingTransaction CreateAppliedCredit(PaymentPatientDTO invoice, BillingPayment payment, DateTime date)
        {
            // Builds an unsaved CreditPayment under the invoice for the DTO's Credit amount, tied
            // to the payment through the Payment navigation; payment is null when the DTO had no
            // positive Payment.
            var refundableCredit = new BillingPayment
            {
                Active = true,
                Amount = invoice.Credit,
                Date = date,
                TransactionPatientId = invoice.PatientId,
                TransactionType = BillingTransactionType.CreditPayment,
                ParentTransactionId = invoice.Id,
                Payment = payment
            };

            return refundableCredit;
        }

        /// <summary>
        ///     Creates the adjustment.
        /// </summary>
        /// <param name="invoice">The invoice DTO.</param>
        /// <param name="payment">The payment.</param>
        /// <returns>BillingTransaction.</returns>
        BillingTransaction CreateAdjustments(PaymentPatientDTO invoice, BillingPayment payment, DateTime date)
        {
            // Follows the same shape as CreateAppliedCredit but carries the DTO's Adjustment
            // amount as an Adjustment row under the invoice.
            var refundableCredit = new BillingPayment
            {
                Active = true,
                Amount = invoice.Adjustment,
                Date = date,
                TransactionPatientId = invoice.PatientId,
                TransactionType = BillingTransactionType.Adjustment,
                ParentTransactionId = invoice.Id,
                Payment = payment
            };

            return refundableCredit;
        }

        private void CreateComment(IList<PaymentPatientDTO> param, PaymentInfoDTO info, int? currentUserId, IEnumerable<int> orderids)
        {
            // Queues one internal comment per order id with info.Comment, the local DateTime.Now
            // and the current user; no commit happens here.
            foreach (var id in orderids)
            {
                var commentOrder = new OrderInternalComment
                {
                    Active = true,
                    OrderId = id,
                    Date = DateTime.Now,
                    Text = info.Comment,
                    Origin = LocationType.Lis,
                    EmployeeId = currentUserId
                };

                _context.Insert(commentOrder);
            }
        }

        private void UpdateInvoiceStatusToPaid(IList<PaymentPatientDTO> param)
        {
            // Marks as Paid only the DTOs whose NetBalance is exactly 0; invoices still owing keep
            // their status.
            var invoiceIds = param.Where(x => x.NetBalance == 0).Select(x => x.Id);
            _daoInvoice.UpdateStatus(invoiceIds, BillingInvoiceStatus.Paid);
            _daoInvoice.UpdateStatusChargesToPaid(invoiceIds);
        }

        private void ChangeInvoiceStatus(IList<PaymentPatientDTO> param)
        {
            // Does the same as UpdateInvoiceStatusToPaid but selects by Balance instead of
            // NetBalance.
            var nopendingInvoices = param.Where(x => x.Balance == 0).Select(x => x.Id);
            _daoInvoice.UpdateStatus(nopendingInvoices, BillingInvoiceStatus.Paid);
            _daoInvoice.UpdateStatusChargesToPaid(nopendingInvoices);
        }

        /// <summary>
        ///     Posts the payment.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="info">The information.</param>
        /// <param name="currentUserId">The current user identifier.</param>
        /// <param name="orderids">The order ids.</param>
        public void PostPayment(IList<PaymentPatientDTO> param, PaymentInfoDTO info, int? currentUserId, IEnumerable<int> orderids)
        {
            // Records new entries for each invoice DTO: a Payment when Payment is positive (plus
            // an Overpayment row when Overpay is positive), a CreditPayment when Credit is
            // positive, and an Adjustment when Adjustment is positive. Entities are collected
            // first and inserted in one pass, credit totals are drawn down, and everything is
            // committed before invoices with a zero Balance are marked Paid.
            var entities = new List<BillingTransaction>();

            var currentDateTime = _context.GetUTCServerTime();

            foreach (var dto in param)
            {
                BillingPayment payment = null;
                if (dto.Payment > 0)
                {
                    // GetPaymentMethod reloads and overwrites an existing method when the DTO's
                    // method has a positive Id and otherwise creates a new one, so each paying DTO
                    // gets its own lookup.
                    var paymentMethod = GetPaymentMethod(dto.PaymentMethod);

                    payment = new BillingPayment
                    {
                        Active = true,
                        Amount = dto.Payment,
                        PaymentMethod = paymentMethod,
                        Date = currentDateTime,
                        ParentTransactionId = dto.Id,
                        TransactionPatientId = dto.PatientId,
                        TransactionType = BillingTransactionType.Payment
                    };

                    entities.Add(payment);

                    if (dto.Overpay > 0)
                    {
                        // The Overpayment row sits under the new payment, and AddCreditToTotal
                        // raises account credit by the overpay total of the whole param list.
                        entities.Add(CreateRefundableCredit(dto, payment, currentDateTime));

                        AddCreditToTotal(param);
                    }
                }

                // A credit or adjustment on a DTO without a positive payment carries a null
                // Payment link.
                if (dto.Credit > 0)
                {
                    entities.Add(CreateAppliedCredit(dto, payment, currentDateTime));
                }

                if (dto.Adjustment > 0)
                {
                    entities.Add(CreateAdjustments(dto, payment, currentDateTime));
                }
            }
            foreach (var entity in entities)
            {
                _context.Insert(entity);
            }
            // Runs after the inserts are queued and before the commit, so the credit draw is
            // committed in the same call as the new rows.
            UpdatePatientCredit(param);

            _context.BulkCommit();

            // Status changes run after the commit and go through the invoice DAO.
            ChangeInvoiceStatus(param);
        }

        /// <summary>
        ///     Patients posts the payment.
        /// </summary>
        /// <param name="paymentsDto">The payments dto.</param>
        /// <param name="payInfo">The pay information.</param>
        /// <param name="currentUserId">The current user identifier.</param>
        public void PatientPostPayment(IList<PaymentPatientDTO> paymentsDto, PaymentInfoDTO payInfo, int? currentUserId)
        {
            // Posts entries in the same way as PostPayment, but new payment methods are built from
            // the single payInfo and reused across DTOs that share a method Identity. Paid
            // invoices are chosen by NetBalance.
            var entities = new List<BillingTransaction>();

            var currentDateTime = _context.GetUTCServerTime();

            var paymentMethods = new Dictionary<string, BillingPaymentMethod>();

            foreach (var dto in paymentsDto)
            {
                BillingPayment payment = null;
                if (dto.Payment > 0)
                {
                    // DTOs with no PaymentMethod or a null Identity all share the empty-string key
                    // and therefore one method.
                    var identityCreditCard = dto.PaymentMethod?.Identity ?? string.Empty;

                    BillingPaymentMethod paymentMethod = null;

                    // The first DTO for a key builds and inserts a new method from payInfo, not
                    // from dto.PaymentMethod, and later DTOs with the same key reuse that
                    // instance. Example: identities A, A and B give two methods.
                    if (!paymentMethods.ContainsKey(identityCreditCard))
                    {
                        paymentMethod = GetEntityPaymentMethod(payInfo);
                        _context.Insert(paymentMethod);
                        paymentMethods.Add(identityCreditCard, paymentMethod);
                    }
                    else
                    {
                        paymentMethod = paymentMethods[identityCreditCard];
                    }

                    payment = new BillingPayment
                    {
                        Active = true,
                        Amount = dto.Payment,
                        PaymentMethod = paymentMethod,
                        Date = currentDateTime,
                        ParentTransactionId = dto.Id,
                        TransactionPatientId = dto.PatientId,
                        TransactionType = BillingTransactionType.Payment
                    };

                    entities.Add(payment);

                    if (dto.Overpay > 0)
                    {
                        entities.Add(CreateRefundableCredit(dto, payment, currentDateTime));

                        AddCreditToTotal(paymentsDto);
                    }
                }

                if (dto.Credit > 0)
                {
                    entities.Add(CreateAppliedCredit(dto, payment, currentDateTime));
                }

                if (dto.Adjustment > 0)
                {
                    entities.Add(CreateAdjustments(dto, payment, currentDateTime));
                }
            }
            foreach (var entity in entities)
            {
                _context.Insert(entity);
            }
            UpdatePatientCredit(paymentsDto);

            _context.BulkCommit();

            // The status update runs after the commit and selects invoices whose NetBalance is
            // exactly 0.
            UpdateInvoiceStatusToPaid(paymentsDto);
        }

        /// <summary>Gets the entity payment method.</summary>
        /// <param name="info">The payment transaction DTO.</param>
        /// <returns>BillingPaymentMethod.</returns>
        BillingPaymentMethod GetEntityPaymentMethod(PaymentInfoDTO info)
        {
            // A null info yields a cash method.
            if (info == null)
                return new BillingPaymentCash();

            BillingPaymentMethod value;

            // Maps the chosen PaymentMethod to a new, unsaved entity. The card number passes
            // through ReplaceCreditCardNumber, and each check kind becomes a BillingPaymentCheck
            // of the matching type.
            switch (info.PaymentMethod)
            {
                case PaymentMethod.Cash:
                    value = new BillingPaymentCash();
                    break;

                case PaymentMethod.CreditCard:
                    value = new BillingPaymentCreditCard
                    {
                        CreditCardHolder = info.CreditCardHolder,
                        CreditCardNumber = ReplaceCreditCardNumber(info.CreditCardNumber),
                        CreditCardType = info.CreditCardType,
                        SecurityCode = info.SecurityCode,
                        ExpirationDate = info.ExpirationDate,
                        Address = info.Address,
                        CountryId = info.CountryId,
                        StateId = info.StateId,
                        CityId = info.CityId,
                        ZipCodeId = info.ZipCodeId,
                        ZipCodeExtra = info.ZipCodeExtra
                    };
                    break;

                case PaymentMethod.PersonalCheck:
                    value = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.PersonalCheck
                    };
                    break;

                case PaymentMethod.TravelersCheck:
                    value = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.TravelersCheck
                    };
                    break;

                case PaymentMethod.GovernmentCheck:
                    value = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.GovernmentCheck
                    };
                    break;

                case PaymentMethod.CorporateCheck:
                    value = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.CorporateCheck
                    };
                    break;

                case PaymentMethod.ThirdParty:
                    value = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.CorporateCheck
                    };
                    break;

                default:
                    // Values outside the listed cases throw.
                    throw new ArgumentOutOfRangeException();
            }

            return value;
        }

        /// <summary>Gets the payment method.</summary>
        /// <param name="info">The payment transaction DTO.</param>
        /// <returns>BillingPaymentMethod.</returns>
        BillingPaymentMethod GetPaymentMethod(PaymentInfoDTO info)
        {
            BillingPaymentMethod paymentMethod = null;

            // A positive Id means an existing method, which is loaded and overwritten from info.
            // Otherwise a new method is built and inserted, and a null info becomes cash.
            if (info != null && info.Id > 0)
            {
                paymentMethod = _context.GetRepository<BillingPaymentMethod>().GetById(info.Id);
                BuildPaymentMethodUpdate(info, paymentMethod, true);
            }
            else
            {
                paymentMethod = BuildPaymentMethod(info);
                _context.Insert(paymentMethod);
            }

            return paymentMethod;
        }

        /// <summary>Builds the payment method.</summary>
        /// <param name="info">The payment transaction DTO.</param>
        /// <returns>BillingPaymentMethod.</returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        BillingPaymentMethod BuildPaymentMethod(PaymentInfoDTO info)
        {
            // Builds a new, unsaved payment method from info; a null info gives cash.
            if (info == null)
                return new BillingPaymentCash();

            BillingPaymentMethod value;
            switch (info.PaymentMethod)
            {
                case PaymentMethod.Cash:
                    value = new BillingPaymentCash();
                    break;

                case PaymentMethod.ThirdParty:
                    // ThirdParty gets a ThirdPartyPaymentMethod set to ThirdPartyPayment.Unknown,
                    // and no other info fields are copied.
                    value = new ThirdPartyPaymentMethod
                    {
                        ThirdPartyPayment = ThirdPartyPayment.Unknown
                    };
                    break;

                case PaymentMethod.CreditCard:
                    value = new BillingPaymentCreditCard
                    {
                        CreditCardHolder = info.CreditCardHolder,
                        CreditCardNumber = ReplaceCreditCardNumber(info.CreditCardNumber),
                        CreditCardType = info.CreditCardType,
                        SecurityCode = info.SecurityCode,
                        ExpirationDate = info.ExpirationDate,
                        Address = info.Address,
                        CountryId = info.CountryId,
                        StateId = info.StateId,
                        CityId = info.CityId,
                        ZipCodeId = info.ZipCodeId,
                        ZipCodeExtra = info.ZipCodeExtra
                    };
                    break;

                case PaymentMethod.PersonalCheck:
                    value = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.PersonalCheck
                    };
                    break;

                case PaymentMethod.TravelersCheck:
                    value = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.TravelersCheck
                    };
                    break;

                case PaymentMethod.GovernmentCheck:
                    value = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.GovernmentCheck
                    };
                    break;

                case PaymentMethod.CorporateCheck:
                    value = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.CorporateCheck
                    };
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            return value;
        }

        /// <summary>Replaces the credit card number.</summary>
        /// <param name="creditCard">The credit card.</param>
        /// <returns>System.String.</returns>
        string ReplaceCreditCardNumber(string creditCard)
        {
            // Null, and strings shorter than four characters, are returned unchanged.
            if (creditCard == null || creditCard.Length < 4)
            {
                return creditCard;
            }

            // Splits off the last four characters and turns only the digits in the front part into
            // asterisks, so spaces and dashes stay. Example: 1234 5678 9012 3456 becomes **** ****
            // **** 3456.
            var toReplace = creditCard.Substring(0, creditCard.Length - 4);
            var lastFour = creditCard.Substring(creditCard.Length - 4);

            return Regex.Replace(toReplace, @"\d", "*") + lastFour;
        }
    }
}
