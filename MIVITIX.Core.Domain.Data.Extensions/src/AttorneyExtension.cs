/*
 * Builds display strings for an Attorney's name and address, using empty text for a missing city,
 * state or zip reference so that FullAddress can concatenate the parts without null checks.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class AttorneyExtension
    {
        public static string GetFullName(this Attorney self)
        {
            // Produces "Last, First Middle" and leaves a trailing space when MiddleName is empty.
            return $"{self.LastName}, {self.FirstName} {self.MiddleName}";
        }

        public static string GetCityName(this Attorney self)
        {
            return self.City == null ? string.Empty : self.City.Name;
        }

        public static string GetStateName(this Attorney self)
        {
            return self.State == null ? string.Empty : self.State.USPCode;
        }

        public static string GetZipCodeNumber(this Attorney self)
        {
            // Keys off ZipCodeId, so ZipCode must be loaded whenever the id is set.
            return !self.ZipCodeId.HasValue ? string.Empty : self.ZipCode.Code;
        }
        public static string GetFullZipCodeNumber(this Attorney self)
        {
            return string.IsNullOrEmpty(self.ZipCodeExtra) ? self.GetZipCodeNumber() : self.GetZipCodeNumber() + self.ZipCodeExtra;
        }
        /// <summary>
        /// A city name is followed by a comma, and Trim removes outer spaces left by empty parts,
        /// e.g. Address "1 Main" with no city, state or zip gives "1 Main".
        /// </summary>
        public static string FullAddress(this Attorney self) => (self.Address + " " + (string.IsNullOrEmpty(self.GetCityName()) ? string.Empty : self.GetCityName() + ",") + self.GetStateName() + " " + self.GetFullZipCodeNumber()).Trim();
    }
}
