/*
 * Reads and writes per-diem billing payments against invoices. The query methods turn payments,
 * their invoices and adjustments into search rows, or into PaymentPerDiemDTO lines whose Balance
 * is the billed amount minus payments and adjustments. The write methods create or update
 * payments, their payment method and adjustments, then set invoice status. Invoice and adjustment
 * work is handed to DAOInvoicePerDiem and DAOAdjustmentPerDiem instances built from the same
 * settings as this DAO. Writes are only queued by _context.Insert or Update and are persisted by
 * _context.BulkCommit. New payment codes come from a per-day count of stored payments.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments.PerDiem;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text.RegularExpressions;


namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments.PerDiem
{
    /// <summary>
    /// Data access for BillingPaymentPerDiem rows. GetAll and GetById come from the DAO base class
    /// over the same _context used for inserts and updates here.
    /// </summary>
    public class DAOPaymentPerDiem : DAO<BillingPaymentPerDiem>,IDAOPaymentPerDiem
    {
        /// <summary>
        /// Used to build invoice search rows and to change invoice and charge status after payments
        /// are written.
        /// </summary>
        private readonly IDAOInvoicePerDiem _daoInvoicePerDiem;
        /// <summary>
        /// Used to resolve adjustments by id, to build adjustment search rows and to number new
        /// adjustments.
        /// </summary>
        private readonly IDAOAdjustmentPerDiem _daoAdjustmentPerDiem;
        /// <summary>
        /// The sibling DAOs receive the same EfUnitOfWork instance, so anything they queue is part
        /// of the same BulkCommit as this DAO's inserts and updates.
        /// </summary>
        public DAOPaymentPerDiem(EfUnitOfWork context)
            : base(context)
        {
            _daoInvoicePerDiem = new DAOInvoicePerDiem(context);
            _daoAdjustmentPerDiem = new DAOAdjustmentPerDiem(context);
        }

        /// <summary>
        /// Each sibling DAO is built from the same connection string and configuration rather than
        /// from a shared unit of work instance.
        /// </summary>
        public DAOPaymentPerDiem(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
            _daoInvoicePerDiem = new DAOInvoicePerDiem(connectionString, configuration);
            _daoAdjustmentPerDiem = new DAOAdjustmentPerDiem(connectionString, configuration);
        }

        public IList<TransactionSearchPerDiemDTO> GetAllPayments()
        {
            var result = new List<TransactionSearchPerDiemDTO>();
            // Invoices are loaded eagerly because BuildTransactionSearchPerDiemDto reads
            // BillingInvoicePerDiem.ClientId and Client.Name for every payment row.
            var listPayment = GetAll().Include(x => x.BillingInvoicePerDiem).ToList();

            result.AddRange(BuildTransactionSearchPerDiemDto(listPayment));

            return result;
        }

        /// <summary>
        /// Builds one row per stored invoice whose id is in invoiceIds. Ids with no invoice produce
        /// no row, and a repeated id still yields one row. Payment and Adjustment start at 0,
        /// leaving the new amounts to be entered.
        /// </summary>
        public IList<PaymentPerDiemDTO> GetInvoicesInfo(IList<int> invoiceIds)
        {
            var result = new List<PaymentPerDiemDTO>();
            var listInvoices = _context.GetRepository<BillingInvoicePerDiem>().GetAll().Where(x => invoiceIds.Contains(x.Id)).ToList();

            foreach (var invoice in listInvoices)
            {
                var listPayments = invoice.Payments.ToList();
                // Adjustments hang off payments, not invoices, so they are gathered through every
                // payment of the invoice.
                var ListAdjustments = invoice.Payments.SelectMany(x => x.Adjustments).ToList();

                var invoiceDto = new PaymentPerDiemDTO
                {
                    Id = invoice.Id,
                    Active = invoice.Active,
                    Code = invoice.Code,
                    InvoiceDate = invoice.Date,
                    ClientId = invoice.ClientId,
                    ClientName = invoice.Client.Name,
                    Billed = invoice.Amount,
                    TotalPayment = listPayments.Any() ? listPayments.Sum(x => x.Amount) : 0,
                    AppliedPayment = listPayments.Any() ? listPayments.Sum(x => x.Amount) : 0,
                    Payment = 0,
                    Adjusted = ListAdjustments.Any() ? ListAdjustments.Sum(x => x.Amount) : 0,
                    Adjustment = 0,
                    Address = invoice.Client.Address,
                    CityId = invoice.Client.ZipCode?.CityId,
                    ZipCodeId = invoice.Client.ZipCodeId,
                    StateId = invoice.Client.ZipCode?.City.StateId,
                    CountryId = invoice.Client.ZipCode?.City.State.CountryId,
                    ZipCodeExtra = invoice.Client.ZipCodeExtra
                };

                // Example: Billed 100, payments summing to 60 and adjustments summing to 10 give a
                // Balance of 30. Here TotalPayment and AppliedPayment both hold the full payment
                // sum.
                invoiceDto.Balance = invoiceDto.Billed - invoiceDto.TotalPayment - invoiceDto.Adjusted;
                result.Add(invoiceDto);
            }

            return result;
        }

        /// <summary>
        /// Rows come back in a fixed order: the payment itself, then its invoice, then the
        /// payment's adjustments when it has any.
        /// </summary>
        public IList<TransactionSearchPerDiemDTO> GetRelatedTransactionsById(int paymentId)
        {
            var result = new List<TransactionSearchPerDiemDTO>();
            var payment = GetById(paymentId);

            result.AddRange(BuildTransactionSearchPerDiemDto(new List<BillingPaymentPerDiem>() { payment }));
            result.AddRange(_daoInvoicePerDiem.BuildTransactionSearchPerDiemDto(new List<BillingInvoicePerDiem>() { payment.BillingInvoicePerDiem }));
            if (payment.Adjustments.Any())
            {
                result.AddRange(_daoAdjustmentPerDiem.BuildTransactionSearchPerDiemDto(payment.Adjustments));
            }

            return result;
        }

        /// <summary>
        /// One payment method can back several payments on different invoices. This rebuilds every
        /// invoice line that method touched, so the whole payment can be edited as one entry.
        /// </summary>
        public PaymentPerDiemInfoDTO GetAllInfoPaymentMethod(int paymentId)
        {
            var result = new PaymentPerDiemInfoDTO()
            {
                ListInvoices = new List<PaymentPerDiemDTO>()
            };

            var payment = GetById(paymentId);
            // Distinct collapses an invoice that the same method paid more than once, so each
            // invoice gets a single line.
            var probablyInvoices = payment.PaymentMethod.PaymentsPerDiem.Select(x => x.BillingInvoicePerDiem).Distinct().ToList();

            // These ids mark which payments belong to this method. They are used below to split
            // each invoice's payments into this method's and everyone else's.
            var paymentsIds = payment.PaymentMethod.PaymentsPerDiem.Select(x => x.Id).ToList();
            var invoiceIds = probablyInvoices.Select(x => x.Id).ToList();
            BuildPaymentDTO(result, payment.PaymentMethod);

            // Loads every payment on the affected invoices, including payments made with other
            // methods, projected to the fields the loop needs.
            var paymentsFromInvoices = GetAll()
                .Where(x => invoiceIds.Contains(x.BillingInvoicePerDiemId))
                .Select(x => new
                {
                    x.Id,
                    x.BillingInvoicePerDiemId,
                    x.Code,
                    x.Date,
                    x.Amount,
                    x.PaymentMethodId,
                    x.Adjustments
                }).ToList();

            probablyInvoices.ForEach((invoice) =>
            {
                // "paid" is what other payment methods have already put on this invoice.
                var paid = paymentsFromInvoices.Where(x => paymentsIds.All(z => z != x.Id) && x.BillingInvoicePerDiemId == invoice.Id).Sum(x => x.Amount);

                // Only the first payment of this method on the invoice supplies toPay. First
                // throws if none matches, but the invoice was reached through one of these
                // payments, so a match is expected.
                var posibleData = paymentsFromInvoices.First(x => paymentsIds.Any(z => z == x.Id) && x.BillingInvoicePerDiemId == invoice.Id);
                var toPay = posibleData.Amount;

                var applied = paid + toPay;

                // This list spans all affected invoices. The two filters below narrow it to the
                // current invoice and split it by payment method.
                var adjustmentsList = paymentsFromInvoices.SelectMany(x => x.Adjustments).ToList();

                // Si existe un ajustemt de otro metodo de con la factura seleccionada, se sumaral acumulado del resto del resto
                var adjustmentsOtherCardOrPayments = adjustmentsList
                    .Where(x => x.BillingPaymentPerDiem.BillingInvoicePerDiemId == invoice.Id && x.BillingPaymentPerDiem.PaymentMethodId != payment.PaymentMethodId)
                    .Sum(x => x.Amount);

                //se Sumaran al ajustmet de la misma tarjeta o cheque y factura seleccionada
                var adjustmentsOfThisCard = adjustmentsList
                    .Where(x => x.BillingPaymentPerDiem.BillingInvoicePerDiemId == invoice.Id && x.BillingPaymentPerDiem.PaymentMethodId == payment.PaymentMethodId)
                    .Sum(x => x.Amount);

                var invoiceDto = new PaymentPerDiemDTO()
                {
                    Id = invoice.Id,
                    Active = true,
                    Code = invoice.Code,
                    ClientId = invoice.ClientId,
                    ClientName = invoice.Client.Name,
                    InvoiceDate = invoice.Date.ToLocalTime(),
                    Billed = invoice.Amount,
                    TotalPayment = applied,
                    AppliedPayment = paid,
                    Payment = toPay,
                    Adjusted = adjustmentsOtherCardOrPayments,
                    Adjustment = adjustmentsOfThisCard,
                    Address = invoice.Client.Address,
                    CityId = invoice.Client.ZipCode?.CityId,
                    ZipCodeId = invoice.Client.ZipCodeId,
                    StateId = invoice.Client.ZipCode?.City.StateId,
                    CountryId = invoice.Client.ZipCode?.City.State.CountryId,
                    ZipCodeExtra = invoice.Client.ZipCodeExtra
                };

                // Example: Billed 200, paid 50, toPay 100, Adjusted 10 and Adjustment 20 give
                // TotalPayment 150, settled 180 and Balance 20.
                var settled = invoiceDto.TotalPayment + invoiceDto.Adjustment + invoiceDto.Adjusted;
                invoiceDto.Balance = invoice.Amount - settled;
                result.ListInvoices.Add(invoiceDto);
            });

            return result;
        }

        /// <summary>
        /// transactionId is a payment id when type is Payment and an adjustment id when type is
        /// Adjustment. The result always holds exactly one invoice line, for the invoice that
        /// payment belongs to.
        /// </summary>
        public PaymentPerDiemInfoDTO GetInfoByPaid(int transactionId, BillingTransactionTypePerDiem type)
        {
            var result = new PaymentPerDiemInfoDTO()
            {
                ListInvoices = new List<PaymentPerDiemDTO>()
            };

            // When editing an adjustment, the payment that owns it supplies the invoice and
            // payment method.
            var payment = type == BillingTransactionTypePerDiem.Payment ? GetById(transactionId) : _daoAdjustmentPerDiem.GetById(transactionId).BillingPaymentPerDiem;
            var invoice = payment.BillingInvoicePerDiem;

            var paymentsListInvoice = payment.BillingInvoicePerDiem.Payments.ToList();
            var adjustmentsList = paymentsListInvoice.SelectMany(x => x.Adjustments).ToList();
            BuildPaymentDTO(result, payment.PaymentMethod);

            // totales - SIN AJUSTES
            var applied = paymentsListInvoice.Sum(x => x.Amount);
            // When editing a payment, its own amount is moved out of "paid" into toPay. When
            // editing an adjustment, all payments count as already applied and toPay is 0.
            // Example: payments of 100 and 50 while editing the 50 one give applied 150, paid 100
            // and toPay 50.
            var paid = type == BillingTransactionTypePerDiem.Payment ? (applied - payment.Amount) : applied;
            var toPay = type == BillingTransactionTypePerDiem.Payment ? payment.Amount : 0;
            var totalPayment = paid + toPay;

            var adjustmentTotal = adjustmentsList.Sum(x => x.Amount);
            // Single throws unless exactly one adjustment on this invoice's payments has the given
            // id.
            var adjustment = type == BillingTransactionTypePerDiem.Adjustment ? adjustmentsList.Single(x => x.Id == transactionId) : null;

            var invoiceDto = new PaymentPerDiemDTO()
            {
                Id = invoice.Id,
                Active = true,
                Code = invoice.Code,
                ClientId = invoice.ClientId,
                ClientName = invoice.Client.Name,
                InvoiceDate = invoice.Date.ToLocalTime(),
                Billed = invoice.Amount,
                TotalPayment = totalPayment,
                AppliedPayment = paid,
                Payment = toPay,
                Adjusted = adjustmentTotal - (adjustment == null ? 0 : adjustment.Amount),
                Adjustment = adjustment == null ? 0 : adjustment.Amount,
                Address = invoice.Client.Address,
                CityId = invoice.Client.ZipCode?.CityId,
                ZipCodeId = invoice.Client.ZipCodeId,
                StateId = invoice.Client.ZipCode?.City.StateId,
                CountryId = invoice.Client.ZipCode?.City.State.CountryId,
                ZipCodeExtra = invoice.Client.ZipCodeExtra
            };

            // Example continuing the case above: Billed 300, TotalPayment 150, and an adjustment
            // total of 30 where the edited one is 10. Adjusted is 20, Adjustment is 10, and
            // Balance is 300 - 150 - 10 - 20 = 120.
            var settled = invoiceDto.TotalPayment + invoiceDto.Adjustment + invoiceDto.Adjusted;
            invoiceDto.Balance = invoice.Amount - settled;
            result.ListInvoices.Add(invoiceDto);

            return result;
        }

        /// <summary>
        /// Creates one payment per invoice row that carries a new payment or adjustment, plus an
        /// adjustment record where one was entered. Everything is committed together, then invoices
        /// whose Balance is 0 are marked paid. The Balance values come from the caller as given.
        /// </summary>
        public void PostPayment(IList<PaymentPerDiemDTO> param, PaymentInfoDTO info)
        {
            var arrayPaymentToInsert = new List<BillingPaymentPerDiem>();
            var arrayAdjustmentsToInserts = new List<BillingAdjustmentPerDiem>();
            var currentDateTime = _context.GetUTCServerTime();

            foreach (var invoice in param)
            {
                // Rows with nothing positive to record are skipped entirely.
                if (invoice.Payment <= 0 && invoice.Adjustment <= 0)
                {
                    continue;
                }

                // Built inside the loop, so every invoice row gets its own new payment method
                // entity, even when all rows share one PaymentInfoDTO.
                var paymentMethod = BuildPaymentMethod(info);
                // A payment is created even when only an adjustment was entered, giving the
                // adjustment a parent payment whose Amount is invoice.Payment (zero or less in
                // that case).
                var tPayment = new BillingPaymentPerDiem()
                {
                    Amount = invoice.Payment,
                    Date = currentDateTime,
                    BillingInvoicePerDiemId = invoice.Id,
                    PaymentMethod = paymentMethod,
                    Active = true
                };

                arrayPaymentToInsert.Add(tPayment);

                if (invoice.Adjustment <= 0)
                {
                    continue;
                }

                // The adjustment is linked through the BillingPaymentPerDiem navigation property,
                // because tPayment has no id until it is committed.
                var adjustments = CreateAdjustments(
                   invoice,
                   tPayment);

                arrayAdjustmentsToInserts.Add(adjustments);
            }

            // Codes must be set before the inserts are queued. Numbering continues from the count
            // of payments already stored for today.
            arrayPaymentToInsert = CalculateCodeMemoryPayments(arrayPaymentToInsert);
            foreach (var item in arrayPaymentToInsert)
            {
                _context.Insert(item);
            }

            arrayAdjustmentsToInserts = _daoAdjustmentPerDiem.CalculateCodeMemoryAdjustment(arrayAdjustmentsToInserts);
            foreach (var item in arrayAdjustmentsToInserts)
            {
                _context.Insert(item);
            }

            // A single commit writes all payments, their payment methods and the adjustments
            // together.
            _context.BulkCommit();

            // Runs after the commit and only moves invoices to paid. Invoices with a remaining
            // balance keep their status.
            ChangeInvoiceStatus(param);
        }

        /// <summary>
        /// Rewrites the amount of every payment that shares the payment method of paymentId, then
        /// sets invoice status from the caller's Balance values and commits.
        /// </summary>
        public void UpdateAllPayments(IList<PaymentPerDiemDTO> param, PaymentInfoDTO info, int paymentId)
        {
            //Actualizacion de registro de Pagos
            var payments = GetById(paymentId).PaymentMethod.PaymentsPerDiem.ToList();
            payments.ForEach((pay) =>
            {
                // Each payment takes the Payment value from the row whose Id is its invoice. First
                // throws if param lacks that invoice, and two payments on one invoice both get the
                // same value.
                var paymentResult = param.First(x => x.Id == pay.BillingInvoicePerDiemId);
                pay.Amount = paymentResult.Payment;
                _context.Update(pay);
            });

            // Estados Invoices
            var listInvoiceUpdateOpen = param.Where(x => x.Balance > 0).Select(x => x.Id).ToList();
            if (listInvoiceUpdateOpen.Any())
            {
                _daoInvoicePerDiem.UpdateStatus(listInvoiceUpdateOpen, BillingInvoiceStatus.Open);
            }

            var listInvoiceUpdatePayed = param.Where(x => x.Balance == 0).Select(x => x.Id).ToList();
            if (listInvoiceUpdatePayed.Any())
            {
                _daoInvoicePerDiem.UpdateStatus(listInvoiceUpdatePayed, BillingInvoiceStatus.Payed);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Edits a single payment or adjustment, chosen by type, together with the details of its
        /// payment method. Only the first row of param supplies the new amount. Invoice status is
        /// then set from the Balance values and everything is committed.
        /// </summary>
        public void UpdatePayment(IList<PaymentPerDiemDTO> param, PaymentInfoDTO info, int transactionId, BillingTransactionTypePerDiem type)
        {
            var adjustmentRepo = _context.GetRepository<BillingAdjustmentPerDiem>();
            var payment = type == BillingTransactionTypePerDiem.Payment ? GetById(transactionId) : _daoAdjustmentPerDiem.GetById(transactionId).BillingPaymentPerDiem;

            // Overwrites card or check details from info. For a check, info.PaymentMethod must be
            // one of the check kinds or this throws. A cash method is left unchanged.
            BuildPaymentMethodUpdate(info, payment.PaymentMethod);
            switch (type)
            {
                case BillingTransactionTypePerDiem.Payment:
                    payment.Amount = param.First().Payment;
                    _context.Update(payment);
                    break;

                case BillingTransactionTypePerDiem.Adjustment:
                    // The adjustment is reloaded through the repository by the same transactionId
                    // that located its parent payment above.
                    var adjustment = adjustmentRepo.GetById(transactionId);
                    adjustment.Amount = param.First().Adjustment;
                    _context.Update(adjustment);
                    break;
            }

            // Estados Invoices
            var listInvoiceUpdateOpen = param.Where(x => x.Balance > 0).Select(x => x.Id).ToList();
            if (listInvoiceUpdateOpen.Any())
            {
                _daoInvoicePerDiem.UpdateStatus(listInvoiceUpdateOpen, BillingInvoiceStatus.Open);
            }

            var listInvoiceUpdatePayed = param.Where(x => x.Balance == 0).Select(x => x.Id).ToList();
            if (listInvoiceUpdatePayed.Any())
            {
                _daoInvoicePerDiem.UpdateStatus(listInvoiceUpdatePayed, BillingInvoiceStatus.Payed);
            }

            _context.BulkCommit();


        }

        /// <summary>
        /// Only ever marks invoices paid, together with their charges. It never reopens an invoice.
        /// </summary>
        private void ChangeInvoiceStatus(IList<PaymentPerDiemDTO> param)
        {
            var listInvoiceId = param.Where(x => x.Balance == 0).Select(x => x.Id).ToList();

            if (listInvoiceId.Any())
            {
                _daoInvoicePerDiem.UpdateStatus(listInvoiceId, BillingInvoiceStatus.Payed);
                _daoInvoicePerDiem.UpdateStatusChargesToPaid(listInvoiceId); //Cambio de estado de los cargos a Pagado
            }
        }

        /// <summary>
        /// Numbers the payments in list order with consecutive sequence values after the payments
        /// already stored in the window counted below. An empty list returns an empty result
        /// without querying.
        /// </summary>
        public List<BillingPaymentPerDiem> CalculateCodeMemoryPayments(List<BillingPaymentPerDiem> payments)
        {
            var currentDateTime = DateTime.UtcNow;
            // UTC midnight of the current day, used as the lower bound of the count.
            var starDate = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, 0, 0, 0);
            var tomorrow = currentDateTime.AddDays(1);
            List<BillingPaymentPerDiem> result = new List<BillingPaymentPerDiem>();

            if (payments.Any())
            {
                // The +1 turns the existing count into the next free number. Example: 4 stored
                // payments in the window and a batch of two give the numbers 5 and 6.
                var directCount = GetAll()
                    .Count(t => t.Date >= starDate && t.Date < tomorrow) + 1;

                foreach (var currentPayment in payments)
                {
                    // Code is "PAY", then the UTC date as MMddyy, then the number padded to five
                    // digits, for example "PAY" + six date digits + "00005".
                    currentPayment.Code = "PAY" + GetSequence(DateTime.UtcNow, directCount);
                    result.Add(currentPayment);
                    directCount++;
                }
            }

            return result;
        }

        #region Helpers

        /// <summary>
        /// Left-pads lastCount with zeros to five digits and prefixes the date as MMddyy. Example:
        /// 42 becomes "00042". Numbers with more than five digits are kept whole, not cut.
        /// </summary>
        private string GetSequence(DateTime dateParam, int lastCount)
        {
            var sequence = lastCount.ToString(System.Globalization.CultureInfo.InvariantCulture);

            for (int i = sequence.Length; i < 5; i++)
            {
                sequence = "0" + sequence;
            }

            return dateParam.Date.ToString("MMddyy") + sequence;
        }

        /// <summary>
        /// Turns payments into search rows of type Payment. It reads each payment's invoice, client
        /// and payment method, so those must be loadable for every item.
        /// </summary>
        public IList<TransactionSearchPerDiemDTO> BuildTransactionSearchPerDiemDto(IEnumerable<BillingPaymentPerDiem> payments)
        {
            var result = new List<TransactionSearchPerDiemDTO>();

            foreach (var item in payments)
            {
                // The payment method is mapped by runtime type. Anything that is neither cash nor
                // credit card is cast to BillingPaymentCheck, and a check type other than
                // Personal, Insurance or MoneyOrder is reported as Sealed.
                var tempElem = new TransactionSearchPerDiemDTO()
                {
                    Id = item.Id,
                    Code = item.Code,
                    Date = item.Date.ToLocalTime(),
                    Type = Enum.GetName(typeof(BillingTransactionTypePerDiem), BillingTransactionTypePerDiem.Payment),
                    ClientId = item.BillingInvoicePerDiem.ClientId,
                    ClientName = item.BillingInvoicePerDiem.Client.Name,
                    Amount = item.Amount,
                    Status = string.Empty,
                    SendingStatus = string.Empty,
                    Balance = null,
                    PaymentMethod = item.PaymentMethod is BillingPaymentCash
                        ? PaymentMethod.Cash
                        : (item.PaymentMethod is BillingPaymentCreditCard
                            ? PaymentMethod.CreditCard
                            : (((BillingPaymentCheck)item.PaymentMethod).CheckType == BillingCheckType.Personal
                                ? PaymentMethod.Check
                                : (((BillingPaymentCheck)item.PaymentMethod).CheckType == BillingCheckType.Insurance
                                    ? PaymentMethod.Insurance
                                    : (((BillingPaymentCheck)item.PaymentMethod).CheckType == BillingCheckType.MoneyOrder
                                        ? PaymentMethod.MoneyOrder
                                        : PaymentMethod.Sealed))
                                ))
                };

                result.Add(tempElem);
            }

            return result;
        }

        /// <summary>
        /// Construye la entidad BillingAdjustmentPerDiem que se popula al pago de una factura
        /// </summary>
        private BillingAdjustmentPerDiem CreateAdjustments(PaymentPerDiemDTO invoice, BillingPaymentPerDiem payment)
        {
            // Date uses the local clock's UtcNow, whereas PostPayment stamps payments with the
            // server time from _context.
            return new BillingAdjustmentPerDiem()
            {
                Amount = invoice.Adjustment,
                Date = DateTime.UtcNow,
                BillingPaymentPerDiem = payment,
                Active = true
            };
        }

        /// <summary>
        /// Copies the stored payment method onto the info DTO so it can be shown for editing. Any
        /// method that is neither a card nor a check is reported as Cash.
        /// </summary>
        private void BuildPaymentDTO(PaymentPerDiemInfoDTO result, BillingPaymentMethod paymentMethod)
        {
            if (paymentMethod is BillingPaymentCreditCard card)
            {
                result.Address = card.Address;
                result.CityId = card.CityId;
                result.StateId = card.StateId;
                result.CountryId = card.CountryId;
                result.ZipCodeId = card.ZipCodeId;
                result.ZipCodeExtra = card.ZipCodeExtra;
                result.CreditCardHolder = card.CreditCardHolder;
                result.CreditCardNumber = card.CreditCardNumber;
                result.SecurityCode = card.SecurityCode;
                result.ExpirationDate = card.ExpirationDate;
                result.CreditCardType = card.CreditCardType;
                result.PaymentMethod = PaymentMethod.CreditCard;
            }
            else if (paymentMethod is BillingPaymentCheck check)
            {
                result.CheckNumber = check.CheckNumber;
                result.CheckDate = check.CheckDate;

                switch (check.CheckType)
                {
                    case BillingCheckType.Personal:
                        result.PaymentMethod = PaymentMethod.Check;
                        break;
                    case BillingCheckType.Sealed:
                        result.PaymentMethod = PaymentMethod.Sealed;
                        break;
                    case BillingCheckType.Insurance:
                        result.PaymentMethod = PaymentMethod.Insurance;
                        break;
                    case BillingCheckType.MoneyOrder:
                        result.PaymentMethod = PaymentMethod.MoneyOrder;
                        break;
                    default:
                        // An unknown check type stops the build rather than producing a DTO with
                        // no payment method set.
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                result.PaymentMethod = PaymentMethod.Cash;
            }
        }

        /// <summary>
        /// Creates a new, unsaved payment method entity from the DTO. The four check-like choices
        /// all become BillingPaymentCheck and differ only by CheckType.
        /// </summary>
        private BillingPaymentMethod BuildPaymentMethod(PaymentInfoDTO info)
        {
            BillingPaymentMethod paymentMethod;
            switch (info.PaymentMethod)
            {
                case PaymentMethod.Cash:
                    paymentMethod = new BillingPaymentCash();
                    break;

                case PaymentMethod.CreditCard:
                    paymentMethod = new BillingPaymentCreditCard()
                    {
                        CreditCardHolder = info.CreditCardHolder,
                        CreditCardNumber = info.CreditCardNumber,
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

                case PaymentMethod.Check:
                    paymentMethod = new BillingPaymentCheck()
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.Personal
                    };
                    break;

                case PaymentMethod.Sealed:
                    paymentMethod = new BillingPaymentCheck()
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.Sealed
                    };
                    break;

                case PaymentMethod.Insurance:
                    paymentMethod = new BillingPaymentCheck()
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.Insurance
                    };
                    break;

                case PaymentMethod.MoneyOrder:
                    paymentMethod = new BillingPaymentCheck()
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.MoneyOrder
                    };
                    break;

                default:
                    // A PaymentMethod value with no matching entity is rejected.
                    throw new ArgumentOutOfRangeException();
            }

            return paymentMethod;
        }

        /// <summary>
        /// Reuses and overwrites an existing payment method when info carries an id above 0,
        /// masking the card number. Otherwise it builds a new method and queues its insert.
        /// </summary>
        private BillingPaymentMethod GetPaymentMethod(PaymentInfoDTO info)
        {
            BillingPaymentMethod paymentMethod = null;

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

        /// <summary>
        /// Copies the DTO onto an existing card or check entity and queues its update. A cash
        /// method matches neither branch, so nothing is changed or queued. With fromOnlinePayment
        /// set, the stored card number is masked.
        /// </summary>
        private void BuildPaymentMethodUpdate(PaymentInfoDTO result, BillingPaymentMethod paymentMethod, bool fromOnlinePayment = false)
        {
            if (paymentMethod is BillingPaymentCreditCard card)
            {
                card.Address = result.Address;
                card.CityId = result.CityId;
                card.StateId = result.StateId;
                card.CountryId = result.CountryId;
                card.ZipCodeId = result.ZipCodeId;
                card.ZipCodeExtra = result.ZipCodeExtra;
                card.CreditCardHolder = result.CreditCardHolder;
                card.CreditCardNumber = fromOnlinePayment ? ReplaceCreditCardNumber(result.CreditCardNumber) : result.CreditCardNumber;
                card.SecurityCode = result.SecurityCode;
                card.ExpirationDate = result.ExpirationDate;
                card.CreditCardType = result.CreditCardType;
                card.Active = true;

                _context.Update(card);
            }
            else if (paymentMethod is BillingPaymentCheck check)
            {
                check.CheckNumber = result.CheckNumber;
                check.CheckDate = result.CheckDate;
                check.Active = true;
                // The check type follows the DTO's chosen kind. Choosing Cash or CreditCard for an
                // existing check throws.
                switch (result.PaymentMethod)
                {
                    case PaymentMethod.Check:
                        check.CheckType = BillingCheckType.Personal;
                        break;
                    case PaymentMethod.Sealed:
                        check.CheckType = BillingCheckType.Sealed;
                        break;
                    case PaymentMethod.Insurance:
                        check.CheckType = BillingCheckType.Insurance;
                        break;
                    case PaymentMethod.MoneyOrder:
                        check.CheckType = BillingCheckType.MoneyOrder;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                _context.Update(check);
            }
        }

        /// <summary>
        /// Replaces every digit except the last four characters with '*' and keeps other
        /// characters. Example: "12345678" becomes "****5678". Input shorter than four characters
        /// makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private string ReplaceCreditCardNumber(string creditCard)
        {
            var strToReplace = creditCard.Substring(0, creditCard.Length - 4);
            var toCompare = creditCard.Substring(creditCard.Length - 4);

            return Regex.Replace(strToReplace, "\\d", "*") + toCompare;
        }

        #endregion
    }
}
