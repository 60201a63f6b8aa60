/*
 * Sorts insurance charges into invoice groups that are capped by diagnosis count, and saves
 * invoices built from an order's selected charges. When an invoice is saved, its charges are
 * marked invoiced and the order's billing status is recomputed from the same loaded charge list.
 * It also reads an invoice back into DTOs with billing info and charges, and syncs an order's
 * still-new charges with edited DTOs by deleting or updating them. Finally, it appends
 * additional-fee charges to invoice DTOs in memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.Core.Domain.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        /// <summary>
        /// Puts a charge into the first existing group that can still take its diagnoses, or opens
        /// a new group; the dictionary is changed in place and also returned. Example: with
        /// dxNumber 4, a group whose charges already carry 3 diagnosis codes rejects a charge
        /// carrying 2, since 3 + 2 = 5 exceeds 4.
        /// </summary>
        private Dictionary<int, List<ChargeInsuranceDTO>> InsertCharge(Dictionary<int, List<ChargeInsuranceDTO>> dictionary, ChargeInsuranceDTO dtoInsert, int dxNumber, bool multipleInvoicesCPT)
        {

            // Only diagnosis slots holding a non-empty code are counted, so a charge with no
            // diagnoses adds nothing to a group's total.
            int insertDx = 0;
            if ((dtoInsert.Diagnosis1 != null) && (!string.IsNullOrEmpty(dtoInsert.Diagnosis1.Code)))
            {
                insertDx += 1;
            }

            if ((dtoInsert.Diagnosis2 != null) && (!string.IsNullOrEmpty(dtoInsert.Diagnosis2.Code)))
            {
                insertDx += 1;
            }

            if ((dtoInsert.Diagnosis3 != null) && (!string.IsNullOrEmpty(dtoInsert.Diagnosis3.Code)))
            {
                insertDx += 1;
            }

            if ((dtoInsert.Diagnosis4 != null) && (!string.IsNullOrEmpty(dtoInsert.Diagnosis4.Code)))
            {
                insertDx += 1;
            }

            string cpt = dtoInsert.CptCode;

            bool inserted = false;

            foreach (var valueDictionary in dictionary)
            {
                List<ChargeInsuranceDTO> itemsInvoices = valueDictionary.Value;

                // The group total sums the filled slots of every charge in it, so a code repeated
                // across charges is counted once per charge.
                int dxInCharges = 0;
                itemsInvoices.Select(x => new { x.Diagnosis1, x.Diagnosis2, x.Diagnosis3, x.Diagnosis4 }).ToList().
                    ForEach(d =>
                    {
                        if ((d.Diagnosis1 != null) && (!string.IsNullOrEmpty(d.Diagnosis1.Code)))
                        {
                            dxInCharges++;
                        }

                        if ((d.Diagnosis2 != null) && (!string.IsNullOrEmpty(d.Diagnosis2.Code)))
                        {
                            dxInCharges++;
                        }

                        if ((d.Diagnosis3 != null) && (!string.IsNullOrEmpty(d.Diagnosis3.Code)))
                        {
                            dxInCharges++;
                        }

                        if ((d.Diagnosis4 != null) && (!string.IsNullOrEmpty(d.Diagnosis4.Code)))
                        {
                            dxInCharges++;
                        }
                    });

                var cptInCharges = itemsInvoices.Select(x => x.CptCode).Distinct().ToList();

                if ((dxInCharges + insertDx) <= dxNumber)
                {
                    //Si soporta más facturas evaluo CPT
                    if (multipleInvoicesCPT)
                    {
                        // With multipleInvoicesCPT set, a group that already has this CPT code is
                        // passed over even when the diagnoses fit, so the same code lands in
                        // separate groups.
                        if (!cptInCharges.Contains(cpt))
                        {
                            itemsInvoices.Add(dtoInsert);
                            inserted = true;
                            break;
                        }
                    }
                    else
                    {
                        itemsInvoices.Add(dtoInsert);
                        inserted = true;
                        break;
                    }
                }
            }

            if (!inserted)
            {
                // New groups are keyed Count + 1, giving 1, 2, 3 and so on as long as groups are
                // only added here.
                dictionary.Add(dictionary.Count + 1, new List<ChargeInsuranceDTO>() { dtoInsert });
            }

            return dictionary;
        }


        /// <summary>
        /// Builds one invoice from the chosen charge ids of an order, saves it, marks those charges
        /// invoiced and then refreshes the order's billing status.
        /// </summary>
        private BillingInvoiceInsurance CreateInvoice(int orderid, int billTypeid,
                                                    int? payerId, List<int> orderCharges, IEnumerable<ChargeInsuranceDTO> currentCharges)
        {
            //Creamos un objeto factura nueva y seteamos los datos
            BillingInvoiceInsurance invoice = new BillingInvoiceInsurance();
            List<BillingInvoiceData> invoiceData = new List<BillingInvoiceData>();

            //Obtenemos el charge que corresponde a la invoiceData.
            List<Charge> listChargesOfOrder = _context.GetRepository<Charge>().GetAll().Where(o => o.OrderId == orderid).ToList();
            Order order = _context.GetRepository<Order>().GetById(orderid);

            //Seteo datos
            invoice.Date = DateTime.Now;
            invoice.BillTypeId = billTypeid;
            invoice.TransactionBillTypeId = billTypeid;
            invoice.PayerId = payerId;
            invoice.TransactionPayerId = payerId;
            invoice.TransactionType = BillingTransactionType.INVOICE;
            invoice.Status = BillingInvoiceStatus.NotPrinted;
            invoice.Orders = new List<Order>() { order };
            // The total is taken before any status changes below and skips NotEvaluated charges;
            // e.g. selected charges of 2 units at 50 and 1 unit at 30 give 130.
            invoice.Amount = listChargesOfOrder
                                    .Where(c => orderCharges.Contains(c.Id) && c.Status != BillingChargeStatus.NotEvaluated)
                                    .Sum(c => (c.Units * c.Price));

            List<ChargeInsuranceDTO> chargesDTO = currentCharges.ToList();

            foreach (int entry in orderCharges)
            {
                Charge charge = listChargesOfOrder.FirstOrDefault(f => f.Id == entry);
                ChargeInsuranceDTO dto = chargesDTO.FirstOrDefault(t => t.Id == entry);

                // An id missing from the order's charges or from currentCharges gets no invoice
                // line, though a matching order charge still counts toward Amount above.
                if (charge != null && dto != null)
                {
                    BillingInvoiceData bInvoiceData = new BillingInvoiceData
                    {
                        Invoice = invoice,
                        ChargeId = entry,
                        Price = charge.Price,
                        Units = charge.Units,
                        Position = dto.position
                    };

                    // Status is changed on the loaded objects, so the later status check sees the
                    // new values without reloading.
                    charge.Status = BillingChargeStatus.Invoiced;
                    _context.Update(charge);

                    invoiceData.Add(bInvoiceData);
                }
            }

            invoice.InvoiceData = invoiceData;

            _context.Insert(invoice);
            // The invoice and charge updates are committed before the order check, which commits
            // on its own.
            _context.BulkCommit();

            //Verify is all charges of order was invoiced and update order
            CheckOrderAndUpdate(order, listChargesOfOrder);
            return invoice;
        }

        private void CheckOrderAndUpdate(Order order, List<Charge> charges)
        {
            // True when any charge of the order is still New, which makes the order
            // PARTIALLY_INVOICED; otherwise it becomes INVOICED, so charges in other statuses such
            // as NotEvaluated do not hold it back.
            bool AllChargesInvoiced = charges.Any(c => c.OrderId == order.Id && c.Status == BillingChargeStatus.New);
            order.BillingStatus = AllChargesInvoiced ? BillingStatus.PARTIALLY_INVOICED : BillingStatus.INVOICED;
            _context.Update(order);
            _context.BulkCommit();
        }
           
        /// <summary>
        /// Returns DTOs for one invoice id; when no invoice matches, no order ids are found and the
        /// result is empty.
        /// </summary>
        public IEnumerable<InvoiceInsuranceDTO> GetInvoiceByID(int InvoiceId)
        {
            var invoices = _context.GetRepository<BillingInvoiceInsurance>()
                .GetAll()
                .Where(t => t.Id == InvoiceId);

            // Order ids are split into groups, each group is read from the order view separately,
            // and the results are joined.
            var list = invoices.SelectMany(o => o.Orders).Select(o => o.Id).ToList().Split().SelectMany(chunk => GetInvoicesDtoFromOrderView(chunk));

            var dtos = list.ToList();
            // Kept as a query of the invoice's charge ids and passed to GetChargesByInvoice for
            // each DTO.
            var charges = invoices.SelectMany(t => t.InvoiceData).Select(t => t.ChargeId);

            foreach (var invoice in dtos)
            {
                invoice.Billing = GetInvoiceBillingInfo(invoice.PatientID, InvoiceId);
                invoice.Charges = GetChargesByInvoice(invoice, charges);
            }

            return dtos;
        }


        public void UpdateOrderCharges(List<int> orderIds, List<ChargeInsuranceDTO> chargesDtos)
        {
            var chargesIds = chargesDtos.Select(o => o.Id).ToList();

            // Only New charges that are not DoNotBill are touched, so DTOs pointing at other
            // charges are ignored; the includes load related records so they can be deleted with
            // their charge.
            var chargesToEvaluate = orderIds.Split().SelectMany(chunk =>
                     _context.GetRepository<Charge>().GetAll()
                        .Include(t => t.ModifierForInsuranceCharge)
                        .Include(t => t.DiagnosisForInsuranceCharge)
                        .Where(x => chunk.Contains(x.OrderId)
                        && x.BillMode != BillingChargeBillMode.DoNotBill
                        && x.Status == BillingChargeStatus.New)).ToList();

            //Eliminamos los cargos
            //Eliminamos los registros
            var chargesToDelete = chargesToEvaluate.Where(x => !chargesIds.Contains(x.Id)).ToList();

            //Actualizamos los cargos
            //Actualizamos los registros
            var chargesToUpdate = chargesToEvaluate.Where(x => chargesIds.Contains(x.Id)).ToList();

            // Each removed charge takes its modifier and diagnosis records with it; an empty
            // chargesDtos list deletes every matching charge of the orders.
            foreach (var item in chargesToDelete)
            {
                if (item.ModifierForInsuranceCharge != null)
                {
                    _context.Delete(item.ModifierForInsuranceCharge);
                }
                if (item.DiagnosisForInsuranceCharge != null)
                {
                    _context.Delete(item.DiagnosisForInsuranceCharge);
                }
                _context.Delete(item);
            }

            foreach (var charge in chargesToUpdate)
            {
                // First cannot fail here because chargesToUpdate holds only ids found in
                // chargesDtos; with duplicate DTO ids the first one wins.
                var dto = chargesDtos.First(x => x.Id == charge.Id);
                charge.Price = dto.Price;
                charge.Units = dto.NumberOfUnits;
                charge.OrderingPhysicianId = GetFixedId(dto.OrderingPhysician);
            }

            // Deletes and updates are committed together in one call.
            _context.BulkCommit();
        }

        /// <summary>
        /// An id of 0 is treated like no physician, so the charge gets null instead of 0.
        /// </summary>
        private int? GetFixedId(LISDTO dto)
        {
            if (dto == null)
            {
                return null;
            }

            if (dto.Id != 0)
            {
                return dto.Id;
            }
            return null;
        }

        /// <summary>
        /// Adds each fee that a DTO lacks as a new charge on that DTO; nothing is saved here.
        /// </summary>
        public void AddAdditionalFeeCharge(IEnumerable<InvoiceInsuranceDTO> invoices, IEnumerable<BillingAditionalFee> additionalsFees)
        {
            foreach (var invoice in invoices)
            {
                // One row per fee and CPT-code pair; a fee with no CPT codes yields no rows, and a
                // pair with no CptCode gets price 0 and an empty code.
                var fees = additionalsFees.SelectMany(t => t.CptCodes,
                    (a, c) => new
                    {
                        Name = a.Name,
                        Id = a.Id,
                        Price = c.CptCode != null ? c.CptCode.Price : 0,
                        Code = c.CptCode != null ? c.CptCode.Code : string.Empty,
                        CptCodeId = c.CptCode != null ? (int?)c.CptCode.Id : null
                    }).ToList();

                foreach (var fee in fees)
                {
                    // Presence is judged by ChargeId on the invoice's charges (a fee charge carries its
                    // fee's id there, as set below), matched against the fee id.
                    if (!invoice.Charges.Any(u => u.ChargeId == fee.Id))
                    {
                        // Once a fee's first row is added, its ChargeId matches the fee's later
                        // rows, so a fee with several CPT codes adds a single charge using its
                        // first code.
                        ChargeInsuranceDTO charge = new ChargeInsuranceDTO
                        {
                            Adding = true,
                            Price = fee.Price,
                            ChargeId = fee.Id,
                            ChargeType = BillingCharge.ADDITIONAL_CHARGE,
                            NumberOfUnits = 1,
                            Active = true,
                            Charge = fee.Name,
                            ChargeStatus = BillingChargeStatus.New,
                            CptCode = fee.Code,
                            CptCodeId = fee.CptCodeId,
                            OrderId = invoice.Id,
                            Parent = invoice,
                            Amount = fee.Price,
                        };

                        invoice.Charges.Add(charge);
                    }
                }
            }
        }
    }
}
