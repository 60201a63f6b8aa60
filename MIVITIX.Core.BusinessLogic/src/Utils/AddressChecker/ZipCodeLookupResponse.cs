/*
 * Wraps one Address and, unlike the other reply types, has no JSON name attributes.
 */
namespace MIVITIX.Core.BusinessLogic.Utils.AddressChecker
{
    public class ZipCodeLookupResponse
    {
        public Address Address { get; set; }
    }
}
