/*
 * Links billing fees to orders and creates their calculated charges. Each method loads the fee
 * entities whose ids appear as ChargeId in the incoming charges. For each loaded fee, it visits
 * every distinct order paired with it that is not yet in the fee's Orders. It adds a link row for
 * that order and inserts the charge rows. Inserts and fee updates are queued on _context and
 * written by one BulkCommit per method, only when at least one fee was found.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;


namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoicePatient : DAO<BillingInvoicePatient>, IDAOInvoicePatient
    {
        /// <summary>
        /// Works on a whole batch: fee ids in the list that match no stored fee load nothing and
        /// are passed over without error.
        /// </summary>
        private void AddAdditionalFeeToOrder(IList<ChargeClientPatientDTO> charges)
        {
            var additionalFeeRepo = _context.GetRepository <BillingAditionalFee>();
            // A fee charge carries its fee's id in ChargeId (as AddAdditionalFeeCharge sets it).
            var aditionalFeeIds = charges.Select(x => x.ChargeId).Distinct();

            var lstOrderIds = charges.Select(x => x.OrderId);

            var additionalFees = additionalFeeRepo.GetById(aditionalFeeIds, false, 1000).ToList();

            foreach (var item in additionalFees)
            {
                // Snapshot of order ids linked before this call, so orders added in the loop below
                // are not rechecked against it.
                var existOrders = item.Orders.Select(x => x.OrderId).ToList();
                // Example: charges for fee 5 on orders 10, 10 and 11, with 10 already linked,
                // yield only order 11 here.
                foreach (var orderId in charges.Where(x => x.ChargeId == item.Id).Select(x => x.OrderId).Distinct().Where(x => !existOrders.Contains(x)).ToList())
                {
                    item.Orders.Add(new M2MBillingAditionalFeeOrder
                    {
                        OrderId = orderId,
                        AditionalFeeId = item.Id,
                        BillingLevel = BillChargeStatus.CALCULATED,
                        Active = true
                    });
                    //Add charge with unints
                    if (item.CptCodes.Any())
                    {
                        // One charge per CPT code on the fee, priced from that code with its
                        // quantity as units; a fee with two codes gives two charge rows per new
                        // order.
                        foreach (var cptCode in item.CptCodes)
                        {
                            var charge = new AdditionalFeeCharge()
                            {
                                AdditionalFeeId = item.Id,
                                OrderId = orderId,
                                Status = BillingChargeStatus.CALCULATED,
                                Active = true,
                                Price = cptCode.CptCode.Price,
                                Units = cptCode.Quantity
                            };
                            _context.Insert(charge);
                        }
                    }
                    else
                    {
                        // With no CPT codes the order still gets a single charge, at zero price
                        // and one unit.
                        var charge = new AdditionalFeeCharge()
                        {
                            AdditionalFeeId = item.Id,
                            OrderId = orderId,
                            Status = BillingChargeStatus.CALCULATED,
                            Active = true,
                            Price = 0.00M,
                            Units = 1
                        };
                        _context.Insert(charge);
                    }
                }
                // Marks the fee, with its new Orders entries, for saving in the commit below.
                _context.Update(item);
            }
            // Skips the commit when no fee matched the given ids.
            if (additionalFees.Any())
            {
                _context.BulkCommit(true);
            }
        }

        /// <summary>
        /// Same flow as the additional-fee method, but writes exactly one charge per new order.
        /// </summary>
        public void AddTravelFeeToOrder(IList<ChargeClientPatientDTO> charges)
        {
            var travelFeeRepo = _context.GetRepository<BillingTravelFee>();
            var travelFeeIds = charges.Select(x => x.ChargeId).Distinct();

            var lstOrderIds = charges.Select(x => x.OrderId);

            var travelFees = travelFeeRepo.GetById(travelFeeIds, false, 1000).ToList();

            foreach (var travelFee in travelFees)
            {
                // Units come from the first charge matching this fee; every new order for the fee
                // gets that NumberOfUnits, even if later charges for it carry other values.
                var chargeTravelFee = charges.First(x => x.ChargeId == travelFee.Id);
                var existOrders = travelFee.Orders.Select(x => x.OrderId).ToList();
                foreach (var orderId in charges.Where(x => x.ChargeId == travelFee.Id).Select(x => x.OrderId).Distinct().Where(x => !existOrders.Contains(x)).ToList())
                {
                    // BillingUnits on the link row matches Units on the charge created with it.
                    travelFee.Orders.Add(new M2MBillingTravelFeeOrder
                    {
                        OrderId = orderId,
                        TravelFeeId = travelFee.Id,
                        BillingUnits = chargeTravelFee.NumberOfUnits,
                        Active = true
                    });

                    //Add charge with unints
                    var charge = new TravelFeeCharge()
                    {
                        TravelFeeId = travelFee.Id,
                        OrderId = orderId,
                        Status = BillingChargeStatus.CALCULATED,
                        Active = true,
                        Price = travelFee.BillingCptCodeId != null ? travelFee.CptCode.Price : 0.00M,
                        Units = chargeTravelFee.NumberOfUnits
                    };
                    // Price comes from the fee's CPT code when BillingCptCodeId is set, otherwise
                    // it is zero.
                    _context.Insert(charge);
                }

                _context.Update(travelFee);
            }

            // As above, commit only when some travel fee was loaded.
            if (travelFees.Any())
            {
                _context.BulkCommit(true);
            }
        }
    }
}
