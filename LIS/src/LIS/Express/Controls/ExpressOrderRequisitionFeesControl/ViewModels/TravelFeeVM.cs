/*
 * One travel fee tied to an order and requisition, with its fee type and billing units; two
 * instances count as equal by travel fee id alone.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels
{
    public class TravelFeeVM : LISDTO
    {
        #region Properties

        public int OrderId { get; set; }

        public int RequisitionId { get; set; }

        public int TravelFeeId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public BillingTravelFeeType Type { get; set; }

        public int BillingUnits { get; set; }


        /// <summary>
        /// Two items with TravelFeeId 5 are equal even when their order, requisition or units
        /// differ; null or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            TravelFeeVM item = obj as TravelFeeVM;

            if (item != null)
            {
                return item.TravelFeeId == this.TravelFeeId;
            }

            return false;
        }

        #endregion
    }
}
