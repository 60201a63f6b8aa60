/*
 * Holds the client address and contact details for one order, keyed by OrderId, matching the
 * client columns of RequiredResultDTO. The empty constructor leaves every field at its default.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class RequiredResultExtraInfoDTO : LISDTO
    {
        public int OrderId { get; set; }        
        public string ClientAddress { get; set; }
        public string ClientCode { get; set; }
        public string ClientCityName { get; set; }
        public string ClientState { get; set; }
        public string ClientZipCode { get; set; }
        public string ClientPhone { get; set; }
        public string ClientFax { get; set; }
        public string ClientEmail { get; set; }
        public RequiredResultExtraInfoDTO()
        {
            
        }

    }
}
