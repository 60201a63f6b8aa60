/*
 * Records client payments against invoices and reads them back for display and editing. Billing
 * transactions form a tree: an invoice is the root, and payments, applied credits and adjustments
 * point to it through ParentTransactionId, while refundable credits hang under a payment. The read
 * methods collect an invoice's children and compute billed, paid, adjusted, credited, overpaid and
 * balance figures into PaymentClientDTO rows. The write methods create or edit those transactions,
 * keep the client's BillingCreditTotalClient rows in step, and set invoice and charge statuses
 * through the invoice DAO. All writes are queued on the shared _context with Insert and Update and
 * are saved only by BulkCommit, which ends each public write method.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
	/// <summary>
	/// Payment data access built on DAO&lt;BillingPayment&gt;. Every query and change goes through
	/// the inherited _context, and the helpers below only queue changes for the caller's
	/// BulkCommit.
	/// </summary>
	public class DAOPaymentClient : DAO<BillingPayment>, IDAOPaymentClient
	{
		private readonly IDAOTransaction _daoTransaction;
		/// <summary>
		/// Used after payments are posted or edited to move invoices and their charges to Paid or
		/// PendingPayment.
		/// </summary>
		private readonly IDAOInvoice _daoInvoice;
        public DAOPaymentClient(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
            // The helper DAOs are built here from the same connection string and configuration
            // rather than passed in.
            _daoTransaction = new DAOTransaction(connectionString, configuration);
            _daoInvoice = new DAOInvoice(connectionString, configuration);
        }

        /// <summary>
        /// Returns one row per invoice whose id is in invoiceIds, with its existing payments,
        /// adjustments and applied credits summed. Ids that are not invoices produce no row.
        /// </summary>
        public IList<PaymentClientDTO> GetInvoicesInfo(IList<int> invoiceIds)
        {
            var returnList = new List<PaymentClientDTO>();
            // Matches each invoice, its direct children, and children of those children such as
            // refundable credits. ToList loads everything once, so all later filtering and sums
            // run in memory over this list. Address ids fall back to 0 when the client has no
            // ZipCode.
            var baseQuery = _context.GetRepository<BillingTransaction>().GetAll()
                .Where(x => invoiceIds.Contains(x.Id) ||
                    invoiceIds.Contains(x.ParentTransactionId.Value) ||
                    invoiceIds.Contains(x.ParentTransaction.ParentTransactionId.Value))
                .Select(x => new
                {
                    TransactionId = x.Id,
                    x.ParentTransactionId,
                    x.TransactionType,
                    x.TransactionClientId,
                    x.TransactionClient.Name,
                    x.Code,
                    TransactionDate = x.Date,
                    x.Amount,
                    x.TransactionClient.Address,
                    CityId = x.TransactionClient.ZipCode != null ? x.TransactionClient.ZipCode.CityId : 0,
                    ZipCodeId = x.TransactionClient.ZipCodeId,
                    StateId = x.TransactionClient.ZipCode != null ? x.TransactionClient.ZipCode.City.StateId : 0,
                    CountryId = x.TransactionClient.ZipCode != null ? x.TransactionClient.ZipCode.City.State.CountryId : 0,
                    x.TransactionClient.ZipCodeExtra
                }).ToList();

            // Collects the distinct clients of the invoice rows so their credit totals can be
            // loaded with a single query.
            var clientIds = baseQuery
                .Where(x => x.TransactionType == BillingTransactionType.Invoice)
                .Select(x => x.TransactionClientId)
                .Distinct()
                .ToList();
            // Loads every credit-total row for those clients, of any credit type, so
            // AvailableCredit sums refundable and available credit together.
            var credits = _context.GetRepository<BillingCreditTotalClient>().GetAll().Where(x => clientIds.Contains(x.ClientId)).ToList();
            // Only invoice rows produce output. Payment, credit and adjustment rows are scanned by
            // the sums below, and each invoice rescans the whole list.
            baseQuery.ForEach(item =>
            {
                if (item.TransactionType == BillingTransactionType.Invoice)
                {
                    // Sums only payments whose parent is this invoice. Refundable credits sit one
                    // level lower and are not counted here.
                    var appliedPayment = baseQuery.Where(x =>
                        x.TransactionType == BillingTransactionType.Payment &&
                        x.ParentTransactionId == item.TransactionId)
                        .Sum(x => x.Amount);
                    var appliedCredit = baseQuery.Where(x =>
                        x.TransactionType == BillingTransactionType.PaymentCredit &&
                        x.ParentTransactionId == item.TransactionId)
                        .Sum(x => x.Amount);
                    var adjusted = baseQuery.Where(x =>
                        x.TransactionType == BillingTransactionType.Adjustment &&
                        x.ParentTransactionId == item.TransactionId)
                        .Sum(x => x.Amount);

                    // Sums the credit totals of this invoice's client. With no credit rows the sum
                    // is 0.
                    var availableCredit = credits.Where(x => x.ClientId == item.TransactionClientId)
                        .Sum(x => x.Amount);
                    // Payment, Adjustment, Credit and Overpay start at 0 because they hold the
                    // amounts to be entered now. TotalPayment and AppliedPayment both show what is
                    // already recorded.
                    var dto = new PaymentClientDTO
                    {
                        Id = item.TransactionId,
                        Active = true,
                        Code = item.Code,
                        InvoiceDate = item.TransactionDate,
                        ClientId = item.TransactionClientId.Value,
                        ClientName = item.Name,
                        Billed = item.Amount,
                        TotalPayment = appliedPayment,
                        AppliedPayment = appliedPayment,
                        Payment = 0,
                        Adjusted = adjusted,
                        Adjustment = 0,
                        AppliedCredit = appliedCredit,
                        AvailableCredit = availableCredit,
                        HiddenCredit = 0,
                        Credit = 0,
                        Overpay = 0,
                        Balance = item.Amount >= appliedPayment ? item.Amount - appliedPayment - adjusted - appliedCredit : 0,
                        Address = item.Address,
                        CityId = item.CityId,
                        ZipCodeId = item.ZipCodeId,
                        StateId = item.StateId,
                        CountryId = item.CountryId,
                        ZipCodeExtra = item.ZipCodeExtra
                    };
                    returnList.Add(dto);
                }
            });
            return returnList;
        }

        /// <summary>
        /// Accepts any transaction in an invoice's tree: a payment, a refundable credit under a
        /// payment, or an adjustment or applied credit. It finds the payment and invoice that
        /// transaction belongs to and returns one row for editing. The selected transaction's own
        /// amount is split out as Payment or Adjustment, and everything else stays in the applied
        /// totals.
        /// </summary>
        public PaymentClientInfoDTO GetInfoByPaid(int transactionId)
		{
			var transactionRepository = _context.GetRepository<BillingTransaction>();
			var paymentTransactionRepository = _context.GetRepository<BillingPayment>();
			// The id must exist, because the transaction is dereferenced straight away.
			var transaction = transactionRepository.GetById(transactionId);
			var result = new PaymentClientInfoDTO
			{
				ListInvoices = new List<PaymentClientDTO>(),
                TransactionType = transaction.TransactionType
			};

			// A payment is used as is, and a refundable credit uses its parent payment. Any other
			// type is reloaded as BillingPayment, and its Payment navigation is taken, which is
			// null when the adjustment or credit was posted without a cash payment.
			var payment = transaction.TransactionType == BillingTransactionType.Payment
				? transaction
				: transaction.TransactionType == BillingTransactionType.Credit
					? transaction.ParentTransaction
					: paymentTransactionRepository.GetById(transactionId).Payment;
			// A refundable credit sits under a payment, so its invoice is the grandparent. All
			// other types hang directly off the invoice.
			var invoice = transaction.TransactionType != BillingTransactionType.Credit
				? transaction.ParentTransaction
				: transaction.ParentTransaction.ParentTransaction;

			// Takes the ids of every direct child of the invoice, not only payments. This lets the
			// next query also reach grandchildren such as refundable credits.
			var paymentIds = transactionRepository.GetAll()
				.Where(x => x.ParentTransactionId == invoice.Id)
				.Select(x => x.Id).ToList();
			var transactionsFromInvoices = transactionRepository.GetAll()
				.Where(x => x.ParentTransactionId == invoice.Id || paymentIds.Contains(x.ParentTransactionId.Value))
				.ToList();

			// With no payment, the payment-method fields of result stay at their defaults.
			if(payment != null)
			{
				// The payment row is a BillingPayment, so the cast is needed to read its
				// PaymentMethodId.
				var paymentMethod = _context.GetRepository<BillingPaymentMethod>().GetById(((BillingPayment)payment).PaymentMethodId);
				BuildPaymentDTO(result, paymentMethod);
			}

			// Loaded by the selected transaction's client and filtered again by the invoice's
			// client below.
			var credits = _context.GetRepository<BillingCreditTotalClient>().GetAll()
				.Where(x => x.ClientId == transaction.TransactionClientId)
				.ToList();

			var appliedPayment = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.Payment)
				.Sum(x => x.Amount);
			// The selected payment is separated from the others. For example, with payments of 30
			// and 50 under the invoice and 50 selected, AppliedPayment is 30, Payment is 50 and
			// TotalPayment is 80.
			var payAppliedPayment = transaction.TransactionType == BillingTransactionType.Payment
				? appliedPayment - transaction.Amount
				: appliedPayment;
			var transactionPayment = transaction.TransactionType == BillingTransactionType.Payment
				? transaction.Amount
				: 0;
			var totalPayment = payAppliedPayment + transactionPayment;
				
			var creditAdjusted = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.Adjustment)
				.Sum(x => x.Amount);
			// Same split for adjustments: the selected adjustment becomes Adjustment, and the rest
			// stay in Adjusted.
			var adjusted = transaction.TransactionType == BillingTransactionType.Adjustment
				? creditAdjusted - transaction.Amount
				: creditAdjusted;
			var adjustment = transaction.TransactionType == BillingTransactionType.Adjustment
				? transaction.Amount
				: 0;
			
			var appliedCredit = transactionsFromInvoices.Where(x => x.TransactionType == BillingTransactionType.PaymentCredit)
				.Sum(x => x.Amount);
			var availableCredit = credits.Where(x => x.ClientId == invoice.TransactionClientId)
				.Sum(x => x.Amount);

			var invoicePayment = new PaymentClientDTO
			{
				Id = invoice.Id,
				Active = true,
				Code = invoice.Code,
				InvoiceDate = invoice.Date,
				ClientId = invoice.TransactionClientId.Value,
				ClientName = invoice.TransactionClient.Name,
				Billed = invoice.Amount,
				TotalPayment = totalPayment,
				AppliedPayment = payAppliedPayment,
				Payment = transactionPayment,
				Adjusted = adjusted,
				Adjustment = adjustment,
				AppliedCredit = appliedCredit,
				AvailableCredit = availableCredit,
				HiddenCredit = 0,
				Credit = 0,
				Address = invoice.TransactionClient.Address,
				CityId = invoice.TransactionClient.ZipCode?.CityId,
				ZipCodeId = invoice.TransactionClient.ZipCodeId,
				StateId = invoice.TransactionClient.ZipCode?.City.StateId,
				CountryId = invoice.TransactionClient.ZipCode?.City.State.CountryId,
				ZipCodeExtra = invoice.TransactionClient.ZipCodeExtra
			};

			// Everything that reduces the invoice is added up. Credit is always 0 in this method.
			// For example, billed 100 with total payment 80, adjusted 10 and applied credit 20
			// gives 110, so Overpay is 10 and Balance is 0.
			var calculateTotalPayment = invoicePayment.TotalPayment + invoicePayment.Adjustment + invoicePayment.Adjusted + invoicePayment.AppliedCredit +
			                            invoicePayment.Credit;
			var pendingPayment = invoice.Amount > calculateTotalPayment ? invoice.Amount - calculateTotalPayment : 0;
			invoicePayment.Overpay = calculateTotalPayment > invoice.Amount ? calculateTotalPayment - invoice.Amount : 0;
			invoicePayment.Balance = pendingPayment;
			result.ListInvoices.Add(invoicePayment);
			return result;
		}

        /// <summary>
        /// Opens all transactions recorded under the given payment's payment method, because one
        /// method can pay several invoices at once. It returns one row per invoice those
        /// transactions belong to.
        /// </summary>
        public PaymentClientInfoDTO GetInfoByPaid(int paymentId, bool allPayments)
        {
            var paymentRepository = _context.GetRepository<BillingPayment>();

            // The id must exist, and the payment must have a method, because both are dereferenced
            // straight away.
            var payment = paymentRepository.GetById(paymentId);
            var result = new PaymentClientInfoDTO
            {
                ListInvoices = new List<PaymentClientDTO>(),
                TransactionType = BillingTransactionType.Payment
            };

            // Takes the distinct parent invoices of every transaction on the method, including
            // adjustments and applied credits.
            var allPaymentsInvoices = payment.PaymentMethod.Payments.Select(x => x.ParentTransaction).Distinct().ToList();
            // Only Payment-type ids count as this method's payments when the amounts are split
            // below.
            var paymentsIds = payment.PaymentMethod.Payments.Where(x => x.TransactionType == BillingTransactionType.Payment).Select(x => x.Id).ToList();
            var invoiceIds = allPaymentsInvoices.Select(x => x.Id).ToList();

            BuildPaymentDTO(result, payment.PaymentMethod);

            var availableCredit = _context.GetRepository<BillingCreditTotalClient>().GetAll()
                .Where(x => x.ClientId == payment.TransactionClientId)
                .Sum(x => x.Amount);

            // Loads every BillingPayment row under those invoices, whatever method recorded it,
            // projected to the few columns the sums need.
            var transactionsFromInvoices = _context.GetRepository<BillingPayment>().GetAll()
                .Where(x => invoiceIds.Contains(x.ParentTransactionId.Value))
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
                })
                .ToList();

            allPaymentsInvoices.ForEach(invoice =>
            {
                // Adds payments from other methods to the first payment of this method for the
                // invoice, which gives TotalPayment. For example, 40 from elsewhere and 60 from
                // this method give TotalPayment 100, Payment 60 and AppliedPayment 40.
                var appliedPayment = transactionsFromInvoices.Where(x =>
                        x.TransactionType == BillingTransactionType.Payment &&
                        paymentsIds.All(z => z != x.Id) &&
                        x.ParentTransactionId == invoice.Id)
                    .Sum(x => x.Amount) + (transactionsFromInvoices.FirstOrDefault(x =>
                            x.TransactionType == BillingTransactionType.Payment &&
                            paymentsIds.Any(z => z == x.Id) &&
                            x.ParentTransactionId == invoice.Id)
                        ?.Amount ?? 0);
                var paymentAmount = transactionsFromInvoices.FirstOrDefault(x =>
                        x.TransactionType == BillingTransactionType.Payment &&
                        paymentsIds.Any(z => z == x.Id) &&
                        x.ParentTransactionId == invoice.Id)?.Amount;
                // Adjustments from other methods go to Adjusted. The first adjustment recorded
                // with this method becomes the editable Adjustment.
                var creditAdjusted = transactionsFromInvoices.Where(x =>
                        x.TransactionType == BillingTransactionType.Adjustment &&
                        x.ParentTransactionId == invoice.Id &&
                        x.PaymentMethodId != payment.PaymentMethodId)
                    .Sum(x => x.Amount);
                var adjusted = transactionsFromInvoices.FirstOrDefault(x =>
                    x.TransactionType == BillingTransactionType.Adjustment &&
                    x.ParentTransactionId == invoice.Id &&
                    x.PaymentMethodId == payment.PaymentMethodId)?.Amount;
                // Applied credits are split the same way: other methods' credits go to
                // AppliedCredit, and this method's first credit goes to Credit.
                var appliedCredit = transactionsFromInvoices.Where(x =>
                        x.TransactionType == BillingTransactionType.PaymentCredit &&
                        x.ParentTransactionId == invoice.Id &&
                        x.PaymentMethodId != payment.PaymentMethodId)
                    .Sum(x => x.Amount);
                var credit = transactionsFromInvoices.FirstOrDefault(x =>
                    x.TransactionType == BillingTransactionType.PaymentCredit &&
                    x.ParentTransactionId == invoice.Id &&
                    x.PaymentMethodId == payment.PaymentMethodId)?.Amount;
                var invoicePayment = new PaymentClientDTO
                {
                    Id = invoice.Id,
                    Active = true,
                    Code = invoice.Code,
                    ClientId = invoice.TransactionClientId.Value,
                    ClientName = invoice.TransactionClient.Name,
                    InvoiceDate = invoice.Date,
                    Billed = invoice.Amount,
                    TotalPayment = appliedPayment,
                    AppliedPayment = appliedPayment - (paymentAmount ?? 0),
                    Payment = paymentAmount ?? 0,
                    Adjusted = creditAdjusted,
                    Adjustment = adjusted ?? 0,
                    AppliedCredit = appliedCredit,
                    AvailableCredit = availableCredit,
                    HiddenCredit = credit ?? 0,
                    Credit = credit ?? 0,
                    Address = invoice.TransactionClient.Address,
                    CityId = invoice.TransactionClient.ZipCode?.CityId,
                    ZipCodeId = invoice.TransactionClient.ZipCodeId,
                    StateId = invoice.TransactionClient.ZipCode?.City.StateId,
                    CountryId = invoice.TransactionClient.ZipCode?.City.State.CountryId,
                    ZipCodeExtra = invoice.TransactionClient.ZipCodeExtra
                };
                // The Overpay and Balance rule is the same as in the single-transaction overload.
                // Here Credit is included, so this method's applied credit also reduces the
                // balance.
                var calculateTotalPayment = invoicePayment.TotalPayment + invoicePayment.Adjustment + invoicePayment.Adjusted + invoicePayment.AppliedCredit + invoicePayment.Credit;
                var pendingPayment = invoice.Amount > calculateTotalPayment ? invoice.Amount - calculateTotalPayment : 0;
                invoicePayment.Overpay = calculateTotalPayment > invoice.Amount ? calculateTotalPayment - invoice.Amount : 0;
                invoicePayment.Balance = pendingPayment;
                result.ListInvoices.Add(invoicePayment);
            });

            return result;
        }

        /// <summary>
        /// Returns the invoice id, the ids of its direct children, and the ids of transactions
        /// under its BillingPayment children, such as refundable credits. An unknown invoice id
        /// yields an empty list.
        /// </summary>
        public List<int> GetRelatedTransactionsIds(int invoiceId)
        {
            var paymentIds = _context.GetRepository<BillingPayment>().GetAll()
                .Where(x => x.ParentTransactionId == invoiceId)
                .Select(x => x.Id).ToList();
            return _context.GetRepository<BillingTransaction>().GetAll()
                .Where(x => x.Id == invoiceId || x.ParentTransactionId == invoiceId || paymentIds.Contains(x.ParentTransactionId.Value))
                .Select(x => x.Id).ToList();
        }

		/// <summary>
		/// Overwrites an existing payment method in place from the DTO and queues an Update for it.
		/// Only credit-card and check methods have fields copied. Cash and third-party methods are
		/// queued unchanged.
		/// </summary>
		private void BuildPaymentMethodUpdate(PaymentInfoDTO result, BillingPaymentMethod paymentMethod, bool fromOnlinePayment = false)
		{
			if (paymentMethod is BillingPaymentCreditCard creditCard)
			{
				creditCard.Address = result.Address;
				creditCard.CityId = result.CityId;
				creditCard.StateId = result.StateId;
				creditCard.CountryId = result.CountryId;
				creditCard.ZipCodeId = result.ZipCodeId;
				creditCard.ZipCodeExtra = result.ZipCodeExtra;
				creditCard.CreditCardHolder = result.CreditCardHolder;
                // The card number is stored masked, keeping only its last four characters
                // readable.
                creditCard.CreditCardNumber = ReplaceCreditCardNumber(result.CreditCardNumber);
                creditCard.SecurityCode = result.SecurityCode;
				creditCard.ExpirationDate = result.ExpirationDate;
				creditCard.CreditCardType = result.CreditCardType;
			}
			else if (paymentMethod is BillingPaymentCheck check)
			{
				check.CheckNumber = result.CheckNumber;
				check.CheckDate = result.CheckDate;
				// Check variants are told apart by result.PaymentMethod. Any other value, such as
				// CreditCard sent for a check, throws ArgumentOutOfRangeException.
				switch (result.PaymentMethod)
				{
					case PaymentMethod.Check:
						check.CheckType = BillingCheckType.Personal;
						break;
					case PaymentMethod.USBank:
						check.CheckType = BillingCheckType.USBank;
						break;
					case PaymentMethod.MITrust:
						check.CheckType = BillingCheckType.MiTrust;
						break;
					case PaymentMethod.Paypal:
						check.CheckType = BillingCheckType.PayPal;
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			// Queued only, so the change is saved by the caller's BulkCommit.
			_context.Update(paymentMethod);
		}

		/// <summary>
		/// Copies a stored payment method into the payment section of result, the reverse of
		/// BuildPaymentMethodUpdate. A method that is not a card, a check or third party, including
		/// null, is reported as Cash.
		/// </summary>
		private void BuildPaymentDTO(PaymentClientInfoDTO result, BillingPaymentMethod paymentMethod)
		{
			if (paymentMethod is BillingPaymentCreditCard creditCard)
			{
				result.Address = creditCard.Address;
				result.CityId = creditCard.CityId;
				result.StateId = creditCard.StateId;
				result.CountryId = creditCard.CountryId;
				result.ZipCodeId = creditCard.ZipCodeId;
				result.ZipCodeExtra = creditCard.ZipCodeExtra;
				result.CreditCardHolder = creditCard.CreditCardHolder;
				// The stored number is already masked by the write path, so the masked form is
				// what the caller sees.
				result.CreditCardNumber = creditCard.CreditCardNumber;
				result.SecurityCode = creditCard.SecurityCode;
				result.ExpirationDate = creditCard.ExpirationDate;
				result.CreditCardType = creditCard.CreditCardType;

				result.PaymentMethod = PaymentMethod.CreditCard;
				return;
			}
			if (paymentMethod is BillingPaymentCheck check)
			{
				result.CheckNumber = check.CheckNumber;
				result.CheckDate = check.CheckDate;
				// An unknown check type throws ArgumentOutOfRangeException rather than falling
				// back to a default method.
				switch (check.CheckType)
				{
					case BillingCheckType.Personal:
						result.PaymentMethod = PaymentMethod.Check;
						break;
					case BillingCheckType.USBank:
						result.PaymentMethod = PaymentMethod.USBank;
						break;
					case BillingCheckType.MiTrust:
						result.PaymentMethod = PaymentMethod.MITrust;
						break;
					case BillingCheckType.PayPal:
						result.PaymentMethod = PaymentMethod.Paypal;
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
				return;
			}
			if (paymentMethod is ThirdPartyPaymentMethod)
			{
				result.PaymentMethod = PaymentMethod.ThirdParty;
				return;
			}
			result.PaymentMethod = PaymentMethod.Cash;
		}

		/// <summary>
		/// Creates a new, unsaved payment method from the DTO. A null DTO means cash.
		/// </summary>
		private BillingPaymentMethod BuildPaymentMethod(PaymentInfoDTO info)
		{
			if (info == null)
				return new BillingPaymentCash();
			switch (info.PaymentMethod)
			{
				case PaymentMethod.Cash:
					return new BillingPaymentCash();
				case PaymentMethod.ThirdParty:
					// Third-party methods are always created with ThirdPartyPayment.BT.
					return new ThirdPartyPaymentMethod
					{
						ThirdPartyPayment = ThirdPartyPayment.BT
					};
				case PaymentMethod.CreditCard:
					return new BillingPaymentCreditCard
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
				// Check, MITrust, Paypal and USBank all become BillingPaymentCheck, told apart
				// only by CheckType.
				case PaymentMethod.Check:
					return new BillingPaymentCheck
					{
						CheckNumber = info.CheckNumber,
						CheckDate = info.CheckDate,
						CheckType = BillingCheckType.Personal
					};
				case PaymentMethod.MITrust:
					return new BillingPaymentCheck
					{
						CheckNumber = info.CheckNumber,
						CheckDate = info.CheckDate,
						CheckType = BillingCheckType.MiTrust
					};
				case PaymentMethod.Paypal:
					return new BillingPaymentCheck
					{
						CheckNumber = info.CheckNumber,
						CheckDate = info.CheckDate,
						CheckType = BillingCheckType.PayPal
					};
				case PaymentMethod.USBank:
					return new BillingPaymentCheck
					{
						CheckNumber = info.CheckNumber,
						CheckDate = info.CheckDate,
						CheckType = BillingCheckType.USBank
					};
				// A PaymentMethod value not listed above throws ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Posts new money against several invoices of one client. Each row may create a payment, a
		/// refundable credit for its overpay, an applied credit and an adjustment. Client credit
		/// totals are updated, an optional comment is added, everything is committed, and then
		/// fully paid invoices are marked Paid.
		/// </summary>
		public void PostPayment(IList<PaymentClientDTO> param, PaymentInfoDTO info, int? currentUserId)
		{
			var entitiesPendingForCode = new List<BillingTransaction>();
			// Every transaction created by this call gets this one server UTC timestamp.
			var dateUtcServerTime = _context.GetUTCServerTime();
			foreach (var invoiceDto in param)
			{
				BillingPayment payment = null;
				// A row creates a payment only for a positive Payment. Each such row resolves or
				// builds its own payment method from its PaymentMethod DTO.
				if(invoiceDto.Payment > 0)
				{
					var paymentMethod = GetPaymentMethod(invoiceDto.PaymentMethod);
					payment = new BillingPayment
					{
						Active = true,
						Amount = invoiceDto.Payment,
						PaymentMethod = paymentMethod,
						Date = dateUtcServerTime,
						ParentTransactionId = invoiceDto.Id,
						TransactionClientId = invoiceDto.ClientId,
						TransactionType = BillingTransactionType.Payment,
					};
					// New transactions are collected here and inserted together just before the
					// commit.
					entitiesPendingForCode.Add(payment);

					// A refundable credit is created only alongside a payment, because it hangs
					// under that payment.
					if (invoiceDto.Overpay > 0)
						entitiesPendingForCode.Add(CreateRefundableCredit(invoiceDto, payment, dateUtcServerTime));
				}

				// Applied credits and adjustments are created even when the row has no payment, in
				// which case their Payment link is null.
				if (invoiceDto.Credit > 0)
					entitiesPendingForCode.Add(CreateAppliedCredit(invoiceDto, payment, dateUtcServerTime));

				if (invoiceDto.Adjustment > 0)
					entitiesPendingForCode.Add(CreateAdjustments(invoiceDto, payment, dateUtcServerTime));
			}
			// Adds the sum of all rows' Overpay to the client's refundable total, creating that
			// row if missing. An empty param makes First throw InvalidOperationException.
			AddCreditToTotal(param.ToList());
			// Deducts the applied credits from the client's credit totals.
			UpdateClientCredit(param);
			// info must not be null here, because the comment text is read from it.
			CreateComment(param, info, currentUserId);
            foreach (var entity in entitiesPendingForCode)
            {
                _context.Insert(entity);
            }
            // Saves the queued payment methods, credit totals, comment and transactions in one
            // commit.
            _context.BulkCommit();
			// Runs after the commit and only marks invoices with NetBalance 0 as Paid. Invoices
			// still owing keep their status.
			ChangeInvoiceStatus(param);
		}

		/// <summary>
		/// Reuses the stored method when the DTO carries a positive Id and overwrites its details.
		/// Otherwise it builds a new method and queues it for insert.
		/// </summary>
		private BillingPaymentMethod GetPaymentMethod(PaymentInfoDTO info)
		{
			BillingPaymentMethod paymentMethod = null;
			if (info != null && info.Id > 0)
			{
				paymentMethod = _context.GetRepository<BillingPaymentMethod>().GetById(info.Id);
				BuildPaymentMethodUpdate(info, paymentMethod,true);
			}
			else
			{
				paymentMethod = BuildPaymentMethod(info);
				_context.Insert(paymentMethod);
			}
			return paymentMethod;
		}

		/// <summary>
		/// Edits every Payment-type transaction recorded under the same payment method as
		/// paymentId. Each payment amount is reset from the matching invoice row, refundable
		/// credits are resized or created from Overpay, the net change goes to the client's
		/// refundable total, and invoice statuses are set before committing.
		/// </summary>
		public void UpdateAllPayments(IList<PaymentClientDTO> param, PaymentInfoDTO info, int? currentUserId, int paymentId)
		{
			var paymentRepository = _context.GetRepository<BillingPayment>();

			var payment = paymentRepository.GetById(paymentId);
            // Despite its name, allPaymentsInvoices holds the Payment-type transactions
            // themselves, not their invoices.
            var allPaymentsInvoices = payment.PaymentMethod.Payments.Where(x => x.TransactionType == BillingTransactionType.Payment).Distinct().ToList();
            var paymentsIds = payment.PaymentMethod.Payments.Where(x => x.TransactionType == BillingTransactionType.Payment).Select(x => x.Id).ToList();

            var entitiesPendingForCode = new List<BillingTransaction>();
            // Loads existing refundable credits that hang under any of those payments.
            var credits = _context.GetRepository<BillingTransaction>().GetAll().Where(x => paymentsIds.Contains(x.ParentTransactionId.Value) && x.TransactionType == BillingTransactionType.Credit).ToList();

            var dateUtcServerTime = _context.GetUTCServerTime();
            decimal accountCredit = 0;
            allPaymentsInvoices.ForEach(pay =>
            {
                // param must contain a row for each payment's invoice, otherwise First throws
                // InvalidOperationException.
                var invoice = param.First(x => x.Id == pay.ParentTransactionId);
                var credit = credits.FirstOrDefault(x => x.ParentTransactionId == pay.Id);
                pay.Amount = invoice.Payment;
                if (credit != null)
                {
                    // Only the change reaches the client total. For example, an existing credit of
                    // 10 with a new Overpay of 25 adds 15 to accountCredit and sets the credit to
                    // 25.
                    accountCredit += invoice.Overpay - credit.Amount;
                    credit.Amount = invoice.Overpay;
                    _context.Update(credit);
                }
                else if (invoice.Overpay > 0)
                {
                    accountCredit += invoice.Overpay;
                    var refundableCredit = CreateRefundableCredit(invoice, pay, dateUtcServerTime);
                    entitiesPendingForCode.Add(refundableCredit);
                }
                _context.Update(pay);
            });
            // The accumulated change is applied to the client's refundable total. If no refundable
            // row exists, one is created holding the change itself.
            var availableCredit = _context.GetRepository<BillingCreditTotalClient>().GetAll().FirstOrDefault(x => x.CreditType == BillingCreditType.Refundable && x.ClientId == payment.TransactionClientId.Value);
            if (availableCredit != null)
            {
                availableCredit.Amount += accountCredit;
                _context.Update(availableCredit);
            }
            else
            {
                var newClientCredit = new BillingCreditTotalClient
                {
                    CreditType = BillingCreditType.Refundable,
                    Active = true,
                    Amount = accountCredit,
                    ClientId = payment.TransactionClientId.Value
                };
                _context.Insert(newClientCredit);
            }
            _context.Update(payment);
            if (entitiesPendingForCode.Any())
            {
                foreach (var entity in entitiesPendingForCode)
                {
                    _context.Insert(entity);
                }
            }


            // Rows with a positive NetBalance go to PendingPayment and rows at exactly 0 go to
            // Paid, along with their charges. Other values change no status.
            var invoiceIds = param.Where(x => x.NetBalance > 0).Select(x => x.Id).ToList();

            if (invoiceIds.Any())
            {
                _daoInvoice.UpdateStatus(invoiceIds, BillingInvoiceStatus.PendingPayment);
                _daoInvoice.UpdateStatusChargesToPending(invoiceIds);
            }
            var paidInvoiceIds = param
                .Where(x => x.NetBalance == 0)
                .Select(x => x.Id).ToList();
            if (paidInvoiceIds.Any())
            {
                _daoInvoice.UpdateStatus(paidInvoiceIds, BillingInvoiceStatus.Paid);
                _daoInvoice.UpdateStatusChargesToPaid(paidInvoiceIds);
            }
            // Saves the payment, credit and total changes queued above.
            _context.BulkCommit();
        }

		/// <summary>
		/// Edits the single transaction transactionId and the payment-method details behind it.
		/// What changes depends on its type: a refundable credit, an adjustment or a payment.
		/// Invoice and charge statuses are then set from each row's NetBalance before committing.
		/// </summary>
		public void UpdatePayment(IList<PaymentClientDTO> param, PaymentInfoDTO info, int? currentUserId, int transactionId)
		{
			var paymentRepository = _context.GetRepository<BillingPayment>();
			var repositoryTransaction = _context.GetRepository<BillingTransaction>().GetById(transactionId);
			// The payment is resolved the same way as in GetInfoByPaid(int), so null means an
			// adjustment or credit posted without a cash payment.
			var payment = repositoryTransaction.TransactionType == BillingTransactionType.Payment
				? repositoryTransaction
				: repositoryTransaction.TransactionType == BillingTransactionType.Credit
					? repositoryTransaction.ParentTransaction
					: paymentRepository.GetById(transactionId).Payment;
			var dateUtcServerTime = _context.GetUTCServerTime();
			// With no payment there is no method to update, and the details in info are not
			// applied.
			if (payment != null)
			{
				var paymentMethod = _context.GetRepository<BillingPaymentMethod>().GetById(((BillingPayment)payment).PaymentMethodId);
				BuildPaymentMethodUpdate(info, paymentMethod);
			}
			switch (repositoryTransaction.TransactionType)
			{
				case BillingTransactionType.Credit:
					// The credit's new amount comes from the first row's Overpay, and the client
					// total moves by the difference. For example, going from 10 to 25 adds 15.
					var amount = param.First().Overpay;
					UpdateClientCreditById(repositoryTransaction.TransactionClientId.Value, amount - repositoryTransaction.Amount);
					repositoryTransaction.Amount = amount;
					break;
				case BillingTransactionType.Adjustment:
					// An adjustment amount is simply replaced. No credit total depends on it.
					repositoryTransaction.Amount = param.First().Adjustment;
					break;
				case BillingTransactionType.Payment:
					var accountCredit = 0.0M;

                    // Takes the ids of every transaction on this payment's method, of any type, to
                    // find refundable credits under them.
                    var paymentIds = (payment as BillingPayment)?.PaymentMethod?.Payments.Select(x => x.Id);
                    var entitiesPendingForCode = new List<BillingTransaction>();
                    var credits = _context.GetRepository<BillingTransaction>().GetAll().Where(x => paymentIds.Contains(x.ParentTransactionId.Value) && x.TransactionType == BillingTransactionType.Credit).ToList();
                    var invoice = param.First();
                    // Only the credit under this payment is resized or created, using the first
                    // row of param.
                    var credit = credits.FirstOrDefault(x => x.ParentTransactionId == payment?.Id);
                    payment.Amount = invoice.Payment;
                    if (credit != null)
                    {
                        accountCredit += invoice.Overpay - credit.Amount;
                        credit.Amount = invoice.Overpay;
                        _context.Update(credit);
                    }
                    else if (invoice.Overpay > 0)
                    {
                        accountCredit += invoice.Overpay;
                        var refundableCredit = CreateRefundableCredit(invoice, payment as BillingPayment, dateUtcServerTime);

                        entitiesPendingForCode.Add(refundableCredit);
                    }
                    // A refundable total row must already exist for the client, because First
                    // throws when none matches.
                    var availableCredit = _context.GetRepository<BillingCreditTotalClient>().GetAll().First(x => x.CreditType == BillingCreditType.Refundable && x.ClientId == repositoryTransaction.TransactionClientId.Value);
                    var updatedCredit = availableCredit.Amount + accountCredit;
                    // The total is kept at 0 or more. For example, a total of 5 with a change of
                    // −12 becomes 0.
                    if (updatedCredit < 0)
                        updatedCredit = 0;
                    availableCredit.Amount = updatedCredit;
                    _context.Update(availableCredit);

                    _context.Update(payment);
                    if (entitiesPendingForCode.Any())
                    {
                        foreach (var entity in entitiesPendingForCode)
                        {
                            _context.Insert(entity);
                        }
                    }

					break;
			}
			var invoiceIds = param.Where(x => x.NetBalance > 0).Select(x => x.Id).ToList();

			if (invoiceIds.Any())
			{
				_daoInvoice.UpdateStatus(invoiceIds, BillingInvoiceStatus.PendingPayment);
				_daoInvoice.UpdateStatusChargesToPending(invoiceIds);
			}
			var paidInvoiceIds = param.Where(x => x.NetBalance == 0)
				.Select(x => x.Id).ToList();
			if (paidInvoiceIds.Any())
			{
				_daoInvoice.UpdateStatus(paidInvoiceIds, BillingInvoiceStatus.Paid);
				_daoInvoice.UpdateStatusChargesToPaid(paidInvoiceIds);
			}
            // Covers the Credit and Adjustment cases. For a payment, this is the same entity that
            // was already updated above.
            _context.Update(repositoryTransaction);
            _context.BulkCommit();
        }

		/// <summary>
		/// Replaces every digit except those in the last four characters with '*', and leaves
		/// non-digit characters as they are. For example, 1234567890123456 becomes
		/// ************3456. A null value or one of four or fewer characters is returned unchanged.
		/// </summary>
		private string ReplaceCreditCardNumber(string creditCard)
		{
			if (creditCard == null || creditCard.Length <= 4)
				return creditCard;
			var front = creditCard.Substring(0, creditCard.Length - 4);
			var back = creditCard.Substring(creditCard.Length - 4);
			return System.Text.RegularExpressions.Regex.Replace(front, @"\d", "*") + back;
		}

		/// <summary>
		/// Adds a signed amount to the client's refundable total. It throws if the client has no
		/// refundable row.
		/// </summary>
		private void UpdateClientCreditById(int clientId, decimal amount)
		{
			var availableCredit = _context.GetRepository<BillingCreditTotalClient>().GetAll().First(x => x.ClientId == clientId && x.CreditType == BillingCreditType.Refundable);
			availableCredit.Amount += amount;
			_context.Update(availableCredit);
		}

		/// <summary>
		/// Deducts the row Credits from the client's totals, taking the refundable balance first
		/// and then the available balance. All rows are assumed to belong to the first row's
		/// client. For example, 50 requested against 30 refundable and 40 available leaves 0
		/// refundable and 20 available.
		/// </summary>
		private void UpdateClientCredit(IList<PaymentClientDTO> param)
		{
			if (param.Any(t => t.Credit > 0))
			{
				var clientId = param.First().ClientId;
				var creditsAccount = _context.GetRepository<BillingCreditTotalClient>().GetAll()
					.Where(x => x.ClientId == clientId).ToList();
				var creditsToApply = param.Where(p => p.Credit > 0).Sum(t => t.Credit);
				var appliedCredit = creditsAccount.FirstOrDefault(c => c.CreditType == BillingCreditType.Refundable);
				var availableCredit = creditsAccount.FirstOrDefault(c => c.CreditType == BillingCreditType.Available);
				if (appliedCredit != null)
				{
					// Equivalent to the refundable balance covering the whole request.
					if ((creditsToApply - appliedCredit.Amount) <= 0)
					{
						appliedCredit.Amount -= creditsToApply;
						creditsToApply = 0;
					}
					else
					{
						//if the total applied amount is bigger than the credit zero the applied credit
						creditsToApply -= appliedCredit.Amount;
						appliedCredit.Amount = 0;
					}
					_context.Update(appliedCredit);
				}
				if (availableCredit != null && creditsToApply > 0)
				{
					if ((creditsToApply - availableCredit.Amount) <= 0)
					{
						availableCredit.Amount -= creditsToApply;
					}
					else
					{
						// When the remainder exceeds the available balance, that balance drops to
						// 0. For example, 20 requested with 5 available leaves 0.
						availableCredit.Amount = 0;
					}
					_context.Update(availableCredit);
				}
			}
		}

		/// <summary>
		/// Adds every row's Overpay to the client's refundable total, or creates that total when
		/// missing, even if the sum is 0. Only queues the change.
		/// </summary>
		private void AddCreditToTotal(List<PaymentClientDTO> invoice)
		{
			var creditOverpay = invoice.Sum(x => x.Overpay);
			var clientId = invoice.First().ClientId;
			var credits = _context.GetRepository<BillingCreditTotalClient>().GetAll()
				.FirstOrDefault(x => x.ClientId == clientId && x.CreditType == BillingCreditType.Refundable);
			if (credits != null)
			{
				credits.Amount += creditOverpay;
				_context.Update(credits);
			}
			else
			{
				var credit = new BillingCreditTotalClient
				{
					Active = true,
					Amount = creditOverpay,
					ClientId = clientId,
					CreditType = BillingCreditType.Refundable
				};
				_context.Insert(credit);
			}
		}

		/// <summary>
		/// Creates a refundable credit under the payment for the row's Overpay. It is linked by
		/// object rather than id, so it can attach to a payment created in the same call before
		/// that payment has an id.
		/// </summary>
		private BillingTransaction CreateRefundableCredit(PaymentClientDTO invoice, BillingPayment payment, DateTime date)
		{
			return new BillingTransaction
			{
				Active = true,
				ParentTransaction = payment,
				Amount = invoice.Overpay,
				Date = date,
				TransactionClientId = invoice.ClientId,
				TransactionType = BillingTransactionType.Credit
			};
		}

		/// <summary>
		/// Creates an applied credit under the invoice for the row's Credit, linked to the payment
		/// when there is one.
		/// </summary>
		private BillingTransaction CreateAppliedCredit(PaymentClientDTO invoice, BillingPayment payment, DateTime date)
		{
			return new BillingPayment
			{
				Active = true,
				Amount = invoice.Credit,
				Date = date,
				TransactionClientId = invoice.ClientId,
				TransactionType = BillingTransactionType.PaymentCredit,
				ParentTransactionId = invoice.Id,
				Payment = payment
			};
		}

		/// <summary>
		/// Creates an adjustment under the invoice for the row's Adjustment, linked to the payment
		/// when there is one.
		/// </summary>
		private BillingTransaction CreateAdjustments(PaymentClientDTO invoice, BillingPayment payment, DateTime date)
		{
			return new BillingPayment
			{
				Active = true,
				Amount = invoice.Adjustment,
				Date = date,
				TransactionClientId = invoice.ClientId,
				TransactionType = BillingTransactionType.Adjustment,
				ParentTransactionId = invoice.Id,
				Payment = payment
			};
		}

		/// <summary>
		/// Adds one client billing comment per call, on the first row's client, only when
		/// info.Comment is not empty. It is dated with local DateTime.Now rather than the server
		/// UTC time used for transactions.
		/// </summary>
		private void CreateComment(IList<PaymentClientDTO> param, PaymentInfoDTO info, int? currentUserId)
		{
			if (!string.IsNullOrEmpty(info.Comment))
			{
				var newInvoiceComment = new ClientBillingComment
				{
					Active = true,
					ClientId = param.First().ClientId,
					Date = DateTime.Now,
					Text = info.Comment,
					Origin = LocationType.TS,
					EmployeeId = currentUserId
				};
				_context.Insert(newInvoiceComment);
			}
		}

		/// <summary>
		/// Marks invoices with NetBalance exactly 0 as Paid, together with their charges. The ids
		/// are passed as a deferred query over param, and the calls run even when no ids match.
		/// </summary>
		private void ChangeInvoiceStatus(IList<PaymentClientDTO> param)
		{
			var paidInvoiceIds = param.Where(x => x.NetBalance == 0)
				.Select(x => x.Id);
			_daoInvoice.UpdateStatus(paidInvoiceIds, BillingInvoiceStatus.Paid);
			_daoInvoice.UpdateStatusChargesToPaid(paidInvoiceIds);
        }

    }
}
