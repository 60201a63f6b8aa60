/*
 * Holds one billed row with paired per-diem and client columns; each side has an owner, name, unit
 * count, CPT code, unit price and a total derived from those values.
 */
#region Using Directives


#endregion


namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class BilledAdvancedItemDTO: LISDTO
    {
        public int Perdiem_OwnerId { get; set; }
        public string Perdiem_Name { get; set; }
        public int Perdiem_UnitCount { get; set; }
        public string Perdiem_CptCode { get; set; }
        /// <summary>
        /// The total is not stored. It is recomputed on every read, so 3 units at 12.50 give 37.50
        /// and 0 units give 0.
        /// </summary>
        public decimal Perdiem_Price => Perdiem_UnitCount * Perdiem_SinglePrice;
        public decimal Perdiem_SinglePrice { get; set; }

        public int Client_OwnerId { get; set; }
        public string Client_Name { get; set; }
        public int Client_UnitCount { get; set; }
        public string Client_CptCode { get; set; }
        public decimal Client_Price => Client_UnitCount * Client_SinglePrice;
        public decimal Client_SinglePrice { get; set; }
    }
}
