using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Reports
{
    /// <summary>
    /// What the client, insurance and collection letter invoice reports read besides the invoice: its active child
    /// transactions and its billed charges, each keyed by the invoice id (chunks of 1000 ids, as the patient report).
    /// </summary>
    internal static class InvoiceReportItems
    {
        public static List<TransactionDTO> Transactions(EfUnitOfWork context, IList<int> invoiceIds)
        {
            return invoiceIds.Split(1000).SelectMany(chunkIds => context.GetRepository<BillingTransaction>().GetActives()
                .Where(t => t.ParentTransactionId != null && chunkIds.Contains(t.ParentTransactionId.Value))
                .Select(t => new TransactionDTO
                {
                    Id = t.Id,
                    Code = t.Code,
                    TransactionType = t.TransactionType,
                    AmountValue = t.Amount,
                    Date = t.Date,
                    ParentTransactionId = t.ParentTransactionId.Value
                })).ToList();
        }

        public static List<BilledClientItemDTO> BilledItems(EfUnitOfWork context, IList<int> invoiceIds)
        {
            return invoiceIds.Split(1000).SelectMany(chunkIds => context.GetRepository<BillingInvoiceData>().GetAll(true)
                .Where(t => chunkIds.Contains(t.InvoiceId))
                .Select(i => new BilledClientItemDTO
                {
                    Id = i.Id,
                    OwnerId = i.InvoiceId,
                    SinglePrice = i.Price,
                    CptCode = i.Charge.CptCode.Code,
                    Name = i.Charge.ChargeName,
                    UnitCount = i.Units,
                    OrderId = i.Charge.OrderId,
                    OrderCode = i.Charge.Order.CodeValue,
                    OrderDate = i.Charge.Order.OrderDate,
                    PatientId = i.Charge.Order.PatientId,
                    PatientBirthDate = i.Charge.Order.Patient.BirthDate,
                    PatientFullName = i.Charge.Order.PatientLastName + ", " + i.Charge.Order.PatientFirstName,
                    ClientId = i.Charge.Order.PatientClientId,
                    Status = i.Charge.Status
                })).ToList();
        }
    }
}
