/*
 * A code and name pair for a collection site.
 */
namespace MIVITIX.Core.DataTransferObjects.Common.CollectionSites {

    public class CollectionSiteDTO : LISDTO {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
