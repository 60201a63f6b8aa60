/*
 * Plain address record with two street lines, city, state, and separate five- and four-digit ZIP
 * parts.
 */
namespace MIVITIX.Core.BusinessLogic.Utils.AddressChecker
{
    public class Address
    {
        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip5 { get; set; }

        public string Zip4 { get; set; }
    }
}
