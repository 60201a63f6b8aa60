/*
 * Custom .NET date and time format strings. 'T' is not a format specifier, so it is copied
 * literally, and zzz writes the UTC offset.
 */
namespace MIVITIX.LIS.HL7
{
    public static class DateTimeFormat
    {
        public const string DefaulTimeZoneFormat = "yyyyMMddTHHmmsszzz";
        public const string ShortTimeZoneFormat = "yyyyMMddTHHmmzzz";
        public const string ShortDateWithoutTimeFormat = "yyyyMMdd";
        public const string DefaultDateTimeFormat = "yyyyMMddHHmmss";
        public const string DefaultShortDateTimeMinutes = "yyyyMMddHHmm";
    }
}
