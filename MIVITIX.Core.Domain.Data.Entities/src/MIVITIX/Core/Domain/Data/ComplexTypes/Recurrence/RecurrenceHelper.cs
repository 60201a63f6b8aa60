using System;
using System.Globalization;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators.Impl;

namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence
{
    /// <summary>
    /// Writes a schedule into the SeriesInfo text stored with it, and reads it back. The text is
    /// ';'-separated: kind letter and sub-type number ("D0"), start (yyyyMMddHHmmss), end type
    /// number, end date (yyyyMMddHHmmss) or number of occurrences, then the pattern: the interval
    /// and, for weekly and monthly, the selected days (and the ordinal for the custom monthly
    /// form). Example: "W0;20260105080000;3;10;2;18" is every 2 weeks on Monday and Wednesday from
    /// 5 Jan 2026 8:00, 10 times.
    /// </summary>
    public static class RecurrenceHelper
    {
        private const string DateFormat = "yyyyMMddHHmmss";
        private const char Separator = ';';

        public static string GetSeriesInfo(RecurrenceInfo info)
        {
            int subType;
            string pattern;
            switch (info.RecurrenceType)
            {
                case RecurrenceType.Minutely:
                    subType = (int)info.MinutelyRegenType;
                    pattern = Number(info.MinutelyRegenEveryXMinutes);
                    break;
                case RecurrenceType.Hourly:
                    subType = (int)info.HourlyRegenType;
                    pattern = Number(info.HourlyRegenEveryXHours);
                    break;
                case RecurrenceType.Daily:
                    subType = (int)info.DailyRegenType;
                    pattern = Number(info.DailyRegenEveryXDays);
                    break;
                case RecurrenceType.Weekly:
                    subType = (int)info.WeeklyRegenType;
                    pattern = Number(info.WeeklyRegenEveryXWeeks) + Separator + Number((int)info.WeeklySelectedDays);
                    break;
                case RecurrenceType.Monthly:
                    subType = (int)info.MonthlyRegenType;
                    pattern = Number(info.MonthlyRegenEveryXMonths) + Separator +
                              (info.MonthlyRegenType == MonthlyRegenType.OnCustomDateFormat
                                  ? Number((int)info.MonthlySpecificDatePartOne) + Separator + Number((int)info.MonthlySpecificDatePartTwo)
                                  : Number((int)info.MonthlyRegenerateOnSpecificDateDayValue));
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(info));
            }

            string end;
            switch (info.EndDateType)
            {
                case EndDateType.SpecificDate:
                    end = info.EndDate.Value.ToString(DateFormat, CultureInfo.InvariantCulture);
                    break;
                case EndDateType.NumberOfOccurrences:
                    end = Number(info.NumberOfOccurrences.Value);
                    break;
                default:
                    end = string.Empty;
                    break;
            }

            return string.Join(Separator.ToString(),
                (char)info.RecurrenceType + Number(subType),
                info.StartDate.ToString(DateFormat, CultureInfo.InvariantCulture),
                Number((int)info.EndDateType),
                end,
                pattern);
        }

        /// <summary>
        /// Reads a SeriesInfo written by GetSeriesInfo; a text of another form throws
        /// FormatException.
        /// </summary>
        public static RecurrenceInfo GetFriendlySeriesInfo(string seriesInfo)
        {
            if (string.IsNullOrEmpty(seriesInfo))
                throw new ArgumentNullException(nameof(seriesInfo));

            var parts = seriesInfo.Split(Separator);
            if (parts.Length < 5 || parts[0].Length < 2)
                throw new FormatException("Invalid series info: " + seriesInfo);

            var info = new RecurrenceInfo
            {
                RecurrenceType = (RecurrenceType)parts[0][0],
                StartDate = DateTime.ParseExact(parts[1], DateFormat, CultureInfo.InvariantCulture),
                EndDateType = (EndDateType)ToInt(parts[2])
            };

            switch (info.EndDateType)
            {
                case EndDateType.SpecificDate:
                    info.EndDate = DateTime.ParseExact(parts[3], DateFormat, CultureInfo.InvariantCulture);
                    break;
                case EndDateType.NumberOfOccurrences:
                    info.NumberOfOccurrences = ToInt(parts[3]);
                    break;
            }

            var subType = ToInt(parts[0].Substring(1));
            var every = ToInt(parts[4]);
            switch (info.RecurrenceType)
            {
                case RecurrenceType.Minutely:
                    info.MinutelyRegenType = (MinutelyRegenType)subType;
                    info.MinutelyRegenEveryXMinutes = every;
                    break;
                case RecurrenceType.Hourly:
                    info.HourlyRegenType = (HourlyRegenType)subType;
                    info.HourlyRegenEveryXHours = every;
                    break;
                case RecurrenceType.Daily:
                    info.DailyRegenType = (DailyRegenType)subType;
                    info.DailyRegenEveryXDays = every;
                    break;
                case RecurrenceType.Weekly when parts.Length >= 6:
                    info.WeeklyRegenType = (WeeklyRegenType)subType;
                    info.WeeklyRegenEveryXWeeks = every;
                    info.WeeklySelectedDays = (SelectedDayOfWeekValues)ToInt(parts[5]);
                    break;
                case RecurrenceType.Monthly when parts.Length >= 6:
                    info.MonthlyRegenType = (MonthlyRegenType)subType;
                    info.MonthlyRegenEveryXMonths = every;
                    if (info.MonthlyRegenType == MonthlyRegenType.OnCustomDateFormat)
                    {
                        if (parts.Length < 7)
                            throw new FormatException("Invalid series info: " + seriesInfo);
                        info.MonthlySpecificDatePartOne = (MonthlySpecificDatePartOne)ToInt(parts[5]);
                        info.MonthlySpecificDatePartTwo = (MonthlySpecificDatePartTwo)ToInt(parts[6]);
                    }
                    else
                        info.MonthlyRegenerateOnSpecificDateDayValue = (SelectedDayOfMonthValues)ToInt(parts[5]);
                    break;
                default:
                    throw new FormatException("Invalid series info: " + seriesInfo);
            }

            return info;
        }

        /// <summary>
        /// The recurrence a SeriesInfo describes, at its start, with its end limits.
        /// </summary>
        public static RecurrenceValues GetRecurrenceValues(string seriesInfo)
        {
            var info = GetFriendlySeriesInfo(seriesInfo);
            return new RecurrenceValues(seriesInfo, GetEnumerator(info))
            {
                EndDate = info.EndDate,
                NumberOfOccurrences = info.NumberOfOccurrences
            };
        }

        private static IRecurrenceEnumerator GetEnumerator(RecurrenceInfo info)
        {
            switch (info.RecurrenceType)
            {
                case RecurrenceType.Minutely:
                    return info.MinutelyRegenType == MinutelyRegenType.OnEveryWeekdayMinutes
                        ? new WeekdayIntervalEnumerator(info.StartDate, WeekdayIntervalType.Minute)
                        : new FixedIntervalEnumerator(info.StartDate, TimeSpan.FromMinutes(info.MinutelyRegenEveryXMinutes));
                case RecurrenceType.Hourly:
                    return info.HourlyRegenType == HourlyRegenType.OnEveryWeekdayHours
                        ? new WeekdayIntervalEnumerator(info.StartDate, WeekdayIntervalType.Hour)
                        : new FixedIntervalEnumerator(info.StartDate, TimeSpan.FromHours(info.HourlyRegenEveryXHours));
                case RecurrenceType.Daily:
                    return info.DailyRegenType == DailyRegenType.OnEveryWeekday
                        ? new WeekdayIntervalEnumerator(info.StartDate, WeekdayIntervalType.Day)
                        : new FixedIntervalEnumerator(info.StartDate, TimeSpan.FromDays(info.DailyRegenEveryXDays));
                case RecurrenceType.Weekly:
                    return new WeeklyDateEnumerator(info.StartDate, info.WeeklySelectedDays, info.WeeklyRegenEveryXWeeks);
                case RecurrenceType.Monthly:
                    return info.MonthlyRegenType == MonthlyRegenType.OnCustomDateFormat
                        ? new MonthlyCustomDateEnumerator(info.StartDate, info.MonthlySpecificDatePartOne, info.MonthlySpecificDatePartTwo, info.MonthlyRegenEveryXMonths)
                        : new MonthlyDateEnumerator(info.StartDate, info.MonthlyRegenerateOnSpecificDateDayValue, info.MonthlyRegenEveryXMonths);
                default:
                    throw new ArgumentOutOfRangeException(nameof(info));
            }
        }

        private static string Number(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static int ToInt(string value)
        {
            return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }
}
