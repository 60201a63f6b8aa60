/*
 * Describes a guarantor by phone, name, address and relationship. AddressLineTwo joins city, state
 * and ZIP as "City,ST ZIP" and feeds InvoicePatientDTO.GarantorAddressLineTwo.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class ResponsiblePartyDTO : LISDTO
    {
        public string GuarantorTel { get; set; }
        public string GuarantorName { get; set; }
        public string GuarantorAddress { get; set; }
        public string GuarantorRelationShip { get; set; }
        public int OwnerId { get; set; }
        public string CityName { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string AddressLineTwo => CityName + "," + State + " " + ZipCode;
    }
}
