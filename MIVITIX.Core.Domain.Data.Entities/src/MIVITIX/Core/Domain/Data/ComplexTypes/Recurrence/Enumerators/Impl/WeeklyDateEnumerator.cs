using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers;

namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators.Impl
{
    /// <summary>
    /// Class that iterates occurrences for a recurrence setting defined as every %selected days of week% day(s) every %laaped weeks%.
    /// </summary>
    public class WeeklyDateEnumerator : IRecurrenceEnumerator
    {
        /// <summary>
        /// Recurrence start date.
        /// </summary>
        private readonly DateTime _startDate;

        /// <summary>
        /// Selected days of week to be enumerated.
        /// </summary>
        private readonly SelectedDayOfWeekValues _selectedDays;

        /// <summary>
        /// How many days of week are selected.
        /// </summary>
        private readonly int _selectedCount;

        /// <summary>
        /// Recurrence week interval.
        /// </summary>
        private readonly int _regenEveryXWeeks;

        /// <summary>
        /// Date of current occurrences iteration start date.
        /// </summary>
        private DateTime _iterationStartDate;

        /// <summary>
        /// Occurrences already enqueued in current iteration.
        /// </summary>
        private int _iterationOccurrencies;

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
        /// <param name="selectedDays">selected days of week</param>
        /// <param name="regenEveryXWeeks">recurrence week interval</param>
        public WeeklyDateEnumerator(DateTime startDate, SelectedDayOfWeekValues selectedDays, int regenEveryXWeeks)
        {
            if (regenEveryXWeeks <= 0)
                throw new ArgumentOutOfRangeException("regenEveryXWeeks");

            _startDate = startDate;
            _selectedDays = selectedDays;
            _regenEveryXWeeks = regenEveryXWeeks;
            // Skip divides by this count, so an empty day selection would make it divide by zero.
            _selectedCount = _selectedDays.ToDayOfWeeks().Count();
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

            // calculate how many iterations are there to the date given and calcuate skipped days
            var skippedWeekIterations = (int)(date - _iterationStartDate).TotalDays / 7 / _regenEveryXWeeks;
            _iterationStartDate = _iterationStartDate.AddDays(7 * _regenEveryXWeeks * skippedWeekIterations);
            _iterationOccurrencies += _selectedCount * skippedWeekIterations;

            // Jump to the date doesn't take us to an iteration because either all of them are already enqueued but below the date or the next iteration is far ahead
            if (_iterationStartDate.AddDays(7) <= date)
            {
                // move iteration start date to the next iteration.
                _iterationStartDate = _iterationStartDate.AddDays(7 * _regenEveryXWeeks);
                _iterationOccurrencies += _selectedCount;

                // no need for enqueueing, the date lies between two iterations
                return;
            }

            // enqueue the occurrences of the reached week
            EnqueueNextWeekOccurrencies();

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

            if (_iterationOccurrencies >= occurrency)
                return;

            // Skips one less than the gap, so the next MoveNext returns the requested occurrence
            // number.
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
            var skippedWeekIterationsCount = occurrencies / _selectedCount;
            _iterationStartDate = _iterationStartDate.AddDays(7 * _regenEveryXWeeks * skippedWeekIterationsCount);
            _iterationOccurrencies += _selectedCount * skippedWeekIterationsCount;
            occurrencies %= _selectedCount;
            if (occurrencies == 0)
            {
                // Skipped whole weeks or consumed all already enqueued occurrences
                return;
            }

            // Enqueues all remaining occurrences
            EnqueueNextWeekOccurrencies();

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
                EnqueueNextWeekOccurrencies();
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
            // Unlike the monthly enumerators, iterations are anchored on the start date itself, so
            // weeks run from the start date's weekday.
            _iterationStartDate = _startDate;
            _iterationOccurrencies = 0;
            _queue.Clear();
        }

        /// <summary>
        /// Disposes an enumerator.
        /// </summary>
        public virtual void Dispose()
        {
            _queue.Clear();
        }

        /// <summary>
        /// Enqueues occurrencies that are in the document week (_iterationStartDate)
        /// </summary>
        private void EnqueueNextWeekOccurrencies()
        {
            // Converts each selected weekday into a 0 to 6 day offset from the iteration start.
            // Example: starting on a Thursday, Monday gives 1 - 4 + 7 = 4. The offsets are sorted
            // so the queue stays in date order.
            foreach (var day in _selectedDays.ToDayOfWeeks().Select(t => (int)t >= (int)_iterationStartDate.DayOfWeek ? (int)t - (int)_iterationStartDate.DayOfWeek : (int)t - (int)_iterationStartDate.DayOfWeek + 7).OrderBy(t => t))
                _queue.AddLast(_iterationStartDate.AddDays(day));
            _iterationStartDate = _iterationStartDate.AddDays(7 * _regenEveryXWeeks);
        }

        /// <summary>
        /// Gets a clone of the current enumerator
        /// </summary>
        /// <returns>cloned enumerator</returns>
        public IRecurrenceEnumerator GetClone()
        {
            return new WeeklyDateEnumerator(_startDate, _selectedDays, _regenEveryXWeeks);
        }
    }
}
