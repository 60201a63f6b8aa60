/*
 * Reads a payer's city name, state postal code and zip as strings, returning "" when the related
 * lookup is missing.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class PayerExtension
    {
        public static string CityName(this Payer payer)
        {
            if (payer.City != null)
                return payer.City.Name;
            return "";
        }

        public static string StateCodeName(this Payer payer)
        {
            if (payer.State != null)
                return payer.State.USPCode;
            return "";
        }

        public static string ZipCodeNumber(this Payer payer)
        {
            if (payer.ZipCode != null)
                return payer.ZipCode.Code + (payer.ZipCodeExtra ?? "");
            return "";
        }
    }
}
