#region

using System;
using Rebus.Compression;
using Rebus.Config;
using Rebus.Encryption;

#endregion

namespace MIVITIX.LIS.Msmq.Rebus.Fluent;

/// <summary>
///     Clase que implementa el configurador para la configuración de las opciones de rebus.
/// </summary>
public class OptionsFluentConfigurer : FluentConfigurer<OptionsConfigurer>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="OptionsFluentConfigurer" /> class.
    /// </summary>
    public OptionsFluentConfigurer()
    {
    }

    /// <summary>
    ///     Permite especificar el número de tareas a continuar haciendo funcionar.
    /// </summary>
    /// <param name="workers">Número de workers a establecer para el procesamiento de mensajes.</param>
    /// <returns>Retorna el configurador del bus de mensajes.</returns>
    public OptionsFluentConfigurer SetNumberOfWorkers(int workers)
    {
        // Zero is accepted, unlike parallelism, so a bus can be configured with no workers; only
        // negative counts are refused.
        if (workers < 0)
        {
            throw new ArgumentException();
        }
        // The value is captured in a closure and applied only when BuildAction's delegate runs
        // against the Rebus options configurer.
        Configure(c => { c.SetNumberOfWorkers(workers); });
        return this;
    }

    /// <summary>
    ///     Permite especificar el grado de paralelización que se debe utilizar al enviar.
    /// </summary>
    /// <param name="degree">Grado máximo de paralelismo.</param>
    /// <returns>Retorna el configurador del bus de mensajes.</returns>
    public OptionsFluentConfigurer SetMaxParallelism(int degree)
    {
        // Parallelism must be at least one; zero or negative degrees throw here, before reaching
        // Rebus.
        if (degree <= 0)
        {
            throw new ArgumentException();
        }
        Configure(c => { c.SetMaxParallelism(degree); });
        return this;
    }

    /// <summary>
    ///     Habilita la compresión de todos los mensajes almacenados.
    /// </summary>
    /// <param name="bodySizeThresholdBytes"> El tamaño umbral del cuerpo del mensaje.</param>
    /// <returns>Retorna el configurador del bus de mensajes.</returns>
    public OptionsFluentConfigurer EnableCompression(int bodySizeThresholdBytes = 1024)
    {
        // Zero is allowed as a threshold; with the default 1024, bodies below the threshold are
        // left uncompressed by Rebus.
        if (bodySizeThresholdBytes < 0)
        {
            throw new ArgumentException();
        }
        Configure(c => { c.EnableCompression(bodySizeThresholdBytes); });
        return this;
    }

    /// <summary>
    ///     Habilita el cifrado de todos los mensajes almacenados.
    /// </summary>
    /// <param name="symmetricKey">La clave simetrica de tipo string.</param>
    /// <returns>Retorna el configurador del bus de mensajes.</returns>
    public OptionsFluentConfigurer EnableEncryption(string symmetricKey)
    {
        // Only null is checked here; key length and format are left for Rebus to validate when the
        // action is applied.
        if (symmetricKey == null)
        {
            throw new ArgumentNullException(nameof(symmetricKey));
        }
        Configure(c => { c.EnableEncryption(symmetricKey); });
        return this;
    }
}
