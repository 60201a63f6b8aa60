/*
 * Builds, for a set of insurance invoices, one payment DTO per imported insurance payment
 * identifier. Each DTO carries the matching charge lines and their payment, adjustment and patient
 * responsibility details. Three queries load the data first: payment rows attached to the
 * invoices, header rows per invoice and order, and invoice line rows with their payment charges
 * nested. The loop then groups the payment rows by identifier and takes header data from the first
 * payment row's invoice. It then attaches every invoice line whose payment charges carry that
 * identifier, with charge details from GetChargesInfo and the payment method from
 * GetPaymentMethodDTO.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Z.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// Returns one PaymentInsuranceDTO per distinct InsurancePaymentIdentifier among matching
        /// payment rows. billingHoldCriteria selects the payment rows and the payment charges that
        /// fill the Editable fields, while rows with HoldCriteria.None fill the Payments,
        /// Adjustments and PatientResponsabilities lists. An empty invoiceIds gives an empty
        /// result, since no payment row can match.
        /// </summary>
        public IEnumerable<PaymentInsuranceDTO> GetImportedTransactions(IEnumerable<int> invoiceIds,  
            BillingHoldCriteria billingHoldCriteria = BillingHoldCriteria.DontHold)
        {
            // Identifiers whose invoice has no header row are left out, so this can end up shorter
            // than the number of distinct identifiers.
            var transactions = new List<PaymentInsuranceDTO>();

            // Payment rows whose parent transaction is one of the invoices and whose HoldCriteria
            // equals the argument. The query is materialized before the PaymentId == null filter,
            // so that filter runs in memory and keeps only rows that have no PaymentId of their
            // own. InvoiceId is the parent transaction id, which the loop uses to find header
            // data.
            var batches = _context.GetRepository<BillingPayment>().GetAll(false)
                .Where(t => t.ParentTransactionId != null && invoiceIds.Contains(t.ParentTransactionId.Value) && t.HoldCriteria == billingHoldCriteria)
                .Select(t => new
                {
                    t.Id,
                    t.InsurancePaymentIdentifier,
                    t.ImportedPaymentStatus,
                    InvoiceId = t.ParentTransactionId.Value,
                    t.PaymentMethod,
                    t.PaymentId,
                    t.TransactionType
                })
                .ToList()
                .Where(t => t.PaymentId == null)
                .ToList();


            // One row per order of each active invoice, carrying invoice header and patient
            // fields. Payer falls back to an empty string when the invoice has no payer. An
            // invoice with three orders gives three rows here.
            var invoiceData1 = _context.GetRepository<BillingInvoiceInsurance>().GetActives()
                        .Where(x => invoiceIds.Contains(x.Id))
                        .SelectMany(t => t.Orders, (x, o) => new
                        {
                            x.Id,
                            x.ParentTransactionId,
                            FirstName = o.PatientFirstName,
                            LastName = o.PatientLastName,
                            Billtype = x.BillType.Name,
                            Payer = x.Payer != null ? x.Payer.Name : string.Empty,
                            o.Patient.BirthDate,
                            Client = o.PatientClient.Name,
                            InvoiceCode = x.Code,
                            InvoiceDate = x.Date,
                            InvoiceId = x.Id,
                            Billed = x.Amount,
                            OrderCode = o.CodeValue,
                            OrderId = o.Id,
                            PatientId = o.PatientId,
                            BillTypeId = x.BillType.Id,
                            PayerId = x.PayerId,
                        })
                        .ToList();

            // One row per invoice line, with its charge fields and all its payment charges,
            // whatever their hold criteria or identifier. Billed is price times units, so a price
            // of 25 with 3 units gives 75. ParentPaymentIdentifier takes the payment's own
            // InsurancePaymentIdentifier and falls back to that of the payment it references
            // through Payment, so both kinds group under one identifier. GroupCodes and
            // AdjustmentCodes are read from the same adjustment-code rows, so both lists have one
            // entry per adjustment code.
            var invoiceData = _context.GetRepository<BillingInvoiceInsurance>().GetAll(false)
                        .Where(t => invoiceIds.Contains(t.Id))
                        .SelectMany(t => t.InvoiceData, (invoice, d) => new
                        {
                            InvoiceId = invoice.Id,
                            OrderId = d.Charge.OrderId,
                            OrderNumber = d.Charge.Order.CodeValue,
                            InvoiceDataId = d.Id,
                            Id = d.ChargeId,
                            CptCodeId = d.Charge.CptCode.Id,
                            CptCode = d.Charge.CptCode.Code,
                            Price = d.Charge.Price,
                            NumberOfUnits = d.Charge.Units,
                            ChargeStatus = d.Charge.Status,
                            Position = d.Position,
                            Billed = d.Charge.Price * d.Charge.Units,
                            PaymentCharges = d.paymentCharges.Select(pc => new
                            {
                                Id = pc.Id,
                                Amount = pc.Amount,
                                BillingInvoiceDataId = pc.BillingInvoiceDataId,
                                BillingPaymentId = pc.BillingPaymentId,
                                ChargeId = pc.BillingInvoiceData.ChargeId,
                                TransactionType = pc.BillingPayment.TransactionType,
                                HoldCriteria = pc.BillingPayment.HoldCriteria,
                                Deductible = pc.Deductible,
                                CoPay = pc.CoPay,
                                CoIns = pc.CoIns,
                                PatientResponsabilityAmount = pc.PatientResponsabilityAmount,
                                ParentPaymentIdentifier = pc.BillingPayment.InsurancePaymentIdentifier ?? pc.BillingPayment.Payment.InsurancePaymentIdentifier,
                                RemarkCodes = pc.RemarkCodes.Select(rc => new { rc.Code }),
                                AdjustmentCodes = pc.AdjustmentCodes.Select(ad => new { ad.Id, ad.AdjustmentCode.Code }),
                                GroupCodes = pc.AdjustmentCodes.Select(ad => new { ad.GroupCode })
                            })
                        }).ToList();


            // These are ChargeId values, the Id field of each line row, not InvoiceData ids. A
            // charge that sits on several lines appears more than once. The lookup inside the loop
            // matches on the same charge id.
            var invoiceDataIds = invoiceData.Select(pc => pc.Id).ToList();
            // Materialized once so the per-line lookups below run against an in-memory list.
            var chargeInfo = GetChargesInfo(invoiceDataIds).ToList();

            // Each identifier produces at most one DTO, even when several payment rows, possibly
            // on different invoices, share it. A null identifier forms one group as well.
            foreach (var pId in batches.Select(t => t.InsurancePaymentIdentifier).Distinct())
            {
                // The first row in query order supplies the payment id, payment method and import
                // status. Other rows with the same identifier add nothing to the header. For
                // example, if row 5 on invoice 10 comes before row 6 on invoice 11 and both carry
                // identifier A, the DTO gets PaymentId 5 and invoice 10's header.
                var transaction = batches.First(t => t.InsurancePaymentIdentifier == pId);
                // The identifier is skipped when the batch's invoice has no row in
                // invoiceData1. That happens when the invoice is not active, since this query uses
                // GetActives while batches uses GetAll(false), or when the invoice has no orders.
                // For an invoice with several orders, the patient and order come from the first
                // order row.
                var rData = invoiceData1.FirstOrDefault(x => x.InvoiceId == transaction.InvoiceId);
                if (rData == null)
                {
                    continue;
                }

                // The null-conditional below leaves ChekNumber null when this returns null.
                var paymentInfo = GetPaymentMethodDTO(transaction.PaymentMethod);

                // Id and InvoiceId both hold the invoice id, and PaymentId holds the chosen
                // payment row id. The identifier is stored in both PaymentIdentifier and
                // ImportedPaymentIdentifier, with ImportedPayment set to true.
                var mainDto = new PaymentInsuranceDTO
                {
                    Id = rData.Id,
                    ParentTransactionId = rData.ParentTransactionId,
                    FirstName = rData.FirstName,
                    LastName = rData.LastName,
                    Billtype = rData.Billtype,
                    Payer = rData.Payer,
                    BirthDate = rData.BirthDate,
                    Client = rData.Client,
                    InvoiceCode = rData.InvoiceCode,
                    InvoiceDate = rData.InvoiceDate,
                    InvoiceId = rData.InvoiceId,
                    PaymentId = transaction.Id,
                    Billed = rData.Billed,
                    OrderCode = rData.OrderCode,
                    OrderId = rData.OrderId,
                    PatientId = rData.PatientId,
                    BillTypeId = rData.BillTypeId,
                    PayerId = rData.PayerId,
                    PaymentInfo = paymentInfo,
                    ChekNumber = paymentInfo?.CheckNumber,
                    PaymentIdentifier = pId,
                    ImportedPayment = true,
                    ImportedPaymentIdentifier = pId,
                    ImportedPaymentStatus = transaction.ImportedPaymentStatus
                };

                var charges = new List<PaymentInsuranceChargesDTO>();

                // Lines are taken from every requested invoice, not only the header's invoice. A
                // line is included whenever at least one of its Payment-type payment charges has
                // the current hold criteria and identifier. Lines that carry only adjustments or
                // source payments under this identifier are not included.
                foreach (var rData1 in invoiceData.Where(x => x.PaymentCharges.Any(pc => pc.HoldCriteria == billingHoldCriteria && pc.ParentPaymentIdentifier == pId && pc.TransactionType == BillingTransactionType.Payment)))
                {
                    // Lines whose charge has no entry in chargeInfo are dropped from the DTO.
                    var chargeData = chargeInfo.FirstOrDefault(d => d.Id == rData1.Id);

                    if (chargeData != null)
                    {
                        // The identifier only selects the line; the lists below filter its payment
                        // charges by transaction type and hold criteria alone. A line also matched
                        // by another identifier therefore shows the same charges under both. Each
                        // Editable field takes the first match of its type under
                        // billingHoldCriteria, or null if there is none. Payments, Adjustments and
                        // PatientResponsabilities collect every match with HoldCriteria.None.
                        // EditablePatientResponsability reads the same Payment rows as
                        // EditablePayment, giving their deductible, copay and coinsurance split.
                        var dto = new PaymentInsuranceChargesDTO
                        {
                            InvoiceId = rData1.InvoiceId,
                            OrderId = rData1.OrderId,
                            OrderNumber = rData1.OrderNumber,
                            InvoiceDataId = rData1.InvoiceDataId,
                            Id = rData1.Id,
                            CptCodeId = rData1.CptCodeId,
                            CptCode = rData1.CptCode,
                            Price = rData1.Price,
                            NumberOfUnits = rData1.NumberOfUnits,
                            ChargeStatus = rData1.ChargeStatus,
                            Position = rData1.Position,
                            Billed = rData1.Billed,
                            PaymentChargeDetailIds = rData1.PaymentCharges
                                .Where(t => t.TransactionType == BillingTransactionType.Payment && t.HoldCriteria == billingHoldCriteria)
                                .Select(t => t.Id).ToList(),
                            RemarkCodesList = rData1.PaymentCharges.Where(t => t.TransactionType == BillingTransactionType.Payment && t.HoldCriteria == billingHoldCriteria)
                                .SelectMany(x => x.RemarkCodes).Select(x => x.Code).ToList(),
                            AdjustmentCodesList = rData1.PaymentCharges.Where(t => t.TransactionType == BillingTransactionType.Payment && t.HoldCriteria == billingHoldCriteria)
                                .SelectMany(x => x.AdjustmentCodes).Select(x => x.Code).ToList(),
                            GroupCodeList = rData1.PaymentCharges.Where(t => t.TransactionType == BillingTransactionType.Payment && t.HoldCriteria == billingHoldCriteria)
                                .SelectMany(x => x.GroupCodes).Select(x => x.GroupCode).ToList(),
                            EditablePayment = rData1.PaymentCharges.Where(t => t.TransactionType == BillingTransactionType.Payment && t.HoldCriteria == billingHoldCriteria).Select(p => new PaymentInsuranceTransactionChargesDTo()
                            {
                                ChargeId = p.BillingInvoiceDataId,
                                Amount = p.Amount,
                                Id = p.BillingPaymentId,
                                PaymentChargeId = p.Id
                            }).FirstOrDefault(),
                            EditableSourcePayment = rData1.PaymentCharges.Where(t => t.TransactionType == BillingTransactionType.SourcePayment && t.HoldCriteria == billingHoldCriteria).Select(p => new PaymentInsuranceTransactionChargesDTo()
                            {
                                ChargeId = p.BillingInvoiceDataId,
                                Amount = p.Amount,
                                Id = p.BillingPaymentId,
                                PaymentChargeId = p.Id
                            }).FirstOrDefault(),
                            Payments = rData1.PaymentCharges.Where(x => x.TransactionType == BillingTransactionType.Payment && x.HoldCriteria == BillingHoldCriteria.None).Select(p => new PaymentInsuranceTransactionChargesDTo()
                            {
                                ChargeId = p.BillingInvoiceDataId,
                                Amount = p.Amount,
                                Id = p.BillingPaymentId,
                                PaymentChargeId = p.Id
                            }).ToList(),
                            EditableAdjusment = rData1.PaymentCharges.Where(x => x.TransactionType == BillingTransactionType.NegativeAdjustment && x.HoldCriteria == billingHoldCriteria).Select(p => new PaymentInsuranceTransactionChargesDTo()
                            {
                                ChargeId = p.BillingInvoiceDataId,
                                Amount = p.Amount,
                                Id = p.BillingPaymentId,
                                PaymentChargeId = p.Id
                            }).FirstOrDefault(),
                            EditableSourceAdjusment = rData1.PaymentCharges.Where(x => x.TransactionType == BillingTransactionType.SourceAdjustment && x.HoldCriteria == billingHoldCriteria).Select(p => new PaymentInsuranceTransactionChargesDTo()
                            {
                                ChargeId = p.BillingInvoiceDataId,
                                Amount = p.Amount,
                                Id = p.BillingPaymentId,
                                PaymentChargeId = p.Id
                            }).FirstOrDefault(),
                            Adjustments = rData1.PaymentCharges.Where(x => x.TransactionType == BillingTransactionType.NegativeAdjustment && x.HoldCriteria == BillingHoldCriteria.None).Select(p => new PaymentInsuranceTransactionChargesDTo()
                            {
                                ChargeId = p.BillingInvoiceDataId,
                                Amount = p.Amount,
                                Id = p.BillingPaymentId,
                                PaymentChargeId = p.Id
                            }).ToList(),

                            EditablePatientResponsability = rData1.PaymentCharges.Where(t => t.TransactionType == BillingTransactionType.Payment && t.HoldCriteria == billingHoldCriteria).
                                Select(p => new PaymentInsurancePatientResponsabilityChargesDTo()
                                {
                                    ChargeId = p.BillingInvoiceDataId,
                                    Id = p.BillingPaymentId,
                                    CoIns = p.CoIns,
                                    CoPay = p.CoPay,
                                    Deductible = p.Deductible,
                                    OtherPatientResponsabilityAmount = p.PatientResponsabilityAmount
                                }).FirstOrDefault(),
                            PatientResponsabilities = rData1.PaymentCharges.Where(t => t.TransactionType == BillingTransactionType.Payment && t.HoldCriteria == BillingHoldCriteria.None).
                                Select(p => new PaymentInsurancePatientResponsabilityChargesDTo()
                                {
                                    ChargeId = p.BillingInvoiceDataId,
                                    Id = p.BillingPaymentId,
                                    CoIns = p.CoIns,
                                    CoPay = p.CoPay,
                                    Deductible = p.Deductible,
                                    OtherPatientResponsabilityAmount = p.PatientResponsabilityAmount
                                }).ToList()
                        };
                        // ToList never returns null, so this branch always runs. Distinct keeps
                        // first occurrences in order, so codes N1, N1, M2 become "N1, M2", and an
                        // empty list gives an empty string.
                        if (dto.RemarkCodesList != null)
                        {
                            dto.InsRemarks = string.Join(", ", dto.RemarkCodesList.Distinct());
                        }
                        // Adjustment codes are joined the same way; group codes are kept only as a
                        // list.
                        if (dto.AdjustmentCodesList != null)
                        {
                            dto.InsAdjusted = string.Join(", ", dto.AdjustmentCodesList.Distinct());
                        }
                        // Charge type, id, amount and description come from GetChargesInfo rather
                        // than from the line query.
                        dto.ChargeType = chargeData.ChargeType;
                        dto.ChargeId = chargeData.ChargeId;
                        dto.Charge = chargeData.Charge;
                        dto.Description = chargeData.Description;
                        charges.Add(dto);
                    }
                }
                // The header is added even when no line matched, leaving an empty Charges list.
                mainDto.Charges = charges;
                transactions.Add(mainDto);
            }
            // Results follow the order in which each identifier first appears among the payment
            // rows.
            return transactions;
        }
    }
}
