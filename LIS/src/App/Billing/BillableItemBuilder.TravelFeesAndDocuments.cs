/*
 * Turns an order's travel fee charges into billing line items and exposes the order's exportable
 * documents as document models. TravelFeeBillableItems filters the order's charges by a status
 * chosen from the confirm scope. It pairs each charge with the order's travel fee link row, which
 * supplies the billed units, and yields one item per usable charge. ConvertDocumentsFromOrder
 * hands straight off to GetExportableDocuments. TravelFeeBillableItems is an iterator that runs no
 * query until enumerated, so the unit of work must stay usable until that sequence is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Billing.HL7.Model;

namespace App.Billing
{
    /// <summary>
    /// Builds the billable items of an order.
    /// </summary>
    internal static partial class BillableItemBuilder
    {
        /// <summary>
        /// The travel fee billable items.
        /// </summary>
        /// <param name="order">
        /// The order.
        /// </param>
        /// <param name="scope">
        /// The scope.
        /// </param>
        /// <param name="unitOfWork">
        /// The unit of work.
        /// </param>
        /// <param name="includeUnbilled">
        /// The include unbilled.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable"/>.
        /// </returns>
        public static IEnumerable<BilleableItem> TravelFeeBillableItems(
            Order order,
            ConfirmResult scope,
            IUnitOfWork unitOfWork,
            bool includeUnbilled)
        {
            // The Confirm scope selects charges with status value 1, and every other scope selects
            // status value 32.
            IQueryable<TravelFeeCharge> userTravelFeeCharges;
            if (scope == ConfirmResult.Confirm)
            {
                userTravelFeeCharges = unitOfWork.GetRepository<TravelFeeCharge>()
                    .GetAll(noTracking: false)
                    .Where(e => e.OrderId == order.Id && (int)e.Status == 1);
            }
            else
            {
                userTravelFeeCharges = unitOfWork.GetRepository<TravelFeeCharge>()
                    .GetAll(noTracking: false)
                    .Where(e => e.OrderId == order.Id && (int)e.Status == 32);
            }

            IQueryable<M2MBillingTravelFeeOrder> m2M =
                unitOfWork.GetRepository<M2MBillingTravelFeeOrder>().GetAll(noTracking: false)
                    .Where(e => e.OrderId == order.Id);

            // The link rows are loaded into a list once, so each charge is matched in memory
            // instead of by a separate query per charge.
            List<M2MBillingTravelFeeOrder> m2MItems = m2M.ToList();
            // The charge query executes when this loop starts, not when the method is called.
            foreach (TravelFeeCharge item in userTravelFeeCharges)
            {
                // If several link rows share this travel fee, the first one is used; the OrderId
                // test repeats the query's own filter.
                M2MBillingTravelFeeOrder iterator = m2MItems.FirstOrDefault(x => x.TravelFeeId == item.TravelFeeId && x.OrderId == order.Id);
                // A charge without a link row has no unit count and produces no item.
                if (iterator == null)
                {
                    continue;
                }

                // Zero or negative units skip the charge, even when it has no CPT code.
                if (iterator.BillingUnits <= 0)
                {
                    continue;
                }

                // A charge with no CPT code is yielded without calling AddTravelFeeItem, so Price,
                // Units and Amount keep their defaults and no filler order number is set.
                if (item.CptCode == null)
                {
                    yield return new BilleableItem
                    {
                        Name = item.TravelFee.Name,
                        Code = item.TravelFee.Code,
                        Type = BillableType.TravelFee.ToString(),
                        CptCode = string.Empty
                    };
                }
                else
                {
                    // Only charges with a CPT code go through AddTravelFeeItem, which gets the
                    // scope and includeUnbilled flag and decides by its boolean whether the item
                    // is billed.
                    bool billItem = AddTravelFeeItem(order, item.TravelFeeId, scope, includeUnbilled);
                    if (!billItem)
                    {
                        // A false result skips only this charge; later travel fees are still
                        // yielded if they pass.
                        continue;
                    }

                    // Amount is the CPT price times the link units; for example, a price of 12.5
                    // with 3 units gives 37.5.
                    yield return new BilleableItem
                    {
                        Name = item.TravelFee.Name,
                        Code = item.TravelFee.Code,
                        Type = BillableType.TravelFee.ToString(),
                        CptCode = item.CptCode.Code,
                        Price = item.CptCode.Price,
                        Units = iterator.BillingUnits,
                        Amount = item.CptCode.Price * iterator.BillingUnits,
                        FillerOrderNumber = order.CodeValue,
                        PerformedByIdentifier = string.Empty,
                        PerformedByFirstname = string.Empty,
                        PerformedByLastname = string.Empty
                    };
                }
            }
        }

        /// <param name="documentIndex">
        /// The order id of the documents.
        /// </param>
        /// <param name="unitOfWork">
        /// The unit of work.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable{DocumentModel}"/>.
        /// </returns>
        public static IEnumerable<DocumentModel> ConvertDocumentsFromOrder(
            int documentIndex,
            IUnitOfWork unitOfWork)
        {
            // The arguments are passed in the reverse order of this method's parameters, and the
            // result is returned unchanged.
            return GetExportableDocuments(unitOfWork, documentIndex);
        }
    }
}
