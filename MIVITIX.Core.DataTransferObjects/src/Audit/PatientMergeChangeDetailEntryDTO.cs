using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// An order, requisition, standing order or invoice moved by a patient merge: its owner id, date and code (or id).
    /// </summary>
    public class PatientMergeChangeDetailEntryDTO : ChangeDetailEntryDTO
    {
        public int OwnerId { get; set; }
        public DateTime? Date { get; set; }
        public LogType LogType { get; set; }
    }
}
