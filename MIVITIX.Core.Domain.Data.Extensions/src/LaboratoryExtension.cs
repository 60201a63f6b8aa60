/*
 * Read-only helpers that give a laboratory's country, state, city and zip code as text. Each one
 * checks the foreign-key id first and returns an empty string when it is unset; when the id has a
 * value, the navigation property is read directly, so it must already be loaded.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class LaboratoryExtension
    {
        public static string GetCountryName(this Laboratory self)
        {
            if (!self.CountryId.HasValue)
            {
                return string.Empty;
            }
            return self.Country.Name;
        }

        public static string GetStateName(this Laboratory self)
        {
            if (!self.StateId.HasValue)
            {
                return string.Empty;
            }
            return self.State.Name;
        }

        public static string GetStateCodeName(this Laboratory self)
        {
            if (!self.StateId.HasValue)
            {
                return string.Empty;
            }
            // Gives the state's USPCode rather than its full name.
            return self.State.USPCode;
        }

        public static string GetCityName(this Laboratory self)
        {
            if (!self.CityId.HasValue)
            {
                return string.Empty;
            }
            return self.City.Name;
        }

        public static string GetZipCodeNumber(this Laboratory self)
        {
            if (!self.ZipCodeId.HasValue)
            {
                return string.Empty;
            }

            // The extra part is appended with no separator, so "12345" and "6789" give
            // "123456789"; a null extra adds nothing.
            return self.ZipCode.Code + (self.ZipCodeExtra ?? string.Empty);
        }

    }
}
