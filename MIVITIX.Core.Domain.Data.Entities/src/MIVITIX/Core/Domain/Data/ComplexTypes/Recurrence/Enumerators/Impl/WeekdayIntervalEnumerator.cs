using System;
using System.Collections;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers;

namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators.Impl
{
    /// <summary>
    /// Class that iterates occurrences for a recurrence setting defined as a fixed interval of minutes through the working days of every week
    /// </summary>
    public class WeekdayIntervalEnumerator : IRecurrenceEnumerator
    {
        /// <summary>
        /// Interval type used to create an instance, used to get a clone if it's needed.
        /// </summary>
        private readonly WeekdayIntervalType _originalInterval;

        /// <summary>
        /// Recurrence start date.
        /// </summary>
        private readonly DateTime _startDate;

        /// <summary>
        /// Iteration start date, the date of the next occurrency.
        /// </summary>
        private DateTime _iterationStartDate;

        /// <summary>
        /// Occurrences already enumerated in current iteration.
        /// </summary>
        private int _iterationOccurrencies;

        /// <summary>
        /// Current enumerator occurrency.
        /// </summary>
        private Occurrency _current;

        /// <summary>
        /// Interval to skip between each iteration.
        /// </summary>
        private readonly TimeSpan _interval;

        /// <summary>
        /// Count of iterations per week (depending of the interval type)
        /// </summary>
        private readonly int _intervalCount;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="startDate">recurrence start date</param>
        /// <param name="interval">recurrence weekday interval type</param>
        public WeekdayIntervalEnumerator(DateTime startDate, WeekdayIntervalType interval)
        {
            // The enum value of the interval is used directly as a number of minutes.
            _interval = TimeSpan.FromMinutes((int)interval);
            // 7200 minutes is 5 days, so this gives the number of slots per working week. Example:
            // a 60-minute interval gives 120 slots.
            _intervalCount = 7200 / (int)interval;
            _startDate = startDate;
            _originalInterval = interval;
            Reset();
        }

        /// <summary>
        /// Recurrence start date.
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
        }

        /// <summary>
        /// Current enumerator occurrency.
        /// </summary>
        public Occurrency Current
        {
            get
            {
                if (_current != null)
                    return _current;

                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Current enumerator occurrency.
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        /// <summary>
        /// Jumps to a specific given date.
        /// </summary>
        /// <param name="date">date to jump to</param>
        public void JumpTo(DateTime date)
        {
            // iteration start date is already reached
            if (_iterationStartDate >= date)
                return;

            var nextSaturday = _iterationStartDate.GetNextSaturday();

            // Calculates how many iterations are there until next Saturday
            var reachNextSaturdayIterationCount = (int)((nextSaturday - _iterationStartDate).TotalMinutes / _interval.TotalMinutes);

            // check if it's possible to just move to next occurrence without jumping many times
            var previousSaturday = date.GetPreviousSaturday();

            // two days after the previous Saturday
            var nextSunday = previousSaturday.AddDays(2);

            // Date falls in the same week as the iteration position, so the position moves to the
            // slot at the date within that week.
            if (nextSaturday > previousSaturday)
            {
                var weekStart = _iterationStartDate > nextSunday ? _iterationStartDate : nextSunday;
                var sameWeekIterations = date > weekStart ? (int)((date - weekStart).TotalMinutes / _interval.TotalMinutes) : 0;
                _iterationStartDate = weekStart.AddMinutes(sameWeekIterations * (int)_interval.TotalMinutes);
                _iterationOccurrencies += sameWeekIterations;
                return;
            }
            else if (nextSunday > date)
            {
                _iterationStartDate = nextSunday;
                _iterationOccurrencies += reachNextSaturdayIterationCount;
                return;
            }

            // calculate iterations to skip to reach week where date is in next 7 days (in the middle of 2 Saturdays)
            var preSkipeedWeekIterations = (int)((previousSaturday - nextSaturday).TotalDays / 7) * _intervalCount;
            var remainingIterations = (int)((date - nextSunday).TotalMinutes / _interval.TotalMinutes);
            _iterationStartDate = nextSunday.AddMinutes(remainingIterations * (int)_interval.TotalMinutes);
            // The skipped iterations are added to the earlier count.
            _iterationOccurrencies += reachNextSaturdayIterationCount + preSkipeedWeekIterations + remainingIterations;
        }

        /// <summary>
        /// Jumps to a specific given occurrency. If the given occurrency is already passed, nothing happens.
        /// </summary>
        /// <param name="occurrency">occurrency to jump to</param>
        public void JumpTo(int occurrency)
        {
            if (occurrency < 0)
                throw new ArgumentOutOfRangeException();

            if (_iterationOccurrencies >= occurrency)
                return;

            // Skips up to the one before the target, so the next MoveNext produces that number.
            Skip(occurrency - _iterationOccurrencies - 1);
        }

        /// <summary>
        /// Skip a specific given number of ocurrecies. If the given number is not greater than 0, nothing happens.
        /// </summary>
        /// <param name="occurrencies">number of occurrencies to skip</param>
        public void Skip(int occurrencies)
        {
            if (occurrencies <= 0)
                return;

            // calculate skipped whole weeks
            var skipIterationsCount = occurrencies / _intervalCount;
            _iterationStartDate = _iterationStartDate.AddDays(skipIterationsCount * 7);
            _iterationOccurrencies += skipIterationsCount * _intervalCount;

            // calculate remaining iterations within week
            occurrencies = occurrencies % _intervalCount;

            // checked how next week iterations will be consumed, including reaching the start of next week itself
            var weekIterations = _iterationOccurrencies % _intervalCount;
            if (weekIterations + occurrencies >= _intervalCount)
            {
                // Moves from the next Saturday forward 2 days to the start of the next working
                // week.
                _iterationStartDate = _iterationStartDate.GetNextSaturday().AddDays(2);
                _iterationOccurrencies += _intervalCount - weekIterations;
                occurrencies -= _intervalCount - weekIterations;
            }

            // the remaining iterations are within the same week
            _iterationStartDate = _iterationStartDate.AddMinutes(occurrencies * (int)_interval.TotalMinutes);
            _iterationOccurrencies += occurrencies;
        }

        /// <summary>
        /// Moves to next occurrency.
        /// </summary>
        /// <returns>whether there was a next occurrency for moving to</returns>
        public virtual bool MoveNext()
        {
            // This enumerator never ends: MoveNext always returns true.
            _current = new Occurrency(_iterationStartDate, _iterationOccurrencies + 1);
            Skip(1);
            return true;
        }

        /// <summary>
        /// Resets an enumerator's state.
        /// </summary>
        public virtual void Reset()
        {
            _current = null;
            // Starts from the Saturday before the start date so that JumpTo can compute the weekly
            // offsets, then numbering is restarted at 0.
            _iterationStartDate = _startDate.GetPreviousSaturday();
            _iterationOccurrencies = 0;
            JumpTo(_startDate);
            _iterationOccurrencies = 0;
        }

        /// <summary>
        /// Disposes an enumerator.
        /// </summary>
        public virtual void Dispose()
        {
            // nothing to do here
        }

        /// <summary>
        /// Gets a clone of the current enumerator
        /// </summary>
        /// <returns>cloned enumerator</returns>
        public IRecurrenceEnumerator GetClone()
        {
            // The clone starts at the start date, as a new enumerator does.
            return new WeekdayIntervalEnumerator(_startDate, _originalInterval);
        }
    }
}
