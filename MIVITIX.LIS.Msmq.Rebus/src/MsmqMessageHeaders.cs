namespace MIVITIX.LIS.Msmq;

/// <summary>
///     Nombres de las cabeceras propias de los mensajes.
/// </summary>
public static class MsmqMessageHeaders
{
    /// <summary>
    ///     La prioridad del mensaje, como número de <see cref="Enum.MsmqMessagePriority" />.
    /// </summary>
    public const string Rbs2MsgPriorityHeader = "rbs2-msg-priority";
}
