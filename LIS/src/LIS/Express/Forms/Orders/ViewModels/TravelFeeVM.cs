/*
 * Carries one travel fee on an order, with its code, name, billing type and unit count, and treats
 * two instances as equal when they refer to the same travel fee.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

namespace LIS.Express.Forms.Orders.ViewModels
{
    public class TravelFeeVM : LISDTO
    {
        public TravelFeeVM()
        {

        }

        public int OrderId { get; set; }

        public int TravelFeeId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public BillingTravelFeeType Type { get; set; }

        public int BillingUnits { get; set; }


        public override bool Equals(object obj)
        {
            // Null or any object that is not a TravelFeeVM is unequal.
            if (!(obj is TravelFeeVM feeVM))
                return false;

            // Only TravelFeeId is compared, so fees with TravelFeeId 5 on different orders or with
            // different BillingUnits count as equal.
            return feeVM.TravelFeeId == TravelFeeId;
        }
    }
}
