/*
 * One property-level change: the property name, old and new values as strings, the ChangeType,
 * comments, and the id of the change entry it belongs to.
 */
#region

using MIVITIX.Core.Shared.Enums;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class ChangeDetailEntryDTO : LISDTO
    {
        public int ChangeEntryId { get; set; }
        public string Value { get; set; }
        public string OldValue { get; set; }
        public string PropertyName { get; set; }
        public ChangeType ChangeType { get; set; }
        public string Comments { get; set; }
    }
}
