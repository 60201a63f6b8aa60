using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers;

namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators.Impl
{
    /// <summary>
    /// Class that iterates occurrences for a recurrence setting defined as every %selected days of month% day(s) every %every laaped months%
    /// </summary>
    public class MonthlyDateEnumerator : IRecurrenceEnumerator
    {
        /// <summary>
        /// Recurrence start date.
        /// </summary>
        private readonly DateTime _startDate;

        /// <summary>
        /// Selected days of month to be enumerated.
        /// </summary>
        private readonly SelectedDayOfMonthValues _selectedDays;

        /// <summary>
        /// How many days of month are selected.
        /// </summary>
        private readonly int _selectedCount;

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
        /// <param name="selectedDays">selected days of month</param>
        /// <param name="regenEveryXMonths">recurrence months interval</param>
        public MonthlyDateEnumerator(DateTime startDate, SelectedDayOfMonthValues selectedDays, int regenEveryXMonths)
        {
            if (regenEveryXMonths <= 0)
                throw new ArgumentOutOfRangeException("regenEveryXMonths");

            _startDate = startDate;
            _selectedDays = selectedDays;
            _regenEveryXMonths = regenEveryXMonths;
            // Counts the selected days of the month; Skip divides by this value, so an empty
            // selection would make it divide by zero.
            _selectedCount = _selectedDays.ToDays().Count();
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

            // either every next occurrence is already more than date or current iteration start is already larger than date, we have nothing to skip anymore
            if (_queue.Count > 0 || _iterationStartDate >= date)
                return;

            // calculate precise month iteration count and move iteration start date forward by that many *_regenEveryXMonths interval
            var iterations = (date.Year - _iterationStartDate.Year) * 12 + date.Month - _iterationStartDate.Month;
            // Rounds up to the first interval month at or after the target month. Example: an
            // interval of 2 with 3 months to go moves 4 months.
            var skipIterationsCount = iterations / _regenEveryXMonths;
            if (iterations % _regenEveryXMonths != 0)
                skipIterationsCount++;
            _iterationStartDate = _iterationStartDate.AddMonths(_regenEveryXMonths * skipIterationsCount);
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

            if (_iterationOccurrencies >= occurrency)
                return;

            // Leaves one occurrence to be produced, so the next MoveNext returns the requested
            // occurrence number.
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
            // Months are stepped from day 1, so AddMonths never hits a clamped day such as the
            // 31st.
            _iterationStartDate = new DateTime(_startDate.Year, _startDate.Month, 1);
            _queue.Clear();
            EnqueueNextMonthOccurrencies();
            // Drops dates of the first month that fall before the start, then restarts numbering
            // at 0.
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
        /// Enqueues occurrencies that are in the document month (_iterationStartDate)
        /// </summary>
        private void EnqueueNextMonthOccurrencies()
        {
            var last = int.MinValue;
            // Clamps each selected day to the month length. Example: day 31 in a 30-day month
            // becomes 30.
            foreach (var day in _selectedDays.ToDays().Select(t => Math.Min(DateTime.DaysInMonth(_iterationStartDate.Year, _iterationStartDate.Month), t)))
            {
                // Skips a day that is not greater than the last one added, so clamped duplicates
                // are enqueued only once. This relies on ToDays returning days in ascending order.
                if (day <= last)
                    continue;

                // _iterationStartDate is the first of the month here, so adding day - 1 gives that
                // day of the month.
                _queue.AddLast(_iterationStartDate.AddDays(day - 1));
                last = day;
            }

            _iterationStartDate = _iterationStartDate.AddMonths(_regenEveryXMonths);
        }

        /// <summary>
        /// Gets a clone of the current enumerator
        /// </summary>
        /// <returns>cloned enumerator</returns>
        public IRecurrenceEnumerator GetClone()
        {
            return new MonthlyDateEnumerator(_startDate, _selectedDays, _regenEveryXMonths);
        }
    }
}
