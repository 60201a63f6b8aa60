/*
 * Builds a single-line address string from a street line and optional city, state and zip code
 * entities, dropping the text of any entity that is null.
 */
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public static class AddressHelper
    {
        public static string GetFormattedAddress(string address, City city, State state, ZipCode zipcode, string zipcodeextra = null)
        {
            // The separators are always added: address "12 Main" with all entities null and no
            // extra gives "12 Main  -", with two spaces before the dash.
            return address + " " + (city != null ? city.Name + " ," : string.Empty) + (state != null ? state.USPCode : string.Empty) + " " + (zipcode != null ? zipcode.Code : string.Empty) + "-" + zipcodeextra;
        }
    }
}
