/*
 * One price-search result row: charge type, description, CPT code, unit price, units and optional
 * price rule id.
 */
#region

using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    public class PriceSearchDTO : LISDTO
    {
        public BillingChargeType Type { get; set; }
        public string Description { get; set; }
        public string CptCode { get; set; }
        public decimal Price { get; set; }
        public int Units { get; set; }
        public int? Price_RuleId { get; set; }


        /// <summary>
        /// Price times Units, e.g. 7.50 × 4 = 30.00; zero units gives zero.
        /// </summary>
        public decimal Amount
        {
            get { return Price * Units; }
        }
    }
}
