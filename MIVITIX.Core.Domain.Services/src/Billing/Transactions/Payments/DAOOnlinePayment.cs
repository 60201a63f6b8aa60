/*
 * Reads and updates online card payments through the DAO base for BillingOnlinePayment.
 * GetOnlinePayments loads each payment with its card and invoices and projects them into DTOs,
 * GetFilterOnlinePaymentIds returns the ids that match a caller's filter, and ChangeStatus takes
 * such ids to set a new status. When the new status is not the enum default, ChangeStatus also
 * masks the stored card number before one bulk commit saves all changes.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public class DAOOnlinePayment : DAO<BillingOnlinePayment>, IDAOOnlinePayment
    {
        #region Constructor

        public DAOOnlinePayment(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Obtiene los pagos en línea
        /// </summary>
        /// <returns>Retorna los pagos en línea con su tarjeta y sus facturas</returns>
        public IEnumerable<OnlinePaymentDTO> GetOnlinePayments()
        {
            // ToList runs the query with the card, invoices and their client and patient loaded,
            // so the Select that follows builds the DTOs in memory. Date is converted to local
            // time there. An invoice with a patient is billed to the patient and named "LastName
            // FirstName". Otherwise it is billed to the client, and a missing name becomes an
            // empty string.
            return GetAll(false).Include(x => x.Invoices)
                     .Include(x => x.BillingPaymentCreditCard)
                     .Include(x => x.Invoices.Select(y => y.TransactionClient))
                     .Include(x => x.Invoices.Select(y => y.TransactionPatient)).ToList().Select(x =>
                     new OnlinePaymentDTO
                     {
                         Id = x.Id,
                         Code = x.Code,
                         Date = x.Date.ToLocalTime(),
                         Amount = x.Amount,
                         Phone = x.Phone,
                         ConfirmationEmail = x.ConfirmationEmail,
                         Status = x.Status,
                         InfoCreditCard = new OnlineCreditCardDTO
                         {
                             Id = x.BillingPaymentCreditCard.Id,
                             CreditCardHolder = x.BillingPaymentCreditCard.CreditCardHolder,
                             CreditCardNumber = x.BillingPaymentCreditCard.CreditCardNumber,
                             CreditCardType = x.BillingPaymentCreditCard.CreditCardType,
                             ExpirationDate = x.BillingPaymentCreditCard.ExpirationDate,
                             SecurityCode = x.BillingPaymentCreditCard.SecurityCode,
                             Address = x.BillingPaymentCreditCard.Address,
                             CityId = x.BillingPaymentCreditCard.CityId,
                             CountryId = x.BillingPaymentCreditCard.CountryId,
                             StateId = x.BillingPaymentCreditCard.StateId,
                             ZipCodeId = x.BillingPaymentCreditCard.ZipCodeId,
                             ZipCodeExtra = x.BillingPaymentCreditCard.ZipCodeExtra
                         },
                         Invoices = x.Invoices.Select(y => new OnlineInfoInvoiceDTO
                         {
                             Id = y.Id,
                             Code = y.Code,
                             PatientId = y.TransactionPatientId,
                             PatientName = y.TransactionPatientId != null ? y.TransactionPatient.LastName + " " + y.TransactionPatient.FirstName : string.Empty,
                             ClientId = y.TransactionClientId,
                             ClientName = y.TransactionClientId != null ? y.TransactionClient.Name : string.Empty,
                             Amount = y.Amount,
                             Balance = y.Balance,
                             BillTo = y.TransactionPatientId != null ? BillingType.Patient : BillingType.Client,
                         })
                     }).ToList();
        }

        /// <summary>
        /// Obtiene los ids de los pagos en línea de acuerdo con el filtro indicado
        /// </summary>
        /// <param name="predicate">Filtro para obtener los ids de los pagos en línea</param>
        /// <returns>Retorna la lista de ids de los pagos en línea de acuerdo con el filtro aplicado</returns>
        public IEnumerable<int> GetFilterOnlinePaymentIds(Expression<Func<BillingOnlinePayment, bool>> predicate)
        {
            // Returns a query that is not yet run, so the predicate is applied and ids are read
            // only when the caller enumerates the result.
            return GetAll(true).Where(predicate).Select(x => x.Id);
        }


        /// <summary>
        /// Cambia el estado de los pagos en línea indicados
        /// </summary>
        /// <param name="ids">Ids de los pagos en línea que se desean procesar</param>
        /// <param name="status">Nuevo estado de los pagos en línea</param>
        public void ChangeStatus(IEnumerable<int> ids, BillingOnlinePaymentStatus status)
        {
            // ToList loads the whole set before the loop, so each entity can be changed while
            // iterating.
            var listOnlinePayment = GetById(ids, false, 1000).ToList();
            foreach (var onlinePayment in listOnlinePayment)
            {
                onlinePayment.Status = status;
                // Only a status other than the enum's default value, the member equal to zero,
                // masks the card number. Setting the default status changes only Status.
                if(status != default(BillingOnlinePaymentStatus))
                {
                    var numberEncrypt = onlinePayment.BillingPaymentCreditCard.CreditCardNumber;
                    // Every character except the last four is kept for masking, so the number must
                    // have at least four characters or Substring throws.
                    var numberBlok = numberEncrypt.Substring(0, numberEncrypt.Length - 4);
                    var numberUnclocked = numberEncrypt.Substring(numberEncrypt.Length - 4);
                    // Only digits become asterisks, and spaces or dashes stay in place. For
                    // example, "4111111111111111" becomes "************1111".
                    var numberEncode = Regex.Replace(numberBlok, @"\d", "*");
                    onlinePayment.BillingPaymentCreditCard.CreditCardNumber = numberEncode + numberUnclocked;
                    // The card is a separate related entity, so it is marked for update on its
                    // own, besides the payment.
                    _context.Update(onlinePayment.BillingPaymentCreditCard);
                }
                _context.Update(onlinePayment);
            }
            // One commit after the loop saves every status and card change together rather than
            // once per payment.
            _context.BulkCommit(true);
        }


        #endregion

    }
}
