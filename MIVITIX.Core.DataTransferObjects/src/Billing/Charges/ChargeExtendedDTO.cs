/*
 * Describes one charge on an order with its code, status, optional CPT code, units, unit price and
 * ordering physician, and computes the line amount.
 */
#region

using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums.MasterFiles;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    public class ChargeExtendedDTO : LISDTO
    {
        public int OrderId { get; set; }
        public int ChargeId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public BillingChargeStatus Status { get; set; }
        public int? CptCodeId { get; set; }
        public string CptCode { get; set; }
        public int Units { get; set; }
        public decimal Price { get; set; }
        public decimal Amount
        {
            get
            {
                // A charge with no CPT code id counts as zero whatever its price; otherwise Amount
                // is Price times Units, e.g. 12.50 × 3 = 37.50.
                if (!CptCodeId.HasValue)
                {
                    return 0;
                }

                return Price * Units;
            }
        }

        public PhysicianDTO OrderingPhysician { get; set; }
    }
}
