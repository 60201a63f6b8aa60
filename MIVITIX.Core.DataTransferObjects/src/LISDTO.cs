/*
 * Base for most DTOs below: an integer Id, an active flag with display text, audit dates, a
 * row-version byte array and a status string, with equality by Id alone.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects
{
    [Serializable]
    public class LISDTO
    {
        public const string ActiveFormatted = "ACTIVE";
        public const string InactiveFormatted = "INACTIVE";

        public int Id { get; set; }
        public bool Active { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? LastModifiedDate { get; set; }
        public byte[] RowVersion { get; set; }
        public string StatusFormatted { get; set; }

        public string ActiveDisplay
        {
            get { return Active ? ActiveFormatted : InactiveFormatted; }
        }

        /// <summary>
        /// Overrides Equals and GetHashCode together, so hash-based collections treat
        /// equal-Id objects as duplicates.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only Id is compared, so objects of different subclasses with the same Id are equal,
            // and new objects all left at Id 0 count as one in a set.
            if (obj is LISDTO dto)
            {
                return dto.Id == Id;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
