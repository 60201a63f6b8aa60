/*
 * A serializable link between a standing order and a travel fee, carrying the fee's code, name,
 * type, CPT code and billed units.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.TravelFees
{
    using global::System;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;

    [Serializable]
    public class M2MBillingTravelFeeStandingOrderDTO : LISDTO
    {
        public int StandingOrderId { get; set; }

        public int TravelFeeId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public BillingTravelFeeType Type { get; set; }

        public CptCodeDTO CptCode { get; set; }

        public int BillingUnits { get; set; }

        /// <summary>
        /// Equal whenever TravelFeeId matches, whatever the StandingOrderId or units; null or
        /// another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var m2mBillingTravelFee = obj as M2MBillingTravelFeeStandingOrderDTO;
            return (m2mBillingTravelFee != null) && m2mBillingTravelFee.TravelFeeId == this.TravelFeeId;
        }
    }
}
