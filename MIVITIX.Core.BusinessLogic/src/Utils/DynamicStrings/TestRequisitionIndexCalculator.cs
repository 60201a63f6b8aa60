/*
 * Uses the length of the requisition's RequisitionComments as the comment index, so the index
 * points just past the existing text.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System;

namespace MIVITIX.Core.BusinessLogic.Utils.DynamicStrings
{
    public class TestRequisitionIndexCalculator : IndexCalculator
    {
        private Requisition _requisition;

        public TestRequisitionIndexCalculator(Requisition requisition)
        {
            _requisition = requisition ?? throw new ArgumentNullException();
        }

        public override int GetCommentIndex()
        {
            var dynamicComment = _requisition.RequisitionComments;

            // For example, the comments "abc" give 3, and null or empty text gives 0. After
            // Dispose the reference is null and this call throws.
            if (!string.IsNullOrEmpty(dynamicComment))
                return dynamicComment.Length;

            return 0;
        }

        public override void Dispose()
        {
            _requisition = null;

            base.Dispose();
        }
    }
}
