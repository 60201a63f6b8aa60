/*
 * Manages patient invoices: it moves collection-letter levels up or down, renumbers charges order
 * by order, and turns orders and their charges into new open patient invoices. Invoice creation
 * builds one invoice per order from the passed charge data and marks the matching charge entities
 * invoiced. It then derives each order's billing status from those charge statuses and commits.
 * After that it re-reads the new invoices and draws each patient's stored patient and insurance
 * credit totals down against them as payments. Fully covered invoices are marked paid, and the
 * invoices are then passed to zero-price processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Reports.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoicePatient : DAO<BillingInvoicePatient>, IDAOInvoicePatient
    {
        /// <summary>
        /// Walks the orders from highest order id to lowest and hands each order's charges to
        /// DAOInvoiceClient.ReorderCharge. One position counter is shared by all the calls. Nothing
        /// is committed here.
        /// </summary>
        public void ReorderCharges(IEnumerable<ChargeClientPatientDTO> orderCharges)
        {
            // Passed by ref, so whatever value one order's call leaves here is where the next
            // order's call starts; it is not reset per order.
            var newTabPos = 1;

            // Distinct order ids in descending order; charges on orders 5, 9, 5 give [9, 5].
            var orderIdgroup = orderCharges.GroupBy(t => t.OrderId).Select(t => t.Key).OrderByDescending(t => t).ToList();
            foreach (var orderid in
                orderIdgroup)
                DAOInvoiceClient.ReorderCharge(orderCharges.Where(t => t.OrderId == orderid), ref newTabPos);
        }

        /// <summary>
        /// Raises each listed invoice one collection-letter level in memory, then persists the
        /// whole batch with one BulkCommit.
        /// </summary>
        public void IncreaseCollectionLetterLevel(IEnumerable<int> invoiceIds)
        {
            const int bulkSize = 1000;
            var invoices = this.GetById(invoiceIds, false, bulkSize);
            foreach (var invoice in invoices)
            {
                switch (invoice.CollectionLetterLevel)
                {
                    case BillingCollectionLetterLevel.FIRST_LETTER:
                        invoice.CollectionLetterLevel = BillingCollectionLetterLevel.SECOND_LETTER;
                        break;
                    case BillingCollectionLetterLevel.SECOND_LETTER:
                        invoice.CollectionLetterLevel = BillingCollectionLetterLevel.THIRD_LETTER;
                        break;
                    // Example: THIRD_LETTER becomes FOURTH_LETTER. No branch ever raises an
                    // invoice to COLLECTIONS.
                    case BillingCollectionLetterLevel.THIRD_LETTER:
                        invoice.CollectionLetterLevel = BillingCollectionLetterLevel.FOURTH_LETTER;
                        break;
                    // FOURTH_LETTER is the ceiling, so a repeated call leaves it unchanged.
                    case BillingCollectionLetterLevel.FOURTH_LETTER:
                        invoice.CollectionLetterLevel = BillingCollectionLetterLevel.FOURTH_LETTER;
                        break;
                    // Invoices already in COLLECTIONS are left as they are, as is any level with
                    // no case here.
                    case BillingCollectionLetterLevel.COLLECTIONS:
                        break;
                }
            }
            _context.BulkCommit();
        }

        /// <summary>
        /// Mirror of IncreaseCollectionLetterLevel, stepping one level down with FIRST_LETTER as
        /// the floor. COLLECTIONS is left unchanged.
        /// </summary>
        public void DecreaseCollectionLetterLevel(IEnumerable<int> invoiceIds)
        {
            const int bulkSize = 1000;
            var invoices = this.GetById(invoiceIds, false, bulkSize);
            foreach (var invoice in invoices)
            {
                switch (invoice.CollectionLetterLevel)
                {
                    case BillingCollectionLetterLevel.FIRST_LETTER:
                        invoice.CollectionLetterLevel = BillingCollectionLetterLevel.FIRST_LETTER;
                        break;
                    case BillingCollectionLetterLevel.SECOND_LETTER:
                        // Example: SECOND_LETTER and FIRST_LETTER both end at FIRST_LETTER.
                        invoice.CollectionLetterLevel = BillingCollectionLetterLevel.FIRST_LETTER;
                        break;
                    case BillingCollectionLetterLevel.THIRD_LETTER:
                        invoice.CollectionLetterLevel = BillingCollectionLetterLevel.SECOND_LETTER;
                        break;
                    case BillingCollectionLetterLevel.FOURTH_LETTER:
                        invoice.CollectionLetterLevel = BillingCollectionLetterLevel.THIRD_LETTER;
                        break;
                    case BillingCollectionLetterLevel.COLLECTIONS:
                        break;
                }
            }
            _context.BulkCommit();
        }

        /// <summary>
        /// Builds one open patient invoice per order DTO, with one invoice-data row per passed
        /// charge of that order. It saves everything in one commit, then applies stored credits and
        /// zero-price processing to the saved invoices.
        /// </summary>
        public void CreatePatientInvoices(List<InvoiceClientPatientDTO> ordersParam, List<ChargeClientPatientDTO> chargesParam)
        {
            var orderIds = ordersParam.Select(x => x.Id).ToList();
            var chargeIds = chargesParam.Select(x => x.Id).ToList();

            var invoices = new List<BillingTransaction>();

            // Entities are loaded for every charge on the listed orders, not just the passed ones.
            // CheckOrdersAndUpdate therefore sees each order's full charge set when it decides the
            // billing status.
            var orders = _context.GetRepository<Order>().GetAll(false).Where(x => orderIds.Contains(x.Id)).ToList();
            var charges = _context.GetRepository<Charge>().GetAll(false).Where(o => orderIds.Contains(o.OrderId)).ToList();
            // One server timestamp is shared by every invoice created in this call.
            var cDateTimeNow = _context.GetUTCServerTime();

            foreach (var orderDto in ordersParam)
            {
                var invoice = new BillingInvoicePatient();
                var invoiceData = new List<BillingInvoiceData>();

                var order = orders.Find(x => x.Id == orderDto.Id);
                var orderCharges = chargesParam.Where(x => x.OrderId == orderDto.Id).ToList();

                invoice.PatientResponsability = orderDto.PatientResponsability;
                invoice.Date = cDateTimeNow;
                invoice.PatientId = orderDto.PatientID;
                invoice.TransactionPatientId = orderDto.PatientID;
                invoice.TransactionType = BillingTransactionType.INVOICE;
                invoice.Status = BillingInvoiceStatus.OPEN;
                invoice.Orders = new List<Order> { order };
                // Voided charges are excluded from the total. For example, 2 units at 10 plus a
                // voided 1 unit at 5 gives Amount 20.
                invoice.Amount = orderCharges.Where(c => c.ChargeStatus != BillingChargeStatus.VOIDED)
                    .Sum(c => c.NumberOfUnits * c.Price);

                // Every passed charge becomes an invoice line, voided ones included, keeping its
                // own price, units, deductible, copay, coinsurance and position.
                foreach (var orderCharge in orderCharges)
                {
                    var invoiceDatum = new BillingInvoiceData
                    {
                        Invoice = invoice,
                        ChargeId = orderCharge.Id,
                        Price = orderCharge.Price,
                        Units = orderCharge.NumberOfUnits,
                        Deductible = orderCharge.Deductible, CoPay = orderCharge.CoPay, CoIns = orderCharge.CoIns,
                        Position = orderCharge.position,
                    };

                    // The tracked charge entity is flipped to INVOICED here. This must happen
                    // before CheckOrdersAndUpdate reads the statuses below.
                    charges.Find(f => f.Id == orderCharge.Id).Status = BillingChargeStatus.INVOICED;
                    invoiceData.Add(invoiceDatum);
                }

                invoice.InvoiceData = invoiceData;

                invoices.Add(invoice);
            }

            // The invoices, their data rows, the changed charge statuses and the order statuses
            // are all saved by the single BulkCommit.
            _context.Insert(invoices.Cast<BillingInvoicePatient>());
            CheckOrdersAndUpdate(orders, charges);
            _context.BulkCommit();

            // Ids are collected only after the commit. The invoices are then re-read through the
            // repository before credits are applied.
            var invoiceIds = invoices.Select(x => x.Id).ToList();
            var newInvoices = _context.GetRepository<BillingInvoicePatient>().GetAll().Where(x => invoiceIds.Contains(x.Id)).ToList();

            this.CheckAndApplyCreditsOptimized(newInvoices);

            this.IntentionalZeroPriceProcess(newInvoices);
        }

        /// <summary>
        /// Sets each order to READY_TO_BILL while any of its charges is still NOT_INVOICED,
        /// otherwise to BILLED. An order with no loaded charges becomes BILLED.
        /// </summary>
        private void CheckOrdersAndUpdate(List<Order> orders, List<Charge> charges)
        {
            foreach (var order in orders)
            {
                var allChargesCreditOrNotInvoiced = charges
                    .Where(x => x.OrderId == order.Id)
                    .ToList()
                    .Any(c => c.OrderId == order.Id && c.Status == BillingChargeStatus.NOT_INVOICED);

                // Example: charges INVOICED and NOT_INVOICED give READY_TO_BILL; all INVOICED, or
                // INVOICED and VOIDED, give BILLED.
                order.BillingStatus = allChargesCreditOrNotInvoiced ? BillingStatus.READY_TO_BILL : BillingStatus.BILLED;
            }
        }

        /// <summary>
        /// Spends each patient's stored credit totals across their invoices in list order. Balances
        /// carry from one invoice to the next, so later invoices of the same patient see what is
        /// left.
        /// </summary>
        private void CheckAndApplyCreditsOptimized(List<BillingInvoicePatient> invoices)
        {
            var patientIds = invoices.Select(x => x.PatientId).Distinct().ToList();
            var credits = _context.GetRepository<BillingCreditTotalPatient>().GetAll(false).Where(x => patientIds.Contains(x.PatientId)).ToList();

            var totalCreditPatient = new Dictionary<int, decimal>();
            var totalCreditInsurance = new Dictionary<int, decimal>();
            var invoiceIdsToPaid = new List<int>();

            // A patient with no credit row of a type starts at zero for that type.
            foreach (var patientId in patientIds)
            {
                var patientAccountPatientCredit =
                    credits.FirstOrDefault(x => x.PatientId == patientId && x.CreditType == BillingCreditType.PATIENT);
                var patientAccountInsuranceCredit = credits
                    .FirstOrDefault(x => x.PatientId == patientId && x.CreditType == BillingCreditType.INSURANCE);

                totalCreditInsurance.Add(patientId, patientAccountInsuranceCredit?.Amount ?? decimal.Zero);
                totalCreditPatient.Add(patientId, patientAccountPatientCredit?.Amount ?? decimal.Zero);
            }
            
            var payments = new List<BillingTransaction>();

            foreach (var transaction in invoices)
            {
                var totalpatientCoveredAmount = totalCreditPatient[transaction.PatientId];
                var totalInsuranceCoveredAmount = totalCreditInsurance[transaction.PatientId];

                // invoice covered amounts
                decimal invoivePatientCoveredAmount = 0;
                decimal invoiceInsuranceCoveredAmount = 0;

                // Invoices whose patient has no credit of either type are skipped entirely,
                // including the check that marks them paid.
                if (!((totalpatientCoveredAmount + totalInsuranceCoveredAmount) == 0M))
                {
                    //patient Covered
                    if (totalpatientCoveredAmount > decimal.Zero)
                    {
                        // Patient credit is used first and is capped at the invoice amount.
                        if (transaction.Amount - totalpatientCoveredAmount >= decimal.Zero)
                        {
                            invoivePatientCoveredAmount += totalpatientCoveredAmount;
                        }
                        else
                        {
                            invoivePatientCoveredAmount += transaction.Amount;
                        }

                        totalCreditPatient[transaction.PatientId] -= invoivePatientCoveredAmount;
                    }

                    //insurance Covered
                    if (totalInsuranceCoveredAmount > decimal.Zero &&
                        transaction.Amount > invoivePatientCoveredAmount)
                    {
                        // Insurance credit covers only what patient credit left. Example: Amount
                        // 100, patient credit 30, insurance credit 100 gives patient 30 and
                        // insurance 70. The insurance balance drops to 30, and the invoice is
                        // fully covered.
                        if (transaction.Amount - invoivePatientCoveredAmount - totalInsuranceCoveredAmount >= decimal.Zero)
                        {
                            invoiceInsuranceCoveredAmount += totalInsuranceCoveredAmount;
                        }
                        else
                        {
                            invoiceInsuranceCoveredAmount += (transaction.Amount - invoivePatientCoveredAmount);
                        }

                        totalCreditInsurance[transaction.PatientId] -= invoiceInsuranceCoveredAmount;
                    }

                    decimal totalCovered = invoiceInsuranceCoveredAmount + invoivePatientCoveredAmount;
                    if (totalCovered > decimal.Zero)
                    {
                        // The server time is read once per payment, so payments in one call may
                        // carry different dates.
                        var cDateTimeNow = _context.GetUTCServerTime();
                        // One payment per invoice holds both credit portions combined, linked to
                        // the invoice through ParentTransactionId.
                        payments.Add(new BillingPayment
                        {
                            Active = true,
                            Amount = totalCovered,
                            Date = cDateTimeNow,
                            TransactionPatientId = transaction.PatientId,
                            TransactionType = BillingTransactionType.PAYMENT,
                            ParentTransactionId = transaction.Id,
                        });
                    }

                    // A zero-amount invoice whose patient has nonzero credit matches here with no
                    // payment and is still marked paid.
                    if (totalCovered == transaction.Amount)
                    {
                        invoiceIdsToPaid.Add(transaction.Id);
                    }
                }
            }

            if (payments.Any())
            {
                var batchItemsPayments = payments.Cast<BillingPayment>();
                _context.Insert(batchItemsPayments);
            }

            // Only credit rows that already exist receive the remaining balance. A missing type
            // stayed at zero and was never drawn on.
            foreach (var patientId in patientIds)
            {
                var patientCreditEntity = credits
                    .FirstOrDefault (x => x.PatientId == patientId &&
                                          x.CreditType == BillingCreditType.PATIENT);

                var insuranceCreditEntity = credits
                    .FirstOrDefault (x => x.PatientId == patientId && 
                                          x.CreditType == BillingCreditType.INSURANCE);

                if (patientCreditEntity != null)
                {
                    patientCreditEntity.Amount = totalCreditPatient[patientId];
                }

                if (insuranceCreditEntity != null)
                {
                    insuranceCreditEntity.Amount = totalCreditInsurance[patientId];
                }
            }

            // Payments and reduced credit balances are saved together before the invoice and
            // charge statuses change.
            _context.BulkCommit();

            // Status updates for fully covered invoices and their charges run only after that
            // commit, through _daoInvoice.
            if (invoiceIdsToPaid.Any())
            {
                _daoInvoice.UpdateStatus(invoiceIdsToPaid, BillingInvoiceStatus.PAID);
                _daoInvoice.UpdateStatusChargesToPaid(invoiceIdsToPaid);
            }
        }
    }
}
