/*
 * Describes one recorded change to a property, with old and new values as strings and the ids of
 * related changes. It adds two computed, read-only members for display: whether any change ids are
 * attached, and a text label for the change kind. OrderChangeEntryDTO inherits it unchanged.
 */
#region

using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class ChangeEntryBaseDTO : LISDTO
    {
        public string AuditEntry { get; set; }
        public int AuditEntryId { get; set; }
        public string Value { get; set; }
        public string OldValue { get; set; }
        public string PropertyName { get; set; }
        public ChangeType ChangeType { get; set; }
        public string Comments { get; set; }
        public List<int> Changes { get; set; }
        /// <summary>
        /// False both when Changes is null and when it is an empty list.
        /// </summary>
        public bool HasChanges
        {
            get { return Changes != null && Changes.Any() ? true : false; }
        }

        public string ChangeTypeFormatted
        {
            get
            {
                // Add, Remove and Update map straight to their names; AddChange derives its label
                // from the two values; any other value throws ArgumentOutOfRangeException.
                switch (ChangeType)
                {
                    case ChangeType.Add:
                        return "Add";
                    case ChangeType.Remove:
                        return "Remove";
                    case ChangeType.Update:
                        return "Update";
                    // Example: OldValue empty and Value "5" gives "Add"; OldValue "5" and Value
                    // empty gives "Delete"; both set gives "Update". Both null or empty hits the
                    // break.
                    case ChangeType.AddChange:
                    {
                        if (String.IsNullOrEmpty(OldValue) && !string.IsNullOrEmpty(Value))
                        {
                            return "Add";
                        }

                        if (String.IsNullOrEmpty(Value) && !String.IsNullOrEmpty(OldValue))
                        {
                            return "Delete";
                        }

                        if (!String.IsNullOrEmpty(Value) && !String.IsNullOrEmpty(OldValue))
                        {
                            return "Update";
                        }

                        break;
                    }
                    default:
                        throw new ArgumentOutOfRangeException("ChangeType", ChangeType, null);
                }

                // Reached only from the AddChange case when both values are null or empty.
                return String.Empty;
            }
        }
    }
}
