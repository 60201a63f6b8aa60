/*
 * A coded travel fee with a name, description, type and optional CPT code. It attaches to orders,
 * requisitions and standing orders through join entities, each of which records billing units.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees
{
    public class BillingTravelFee : LISEntity, ICoded
    {
        /// <summary>
        /// Code accepts one to 25 letters, digits, dots, underscores or hyphens. Spaces fail the
        /// pattern, so "A 1" is rejected while "TF-01.a" passes.
        /// </summary>
        [Required]
        [MaxLength(25)]
        [RegularExpression("^[0-9a-zA-Z._-]+$", ErrorMessage = "Code: Use (-), (_), (.), letters and numbers only please")]
        public string Code { set; get; }

        [Required]
        [MaxLength(100)]
        public string Name { set; get; }
        public string Description { set; get; }
        public BillingTravelFeeType Type { set; get; }
        public int? BillingCptCodeId { set; get; }
        public virtual BillingCptCode CptCode { set; get; }
        public virtual ICollection<M2MBillingTravelFeeOrder> Orders { set; get; }
        public virtual ICollection<M2MBillingTravelFeeRequisition> Requisitions { set; get; }
        public virtual ICollection<M2MBillingTravelFeeStandingOrder> StandingOrders { set; get; }
    }
}
