/*
 * Turns archive billing transactions into view models for a report. The constructor maps every
 * item at once: it takes the amount from TransactionFactory, picks a comment according to the
 * transaction type, and attaches the bill from BillInfoManager. GetChequeInformation builds the
 * payment comment text, and MaskCardNumber hides card digits within it. ToList hands back the list
 * that the constructor built.
 */
using MIVITIX.Core.BusinessLogic.Archive;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Billing
{
    public class SingleTransactionManager
    {
        /// <summary>
        /// Filled once in the constructor and returned as the same object by ToList, so every
        /// caller shares this list.
        /// </summary>
        private List<SingleTransactionViewModel> transactions;
        public SingleTransactionManager(IEnumerable<Transaction> items)
        {
            transactions = new List<SingleTransactionViewModel>();
            // The trailing ToList forces the Select to run, so the factory and bill lookups happen
            // for each item during construction rather than later.
            transactions = items.Select(transaction =>
            {
                string comment = string.Empty;
                // This amount feeds both the view model and the payment comment, so the text in
                // the comment matches the amount shown.
                decimal amount = TransactionFactory.GetTransactionType(transaction).Amount;
                switch (transaction.TransactionType)
                {
                    case TransactionType.InvoiceOrder:
                        // The pattern match guards the cast: if the type flag and the object's
                        // class disagree, the comment stays empty instead of throwing.
                        if (transaction is InvoiceOrder invoiceOrder)
                        {
                            comment = invoiceOrder.InvoiceComment;
                        }
                        break;
                    case TransactionType.Payment:
                        if (transaction is Payment payment)
                        {
                            comment = GetChequeInformation(payment, amount);
                        }
                        break;
                    case TransactionType.InvoicePerDiem:
                        if (transaction is InvoicePerDiem perDiem)
                        {
                            comment = perDiem.InvoiceComment;
                        }
                        break;
                    case TransactionType.Refund:
                        // Refunds show as negative, e.g. 25.00 becomes -25.00. The sign flip
                        // happens after any comment text is built, and refunds get no comment.
                        amount *= -1;
                        break;
                    // Other types keep the factory amount and an empty comment.
                    default:
                        break;
                }

                return new SingleTransactionViewModel
                {
                    Bill = BillInfoManager.GetBill(transaction),
                    Transaction = new TransactionViewModel
                    {
                        InvoiceId = transaction.Id,
                        TransactionType = transaction.TransactionType.ToString(),
                        AmountValue = amount,
                        Date = transaction.Date.ToShortDateString(),
                        Code = transaction.Code,
                        Comment = comment
                    }
                };
            }).ToList();
        }
        /// <summary>
        /// Returns the live list as a non-generic IList, so changes a caller makes are seen by
        /// later callers.
        /// </summary>
        public IList ToList()
        {
            return transactions;
        }
        /// <summary>
        /// Formats the payment details for the comment column according to the payment method,
        /// using the amount already worked out by the constructor.
        /// </summary>
        private string GetChequeInformation(Payment payment, decimal amount)
        {
            string checkInformation = string.Empty;

            switch (payment.Method)
            {
                case PaymentMethods.Cash:
                    {
                        checkInformation = $"Cash, Amount {amount}";
                        break;
                    }
                case PaymentMethods.Check:
                    {
                        checkInformation = $"Check#{payment.CheckNumber}, Amount {amount}";
                        break;
                    }
                case PaymentMethods.CreditCard:
                    {
                        // The card branch leaves the amount out of the text and shows only the
                        // masked card number.
                        checkInformation = $"Credit Card Type {payment.CreditCardType}";
                        checkInformation += $", Card No {MaskCardNumber(Convert.ToString(payment.CreditCardNumber))}";
                        checkInformation += $", Expiration Date {payment.ExpirationDate}";
                        break;
                    }
                case PaymentMethods.OnAccount:
                case PaymentMethods.Invoice:
                    {
                        // Payment.Method is rendered through the enum's name, e.g. "Invoice,
                        // Amount 50.00".
                        checkInformation = $"{payment.Method}, Amount {amount}";
                        checkInformation += $", Check#{payment.CheckNumber}, {(payment.CheckDateTime.HasValue ? $"DateTime {payment.CheckDateTime.Value.ToShortDateString()}" : "")}";
                        if(payment.CheckDateTime.HasValue)
                        {
                            checkInformation += $", DateTime {payment.CheckDateTime.Value.ToShortDateString()}";
                        }
                        break;
                    }
                // Any method not listed returns an empty comment.
                default:
                    {
                        break;
                    }
            }

            return checkInformation;
        }
        /// <summary>
        /// Keeps the last four characters and stars out the rest, e.g. a 16-character number
        /// becomes twelve stars followed by "5678". Null, empty, or inputs of four characters or
        /// fewer come back unchanged.
        /// </summary>
        private static string MaskCardNumber(string number)
        {
            if (string.IsNullOrEmpty(number) || number.Length <= 4)
            {
                return number;
            }
            return new string('*', number.Length - 4) + number.Substring(number.Length - 4);
        }
    }
}
