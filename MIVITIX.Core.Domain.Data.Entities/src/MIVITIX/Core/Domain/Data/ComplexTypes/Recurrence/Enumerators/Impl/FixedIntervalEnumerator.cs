/*
 * Produces an endless series of numbered occurrences spaced by a fixed TimeSpan from a start date.
 * The position in the series is kept as the date of the next occurrence plus the count of
 * occurrences already passed. MoveNext, Skip and both JumpTo overloads move that position forward,
 * and Reset returns it to the start date. Current holds the last occurrence that MoveNext built.
 */
namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators.Impl
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class FixedIntervalEnumerator : IRecurrenceEnumerator
    {
        private readonly DateTime _startDate;
        private readonly TimeSpan _interval;
        
        private DateTime _iterationStartDate;
        private int _iterationOccurrencies;
        private Occurrency _current;

        public FixedIntervalEnumerator(DateTime startDate, TimeSpan interval)
        {
            // A zero interval is rejected because JumpTo(DateTime) divides by its ticks, and Skip
            // would never move the date.
            if (interval == TimeSpan.Zero)
                throw new ArgumentOutOfRangeException();

            _interval = interval;
            _startDate = startDate;
            Reset();
        }

        public DateTime StartDate
        {
            get { return _startDate; }
        }

        #region IEnumerator
        public Occurrency Current
        {
            get
            {
                if (_current != null) return _current;
                throw new InvalidOperationException();
            }
        }

        object IEnumerator.Current
        {
            get { return this.Current; }
        }
        #endregion

        #region IRecurrenceEnumerator
        public void JumpTo(DateTime date)
        {
            if (_iterationStartDate >= date)
                return;

            var diff = date - _iterationStartDate;
            // Rounds the tick gap up to whole intervals, so the next MoveNext lands on the first
            // occurrence at or after date; e.g. daily from day 0 00:00 with date at day 2 12:00
            // gives 2.5 intervals, rounded to 3 skips, so the next occurrence is day 3.
            var skips = (diff.Ticks + _interval.Ticks - 1) / _interval.Ticks;
            Skip((int) skips);
        }

        public void JumpTo(int occurrency)
        {
            if(occurrency < 0)
                throw new ArgumentOutOfRangeException();

            if (_iterationOccurrencies >= occurrency)
                return;
            
            // Skips one fewer than the gap so that the next MoveNext yields exactly the requested
            // number: with 0 passed, JumpTo(5) skips 4 and MoveNext returns #5, while JumpTo(1)
            // skips 0.
            Skip(occurrency - _iterationOccurrencies - 1);
        }

        public void Skip(int occurrencies)
        {
            if (occurrencies <= 0) return;

            _iterationStartDate = _iterationStartDate.AddTicks(_interval.Ticks*occurrencies);
            _iterationOccurrencies = _iterationOccurrencies + occurrencies;
        }

        public virtual bool MoveNext()
        {
            _current = new Occurrency(_iterationStartDate, _iterationOccurrencies + 1);
            Skip(1);
            // MoveNext never reports an end, so a caller such as RecurrenceValues.Values has to
            // bound the series.
            return true;
        }

        public virtual void Reset()
        {
            _current = null;
            _iterationStartDate = _startDate;
            _iterationOccurrencies = 0;
        }

        #endregion

        #region IDisposable

        public virtual void Dispose()
        {
        }
        #endregion

        public IRecurrenceEnumerator GetClone()
        {
            // The clone starts at the beginning of the series; the current position is not carried
            // over.
            return new FixedIntervalEnumerator(_startDate, _interval);
        }
    }
}
