/*
 * Handles invoice rebilling, voiding and paid-invoice follow-up by working across invoices, their
 * charges and their orders through one shared unit of work. Charge status changes go through the
 * charge service and order billing-status updates go through the billing-order service, and both
 * are built on the same context, so all three act on a single set of tracked entities. The rebill
 * and void flows read charge and order ids first, then change charge and invoice status, call the
 * credit and payment hooks, and finally refresh order status. Large id lists are queried in chunks
 * of 1000 and the results are concatenated.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

// ReSharper disable once CheckNamespace
namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public class InvoiceServices : IInvoiceServices
    {
        /// <summary>
        /// Shared with the charge and billing-order services built in each constructor, so
        /// everything works on one context.
        /// </summary>
        protected readonly IUnitOfWork _context;
        private readonly Interfaces.Services.Billing.Charges.IChargeServices _chargeServices;
        private readonly IBillingOrderServices _billingOrderServices;

        protected InvoiceServices(string connectionString, SqlConfiguration configuration)
        {
            // The context is created here and then passed to both helper services, so they share
            // it.
            _context = new EfUnitOfWork(connectionString);
            _chargeServices = new ChargeServices(_context);
            _billingOrderServices = new BillingOrderServices(_context);
        }

        public InvoiceServices(IUnitOfWork context)
        {
            _context = context;
            _chargeServices = new ChargeServices(_context);
            _billingOrderServices = new BillingOrderServices(_context);
        }

        /// <summary>
        /// The null-conditional guard covers only the context; both services are always set by the
        /// constructors.
        /// </summary>
        public virtual void Dispose()
        {
            _context?.Dispose();
            _chargeServices.Dispose();
            _billingOrderServices.Dispose();
        }

        public List<int> GetRelatedOrdersByInvoice(IEnumerable<int> invoiceIds)
        {
            // An order linked to two of the given invoices appears twice in the result, because
            // orders are flattened per invoice and not made distinct.
            return _context.GetRepository<BillingInvoice>().GetAll(noTracking: true).Where(x => invoiceIds.Contains(x.Id)).SelectMany(x => x.Orders).Select(x => x.Id).ToList();
        }

        public virtual List<int> ReBillInvoices(IEnumerable<int> invoiceIds)
        {
            // Materialized once because the ids are enumerated by several later queries.
            var invoiceIdsArray = invoiceIds.ToList();
            // This query is lazy and filters on charge status Billed or Voided, so it runs when
            // UpdateStatus enumerates it, before any status is changed.
            var chargeIdsToReBill = GetChargesToReBillByInvoiceIds(invoiceIdsArray);
            // Cambia estado de los Cargos a facturados con error
            _chargeServices.UpdateStatus(chargeIdsToReBill, BillingChargeStatus.BilledWithError);
            // Obteniendo las ordenes de las facturas a aplicar

            var orders = GetRelatedOrdersByInvoice(invoiceIdsArray);
            // Invoice status is committed before the credit hook and the order update run, so both
            // see the invoice as ReBilled.
            SetStatusInvoice(invoiceIdsArray, BillingInvoiceStatus.ReBilled);
            GivingBackCredit(invoiceIdsArray);

            _billingOrderServices.UpdateBillingStatusForReBillOrders(orders);

            return orders;
        }

        /// <summary>
        /// Unlike ReBillInvoices, this leaves charge and invoice status as they are. It hands the
        /// billed or voided charges and the payment ids to the charge service, returns credit, and
        /// then recomputes order status.
        /// </summary>
        public virtual List<int> ReBillInvoicesAndUpdatePatientResponsabilityCharges(IEnumerable<int> invoiceIds, IEnumerable<int> paymentIds)
        {
            var invoiceIdsArray = invoiceIds.ToList();
            // Materialized so the charge ids are fixed before CreateChargesPatientResponsibility
            // works on them.
            var allCharges = GetChargesToReBillByInvoiceIds(invoiceIdsArray).ToList();
            _chargeServices.CreateChargesPatientResponsibility(allCharges, paymentIds);
            var orders = GetRelatedOrdersByInvoice(invoiceIdsArray);
            GivingBackCredit(invoiceIdsArray);
            _billingOrderServices.UpdateBillingStatus(orders);

            return orders;
        }

        public VoidInvoiceValidationResult CanVoidInvoices(IEnumerable<int> invoiceIds)
        {
            // Selects child transactions of type Invoice whose parent id is one of the given
            // invoices. The three Any calls each run as a separate query against this filter.
            var onHoldTransactions = _context.GetRepository<Domain.Data.Entities.Billing.Transactions.BillingTransaction>().GetAll()
                .Where(t => t.ParentTransactionId.HasValue && invoiceIds.Contains(t.ParentTransactionId.Value) && t.TransactionType == BillingTransactionType.Invoice);

            var hasPaymentsPendingReview = onHoldTransactions.Any(x => x.HoldCriteria == BillingHoldCriteria.PaymentPending);
            var hasPaymentsOnHold = onHoldTransactions.Any(x => x.HoldCriteria == BillingHoldCriteria.OnHold);
            var hasPayments = onHoldTransactions.Any(x => x.HoldCriteria == BillingHoldCriteria.None);

            // For example, one child with PaymentPending and one with None gives
            // HasPaymentsPendingReview and HasPayments true and HasPaymentsOnHold false. An empty
            // id list gives all false.
            return new VoidInvoiceValidationResult
            {
                HasPaymentsPendingReview = hasPaymentsPendingReview,
                HasPaymentsOnHold = hasPaymentsOnHold,
                HasPayments = hasPayments
            };
        }

        public virtual void VoidInvoices(IEnumerable<int> invoiceIds, InternalCommentDTO comment)
        {
            var invoiceIdsArray = invoiceIds.ToList();
            // Invoice codes and order ids are read before anything changes, because the internal
            // comments at the end need them.
            var invoiceOrders = GetOrdersByInvoice(invoiceIdsArray);
            var ordersIds = invoiceOrders.SelectMany(t => t.Orders).ToList();

            var chargeIdsToVoidInvoices = GetChargesToReBillByInvoiceIds(invoiceIdsArray);
            // Cambia estado de los Cargos a Pendientes de Factura
            _chargeServices.UpdatePendingStatus(chargeIdsToVoidInvoices);
            // Invoices are marked Voided after their charges go back to pending.
            SetStatusInvoice(invoiceIdsArray, BillingInvoiceStatus.Voided);
            GivingBackCredit(invoiceIdsArray);
            _billingOrderServices.UpdateBillingStatusForReBillOrders(ordersIds);
            // Pending-review payments are removed after order status is updated; in this class the
            // hook does nothing.
            RemovePaymentsPendingReview(invoiceIdsArray);

            // Comments are written last, once per order of each voided invoice.
            CreateInvoiceInternalComment(invoiceOrders, comment);
        }

        protected IEnumerable<InvoiceDTO> GetInvoicesByOrderIds(IEnumerable<int> orderIds)
        {
            // Matches invoices with at least one of the orders. Each result lists all of that
            // invoice's orders, not only the matched ones, and the query stays lazy until
            // enumerated.
            return _context.GetRepository<BillingInvoice>().GetAll()
                .Where(x => x.Orders.Any(o => orderIds.Contains(o.Id)))
                .Select(x => new InvoiceDTO
                {
                    Id = x.Id,
                    Orders = x.Orders.Select(o => o.Id),
                    Status = x.Status
                });
        }

        public virtual void UpdateOrderBillingStatusForInvoicesPaid(IEnumerable<int> invoicesIds)
        {
            // Invoice ids that match no row are dropped, so the charge lookup and the status
            // update only use invoices that were found.
            var invoices = invoicesIds.Split(1000).SelectMany(GetInvoicesByIds).ToList();
            var invoicesId = invoices.Select(t => t.Id).ToList();

            // With no invoices found, no charges are read and no order status changes.
            if (invoices.Any())
            {
                var charges = _chargeServices.GetChargesByInvoiceIds(invoicesId).ToList();

                _billingOrderServices.UpdateBillingStatus(invoices, charges);
            }
        }

        /// <summary>
        /// Empty hook: it does nothing here, and both rebill flows and VoidInvoices call it after
        /// invoice status is committed.
        /// </summary>
        protected virtual void GivingBackCredit(IEnumerable<int> invoices)
        {
        }

        protected virtual void RemovePaymentsPendingReview(IEnumerable<int> invoicesIds)
        {
        }

        private void CreateInvoiceInternalComment(List<InvoiceOrdersDTO> invoiceOrders, InternalCommentDTO comment)
        {
            // One comment per invoice and order pair. For example, invoice code A1 with orders 5
            // and 6 gives two comments whose text is the resource prefix, a space, "A1:", a
            // newline and then the given text.
            var ordersComment = invoiceOrders.SelectMany(t => t.Orders, (t, x) => new { Invoice = t, orderId = x })
                .Select(t => new OrderInternalComment
                {
                    OrderId = t.orderId,
                    Date = comment.Date,
                    EmployeeId = comment.EmployeeId,
                    OtherUser = comment.OtherUser,
                    Origin = comment.Origin,
                    Text = Properties.Resources.InvoiceInternalComment + " " + t.Invoice.Code + ":" + Environment.NewLine + comment.Text,
                    Active = true
                });

            // All rows are inserted in one bulk call; every field except OrderId and the text is
            // copied from the same comment.
            _context.BulkInsertMultiple(ordersComment);
        }

        private List<InvoiceOrdersDTO> GetOrdersByInvoice(IEnumerable<int> invoiceIds)
        {
            var invoices = _context.GetRepository<BillingInvoice>().GetAll(noTracking: true).Where(x => invoiceIds.Contains(x.Id));

            // Grouping by Id and Code gives one entry per invoice, with its order ids flattened
            // into a list.
            return invoices.GroupBy(x => new { x.Id, x.Code })
                .Select(x => new InvoiceOrdersDTO
                {
                    InvoiceId = x.Key.Id,
                    Code = x.Key.Code,
                    Orders = x.SelectMany(t => t.Orders).Select(t => t.Id).ToList()
                })
                .ToList();
        }

        protected void RemovePayments(IEnumerable<int> paymentIds)
        {
            var billingPaymentCharges = _context.GetRepository<Domain.Data.Entities.Billing.Transactions.Payments.BillingPaymentCharges>()
                .GetAll()
                .Where(t => paymentIds.Contains(t.BillingPaymentId)).ToList();

            // Charge links are deleted before the payments, so no remaining link refers to a
            // deleted payment.
            _context.BulkDeleteMultiple(billingPaymentCharges);

            var payments = _context.GetRepository<Domain.Data.Entities.Billing.Transactions.Payments.BillingPayment>()
                .GetAll()
                .Where(t => paymentIds.Contains(t.Id)).ToList();

            _context.BulkDeleteMultiple(payments);
        }

        private IEnumerable<int> GetChargesToReBillByInvoiceIds(IEnumerable<int> invoiceIds)
        {
            // Returns a lazy sequence. Each chunk of up to 1000 invoice ids runs its own query
            // when enumerated, and a charge is returned once per invoice-data row that links it.
            return invoiceIds.Split(1000).SelectMany(
                chunkIds => _context.GetRepository<BillingInvoiceData>().GetAll(noTracking: true)
                    .Where(x => chunkIds.Contains(x.InvoiceId) && (x.Charge.Status == BillingChargeStatus.Billed || x.Charge.Status == BillingChargeStatus.Voided))
                    .Select(x => x.ChargeId));
        }

        private void SetStatusInvoice(IEnumerable<int> invoiceIds, BillingInvoiceStatus status)
        {
            // Entities are loaded through GetById per chunk so they are tracked, and BulkCommit
            // then writes the new status. An empty list commits nothing changed.
            foreach (var invoice in invoiceIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingInvoice>().GetById(chunkIds, split: false, chunkSize: 1000)))
                invoice.Status = status;

            _context.BulkCommit();
        }

        private IEnumerable<ChargePatientResponsabilityDTO> GetImportedChargeInfoPatientResponsability(IEnumerable<int> chargeIds)
        {
            return _context.GetRepository<Domain.Data.Entities.Billing.Transactions.Payments.BillingPaymentCharges>().GetAll()
                .Include(t => t.BillingInvoiceData)
                .Where(t => chargeIds.Contains(t.BillingInvoiceData.ChargeId))
                .Where(t => t.Deductible > 0 || t.CoPay > 0 || t.CoIns > 0 || t.PatientResponsabilityAmount > 0)
                .Where(t => t.BillingPayment.TransactionType == BillingTransactionType.PatientResponsability)
                .GroupBy(t => t.BillingInvoiceData.ChargeId)
                .Select(x => new ChargePatientResponsabilityDTO
                {
                    Id = x.Key,
                    Deductible = x.Sum(o => o.Deductible),
                    CoPay = x.Sum(o => o.CoPay),
                    CoIns = x.Sum(o => o.CoIns),
                    PatientResponsabilityAmount = x.Sum(o => o.PatientResponsabilityAmount)
                }).ToArray();
        }

        private void UpdatePatientResponsabilityInfo(IEnumerable<ChargePatientResponsabilityDTO> chargePatientResponsabilities)
        {
            var chhargeIds = chargePatientResponsabilities.Select(t => t.Id).ToList();
            var charges = chhargeIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<Domain.Data.Entities.Billing.Charges.Charge>().GetAll().Where(c => chunkIds.Contains(c.Id))).ToList();

            foreach (var charge in charges)
            {
                var chargePatientResponsability = chargePatientResponsabilities.Single(t => t.Id == charge.Id);
                charge.Deductible = chargePatientResponsability?.Deductible ?? decimal.Zero;
                charge.CoIns = chargePatientResponsability?.CoIns ?? decimal.Zero;
                charge.CoPay = chargePatientResponsability?.CoPay ?? decimal.Zero;
                charge.PatientResponsabilityAmount = chargePatientResponsability?.PatientResponsabilityAmount ?? decimal.Zero;

                charge.BillMode = BillingChargeBillMode.BilledPatientResponsability;
                charge.Units = 1;
                charge.Status = BillingChargeStatus.Active;
            }
            _context.BulkCommit();
        }

        private IEnumerable<InvoiceDTO> GetInvoicesByIds(IEnumerable<int> shunk)
        {
            // Same projection as GetInvoicesByOrderIds, but matched on invoice id. It is used per
            // 1000-id chunk and materialized by the caller.
            return _context.GetRepository<BillingInvoice>().GetAll()
                .Where(x => shunk.Contains(x.Id))
                .Select(x => new InvoiceDTO
                {
                    Id = x.Id,
                    Orders = x.Orders.Select(o => o.Id),
                    Status = x.Status
                });
        }

        /// <summary>
        /// The held-billing cases of the orders, for every kind of invoice (moved here from
        /// InvoiceInsuranceServices, which inherits it).
        /// </summary>
        public IList<CaseOrderDTO> GetCasesByOrderId(IEnumerable<int> orderIds)
        {
            // Orders with no held case are filtered out. Each order yields one entry per
            // held-billing case, so an order with two such cases appears twice.
            return _context.GetRepository<Order>().GetAll(false)
                .Where(t => orderIds.Contains(t.Id) && t.Cases.Any(x => x.HoldBilling))
                .SelectMany(
                    t => t.Cases.Where(x => x.HoldBilling),
                    (o, c) => new CaseOrderDTO
                    {
                        Id = c.Id,
                        CaseCode = c.Code,
                        OrderId = o.Id,
                        HoldBilling = c.HoldBilling,
                        OrderCode = o.CodeValue
                    }).ToList();
        }
    }
}
