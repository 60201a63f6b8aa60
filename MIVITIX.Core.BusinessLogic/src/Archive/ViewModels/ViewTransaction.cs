/*
 * Flattens one Transaction into the text and amount fields of a report row. The main constructor
 * fills fields in layers: client details first, then patient details, then bill type, with each
 * later layer overwriting CurrentBillsName and CurrentBillCode. The amount comes from
 * TransactionFactory for every type. It is stored only for invoice orders, payments, adjustments,
 * per-diem invoices and payment credits, and credits are negated; payments also get a comment that
 * depends on the payment method. The other two constructors run the main one first and then set
 * Credit or replace AmountValue, while Balance, Sort, Level and similar settable fields are left
 * to the caller.
 */
using System;
using System.Globalization;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
    [Obsolete("This wont be used anymore.")]
    public class ViewTransaction
    {
        public string ClientName { get; set; }

        public string ClientCode { get; set; }

        public string ClientPhone { get; private set; }

        public string ClientFax { get; private set; }

        public string ClientAddress { get; set; }

        public int? ClientId { get; set; }

        public string Name { get; private set; }

        public string ClientCityState { get; set; }

        public string PatientName { get; private set; }

        public string PatientCode { get; private set; }

        public string FirstName { get; private set; }

        public string LastName { get; private set; }

        public DateTime? BirthDate { get; private set; }

        public DateTime Date { get; private set; }

        public TransactionType TransactionType { get; private set; }

        public string Balance { get; set; }
        public string BalanceTotal { get; set; }

        public decimal VirtualBalance { get; set; }

        public InvoiceBillingStatus BillingStatus { get; private set; }

        public string Amount
        {
            // Uses the invariant culture, so the decimal separator is always a dot whatever the
            // current culture is.
            get { return AmountValue.ToString(CultureInfo.InvariantCulture); }
        }

        public decimal AmountValue { get; set; }

        public string Code { get; set; }

        public string InvoiceCode { get; set; }

        public string Comment { get; private set; }

        public string GroupName { get; private set; }

        public int Id { get; private set; }

        public int Sort { get; set; }

        public int SortByInvoice { get; set; }

        public decimal Credit { get; set; }

        public int Level { get; set; }

        public string CurrentBillsName { get; private set; }

        public string CurrentBillCode { get; private set; }

        public string IsLastTransaction { get; set; }

        public ViewTransaction() { }

        public ViewTransaction(Transaction transaction, decimal credit)
            : this(transaction)
        {
            Credit = credit;
        }

        public ViewTransaction(decimal amount, Transaction transaction) :
            this(transaction)
        {
            // Replaces the stored amount for these four types only, using the caller's value as
            // given. For PaymentCredit this also replaces the negated factory amount, so 25 stays
            // 25 rather than -25.
            switch (transaction.TransactionType)
            {
                case TransactionType.InvoicePayment:
                case TransactionType.InvoiceAdjustment:
                case TransactionType.InvoicePermanentAdjustment:
                case TransactionType.PaymentCredit:
                    AmountValue = amount;
                    break;
            }
        }

        public ViewTransaction(Transaction transaction)
        {
            if (transaction.Client != null)
            {
                // Name keeps the client name even when later blocks overwrite CurrentBillsName.
                ClientName = CurrentBillsName = Name = transaction.Client.Name;
                ClientCode = transaction.Client.Code;
                ClientPhone = transaction.Client.Phone;
                ClientFax = transaction.Client.Fax;
                ClientAddress = transaction.Client.Address;
                // City and state are joined by a comma with no space, followed by a space and the
                // zip code.
                ClientCityState = transaction.Client.GetCityName() + "," + transaction.Client.GetStateUSPCode() + " " + transaction.Client.GetZipCodeName();
                CurrentBillCode = "Client Code: " + ClientCode;
            }
            if (transaction.Patient != null)
            {
                // A patient takes precedence over the client for the bill name and code, and the
                // patient's full address replaces ClientAddress.
                PatientName = CurrentBillsName = transaction.Patient.FullName();
                PatientCode = transaction.Patient.Code;
                CurrentBillCode = "Patient Code: " + PatientCode; ;
                ClientAddress = transaction.Patient.PatientFullAddress();
                LastName = transaction.Patient.LastName;
                FirstName = transaction.Patient.FirstName;
                BirthDate = transaction.Patient.BirthDate;
            }

            if (transaction.BillType != null)
            {
                // A bill type overrides both client and patient for the bill name and code; the
                // payer name, when present, goes on a second line.
                CurrentBillsName = transaction.BillType.Name +
                                   (transaction.Payer != null ? "\r\nPayer: " + transaction.Payer.Name : "");
                CurrentBillCode = "Code: " + transaction.BillType.Code;
            }
            
            ClientId = transaction.ClientId;
            Date = transaction.Date;
            TransactionType = transaction.TransactionType;
            Code = transaction.Code;
            GroupName = transaction.Code;

            Id = transaction.Id;
            InvoiceBase invoice = null;

            // Computed once before the switch. Types not handled below leave AmountValue at 0 and
            // Comment null.
            var amount = TransactionFactory.GetTransactionType(transaction).Amount;
            
            switch (transaction.TransactionType)
            {
                case TransactionType.InvoiceOrder:
                    invoice = transaction as InvoiceOrder;
                    // If the object is not an InvoiceOrder, status, amount and comment all keep
                    // their defaults.
                    if (invoice != null)
                    {
                        BillingStatus = invoice.Status;
                        AmountValue = amount;
                        Comment = invoice.InvoiceComment;
                    }
                    break;
                case TransactionType.InvoicePayment:
                    var payment = transaction as Payment;
                    if (payment != null)
                    {
                        // Payment methods not listed here leave Comment null, though the amount is
                        // still stored below.
                        switch (payment.Method)
                        {
                            case PaymentMethods.Cash:
                                Comment = string.Format("CASH (Total Payment: {0}) ", amount);

                                break;
                            case PaymentMethods.Check:
                                Comment = string.Format("CHECK # {0}(Total Payment: {1}) ", payment.CheckNumber, amount);
                                break;
                            case PaymentMethods.CreditCard:
                                Comment = string.Format("Credit Card: {0} \r\n", payment.CreditCardType);
                                // Only the card type, masked number and expiry are shown; the
                                // security code is printed as asterisks.
                                Comment += "Card Number: " + MaskCardNumber(Convert.ToString(payment.CreditCardNumber)) + " \r\n";
                                Comment += string.Format("Expiration Date: {0} \r\n", payment.ExpirationDate); ;
                                Comment += "Security Code: *** ";
                                break;
                            case PaymentMethods.ElectronicCheck:
                            case PaymentMethods.MoneyOrder:
                                Comment = string.Format("{0} (Total Payment: {1})\r\n", payment.Method, amount);
                                // The line break is added only when a check date line follows.
                                Comment += "Check Number: " + payment.CheckNumber + " " + (payment.CheckDateTime.HasValue ? "\r\n" : "");
                                if (payment.CheckDateTime.HasValue)
                                {
                                    Comment += "Check Date : " + payment.CheckDateTime.Value.ToShortDateString() + " ";
                                }
                                break;

                            default:
                                break;
                        }

                        AmountValue = amount;
                    }
                    break;
                case TransactionType.InvoiceAdjustment:
                case TransactionType.InvoicePermanentAdjustment:
                    AmountValue = amount;
                    break;
                
                
                case TransactionType.InvoicePerDiem:
                    // The amount is kept only when the object really is an InvoicePerDiem.
                    if (transaction is InvoicePerDiem)
                    {
                        AmountValue = amount;
                    }
                    break;
                case TransactionType.PaymentCredit:
                    // Credits are shown negated, so a credit of 25 gives -25.
                    AmountValue = amount*-1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps the last four characters and replaces the rest with asterisks, so "123456789"
        /// becomes "*****6789". Numbers of four characters or fewer are fully masked ("1234"
        /// becomes "****"), and null or empty input is returned unchanged.
        /// </summary>
        private static string MaskCardNumber(string number)
        {
            if (string.IsNullOrEmpty(number))
            {
                return number;
            }
            var visible = number.Length > 4 ? number.Substring(number.Length - 4) : string.Empty;
            return new string('*', number.Length - visible.Length) + visible;
        }
    }
}
