/*
 * Carries an Amount for a user, log type and action type, keeping Month and Year as separate
 * integers next to the full DateTime for grouping audit metrics.
 */
#region

using MIVITIX.Core.Shared.Enums;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class AuditEntryMetricDTO : LISDTO
    {
        public DateTime DateTime { get; set; }
        public string UserName { get; set; }
        public LogType LogType { get; set; }
        public ActionType Type { get; set; }
        public int Amount { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
    }
}
