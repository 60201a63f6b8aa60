/*
 * Links one order test to a list of document Ids.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Common.Documents {

    public class OrderTestDocumentDTO : LISDTO {
        /// <summary>
        /// Starts Documents as an empty list so callers can add to it without a null check.
        /// </summary>
        public OrderTestDocumentDTO() {
            this.Documents = new List<int>();
        }

        public int OrderTestId { get; set; }
        public IList<int> Documents { get; set; }
    }
}
