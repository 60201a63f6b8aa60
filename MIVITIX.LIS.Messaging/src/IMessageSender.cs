/*
 * Disposable sender that reports success of each Send as a bool; contravariance lets a
 * base-message sender serve derived messages.
 */
using MIVITIX.LIS.Messaging.Entities;
using System;

namespace MIVITIX.LIS.Messaging
{
    public interface IMessageSender<in T> : IDisposable where T : Message
    {
        bool Send(T message);
    }
}
