/*
 * Gives client requisitions a comment index of 0, whatever the requisition data.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.BusinessLogic.Utils.DynamicStrings
{
    public class ClientRequisitionIndexCalculator : IndexCalculator
    {
        public override int GetCommentIndex()
        {
            return 0;
        }
    }
}
