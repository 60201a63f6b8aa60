/*
 * Turns an order's additional-fee charges into billable items, choosing which charges to read by
 * their status according to the confirmation mode. Items are yielded one at a time as the caller
 * enumerates. A charge with no CPT code always yields a bare item with only name, code and type. A
 * charge with a CPT code is kept only if AddAdditionalFeeItem accepts it, and then it also carries
 * price, units and the computed amount.
 */
namespace App.Billing
{
    #region

    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.Domain.Data.Entities.Archive;
    using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
    using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Billing.HL7.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BilleableItem = MIVITIX.LIS.Billing.HL7.Model.BilleableItem;
    using BillingCptCode = MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes.BillingCptCode;
    using Order = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order;

    #endregion

    internal static partial class BillableItemBuilder
    {
        private static IEnumerable<BilleableItem> GetAdditionalFeeItems(IUnitOfWork unitOfWork, Order order, ConfirmResult mode, bool includeAll)
        {
            // Confirm mode reads only charges with status value 1, and every other mode reads
            // status value 32. The query runs only when the loop below is enumerated.
            IQueryable<AdditionalFeeCharge> charges = mode == ConfirmResult.Confirm
                ? unitOfWork.GetRepository<AdditionalFeeCharge>().GetAll(false)
                    .Where(c => c.OrderId == order.Id && (int)c.Status == 1)
                : unitOfWork.GetRepository<AdditionalFeeCharge>().GetAll(false)
                    .Where(c => c.OrderId == order.Id && (int)c.Status == 32);

            foreach (AdditionalFeeCharge charge in charges)
            {
                BillingCptCode cptCode = charge.CptCode;
                // A charge without a CPT code bypasses the AddAdditionalFeeItem check, so it is
                // always yielded, with no price, units or filler order number.
                if (cptCode == null)
                {
                    yield return new BilleableItem
                    {
                        Name = charge.AdditionalFee.Name,
                        Code = charge.AdditionalFee.Code,
                        Type = BillableType.AdditionalFee.ToString(),
                        CptCode = string.Empty
                    };
                    continue;
                }

                // The fee id, mode and includeAll flag decide whether this charge is billed;
                // rejected charges yield nothing.
                if (!AddAdditionalFeeItem(order, charge.AdditionalFeeId, mode, includeAll))
                {
                    continue;
                }

                // Amount is price times units, so a price of 12.50 with 3 units gives 37.50. The
                // performer fields are left empty.
                yield return new BilleableItem
                {
                    Name = charge.AdditionalFee.Name,
                    Code = charge.AdditionalFee.Code,
                    Type = BillableType.AdditionalFee.ToString(),
                    CptCode = cptCode.Code,
                    Price = cptCode.Price,
                    Amount = cptCode.Price * charge.Units,
                    Units = charge.Units,
                    FillerOrderNumber = order.CodeValue,
                    PerformedByIdentifier = string.Empty,
                    PerformedByFirstname = string.Empty,
                    PerformedByLastname = string.Empty
                };
            }
        }
    }
}
