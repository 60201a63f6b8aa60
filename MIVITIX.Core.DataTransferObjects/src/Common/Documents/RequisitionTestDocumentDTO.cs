/*
 * Links one requisition test to a list of document Ids.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Common.Documents {
    public class RequisitionTestDocumentDTO : LISDTO {
        /// <summary>
        /// Starts Documents as an empty list, so a new instance never holds null there.
        /// </summary>
        public RequisitionTestDocumentDTO() {
            this.Documents = new List<int>();
        }

        public int RequisitionTestId { get; set; }
        public IList<int> Documents { get; set; }
    }
}
