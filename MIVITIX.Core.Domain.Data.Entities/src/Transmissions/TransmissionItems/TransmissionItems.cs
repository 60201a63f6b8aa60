using System;
using System.Collections;
using System.Linq;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems
{
    /// <summary>
    /// Base of the item sets a report transmission sends: Type tells the kind of set (and the
    /// table its row goes to); the optional dates bound the period it covers.
    /// </summary>
    public abstract class TransmissionItems : LISEntity
    {
        public TransmissionItemsType Type { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Who the report is for, and the comment sent with it.
        /// </summary>
        public string Attention { get; set; }

        public string AttentionComment { get; set; }

        /// <summary>
        /// Whether the lab results' documents go with the transmission.
        /// </summary>
        public bool IncludeLabResultsDocuments { get; set; }

        /// <summary>
        /// The ids of the records in the set; a set kind that lists no records returns none.
        /// </summary>
        public virtual IEnumerable AsEnumerable()
        {
            return Enumerable.Empty<int>();
        }
    }
}
