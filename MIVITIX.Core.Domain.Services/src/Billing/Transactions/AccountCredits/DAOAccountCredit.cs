/*
 * Computes outstanding credit balances per patient and per client from active billing
 * transactions, optionally limited to a date range compared by calendar day. Each query method
 * selects return, refund, due-credit and write-off transactions tied to a patient or client. It
 * projects only the fields the result needs, then nets the amounts per id in memory. Refunds and
 * due credits subtract while returns and write-offs add, and only ids whose net is above zero
 * produce a DTO. Both methods read through the unit of work held by the base DAO and share no
 * other state.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountCredits;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.AccountCredits;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.AccountCredits
{
    public class DAOAccountCredit : DAO<BillingTransaction>, IDAOAccountCredit
    {
        public DAOAccountCredit(EfUnitOfWork context) : base(context) { }
        public DAOAccountCredit(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public List<PatientCreditsDTO> GetPatientCredits(DateTime? start, DateTime? end)
        {
            List<PatientCreditsDTO> dtos = new List<PatientCreditsDTO>();

            // A null start or end leaves that side of the range open, and TruncateTime drops the
            // time of day, so a transaction late on the end date still matches.
            var transactions = _context.GetRepository<BillingTransaction>().GetActives()
                .Include(x => x.TransactionPatient)
                .Where(x =>
                    (x.TransactionType == BillingTransactionType.RETURN ||
                    x.TransactionType == BillingTransactionType.REFUND ||
                    x.TransactionType == BillingTransactionType.DUECREDIT ||
                    x.TransactionType == BillingTransactionType.WRITEOFF) &&
                    x.TransactionPatientId != null &&
                    (!end.HasValue || DbFunctions.TruncateTime(x.Date) <= DbFunctions.TruncateTime(end)) &&
                    (!start.HasValue || DbFunctions.TruncateTime(x.Date) >= DbFunctions.TruncateTime(start)))
                .Select(x => new { x.TransactionType, x.Amount, x.TransactionPatientId, Name = x.TransactionPatient.LastName + ", " + x.TransactionPatient.FirstName, DoB = x.TransactionPatient.BirthDate })
                .ToList();

            Dictionary<int, decimal> dictionary = new Dictionary<int, decimal>();
            transactions.ForEach(x =>
            {
                // The query already excluded rows without a patient id, so this cast always has a
                // value.
                var Id = (int)x.TransactionPatientId;
                // For one patient, a return of 50 and a refund of 30 give 50 + (-30) = 20, which
                // is kept. A return of 20 and a due credit of 20 net to 0, which is dropped.
                var Amount = x.TransactionType == BillingTransactionType.REFUND || x.TransactionType == BillingTransactionType.DUECREDIT ? decimal.Negate(x.Amount) : x.Amount;
                if (dictionary.ContainsKey(Id))
                {
                    dictionary[Id] = dictionary[Id] + Amount;
                }
                else
                {
                    dictionary.Add(Id, Amount);
                }
            });

            foreach (KeyValuePair<int, decimal> entry in dictionary)
            {
                // Zero and negative balances produce no entry.
                if (entry.Value > decimal.Zero)
                {
                    // Any row for the id works here because name and birth date come from the same
                    // patient record, so the first match is taken.
                    var transaction = transactions.Find(x => x.TransactionPatientId == entry.Key);
                    dtos.Add(new PatientCreditsDTO() { Id = (int)transaction.TransactionPatientId, Active = true, Name = transaction.Name, DoB = transaction.DoB, Amount = entry.Value });
                }
            }

            // The list is not sorted, and it is empty when no patient nets above zero.
            return dtos;
        }

        public List<ClientCreditsDTO> GetClientCredits(DateTime? start, DateTime? end)
        {
            List<ClientCreditsDTO> dtos = new List<ClientCreditsDTO>();

            // The projection reaches the state name through zip code and city, so a client with no
            // zip code chain would have no city or state to project.
            var transactions = _context.GetRepository<BillingTransaction>().GetActives()
                .Include(x => x.TransactionClient.ZipCode.City.State)
                .Where(x =>
                    (x.TransactionType == BillingTransactionType.RETURN ||
                    x.TransactionType == BillingTransactionType.REFUND ||
                    x.TransactionType == BillingTransactionType.DUECREDIT ||
                    x.TransactionType == BillingTransactionType.WRITEOFF) &&
                    x.TransactionClientId != null &&
                    (!end.HasValue || DbFunctions.TruncateTime(x.Date) <= DbFunctions.TruncateTime(end)) &&
                    (!start.HasValue || DbFunctions.TruncateTime(x.Date) >= DbFunctions.TruncateTime(start)))
                .Select(x => new { x.TransactionType, x.Amount, x.TransactionClientId, Name = x.TransactionClient.Name, Address = x.TransactionClient.Address, State = x.TransactionClient.ZipCode.City.State.Name, City = x.TransactionClient.ZipCode.City.Name })
                .ToList();

            Dictionary<int, decimal> dictionary = new Dictionary<int, decimal>();
            transactions.ForEach(x =>
            {
                // The query excluded rows without a client id, so the cast has a value.
                var Id = (int)x.TransactionClientId;
                // The signs match the patient calculation: refunds and due credits reduce the
                // balance.
                var Amount = x.TransactionType == BillingTransactionType.REFUND || x.TransactionType == BillingTransactionType.DUECREDIT ? decimal.Negate(x.Amount) : x.Amount;
                if (dictionary.ContainsKey(Id))
                {
                    dictionary[Id] = dictionary[Id] + Amount;
                }
                else
                {
                    dictionary.Add(Id, Amount);
                }
            });

            foreach (KeyValuePair<int, decimal> entry in dictionary)
            {
                if (entry.Value > decimal.Zero)
                {
                    // Name, address, city and state are read from the first row found for this
                    // client.
                    var transaction = transactions.Find(x => x.TransactionClientId == entry.Key);
                    dtos.Add(new ClientCreditsDTO() { Id = (int)transaction.TransactionClientId, Active = true, Name = transaction.Name, Address = transaction.Address, City = transaction.City, State = transaction.State, Amount = entry.Value });
                }
            }

            return dtos;
        }
    }
}
