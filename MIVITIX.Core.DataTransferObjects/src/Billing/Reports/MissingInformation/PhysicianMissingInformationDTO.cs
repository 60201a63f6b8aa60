/*
 * Holds a physician's identifiers (UPIN, NPI, provider) and address, with country, state, city and
 * zip stored as nullable ids plus extra zip text.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation
{
    public class PhysicianMissingInformationDTO:LISDTO
    {
        public virtual string UPIN { get; set; }

        public virtual string NPI { get; set; }

        public virtual string Provider { get; set; }

        public virtual string Address { get; set; }

        public virtual int? CountryId { get; set; }


        public virtual int? StateId { get; set; }


        public virtual int? CityId { get; set; }


        public virtual int? ZipCodeId { get; set; }


        public string ZipCodeExtra { get; set; }
    }
}
