/*
 * Pairs a creation time with a count and renders both as one display line through ToString.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.BlankRequisitions
{
    public class HistoryItemDTO
    {
        public int Count { get; set; }
        public DateTime CreationDate { get; set; }
        public override string ToString() {
            // HH is the 24-hour clock, yet tt still appends the AM/PM designator; a count of 3
            // ends the text with " (3)".
            return $"{CreationDate.ToString("MM/dd/yyyy HH:mm tt")} ({Count})";
        }
    }
}
