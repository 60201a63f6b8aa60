/*
 * Grid row view model for price rule audits, holding a name, an optional effective date, a
 * BillingCharge and item text on top of LISDTO members; PriceRuleAuditProfile fills it by
 * AutoMapper name matching.
 */
using System;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace LIS.Express.ViewModels.Audit.PriceRules
{
    public class PriceRuleAuditGrid : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        private string name;
        private DateTime? effectiveDate;
        private BillingCharge charge;
        private string item;
        public PriceRuleAuditGrid()
        {
        }
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Nullable, so a row can leave the effective date empty instead of holding DateTime's
        /// default value.
        /// </summary>
        public DateTime? EffectiveDate
        {
            get
            {
                return effectiveDate;
            }
            set
            {
                effectiveDate = value;
            }
        }
        public BillingCharge Charge
        {
            get
            {
                return charge;
            }
            set
            {
                charge = value;
            }
        }
        /// <summary>
        /// Plain text, null until assigned.
        /// </summary>
        public string Item
        {
            get
            {
                return item;
            }
            set
            {
                item = value;
            }
        }
    }
}
