
/*
 * Groups the client's five free-text comment fields on their own, apart from the much larger
 * ClientDTO that repeats them.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Clients
{
    public class ClientCommentDTO : LISDTO
    {
        public string RequisitionsComment { get; set; }
        public string OrderEntryAlert { get; set; }
        public string StatementsComment { get; set; }
        public string InvoicesComment { get; set; }
        public string OtherComment { get; set; }
    }
}
