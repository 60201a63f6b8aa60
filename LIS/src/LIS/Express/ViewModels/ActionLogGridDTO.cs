/*
 * Flat row shape for an action log grid, which AutoMapper fills from the action log record by
 * matching property names.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Shared.Enums;
using System;

namespace LIS.Express.ViewModels
{
    public class ActionLogGridDTO : LISDTO
    {
        public ActionLogGridDTO() { }

        public string User { get; set; }
        public LogType LogType { get; set; }
        /// <summary>
        /// AutoMapper fills this from a source member named Type, not ActionType.
        /// </summary>
        public ActionType Type { get; set; }
        public LocationType LocationType { get; set; }
        public string LisOnlineUserName { get; set; }
        /// <summary>
        /// Nullable, so a row can have no employee id.
        /// </summary>
        public Nullable<int> EmployeeId { get; set; }
        public DateTime Date { get; set; }
        public string Entity { get; set; }
    }
}
