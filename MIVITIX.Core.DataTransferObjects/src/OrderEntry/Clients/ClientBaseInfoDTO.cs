
/*
 * Holds only a client's code and name, on top of what LISDTO supplies.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Clients
{
    public class ClientBaseInfoDTO: LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
