
/*
 * Adds a single boolean ResultFlag to the members inherited from LISDTO.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Clients
{
    public class ClientAdditionalInfoDTO : LISDTO
    {
        public bool ResultFlag { get; set; }
    }
}
