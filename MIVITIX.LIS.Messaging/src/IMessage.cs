/*
 * Read-only view of a message that exposes only its Guid identity and its priority.
 */
using MIVITIX.LIS.Messaging.Enums;
using System;

namespace MIVITIX.LIS.Messaging
{
    public interface IMessage
    {
        Guid Id { get; }
        MessagePriority Priority { get; }
    }
}
