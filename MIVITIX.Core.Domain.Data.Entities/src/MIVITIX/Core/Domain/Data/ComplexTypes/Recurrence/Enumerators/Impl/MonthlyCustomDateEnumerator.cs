using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers;

namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators.Impl
{
    /// <summary>
    /// Class that iterates occurrences for a recurrence setting defined as %laapsed months%-%first_second_third_fourth_last%%weekday
    /// </summary>
    public class MonthlyCustomDateEnumerator : IRecurrenceEnumerator
    {
        /// <summary>
        /// Recurrence start date.
        /// </summary>
        private readonly DateTime _startDate;

        /// <summary>
        /// Recurrence months interval.
        /// </summary>
        private readonly int _regenEveryXMonths;

        /// <summary>
        /// Date of current occurrences iteration start date.
        /// </summary>
        private DateTime _iterationStartDate;

        /// <summary>
        /// Occurrences already enqueued in current iteration.
        /// </summary>
        private int _iterationOccurrencies;

        /// <summary>
        /// Part 1 of the selection between 2 parts.
        /// </summary>
        private readonly MonthlySpecificDatePartOne _partOne;

        /// <summary>
        /// Part 2 of the selection between 2 parts.
        /// </summary>
        private readonly MonthlySpecificDatePartTwo _partTwo;

        /// <summary>
        /// How many days is selected as part 2 of the weekday recurrence.
        /// </summary>
        private readonly int _selectedCount;

        /// <summary>
        /// Queue of the next occurrences. Keeps ordering by date.
        /// </summary>
        private readonly LinkedList<DateTime> _queue = new LinkedList<DateTime>();

        /// <summary>
        /// Current enumerator occurrency.
        /// </summary>
        private Occurrency _current;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="startDate">recurrence start date</param>
        /// <param name="partOne">recurrence part 1</param>
        /// <param name="partTwo">recurrence part 2</param>
        /// <param name="regenEveryXMonths">recurrence months interval</param>
        public MonthlyCustomDateEnumerator(DateTime startDate, MonthlySpecificDatePartOne partOne, MonthlySpecificDatePartTwo partTwo, int regenEveryXMonths)
        {
            if (regenEveryXMonths <= 0)
                throw new ArgumentOutOfRangeException("regenEveryXMonths");

            _startDate = startDate;
            _partOne = partOne;
            _partTwo = partTwo;
            _regenEveryXMonths = regenEveryXMonths;

            // Counts the flags set in partTwo; Skip divides by this value, so a partTwo with no
            // flags set would make Skip divide by zero.
            _selectedCount = partTwo.GetFlags().Count();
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
            // dequeue occurrences that are already passed
            while (_queue.Count > 0 && _queue.First.Value < date)
            {
                _queue.RemoveFirst();
                _iterationOccurrencies++;
            }

            // either every next occurrence is already more than date or current iteration start date is already larger than date, we have nothing to skip anymore
            if (_queue.Count > 0 || _iterationStartDate >= date)
                return;

            // calculate precise month iteration count and move iteration start date forward by that many *_regenEveryXMonths interval
            var iterations = (date.Year - _iterationStartDate.Year) * 12 + date.Month - _iterationStartDate.Month;
            // Rounds up, so the iteration start lands on the first interval month at or after the
            // target month. Example: an interval of 3 with 4 months to go gives 4/3 = 1, plus 1
            // for the remainder, so it moves 6 months.
            var skipIterationsCount = iterations / _regenEveryXMonths;
            if (iterations % _regenEveryXMonths != 0)
                skipIterationsCount++;
            _iterationStartDate = _iterationStartDate.AddMonths(_regenEveryXMonths * skipIterationsCount);
            // Each skipped iteration is counted as producing _selectedCount occurrences, one per
            // flag set in partTwo.
            _iterationOccurrencies += _selectedCount * skipIterationsCount;

            // Jump to the date doesn't take us to an iteration because either all of them are already enqueued but below the date or the next iteration is far ahead
            if (_iterationStartDate.AddMonths(1) <= date)
            {
                // move iteration start date to required date.
                _iterationStartDate = _iterationStartDate.AddDays(_regenEveryXMonths);

                // no need for enqueueing, no occurrencies should be enqueued as _iterationStartDate is not the first date of the month
                return;
            }

            // enqueue the occurrences of the reached month
            EnqueueNextMonthOccurrencies();

            // We can dequeue elements as they are in order
            while (_queue.Count > 0 && _queue.First.Value < date)
            {
                _queue.RemoveFirst();
                _iterationOccurrencies++;
            }
        }

        /// <summary>
        /// Jumps to a specific given occurrency. If the given occurrency is already passed, nothing happens.
        /// </summary>
        /// <param name="occurrency">occurrency to jump to</param>
        public void JumpTo(int occurrency)
        {
            if (occurrency < 0)
                throw new ArgumentOutOfRangeException();

            // Occurrence numbers count from 1. If the enumerator has already counted that many
            // occurrences, it never moves backward.
            if (_iterationOccurrencies >= occurrency)
                return;

            // Skips one fewer than the gap, so the next MoveNext returns the occurrence with
            // number occurrency. Example: from 2 counted occurrences, asking for 5 skips 2, and
            // the next MoveNext returns number 5.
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

            // remove from queue (already enqueued occurrences)
            while (_queue.Count > 0 && occurrencies-- > 0)
            {
                _queue.RemoveFirst();
                _iterationOccurrencies++;
            }

            // no need to enqueue record if there's no need to use them at all.
            var skipIterationsCount = occurrencies / _selectedCount;
            _iterationStartDate = _iterationStartDate.AddMonths(_regenEveryXMonths * skipIterationsCount);
            _iterationOccurrencies += _selectedCount * skipIterationsCount;
            occurrencies %= _selectedCount;
            if (occurrencies == 0)
            {
                // skipping was consumed already by either already enqueued occurrencies or whole iterations. Queue should be empty at this point anyway
                return;
            }

            // enqueue needed iterations
            EnqueueNextMonthOccurrencies();

            // remove single occurrencies that shouldn't be included because they are in the last iteration
            while (_queue.Count > 0 && occurrencies-- > 0)
            {
                _queue.RemoveFirst();
                _iterationOccurrencies++;
            }
        }

        /// <summary>
        /// Moves to next occurrency.
        /// </summary>
        /// <returns>whether there was a next occurrency for moving to</returns>
        public virtual bool MoveNext()
        {
            // check if queue is empty, which means no more occurrencies to enumerate. OR if start date hit enqueue occurrencies
            if (_queue.Count == 0)
            {
                // An empty queue is filled from the next iteration month. If that month yields
                // nothing, enumeration ends.
                EnqueueNextMonthOccurrencies();
                if (_queue.Count == 0)
                    return false;
            }

            _iterationOccurrencies++;
            _current = new Occurrency(_queue.First.Value, _iterationOccurrencies);
            _queue.RemoveFirst();
            return true;
        }

        /// <summary>
        /// Resets an enumerator's state.
        /// </summary>
        public virtual void Reset()
        {
            _current = null;
            // Iterations are anchored to the first day of the start month, so each later month is
            // reached with AddMonths from day 1.
            _iterationStartDate = new DateTime(_startDate.Year, _startDate.Month, 1);
            _queue.Clear();
            EnqueueNextMonthOccurrencies();
            // Drops any occurrences of the first month that fall before the start date. The
            // counter is zeroed afterwards, so those dropped occurrences are not numbered.
            JumpTo(_startDate);
            _iterationOccurrencies = 0;
        }

        /// <summary>
        /// Disposes an enumerator.
        /// </summary>
        public virtual void Dispose()
        {
            _queue.Clear();
        }

        /// <summary>
        /// Enqueues all next month occurrences into the queue
        /// </summary>
        private void EnqueueNextMonthOccurrencies()
        {
            // This is the count of whole weeks to add after the first week. First and Last keep 0;
            // Last uses its own path.
            var preIteratedPartsCount = 0;

            switch (_partOne)
            {
                case MonthlySpecificDatePartOne.Second:
                    preIteratedPartsCount = 1;
                    break;

                case MonthlySpecificDatePartOne.Third:
                    preIteratedPartsCount = 2;
                    break;

                case MonthlySpecificDatePartOne.Fourth:
                    preIteratedPartsCount = 3;
                    break;
            }

            // by copying into a list, methods are getting pre iterated and all occurrences are checked at once.
            var occurrences = new List<DateTime>(
                _partOne == MonthlySpecificDatePartOne.Last ?
                EnqueueNextMonthLastOccurrencies() :
                EnqueueNextMonthFirstOccurrencies(preIteratedPartsCount)
                );

            // guarantee correctly ordered occurrences as the selected flags may mix up the order
            occurrences.Sort();
            foreach (var occurrence in occurrences)
                _queue.AddLast(occurrence);

            // Each call always advances by one interval, whether or not any occurrence was
            // produced.
            _iterationStartDate = _iterationStartDate.AddMonths(_regenEveryXMonths);
        }

        /// <summary>
        /// Enqueues all next month first week day occurrences into the queue
        /// </summary>
        /// <returns>enumerable list of occurrences</returns>
        private IEnumerable<DateTime> EnqueueNextMonthFirstOccurrencies(int index)
        {
            // since 2nd part has enum flags, different enums might be selected and different methods must be fired
            var days = _iterationStartDate.Year.GetFirstWeek(_iterationStartDate.Month).ToArray();
            var week = days.ToDictionary(t => t.DayOfWeek);

            var flags = _partTwo.GetFlags();
            foreach (var flag in flags)
            {
                switch (flag)
                {
                    case MonthlySpecificDatePartTwo.Day:
                        // Adds index days to the first day of the week that GetFirstWeek returns.
                        // Example: Third gives index 2, so the result is the third day.
                        yield return days.First().AddDays(index);
                        break;

                    case MonthlySpecificDatePartTwo.Weekday:
                        yield return days.First().GetNextWeekday(index);
                        break;

                    case MonthlySpecificDatePartTwo.WeekendDay:
                        yield return days.First().GetNextWeekendDay(index);
                        break;

                    case MonthlySpecificDatePartTwo.Sunday:
                    case MonthlySpecificDatePartTwo.Monday:
                    case MonthlySpecificDatePartTwo.Tuesday:
                    case MonthlySpecificDatePartTwo.Wednesday:
                    case MonthlySpecificDatePartTwo.Thursday:
                    case MonthlySpecificDatePartTwo.Friday:
                    case MonthlySpecificDatePartTwo.Saturday:
                        // Finds the selected weekday within the first week, then adds index weeks.
                        // Example: Second Monday is the first-week Monday plus 7 days.
                        yield return week[flag.ToDayOfWeeks().Single()].AddDays(7 * index);
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Enqueues all next month last week day occurrences into the queue
        /// </summary>
        /// <returns>enumerable list of occurrences</returns>
        private IEnumerable<DateTime> EnqueueNextMonthLastOccurrencies()
        {
            // since 2nd part has enum flags, different enums might be selected and different methods must be fired
            var days = _iterationStartDate.Year.GetLastWeek(_iterationStartDate.Month).ToArray();
            var week = days.ToDictionary(t => t.DayOfWeek);

            var flags = _partTwo.GetFlags();
            foreach (var flag in flags)
            {
                switch (flag)
                {
                    case MonthlySpecificDatePartTwo.Day:
                        // Uses the seventh and final entry of the last week as the result for
                        // "last day".
                        yield return days[6];
                        break;

                    case MonthlySpecificDatePartTwo.Weekday:
                        yield return days.Last().GetPreviousWeekday(0);
                        break;

                    case MonthlySpecificDatePartTwo.WeekendDay:
                        yield return days.Last().GetPreviousWeekendDay(0);
                        break;

                    case MonthlySpecificDatePartTwo.Sunday:
                    case MonthlySpecificDatePartTwo.Monday:
                    case MonthlySpecificDatePartTwo.Tuesday:
                    case MonthlySpecificDatePartTwo.Wednesday:
                    case MonthlySpecificDatePartTwo.Thursday:
                    case MonthlySpecificDatePartTwo.Friday:
                    case MonthlySpecificDatePartTwo.Saturday:
                        // There is one date per weekday in the last week, so the lookup needs no
                        // offset.
                        yield return week[flag.ToDayOfWeeks().Single()];
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Gets a clone of the current enumerator
        /// </summary>
        /// <returns>cloned enumerator</returns>
        public IRecurrenceEnumerator GetClone()
        {
            // The clone is built from the constructor arguments only, so it starts fresh rather
            // than at this enumerator's position. Reset must be called before it is used.
            return new MonthlyCustomDateEnumerator(_startDate, _partOne, _partTwo, _regenEveryXMonths);
        }
    }
}
