/*
 * A pair of an occurrence's date and its 1-based sequence number, as built by the recurrence
 * enumerators; outside code can only read them, and equality and hashing use both parts.
 */
namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class Occurrency
    {
        public DateTime Date { get; protected set; }
        public int Number { get; protected set; }

        public Occurrency(DateTime date, int number)
        {
            Date = date;
            Number = number;
        }

        protected Occurrency()
        {
        }

        public override string ToString()
        {
            return string.Format("#{0} {1}", Number, Date);
        }

        public override bool Equals(object obj)
        {
            // Requires the exact type Occurrency, so an instance of a derived type never equals
            // one of this type, even with the same date and number.
            return obj != null && obj.GetType() == typeof(Occurrency) && Equals(obj as Occurrency);
        }

        bool Equals(Occurrency other)
        {
            if (other == null)
                return false;

            return Date.Equals(other.Date) && Number == other.Number;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (Date.GetHashCode()*397) ^ Number.GetHashCode();
            }
        }
    }
}
