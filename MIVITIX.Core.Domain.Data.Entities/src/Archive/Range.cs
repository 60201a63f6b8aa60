/*
 * A span whose start and end are each stored as separate year, month and day ints, optionally tied
 * to a LifeStage or a Diagnosis through nullable keys.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class Range : LISEntity
    {
        public Range(int initYear, int initMonth,
                    int initDay, int finalYear,
                    int finalMonth, int finalDay)
        {
            InitYear = initYear;
            InitMonth = initMonth;
            InitDay = initDay;
            FinalYear = finalYear;
            FinalMonth = finalMonth;
            FinalDay = finalDay;
        }

        /// <summary>
        /// The parameterless form passes 0 for all six parts.
        /// </summary>
        public Range() : this(0, 0, 0, 0, 0, 0)
        { }

        public int InitYear { get; set; }
        public int InitMonth { get; set; }
        public int InitDay { get; set; }
        public int FinalYear { get; set; }
        public int FinalMonth { get; set; }
        public int FinalDay { get; set; }

        public int? LifeStageId { get; set; }

        public virtual LifeStage Stage { get; set; }

        public int? DiagnosisId { get; set; }

        public virtual Diagnosis Diagnosis { get; set; }

        /// <summary>
        /// Two objects count as equal when their ToString() texts match, whatever their types; a
        /// null argument is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && this.ToString() == obj.ToString();
        }

        /// <summary>
        /// Hashes the same ToString() text that Equals compares, so equal objects get equal hashes,
        /// as hash sets and dictionaries require.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }
}
