/*
 * Carries a queued job: its identifier and optional parent identifier, status, job type name and
 * payload as raw bytes. It also holds the lock and release times, the identifier of the lock
 * holder and any failure message.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.System
{
    public class JobContainerDTO : LISDTO
    {
        public string Identifier { get; set; }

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
