/*
 * Formats Physician names and reads the names of a physician's related city, state, country and
 * zip, returning "" for any that is missing. The last-comma-first name is defined twice: once as
 * an expression in a ComplexProperty and once as the FullName method.
 */
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class PhysicianExtension
    {
        /// <summary>
        /// Holds the same "LastName, FirstName" formula as FullName, in lambda form. Keeping the
        /// two identical keeps both forms producing the same text.
        /// </summary>
        public static readonly ComplexProperty<Physician, string> FullNameProperty = new ComplexProperty<Physician, string>(t => t.LastName + ", " + t.FirstName);

        public static string FullNamePrint(this Physician self)
        {
            // First name first for printing, for example "F L, MD". An empty or null Credentials
            // drops the comma as well.
            return self.FirstName + " " + self.LastName + (!string.IsNullOrEmpty(self.Credentials) ? ", " + self.Credentials : "");
        }

        public static string FullName(this Physician self)
        {
            return self.LastName + ", " + self.FirstName;
        }


        public static string GetCityName(this Physician self)
        {
            if (self.City == null)
                return "";
            return self.City.Name;
        }

        public static string GetStateName(this Physician self)
        {
            if (self.State == null)
                return "";
            return self.State.Name;
        }

        public static string GetCountryName(this Physician self)
        {
            if (self.Country == null)
                return "";
            return self.Country.Name;
        }

        public static string GetZipCodeName(this Physician self)
        {
            if (self.ZipCode == null)
                return "";
            return self.ZipCode.Code;
        }
    }
}
