/*
 * A code and name pair for a collection site in order and requisition views.
 */
namespace MIVITIX.Core.DataTransferObjects.Common.CollectionSites {

    public class CollectionSiteOrderRequisitionDTO : LISDTO {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
