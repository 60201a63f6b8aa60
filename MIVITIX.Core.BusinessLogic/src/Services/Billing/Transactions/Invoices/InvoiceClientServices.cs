/*
 * Reads and adjusts client-billed invoice data on top of the inherited invoice services, using the
 * shared _context for every query and write. Invoice lookups resolve an invoice's order ids and
 * project rows of the vwBillingOrders view into InvoiceClientPatientDTO. Candidate orders are
 * fetched in chunks of ids and filtered to client bill-to orders that are still awaiting billing.
 * Charge reads are handed to an InvoiceChargeServices built on the same context, with an optional
 * recalculation first. GivingBackCredit turns payment adjustments under given invoices into client
 * credit totals, deletes those payments and commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views.Billing;
using LinqKit;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public class InvoiceClientServices : MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceServices,
        IClientInvoiceServices
    {
        public InvoiceClientServices(string connectionString, SqlConfiguration configuration) : base(connectionString,
            configuration)
        {
        }

        public IList<InvoiceClientPatientDTO> GetInvoiceByID(int invoiceId)
        {
            // This order-id query is not run on its own; it is used inside the view query's filter
            // and is evaluated when ToList runs below.
            var orderIds = this._context.GetRepository<BillingInvoiceClient>()
                .GetAll(noTracking: false)
                .Where(x => x.Id == invoiceId)
                .SelectMany(t => t.Orders)
                .Select(t => t.Id);

            // GetActives leaves out inactive view rows. Unlike GetClientPatientChunk, this
            // projection does not fill ClientCode, OrderDateTime or PatientCode.
            return this._context.GetRepository<vwBillingOrders>().GetActives().Where(t => orderIds.Contains(t.Id))
                .Select(t => new InvoiceClientPatientDTO()
                {
                    Id = t.Id,
                    Code = t.OrderCode,
                    OrderId = t.Id,
                    PatientLastName = t.PatientLastName,
                    PatientFirstName = t.PatientFirstName,
                    PatientDoB = t.PatientDoB,
                    PatientClient = t.Client,
                    PatientPhone = t.PatientPhone,
                    BillingMode = t.BillingSystemStatus,
                    PatientRoom = t.Room,
                    Active = t.Active,
                    IsRequisition = false,
                    Tests = t.TestNames,
                    PatientID = t.PatientId,
                    Physicians = t.OrderingPhysicians,
                    ClientId = t.ClientId,
                    OrderJobStatus = t.OrderStatusJob,
                    OrderBillingStatus = t.OrderBillingStatus,
                    BillingInfoType = t.OrderBillTo,
                    OrderCollectionDate = t.OrderCollectionDate,
                    Status = t.OrderStatus
                }).ToList();
        }

        public IList<InvoiceClientPatientDTO> GetClientInvoices(IEnumerable<int> orderIds)
        {
            // Ids are queried in chunks of up to 1000, so the Contains filter in GetClientPatientChunk stays within
            // one bounded IN list per query. Results from all chunks are concatenated.
            return orderIds.Split(1000).SelectMany(chunkIds => GetClientPatientChunk(chunkIds)).ToList();
        }

        public IList<ChargeClientPatientDTO> GetClientCharges(IEnumerable<int> orderIds, bool reCalculate = false)
        {
            // A new charge service is created on each call, but it works on this instance's
            // _context.
            IChargeServices _chargeServices = new InvoiceChargeServices(this._context);
            // The ids are materialized once, so a lazy orderIds sequence is not enumerated twice
            // when recalculation is requested.
            var zz = orderIds as int[] ?? orderIds.ToArray();
            if (reCalculate)
            {
                // Recalculation runs before GetCharges, so the charges that are returned reflect
                // the stored-procedure results.
                _chargeServices.CreateChargesBySp(zz.ToList());
            }

            return _chargeServices.GetCharges(zz,false);
        }

        public IList<ChargeClientPatientDTO> GetInvoiceClientCharges(int invoiceId, IEnumerable<int> orderIds)
        {
            IChargeServices _chargeServices = new InvoiceChargeServices(this._context);
            return _chargeServices.GetInvoiceCharges(invoiceId, orderIds);
        }

        protected override void GivingBackCredit(IEnumerable<int> invoices)
        {
            // Only Payment_Adjustment payments whose parent transaction is one of the given
            // invoices are loaded, and they are loaded with tracking.
            var payments = this._context.GetRepository<BillingPayment>().GetAll(noTracking: false).Where(
                    t => t.ParentTransactionId != null && invoices.Contains(t.ParentTransactionId.Value) &&
                         t.TransactionType == BillingTransactionType.Payment_Adjustment).ToList();
            
            // When there are no matching adjustments, the method returns before any insert, delete
            // or commit.
            if (!payments.Any()) return;
            {
                // Grouping yields each client id once. Payments with no client id are not credited
                // here, but the loop below still deletes them.
                var clientIds = payments.Where(t => t.TransactionClientId.HasValue).GroupBy(t => t.TransactionClientId.Value)
                    .Select(t => t.Key);

                // Existing totals are loaded tracked, so the Amount increase made below is saved
                // by the final commit.
                var clientCredits = this._context.GetRepository<BillingCreditTotalClient>().GetAll(noTracking: false)
                    .Where(t => t.CreditType == BillingCreditType.Total_Client_Credit && clientIds.Contains(t.ClientId)).ToList();
                
                foreach (var clientId in clientIds)
                {
                    // For example, adjustments of 20 and 30 for client 7 give a total of 50. An
                    // existing credit of 100 for that client becomes 150; without one, a new
                    // record of 50 is inserted.
                    var total = payments.Where(t => t.TransactionClientId == clientId).Sum(t => t.Amount);
                    var cc = clientCredits.FirstOrDefault(t => t.ClientId == clientId);
                    // This client has no Total_Client_Credit record yet, so one is created with
                    // the summed amount and marked active.
                    if (cc == null)
                    {
                        var cc1 = new BillingCreditTotalClient()
                        {
                            ClientId = clientId,
                            Amount = total,
                            CreditType = BillingCreditType.Total_Client_Credit,
                            Active = true
                        };
                        this._context.Insert(cc1);
                    }
                    else
                    {
                        cc.Amount += total;
                    }
                }
            }

            // Every loaded adjustment is deleted, including those without a client id, once its
            // amount has moved into a credit total.
            foreach (var bP in payments)
            {
                this._context.Delete(bP);
            }
            // Inserts, credit updates and deletes are committed together, with concurrency
            // checking.
            this._context.BulkCommit(checkConcurrency:true);
        }

        /// <summary>
        /// Returns a deferred query that runs when GetClientInvoices enumerates it. It keeps only
        /// client bill-to orders whose billing status is need-to-send, partial-sent or
        /// without-billing. It applies no active filter, and it also fills ClientCode,
        /// OrderDateTime and PatientCode.
        /// </summary>
        private IEnumerable<InvoiceClientPatientDTO> GetClientPatientChunk(IEnumerable<int> chunkIds)
        {
            return this._context.GetRepository<vwBillingOrders>().GetAll(noTracking: false)
                .Where(t=>t.OrderBillTo == BillingType.Client)
                .Where(t=>t.OrderBillingStatus == BillingStatus.BILLING_NEED_TO_SEND || t.OrderBillingStatus == BillingStatus.BILLING_PARTIAL_SENT || t.OrderBillingStatus == BillingStatus.BILLING_WITHOUT_BILLING)
                .Where(t => chunkIds.Contains(t.Id))
                .Select(t => new InvoiceClientPatientDTO()
            {
                Id = t.Id,
                Code = t.OrderCode,
                OrderId = t.Id,
                PatientLastName = t.PatientLastName,
                PatientFirstName = t.PatientFirstName,
                PatientDoB = t.PatientDoB,
                PatientClient = t.Client,
                PatientPhone = t.PatientPhone,
                BillingMode = t.BillingSystemStatus,
                PatientRoom = t.Room,
                Active = t.Active,
                IsRequisition = false,
                Tests = t.TestNames,
                PatientID = t.PatientId,
                Physicians = t.OrderingPhysicians,
                ClientId = t.ClientId,
                OrderJobStatus = t.OrderStatusJob,
                OrderBillingStatus = t.OrderBillingStatus,
                BillingInfoType = t.OrderBillTo, 
                OrderCollectionDate = t.OrderCollectionDate,
                Status = t.OrderStatus,
                ClientCode = t.ClientCode,
                OrderDateTime = t.OrderDate,
                PatientCode = t.PatientCode,
            });
        }
    }
}
