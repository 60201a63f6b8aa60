/*
 * Wraps a recurrence enumerator together with the series info string that describes its rule, and
 * hands out occurrences lazily within limits. Two kinds of limits apply. EndDate and
 * NumberOfOccurrences survive Reset and are copied by the clone. The limits set by Until or passed
 * to Values last only until Reset. JumpTo, Skip, Until and Reset return the same instance and act
 * on the one shared enumerator, so every Next call or Values enumeration continues from where the
 * previous one stopped. Description turns the parsed series info into English text with Humanizer.
 */
namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Humanizer;
    using Humanizer.Localisation;

    using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers;

    public class RecurrenceValues
    {
        private readonly string _seriesInfo;
        private readonly IRecurrenceEnumerator _enumerator;

        public DateTime StartDate
        {
            get { return _enumerator.StartDate; }
        }

        public DateTime? EndDate { get; set; }

        public int? NumberOfOccurrences { get; set; }

        public int? EnumeratorNumberOfOccurrences { get; set; }

        public DateTime? EnumeratorEndDate { get; set; }

        public string Description
        {
            get
            {
                // The series info is parsed again on every read; combinations not handled below
                // fall through to the empty string at the end.
                var recurrenceInfo = RecurrenceHelper.GetFriendlySeriesInfo(this.SeriesInfo);
                switch (recurrenceInfo.RecurrenceType)
                {
                    case RecurrenceType.Daily:
                        switch (recurrenceInfo.DailyRegenType)
                        {
                            case DailyRegenType.OnEveryXDays:
                                // maxUnit Day keeps long spans in days, so every 14 days reads as
                                // 14 days rather than 2 weeks.
                                return "Every {0}".FormatWith(recurrenceInfo.DailyRegenEveryXDays.Days().Humanize(maxUnit: TimeUnit.Day));
                            case DailyRegenType.OnEveryWeekday:
                                return "Every weekday";
                        }
                        break;
                    case RecurrenceType.Weekly:
                        switch (recurrenceInfo.WeeklyRegenType)
                        {
                            case WeeklyRegenType.OnEveryXWeeks:
                                var daysOfWeek = recurrenceInfo.WeeklySelectedDays.ToDayOfWeeks();
                                // Days are listed Sunday to Saturday, in the order ToDayOfWeeks
                                // yields them; every 2 weeks on Monday and Friday reads Every 2
                                // weeks Monday, Friday.
                                return "Every {0} {1}".FormatWith(
                                    recurrenceInfo.WeeklyRegenEveryXWeeks.Weeks().Humanize(),
                                    String.Join(", ", daysOfWeek));
                        }
                        break;
                    case RecurrenceType.Monthly:
                        switch (recurrenceInfo.MonthlyRegenType)
                        {
                            case MonthlyRegenType.OnSpecificDayOfMonth:
                                var days =
                                    recurrenceInfo.MonthlyRegenerateOnSpecificDateDayValue.ToDays().ToArray();

                                // ToQuantity with numeric display pluralizes the noun; every 2
                                // months on days 1 and 15 reads Every 2 Months on 2 days 1, 15.
                                return "Every {0} on {1} {2}".FormatWith(
                                    "Month".ToQuantity(recurrenceInfo.MonthlyRegenEveryXMonths, ShowQuantityAs.Numeric),
                                    "day".ToQuantity(days.Length, ShowQuantityAs.Numeric),
                                    String.Join(", ", days));
                            case MonthlyRegenType.OnCustomDateFormat:
                                var specifiers = recurrenceInfo.MonthlySpecificDatePartTwo.GetFlags().ToArray();
                                return "Every {0} {1} {2}".FormatWith(
                                    "Month".ToQuantity(recurrenceInfo.MonthlyRegenEveryXMonths, ShowQuantityAs.Numeric),
                                    recurrenceInfo.MonthlySpecificDatePartOne.Humanize(),
                                    String.Join(", ", specifiers));
                        }
                        break;
                    case RecurrenceType.Hourly:
                        switch (recurrenceInfo.HourlyRegenType)
                        {
                            case HourlyRegenType.OnEveryXHours:
                                return "Every {0}".FormatWith(recurrenceInfo.HourlyRegenEveryXHours.Hours().Humanize());
                            case HourlyRegenType.OnEveryWeekdayHours:
                                return "Every weekday hours";
                        }
                        break;
                    case RecurrenceType.Minutely:
                        switch (recurrenceInfo.MinutelyRegenType)
                        {
                            case MinutelyRegenType.OnEveryXMinutes:
                                return "Every {0}".FormatWith(
                                    recurrenceInfo.MinutelyRegenEveryXMinutes.Minutes().Humanize());
                            case MinutelyRegenType.OnEveryWeekdayMinutes:
                                return "Every weekday minutes";
                        }
                        break;
                }
                return "";
            }
        }

        public RecurrenceValues(string seriesInfo, IRecurrenceEnumerator enumerator) 
        {
            // An empty string is rejected too, which gives the RecurrenceExtensions helpers a
            // first character to read.
            if (string.IsNullOrEmpty(seriesInfo))
                throw new ArgumentNullException("seriesInfo");

            if (enumerator == null)
                throw new ArgumentNullException("enumerator");

            _seriesInfo = seriesInfo;
            _enumerator = enumerator;

            // Rewinds the enumerator and clears the Until limits; EndDate and NumberOfOccurrences
            // are left as they are.
            Reset();
        }

        public string SeriesInfo
        {
            get { return _seriesInfo; }
        }

        public RecurrenceValues JumpTo(DateTime date)
        {
            _enumerator.JumpTo(date);
            return this;
        }

        public RecurrenceValues JumpTo(int occurrency)
        {
            _enumerator.JumpTo(occurrency);
            return this;
        }

        public RecurrenceValues Skip(int occurrencies)
        {
            _enumerator.Skip(occurrencies);
            return this;
        }

        public RecurrenceValues Until(DateTime date)
        {
            EnumeratorEndDate = date;
            return this;
        }

        public RecurrenceValues Until(int occurrency)
        {
            EnumeratorNumberOfOccurrences = occurrency;
            return this;
        }

        public RecurrenceValues Reset()
        {
            _enumerator.Reset();
            EnumeratorEndDate = null;
            EnumeratorNumberOfOccurrences = null;
            return this;
        }

        public Occurrency Next()
        {
            // Values runs only until its first yield, so each call advances the shared enumerator
            // by one occurrence. It returns null when that occurrence falls past a limit, and the
            // enumerator has still moved past it.
            return Values(false)
                .FirstOrDefault();
        }

        public DateTime? NextDate()
        {
            var next = Next();
            return next != null ? next.Date : null;
        }

        /// <summary>
        /// Iterator method: none of its body runs until the result is enumerated, not even the
        /// fallback to the Until limits. An Until call made after Values but before enumeration
        /// therefore still takes effect.
        /// </summary>
        public IEnumerable<Occurrency> Values(bool throwsOnEndless = true, DateTime? newEndDate = null, int? newNumberOfOccurrences = null)
        {
            // To avoid reinitialization of the enumerator, if newEndDate and newNumberOfOccurrences are not null we keep them only for this iteration
            // Use property EndDate if you want to override them.
            if (newEndDate == null) newEndDate = EnumeratorEndDate;
            if (newNumberOfOccurrences == null) newNumberOfOccurrences = EnumeratorNumberOfOccurrences;

            var endDate = this.EndDate;
            var numberOfOccurrences = this.NumberOfOccurrences;

            // With an enumerator that never reports its end, such as FixedIntervalEnumerator, and
            // no limit set, this loop ends only when the caller stops enumerating.
            while (_enumerator.MoveNext())
            {
                var item = _enumerator.Current;

                // check real EndDate
                if (endDate.HasValue && item.Date > endDate.Value)
                    break;

                // check real NumberOfOccurrences
                if (numberOfOccurrences.HasValue && item.Number > numberOfOccurrences.Value)
                    break;

                // check current EndDate and NumberOfOccurrences
                if ((newEndDate != null && item.Date > newEndDate.Value) || (newNumberOfOccurrences != null && item.Number > newNumberOfOccurrences.Value))
                    break;

                // Limits are inclusive, and the occurrence that fails a limit has already been
                // consumed. Daily from day 0 with EndDate at day 2 yields days 0, 1 and 2, then
                // builds day 3 and stops.
                yield return item;
            }
        }


        /// <summary>
        /// Gives the same sequence as Values reduced to dates, with the same limits and the same
        /// use of the shared enumerator.
        /// </summary>
        public IEnumerable<DateTime> Dates(bool throwsOnEndless = true, DateTime? maxDate = default(DateTime?), int? maxOccurrencies = null)
        {
            return Values(throwsOnEndless, maxDate, maxOccurrencies).Select(t => t.Date);
        }

        public override string ToString()
        {
            return Description;
        }

        public RecurrenceValues GetRecurrenceClone()
        {
            // The clone gets its own enumerator from the start of the series. It keeps EndDate and
            // NumberOfOccurrences but not the position or the Until limits, which its constructor
            // clears.
            var cloneEnumerator = _enumerator.GetClone();
            return new RecurrenceValues(_seriesInfo, cloneEnumerator)
                   {
                       EndDate = EndDate,
                       NumberOfOccurrences = NumberOfOccurrences,
                   };
        }
    }
}
