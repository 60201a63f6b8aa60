using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;

namespace App.Billing
{
    internal partial class RequisitionPickerForm
    {
        /// <summary>
        /// The requisitions the tag dialog works on, with the service that reads and writes their
        /// tags.
        /// </summary>
        private sealed class RequisitionSelection
        {
            public int[] RequisitionIds;

            public RequisitionService RequisitionService;

            /// <summary>
            /// The tags of the one requisition chosen (the caller asks only when there is one).
            /// </summary>
            internal List<int> LoadTags()
            {
                return RequisitionService.GetTags(RequisitionIds.Single()).ToList();
            }
        }

        /// <summary>
        /// Writes the tags picked in the dialog to every chosen requisition.
        /// </summary>
        private sealed class TagSaveContext
        {
            public RequisitionSelection TagLoaderContext;

            public IRelationEngine TagSource;

            internal void SaveTags()
            {
                TagLoaderContext.RequisitionService.UpdateTags(TagLoaderContext.RequisitionIds, TagSource.GetIds());
            }
        }
    }
}
