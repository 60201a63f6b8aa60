/*
 * Holds one audit entry: when it happened, the user name, its log and action kinds, free-text
 * comments and the ids of its changes. The billing-rule, modifier-rule and order audit entry types
 * derive from it.
 */
#region

using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class AuditEntryDTO : LISDTO
    {
        public DateTime DateTime { get; set; }
        public string UserName { get; set; }
        public LogType LogType { get; set; }
        public ActionType Type { get; set; }
        public string Comments { get; set; }
        public virtual List<int> Changes { get; set; }
    }
}
