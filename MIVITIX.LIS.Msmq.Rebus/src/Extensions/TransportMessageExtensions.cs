#region

using System;
using MIVITIX.LIS.Msmq.Enum;
using Rebus.Messages;

#endregion
namespace MIVITIX.LIS.Msmq.Rebus.Extensions;

/// <summary>
///     Clase de extensiones de mensajes.
/// </summary>
public static class TransportMessageExtensions
{
    /// <summary>
    ///     Obtiene la prioridad del mensaje.
    /// </summary>
    /// <param name="message">El mensaje interno de rebus.</param>
    /// <returns>El valor de la prioridad.</returns>
    /// <exception cref="ArgumentNullException">Cuando el mensaje es nulo.</exception>
    public static MsmqMessagePriority GetMessagePriority(this TransportMessage message)
    {
        // Reads the priority header written with the message; any missing or non-numeric value
        // falls back to Normal instead of failing.
        if (message == null)
        {
            throw new ArgumentNullException(nameof(message));
        }
        if (!message.Headers.TryGetValue(MsmqMessageHeaders.Rbs2MsgPriorityHeader,
                out var priority))
        {
            return MsmqMessagePriority.Normal;
        }
        // A numeric value outside the enum's defined members is still cast as is, so callers may
        // receive an undefined priority value.
        return !int.TryParse(priority, out var messagePriority)
            ? MsmqMessagePriority.Normal
            : (MsmqMessagePriority)messagePriority;
    }
}
