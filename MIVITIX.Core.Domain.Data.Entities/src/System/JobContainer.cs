/*
 * Persisted job record: identifier and parent identifier, status, job type, serialized payload
 * bytes, lock and release times, the locker's identifier and any failure message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.System
{
    public class JobContainer : LISEntity
    {
        /// <summary>
        /// Both timestamps start at the UTC creation time, so a new instance does not carry
        /// DateTime.MinValue.
        /// </summary>
        public JobContainer()
        {
            LockDateTime = DateTime.UtcNow;
            ReleaseDateTime = DateTime.UtcNow;
        }

        [MaxLength(128)]
        public string Identifier { get; set; }
        [MaxLength(128)]
        public string ParentIdentifier { get; set; }

        public JobStatus Status { get; set; }
        public string JobType { get; set; }
        public byte[] SerializedData { get; set; }
        public DateTime LockDateTime { get; set; }
        public DateTime ReleaseDateTime { get; set; }
        public string LockerIdentifier { get; set; }
        public string FailedMessage { get; set; }
    }
}
