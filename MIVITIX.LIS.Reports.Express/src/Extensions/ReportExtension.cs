using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;
using System.Text.RegularExpressions;

namespace MIVITIX.LIS.Reports.Express.Extensions
{
    public static class ReportExtension
    {
        #region formater

        /// <summary>
        /// Returns the first line of the patient address.
        /// </summary>
        public static string PatientAddressLine1(this Order self)
        {
            // An empty address still returns a single space. For example, "12 Main St" becomes "12
            // Main St,  " with the comma and two trailing spaces.
            return (string.IsNullOrEmpty(self.PatientAddress) ? string.Empty : self.PatientAddress + ", ") + " ";
        }

        /// <summary>
        /// Returns full address with Zipcode extension.
        /// </summary>
        public static string PatientAddressLine2(this Order self)
        {
            // Missing parts are left out, but the joining spaces are always added. City Miami,
            // state FL, zip 33101 and extra 1234 give "Miami,  FL 33101-1234"; when all are null
            // the result is two spaces.
            return ((self.PatientCity != null) ? self.PatientCity.Name + ", " : "") + " " +
                ((self.PatientState != null) ? self.PatientState.USPCode : "") + " " +
                ((self.PatientZipCode != null) ? (!string.IsNullOrEmpty(self.PatientZipCodeExtra) ? self.PatientZipCode.Code + "-" +
                    self.PatientZipCodeExtra : self.PatientZipCode.Code) : "");
        }

        /// <summary>
        /// Returns full address with Zipcode extension.
        /// </summary>
        public static string GetAddressLine2(this City city, State state, ZipCode zipcode, string PatientZipCodeExtra)
        {
            // Same layout as PatientAddressLine2, but it takes the parts directly so it works for
            // addresses that are not on an Order.
            return ((city != null)  ? city.Name + ", " : "") + " " +
                ((state != null) ? state.USPCode : "") + " " +
                ((zipcode != null) ? (!string.IsNullOrEmpty(PatientZipCodeExtra) ? zipcode.Code + "-" +
                    PatientZipCodeExtra : zipcode.Code) : "");

        }


        /// <summary>
        /// Returns full address with Zipcode extension.
        /// </summary>
        public static string GetAddressLine2(this ZipCode zipcode, string PatientZipCodeExtra)
        {
            // A null zip returns an empty string. The overload with city, state and zip returns
            // two spaces when everything is null.
            if (zipcode == null)
                return string.Empty;

            // City and state are reached through the zip code, so a zip without a City yields only
            // the code after two leading spaces.
            return ((zipcode.City != null) ? zipcode.City.Name + ", " : "") + " " +
                ((zipcode.City != null && zipcode.City.State != null) ? zipcode.City.State.USPCode  : "") + " " +
                ((zipcode != null) ? (!string.IsNullOrEmpty(PatientZipCodeExtra) ? zipcode.Code + "-" +
                    PatientZipCodeExtra : zipcode.Code) : "");
        }

        /// <summary>
        /// Returns the date converted to local time in short Date Format format
        /// </summary>
        public static string ToShortDateUtc(this DateTime? date)
        {
            // A null date prints as an empty string, so a report field shows blank instead of a
            // placeholder date.
            if (!date.HasValue)
                return string.Empty;
            var date_Temp = date.Value;
            // ToLocalTime treats an Unspecified kind as UTC and leaves a Local kind unchanged, so
            // the input should be UTC or marked Local.
            date_Temp = date_Temp.ToLocalTime();
            return date_Temp.ToString(ReportResources.DateFormat);
        }
        /// <summary>
        /// Returns the date converted to local time in short Date Format format
        /// </summary>
        public static string ToShortDateUtc(this DateTime date)
        {
            // Uses the same conversion and short format as the nullable overload.
            return date.ToLocalTime().ToString(ReportResources.DateFormat);
        }

        /// <summary>
        /// Returns the date in long Date Format format
        /// </summary>
        public static string ToLongDateUtc(this DateTime? date)
        {
            if (!date.HasValue)
                return string.Empty;

            var date_Temp = date.Value;
            date_Temp = date_Temp.ToLocalTime();
            // This uses LongDateTimeFormat; ToLongLDate below uses DateTimeLongFormat instead.
            return date_Temp.ToString(ReportResources.LongDateTimeFormat);
        }

        /// <summary>
        /// Returns the date in long Date Format format
        /// </summary>
        public static string ToLongDateUtc(this DateTime date)
        {
            var date_Temp = date.ToLocalTime();
            return date_Temp.ToString(ReportResources.LongDateTimeFormat);
        }

        /// <summary>
        /// Returns the date in long Date Format format
        /// </summary>
        public static string ToLongDate(this DateTime? date)
        {
            // The value is formatted as stored, with no conversion to local time.
            if (!date.HasValue)
                return string.Empty;

            return date.Value.ToString(ReportResources.LongDateTimeFormat);
        }

        /// <summary>
        /// Returns the date in long Date Format format
        /// </summary>
        public static string ToLongLDate(this DateTime? date)
        {
            if (!date.HasValue)
                return string.Empty;

            // Only the format string differs from ToLongDate: it uses DateTimeLongFormat.
            return date.Value.ToString(ReportResources.DateTimeLongFormat);
        }

        /// <summary>
        /// Returns the date in long Date Format format
        /// </summary>
        public static string ToLongDate(this DateTime date)
        {
            return date.ToString(ReportResources.LongDateTimeFormat);
        }

        /// <summary>
        /// Returns the date in short Date Format format
        /// </summary>
        public static string ToShortDate(this DateTime? date)
        {
            if (!date.HasValue)
                return string.Empty;

            var date_Temp = date.Value;
            // The nullable form formats the stored value without converting it to local time.
            return date_Temp.ToString(ReportResources.DateFormat);
        }

        /// <summary>
        /// Returns the date in short Date Format format
        /// </summary>
        public static string ToShortDate(this DateTime date)
        {
            // This non-nullable form also formats the stored value without converting it to local
            // time, so both ToShortDate overloads print the same day for the same value.
            var date_Temp = date;
            return date_Temp.ToString(ReportResources.DateFormat);
        }

        /// <summary>
        /// Returns the phone number or fax number but replace the non digit character with the spaces
        /// </summary>
        public static string MaskedPhoneOrFax(this string phone)
        {
            // Null or empty input gives an empty string. Otherwise each non-digit becomes one
            // space, so the length is kept: "(305) 555-1234" becomes " 305  555 1234".
            if (string.IsNullOrEmpty(phone))
                return string.Empty;
            else
                return Regex.Replace(phone, @"\D", @" ");
        }
        #endregion formater

    }
}
