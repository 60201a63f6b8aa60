/*
 * The shared base for comments attached to orders, patients, clients and standing orders. It holds
 * text, timestamp, author and origin.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Common.Comments {

    /// <summary>
    /// SerializableAttribute is not inherited, so each derived comment type that must be
    /// serializable declares it again.
    /// </summary>
    [Serializable]
    public class InternalCommentDTO : LISDTO {
        public string Text { get; set; }
        public DateTime Date { get; set; }
        public int? EmployeeId { get; set; }
        public string OtherUser { get; set; }
        public LocationType Origin { get; set; }
        public string EmployeeName { get; set; }

    }
}
