/*
 * Computes a requisition's comment index from its RequisitionComments text by passing that text
 * and StringHelpers.ClientRequisitionCommentPrefix to StringHelpers.GetLastIndexForDynamicComment.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System;

namespace MIVITIX.Core.BusinessLogic.Utils.DynamicStrings
{
    public class PatientRequisitionIndexCalculator : IndexCalculator
    {
        private Requisition _requisition;

        public PatientRequisitionIndexCalculator(Requisition requisition)
        {
            _requisition = requisition ?? throw new ArgumentNullException();
        }

        public override int GetCommentIndex()
        {
            var dynamicComment = _requisition.RequisitionComments;

            // A null or empty comment yields 0 without calling the helper.
            if (string.IsNullOrEmpty(dynamicComment))
                return 0;

            return StringHelpers.GetLastIndexForDynamicComment(dynamicComment, StringHelpers.ClientRequisitionCommentPrefix);
        }

        /// <summary>
        /// Dispose drops the requisition reference, so a later GetCommentIndex call throws.
        /// </summary>
        public override void Dispose()
        {
            _requisition = null;

            base.Dispose();
        }
    }
}
