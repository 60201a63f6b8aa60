/*
 * Bundles two fee sequences, additional and travel, so both can be passed as one object.
 */
using System.Collections.Generic;

namespace LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels
{
    public class TabBillingFeesInfo
    {
        public IEnumerable<AdditionalFeeVM> AdditionalFees { get; set; }
        public IEnumerable<TravelFeeVM> TravelFees { get; set; }
    }
}
