/*
 * Carries one action-log record: user name, online user name and optional employee id, log, action
 * and location kinds, an entity name and patient id, an Amount, a nullable DateTime and a separate
 * non-nullable Date.
 */
#region

using MIVITIX.Core.Shared.Enums;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class ActionLogDTO : LISDTO
    {
        public string User { get; set; }
        public LogType LogType { get; set; }
        public ActionType Type { get; set; }
        public LocationType LocationType { get; set; }
        public DateTime? DateTime { get; set; }
        public int Amount { get; set; }
        public string LisOnlineUserName { get; set; }
        public int? EmployeeId { get; set; }
        public DateTime Date { get; set; }
        public string Entity { get; set; }
        public int PatientId { get; set; }
    }
}
