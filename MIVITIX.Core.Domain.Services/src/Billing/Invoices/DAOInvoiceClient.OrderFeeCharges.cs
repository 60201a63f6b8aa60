/*
 * Reconciles the billing charges of orders and attaches additional-fee and travel-fee charges,
 * both to invoice DTOs in memory and to stored entities. UpdateOrderCharges loads the active,
 * non-excluded charges of the given orders, deletes those missing from the DTO list, and copies
 * price and units onto the rest. AddAdditionalFeeCharge and AddTravelFeeCharge only append DTO
 * charges to invoices. AddAdditionalFeeToOrder and AddTravelFeeToOrder link fees to orders and
 * insert fee charge entities. Every method that changes the shared _context ends with BulkCommit,
 * so its queued deletes, updates and inserts are applied together.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using SysDiagnostics = System.Diagnostics;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceClient : DAO<Domain.Data.Entities.Billing.Transactions.Invoices.BillingInvoiceClient>, MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices.IDAOInvoiceClient
    {
        public void UpdateOrderCharges(List<int> orderIds, List<ChargeClientPatientDTO> chargesDtos)
        {
            // The DTO ids decide the outcome: a loaded charge whose id is in this list is edited,
            // and any other loaded charge is deleted.
            var chargesIds = chargesDtos.Select(o => o.Id).ToList();
            // The order ids are split into chunks with 1000 as the size, each chunk runs its own
            // query, and the results are joined. Excluded or non-active charges are never loaded,
            // so they are never deleted or edited. The modifier and diagnosis navigations are
            // included so they can be deleted below.
            var charges = orderIds.Split(1000).SelectMany(chunk => { return _context.GetRepository<Charge>().GetAll(false).Include(t => t.ModifierForInsuranceCharge).Include(t => t.DiagnosisForInsuranceCharge).Where(x => chunk.Contains(x.OrderId) && x.BillMode != BillingChargeBillMode.Excluded && x.Status == BillingChargeStatus.Active); }).ToList();
            // For example, loaded charges 5, 6 and 7 with DTO ids 5 and 7 delete 6 and edit 5 and
            // 7. A DTO id matching no loaded charge is ignored, so nothing is inserted.
            var chargesToDelete = charges.Where(x => !chargesIds.Contains(x.Id)).ToList();
            var chargesToEdit = charges.Where(x => chargesIds.Contains(x.Id)).ToList();

            foreach (var charge in chargesToDelete)
            {
                // The dependent modifier and diagnosis records are deleted along with the charge.
                if (charge.ModifierForInsuranceCharge != null)
                    _context.Delete(charge.ModifierForInsuranceCharge);
                if (charge.DiagnosisForInsuranceCharge != null)
                    _context.Delete(charge.DiagnosisForInsuranceCharge);
                _context.Delete(charge);
            }

            foreach (var charge in chargesToEdit)
            {
                // A match always exists because chargesToEdit holds only ids taken from the DTO
                // list. If two DTOs share an id, the first one wins.
                var newInformationOfCharge = chargesDtos.First(x => x.Id == charge.Id);
                charge.Price = newInformationOfCharge.Price;
                charge.Units = newInformationOfCharge.NumberOfUnits;
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Sets each order to Confirmed if the given list holds at least one active charge for it,
        /// otherwise to Pending, then commits all orders at once.
        /// </summary>
        private void CheckOrderAndUpdate(List<Order> orders, List<Charge> charges)
        {
            foreach (var order in orders)
            {
                // Only the passed list is checked. The status filter matters because the list may
                // contain charges that are not active.
                var chargesOrder = charges.Where(c => c.OrderId == order.Id && c.Status == BillingChargeStatus.Active);
                if (chargesOrder.Any())
                    order.BillingStatus = BillingStatus.Confirmed;
                else
                    order.BillingStatus = BillingStatus.Pending;
                _context.Update(order);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Works on the DTOs only. Nothing is read from or written to the database.
        /// </summary>
        public void AddAdditionalFeeCharge(IEnumerable<InvoiceClientPatientDTO> invoices, IEnumerable<BillingAditionalFee> additionalsFees)
        {
            foreach (var invoice in invoices)
            {
                // Produces one entry per fee and CPT code pair. A fee with no CPT codes produces
                // no entry. A pair whose CptCode is null gets price 0, an empty code and a null
                // CPT id.
                var additionalFeesWithOrders = additionalsFees.SelectMany(t => t.CptCodes, (a, c) => new
                {
                    AditionalFeeId = a.Name,
                    Id = a.Id,
                    Price = c.CptCode != null ? c.CptCode.Price : 0,
                    Code = c.CptCode != null ? c.CptCode.Code : String.Empty,
                    CptCodeId = c.CptCode != null ? c.CptCode.Id : (int?)null
                });
                foreach (var fee in additionalFeesWithOrders)
                {
                    // Entries of the same fee share its Id, so only the first CPT pair of a fee is
                    // added. For example, fee 9 with codes priced 20 and 35 adds only the 20
                    // charge, unless the invoice already holds a charge with ChargeId 9.
                    if (!invoice.Charges.Any(charge => charge.ChargeId == fee.Id))
                    {
                        // OrderId is set from the invoice Id, and Amount equals Price because
                        // units are fixed at 1.
                        var newCharge = new ChargeClientPatientDTO
                        {
                            Price = fee.Price,
                            ChargeId = fee.Id,
                            ChargeType = BillingCharge.AdditionalFeeCharge,
                            NumberOfUnits = 1,
                            Active = true,
                            Charge = fee.AditionalFeeId,
                            ChargeStatus = BillingChargeStatus.Active,
                            CptCode = fee.Code,
                            CptCodeId = fee.CptCodeId,
                            OrderId = invoice.Id,
                            Parent = invoice,
                            Amount = fee.Price
                        };
                        invoice.Charges.Add(newCharge);
                    }
                }
            }
        }

        public void AddTravelFeeCharge(IEnumerable<InvoiceClientPatientDTO> invoices, IEnumerable<M2MBillingTravelFeeOrderDTO> travelFees)
        {
            var ids = travelFees.Select(t => t.TravelFeeId);
            // The fees are loaded once, before the invoice loop, and reused for every invoice.
            var travelFeesforOrders = _context.GetRepository<BillingTravelFee>().GetById(ids).ToArray();
            foreach (var invoice in invoices)
            {
                // Units come from the input entry with the same TravelFeeId. SingleOrDefault
                // throws if two entries share that id.
                var tavelFeesWithOrders = travelFeesforOrders.Select(t => new
                {
                    AditionalFeeId = t.Name,
                    Id = t.Id,
                    Price = t.CptCode != null ? t.CptCode.Price : 0,
                    Code = t.CptCode != null ? t.CptCode.Code : String.Empty,
                    CptCodeId = t.CptCode != null ? t.CptCode.Id : (int?)null,
                    Units = travelFees.SingleOrDefault(tr => tr.TravelFeeId == t.Id).BillingUnits
                });
                foreach (var fee in tavelFeesWithOrders)
                {
                    if (!invoice.Charges.Any(charge => charge.ChargeId == fee.Id))
                    {
                        // Amount is Price, not Price times units. For example, price 10 with 3
                        // units gives Amount 10.
                        var newCharge = new ChargeClientPatientDTO
                        {
                            Price = fee.Price,
                            ChargeId = fee.Id,
                            ChargeType = BillingCharge.TravelFeeCharge,
                            NumberOfUnits = fee.Units,
                            Active = true,
                            Charge = fee.AditionalFeeId,
                            ChargeStatus = BillingChargeStatus.Active,
                            CptCode = fee.Code,
                            CptCodeId = fee.CptCodeId,
                            OrderId = invoice.Id,
                            Parent = invoice,
                            Amount = fee.Price
                        };
                        invoice.Charges.Add(newCharge);
                    }
                }
            }
        }

        /// <summary>
        /// Each fee referenced by any charge is linked to every distinct order in the list, not
        /// only to its own charge's order. For example, charges (order 1, fee 9) and (order 2, fee
        /// 4) link both fees to both orders.
        /// </summary>
        private void AddAdditionalFeeToOrder(IList<ChargeClientPatientDTO> charges)
        {
            var repo = _context.GetRepository<BillingAditionalFee>();
            var orderIds = charges.Select(o => o.OrderId).Distinct();
            var additionalFeeIds = charges.Select(o => o.ChargeId);
            var additionalFees = repo.GetById(additionalFeeIds).ToList();

            foreach (var additionalFee in additionalFees)
            {
                // Orders already linked to the fee are skipped, so calling this again adds no
                // duplicate links or charges.
                var existOrders = additionalFee.Orders.Select(x => x.OrderId).ToList();
                foreach (var orderId in orderIds.Where(x => !existOrders.Contains(x)).ToList())
                {
                    additionalFee.Orders.Add(new M2MBillingAditionalFeeOrder
                    {
                        OrderId = orderId,
                        AditionalFeeId = additionalFee.Id,
                        BillingLevel = BillChargeStatus.Pending,
                        Active = true
                    });

                    // A fee with CPT codes gets one charge per code, priced from the code with
                    // units from its quantity. A fee without codes gets a single zero-price charge
                    // of one unit.
                    if(additionalFee.CptCodes.Any())
                    {
                        foreach (var cptCode in additionalFee.CptCodes)
                        {
                            var newAdditionalFeeCharge = new AdditionalFeeCharge
                            {
                                AdditionalFeeId = additionalFee.Id,
                                OrderId = orderId,
                                Status = BillingChargeStatus.Active,
                                Active = true,
                                Price = cptCode.CptCode.Price,
                                Units = cptCode.Quantity
                            };
                            _context.Insert(newAdditionalFeeCharge);
                        }
                    }
                    else
                    {
                        var newAdditionalFeeCharge = new AdditionalFeeCharge
                        {
                            AdditionalFeeId = additionalFee.Id,
                            OrderId = orderId,
                            Status = BillingChargeStatus.Active,
                            Active = true,
                            Price = 0,
                            Units = 1
                        };
                        _context.Insert(newAdditionalFeeCharge);
                    }
                }
                _context.Update(additionalFee);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Links each referenced travel fee to every distinct order in the list and inserts one
        /// travel-fee charge per new link.
        /// </summary>
        public void AddTravelFeeToOrder(IList<ChargeClientPatientDTO> charges)
        {
            var repo = _context.GetRepository<BillingTravelFee>();
            var orderIds = charges.Select(o => o.OrderId).Distinct();
            var tavelFeeIds = charges.Select(o => o.ChargeId);
            var travelFees = repo.GetById(tavelFeeIds).ToList();

            foreach (var m2m in travelFees)
            {
                // The units of the first charge carrying this fee id are applied to every order
                // linked below.
                var charge = charges.First(x => x.ChargeId == m2m.Id);
                var existOrders = m2m.Orders.Select(x => x.OrderId).ToList();
                foreach (var orderId in orderIds.Where(x => !existOrders.Contains(x)).ToList())
                {
                    m2m.Orders.Add(new M2MBillingTravelFeeOrder
                    {
                        OrderId = orderId,
                        TravelFeeId = m2m.Id,
                        BillingUnits = charge.NumberOfUnits,
                        Active = true
                    });
                    var newAdditionalFeeCharge = new TravelFeeCharge
                    {
                        TravelFeeId = m2m.Id,
                        OrderId = orderId,
                        Status = BillingChargeStatus.Active,
                        Active = true,
                        Price = m2m.BillingCptCodeId != null ? m2m.CptCode.Price : 0,
                        Units = charge.NumberOfUnits
                    };
                    _context.Insert(newAdditionalFeeCharge);

                }
                _context.Update(m2m);
            }

            _context.BulkCommit();
        }
    }
}
