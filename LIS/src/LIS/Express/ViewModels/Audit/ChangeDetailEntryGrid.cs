/*
 * Grid row view model for one changed property within a change entry, holding the new and old
 * values as strings.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects;
using System;

namespace LIS.Express.ViewModels.Audit
{
    public class ChangeDetailEntryGrid : LISDTO
    {
        public ChangeDetailEntryGrid()
        { }

        public int ChangeEntryId { get; set; }
        public string Value { get; set; }
        public string OldValue { get; set; }
        public string PropertyName { get; set; }
        public ChangeType ChangeType { get; set; }
        public string Comments { get; set; }

        /// <summary>
        /// Converts the inherited CreatedDate to local time for display and is null when
        /// CreatedDate is null. A value with Unspecified kind is treated as UTC.
        /// </summary>
        public DateTime? CreateDateLocalTime { get => CreatedDate?.ToLocalTime(); }
    }
}
