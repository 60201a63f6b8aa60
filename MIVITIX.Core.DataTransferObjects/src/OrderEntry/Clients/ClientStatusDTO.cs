
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Clients
{
    /// <summary>
    /// A client's code and name with its blocked flag.
    /// </summary>
    public class ClientStatusDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Blocked { get; set; }
    }
}
