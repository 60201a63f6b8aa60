using System;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators
{
    /// <summary>
    /// Walks the occurrences of a schedule from its start date; RecurrenceValues drives it and
    /// applies the end limits.
    /// </summary>
    public interface IRecurrenceEnumerator : IEnumerator<Occurrency>
    {
        DateTime StartDate { get; }

        /// <summary>
        /// Moves so that the next occurrence is the first one on or after <paramref name="date"/>.
        /// </summary>
        void JumpTo(DateTime date);

        /// <summary>
        /// Moves so that the next occurrence has the number <paramref name="occurrency"/>.
        /// </summary>
        void JumpTo(int occurrency);

        void Skip(int occurrencies);

        /// <summary>
        /// A new enumerator over the same schedule, at its start.
        /// </summary>
        IRecurrenceEnumerator GetClone();
    }
}
