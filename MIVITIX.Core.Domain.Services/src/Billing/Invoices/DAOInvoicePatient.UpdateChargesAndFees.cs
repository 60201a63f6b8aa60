/*
 * Reconciles stored billing rows with edited patient invoice DTOs and adds fee charges to invoice
 * DTOs. UpdateCharges and UpdateInvoiceData match stored rows to DTOs by id. Stored rows whose id
 * no DTO carries are deleted, and matching rows take the DTO's price and units. UpdateTransaction
 * recomputes transaction amounts from DTO charges, and CheckOrderAndUpdate sets an order's billing
 * status from its charges. UpdateCharges and UpdateTransaction only change tracked entities, while
 * UpdateInvoiceData and CheckOrderAndUpdate call BulkCommit. The two Add methods change DTOs in
 * memory only.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoicePatient : DAO<BillingInvoicePatient>, IDAOInvoicePatient
    {
        /// <summary>
        /// Only non-self-pay charges with Billable status are in scope, so other charges of these
        /// orders stay untouched even when no DTO mentions them. DTOs whose id matches no stored
        /// charge are not inserted here.
        /// </summary>
        private void UpdateCharges(List<int> orderIds, IEnumerable<ChargeClientPatientDTO> chargesDtos)
        {
            var chargesDtosList = chargesDtos.ToList();
            var chargesIds = chargesDtosList.Select(o => o.Id).ToList();

            // Each chunk from Split(1000) is queried on its own and the results are flattened into
            // one list. The includes load the modifier and diagnosis rows so they can be deleted
            // along with their charge.
            var charges = orderIds.Split(1000)
                .SelectMany(chunk =>  _context.GetRepository<Charge>()
                    .GetAll(false)
                    .Include(t => t.ModifierForInsuranceCharge)
                    .Include(t => t.DiagnosisForInsuranceCharge)
                    .Where(x => chunk.Contains(x.OrderId) && x.BillMode != BillingChargeBillMode.SelfPay && x.Status == BillingChargeStatus.Billable))
                .ToList();

            var chargesToDelete = charges
                .Where(x => !chargesIds.Contains(x.Id))
                .ToList();

            var chargesToUpdate = charges
                .Where(x => chargesIds.Contains(x.Id))
                .ToList();

            // Dependent modifier and diagnosis rows are deleted before the charge that references
            // them.
            foreach (var charge in chargesToDelete)
            {
                if (charge.ModifierForInsuranceCharge != null)
                {
                    _context.Delete(charge.ModifierForInsuranceCharge);
                }
                
                if (charge.DiagnosisForInsuranceCharge != null)
                {
                    _context.Delete(charge.DiagnosisForInsuranceCharge);
                }
                
                _context.Delete(charge);
            }

            //Update service created charges
            
            foreach (var charge in chargesToUpdate)
            {
                // A match is guaranteed because the charge was selected for having an id in
                // chargesIds. If several DTOs share that id, the first one wins.
                var updtCharge = chargesDtosList.First(x => x.Id == charge.Id);

                charge.Price = updtCharge.Price;
                charge.Units = updtCharge.NumberOfUnits;
            }
        }

        /// <summary>
        /// Transactions are matched where the transaction Id equals a DTO's InvoiceId. Example:
        /// charges of 2 units at 50 and 1 unit at 30 give an Amount of 130, and an invoice with no
        /// charges gives 0.
        /// </summary>
        private void UpdateTransaction(IEnumerable<InvoiceClientPatientDTO> invoices)
        {
            var invoiceDtos = invoices as InvoiceClientPatientDTO[] ?? invoices.ToArray();
            var invoiceids = invoiceDtos.Select(t => t.InvoiceId);
            
            foreach (var transaction in _context.GetRepository<BillingTransaction>()
                         .GetAll(false).Where(t => invoiceids.Contains(t.Id)))
            {
                transaction.Amount = invoiceDtos.Where(t => t.InvoiceId == transaction.Id).SelectMany(t => t.Charges).Select(t => t.NumberOfUnits * t.Price).Sum();
            }
        }

        private void UpdateInvoiceData(ChargeClientPatientDTO[] chargesDtos)
        {
            // Every DTO needs a non-null Parent. The invoice scope is taken from these parents, so
            // invoice-data rows of other invoices are never deleted.
            var invoiceIds = chargesDtos.Select(t => t.Parent.InvoiceId).Distinct();
            var chargesIds = chargesDtos.Select(o => o.InvoiceDataId).ToList();
            
            var charges = _context.GetRepository<BillingInvoiceData>().GetAll(false)
                .Where(x => invoiceIds.Contains(x.InvoiceId))
                .ToList();

            // A row belonging to one of these invoices is removed when no DTO's InvoiceDataId
            // points at it.
            var chargesToDelete = charges
                .Where(x => !chargesIds.Contains(x.Id))
                .ToList();

            foreach (var charge in charges.Where(x => chargesIds.Contains(x.Id)))
            {
                var updtCharge = chargesDtos.First(x => x.InvoiceDataId == charge.Id);

                // Besides price and units, the deductible, copay and coinsurance values are copied
                // from the DTO.
                charge.Price = updtCharge.Price;
                charge.Units = updtCharge.NumberOfUnits;
                charge.Deductible = updtCharge.Deductible;
                charge.CoPay = updtCharge.CoPay;
                charge.CoIns = updtCharge.CoIns;

                _context.Update(charge);
            }

            foreach (var charge in chargesToDelete)
            {
                _context.Delete(charge);
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Billable means at least one charge in the list belongs to this order and is Billable.
        /// Otherwise the order becomes NoCharge, including when the list has no charges for it. The
        /// change is committed at once.
        /// </summary>
        private void CheckOrderAndUpdate(Order order, List<Charge> charges)
        {
            var anyBillableCharge = charges.Any(c => c.OrderId == order.Id && c.Status == BillingChargeStatus.Billable);
            order.BillingStatus = anyBillableCharge ? BillingStatus.Billable : BillingStatus.NoCharge;
            _context.Update(order);
            _context.BulkCommit(true);
        }

        public void AddAdditionalFeeCharge(IEnumerable<InvoiceClientPatientDTO> invoices, IEnumerable<BillingAditionalFee> additionalsFees)
        {
            foreach (var invoice in invoices)
            {
                // Each fee expands into one entry per linked CPT code. A link with no CptCode
                // yields price 0, an empty code and a null CptCodeId.
                var fees = additionalsFees
                    .SelectMany(t => t.CptCodes, (a, c) => new
                    {
                        a.Name,
                        a.Id,
                        Price = c.CptCode != null ? c.CptCode.Price : decimal.Zero,
                        CptCode = c.CptCode != null ? c.CptCode.Code : string.Empty,
                        CptCodeId = c.CptCode?.Id
                    });

                // Charges added earlier in this loop are checked too, so two fees sharing a CPT
                // code add only one charge. A null CptCodeId matches an existing charge whose
                // CptCodeId is also null.
                foreach (var fee in fees)
                {
                    //Solo agregar el cargo si no existe con el id del CptCodeId
                    if (invoice.Charges.Any(x => x.CptCodeId == fee.CptCodeId))
                        continue;

                    // Units are fixed at 1, so Amount equals Price. OrderId is taken from the
                    // invoice's Id.
                    var charge = new ChargeClientPatientDTO
                    {
                        Price = fee.Price,
                        ChargeId = fee.Id,
                        ChargeType = BillingCharge.AdditionalFee,
                        NumberOfUnits = 1,
                        Active = true,
                        Charge = fee.Name,
                        ChargeStatus = BillingChargeStatus.Billable,
                        CptCode = fee.CptCode,
                        CptCodeId = fee.CptCodeId,
                        OrderId = invoice.Id,
                        Parent = invoice,
                        Amount = fee.Price
                    };
                    invoice.Charges.Add(charge);
                }
            }
        }

        public void AddTravelFeeCharge(IEnumerable<InvoiceClientPatientDTO> invoices, IEnumerable<M2MBillingTravelFeeOrderDTO> travelFees)
        {
            var feeIds = travelFees.Select(t => t.TravelFeeId);
            // The travel fee entities are loaded once, before the loop, and reused for every
            // invoice.
            var fees = _context.GetRepository<BillingTravelFee>().GetById(feeIds, false, 1000).ToArray();

            foreach (var invoice in invoices)
            {

                // Units come from the travel fee DTO with the same TravelFeeId. SingleOrDefault
                // throws if two DTOs share that id.
                var feesValues = fees
                                    .Select(t => new
                                    {
                                        t.Name,
                                        t.Id,
                                        Price = t.CptCode != null ? t.CptCode.Price : decimal.Zero,
                                        CptCode = t.CptCode != null ? t.CptCode.Code : string.Empty,
                                        CptCodeId = t.CptCode?.Id,
                                        Units = travelFees.SingleOrDefault(tr => tr.TravelFeeId == t.Id).BillingUnits
                                    });

                foreach (var fee in feesValues)
                {
                    //Solo agregar el cargo si no existe con el id del CptCodeId
                    if (invoice.Charges.Any(x => x.CptCodeId == fee.CptCodeId))
                        continue;

                    // Unlike additional fees, travel charges use the billed units from the
                    // matching travel fee DTO. Amount still holds the single unit Price.
                    var charge = new ChargeClientPatientDTO
                    {
                        Price = fee.Price,
                        ChargeId = fee.Id,
                        ChargeType = BillingCharge.TravelFee,
                        NumberOfUnits = fee.Units,
                        Active = true,
                        Charge = fee.Name,
                        ChargeStatus = BillingChargeStatus.Billable,
                        CptCode = fee.CptCode,
                        CptCodeId = fee.CptCodeId,
                        OrderId = invoice.Id,
                        Parent = invoice,
                        Amount = fee.Price
                    };

                    invoice.Charges.Add(charge);
                }
            }
        }
    }
}
