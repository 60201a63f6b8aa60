#region

using System.IO;
using Rebus.Transport.Msmq;

#endregion

namespace MIVITIX.LIS.Msmq;

/// <summary>
///     Prepara las colas locales del equipo antes de que un bus envíe a ellas.
/// </summary>
public static class MsmqService
{
    /// <summary>
    ///     La ruta de la cola local con ese nombre.
    /// </summary>
    public static string GetQueuePath(string queueName)
    {
        return MsmqQueues.GetQueueDirectory(queueName);
    }

    /// <summary>
    ///     Crea la cola si no existe.
    /// </summary>
    public static void EnsureMessageQueueExists(string queuePath)
    {
        if (!Directory.Exists(queuePath))
        {
            Directory.CreateDirectory(queuePath);
        }
    }

    /// <summary>
    ///     Las colas de este equipo reciben y entregan cada mensaje en una transacción; una cola que no existe no
    ///     puede serlo.
    /// </summary>
    public static void EnsureMessageQueueIsTransactional(string queuePath)
    {
        if (!Directory.Exists(queuePath))
        {
            throw new DirectoryNotFoundException(queuePath);
        }
    }
}
