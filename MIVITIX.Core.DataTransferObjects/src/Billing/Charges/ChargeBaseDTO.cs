/*
 * Holds a flat charge record with a subset of ChargeDTO's fields. Unlike ChargeDTO, it is
 * concrete, is not marked Serializable, keeps the inherited Equals and has no constructor
 * defaults, so Status, Units and Type start at their zero values.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    public class ChargeBaseDTO : LISDTO
    {
        public int OrderId { get; set; }
        public string Name { get; set; }
        public BillingChargeStatus Status { get; set; }
        public decimal Price { get; set; }
        public int Units { get; set; }
        public int? CptCodeId { get; set; }
        public int? PriceRuleId { get; set; }
        public virtual BillingCharge Type { get; set; }
        public decimal Deductible { get; set; }
        public decimal CoIns { get; set; }
        public decimal CoPay { get; set; }
        public BillingChargeBillMode BillMode { get; set; }
    }
}
