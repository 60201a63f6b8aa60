#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace MIVITIX.LIS.Msmq.Rebus.Fluent;

/// <summary>
///     Clase base que acumula las acciones de configuración de un configurador de rebus.
/// </summary>
public abstract class FluentConfigurer<TRebusConfigurer>
{
    /// <summary>
    ///     Representa el listado de acciones de configuración
    /// </summary>
    protected readonly IList<Action<TRebusConfigurer>> _configurationActions;

    /// <summary>
    ///     Crea un objeto <see cref="FluentConfigurer{TRebusConfigurer}"/> que nos va
    ///     a permitir realizar la configuración del bus de mensajería en un estilo fluido
    /// </summary>
    protected FluentConfigurer()
    {
        // Actions are kept in the order they were registered, which is the order they later run.
        _configurationActions = new List<Action<TRebusConfigurer>>();
    }

    /// <summary>
    ///     Metodo que añade a al acción de configuración a la lista local de acciones de configuración
    /// </summary>
    /// <param name="configurationAction">Acción de configuración</param>
    protected void Configure(Action<TRebusConfigurer> configurationAction)
    {
        // Rejecting null keeps every entry invokable, so the combined delegate never contains a
        // null target.
        if (configurationAction == null)
        {
            throw new ArgumentNullException();
        }
        _configurationActions.Add(configurationAction);
    }

    /// <summary>
    ///     Obtiene la configuración de la lista de configuraciones
    /// </summary>
    /// <returns>Retorna la configuración ensamblada</returns>
    internal Action<TRebusConfigurer> BuildAction()
    {
        // Folds the list into one multicast delegate starting from null; Delegate.Combine(null, a)
        // returns a, so two actions a and b give a delegate that runs a then b. An empty list
        // returns null.
        return _configurationActions.Aggregate<Action<TRebusConfigurer>, Action<TRebusConfigurer>>(null, (c, n) =>
            (Action<TRebusConfigurer>)Delegate.Combine(c, n));
    }
}
