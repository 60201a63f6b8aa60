/*
 * Grid row view model for an audit change entry, with the changed property, its new and old
 * values, and a flag for whether it has detail changes.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects;
using System;

namespace LIS.Express.ViewModels.Audit
{
    public class ChangeEntryGrid : LISDTO
    {
        public ChangeEntryGrid()
        { }

        public string AuditEntry { get; set; }
        public int AuditEntryId { get; set; }
        public string Value { get; set; }
        public string OldValue { get; set; }
        public string PropertyName { get; set; }
        public ChangeType ChangeType { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// ChangeEntryGridProfile sets this from whether the DTO's Changes collection has any
        /// items.
        /// </summary>
        public bool HasChanges { get; set; }

        /// <summary>
        /// Converts the inherited CreatedDate to local time for display and is null when
        /// CreatedDate is null. A value with Unspecified kind is converted as if it were UTC.
        /// </summary>
        public DateTime? CreateDateLocalTime { get => CreatedDate?.ToLocalTime(); }
    }
}
