#region

using System;
using System.Linq;
using MsmqBusInternals;
using NLog;
using Rebus.Activation;
using Rebus.Config;
using Rebus.Logging;
using Rebus.Routing;

#endregion

namespace MIVITIX.LIS.Msmq.Rebus.Fluent;

/// <summary>
///     Clase que implementa un bus para el acceso a bibliotecas de mensajería para ejecutar diferentes
///     transacciones
/// </summary>
public class MsmqBusFluentConfigurer
{
    /// <summary>
    ///     Es una referencia al configurador principal de rebus
    /// </summary>
    private readonly RebusConfigurer _rebusConfigurer;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MsmqBusFluentConfigurer" /> class.
    /// </summary>
    /// <param name="activator">
    ///     The object that implement the IHandlerActivator interface that connects the rebus components between from
    ///     the outside with the rebus core.
    /// </param>
    public MsmqBusFluentConfigurer(IHandlerActivator activator)
    {
        // All module calls below configure this single Rebus configurer, which is consumed only
        // when Start is called.
        _rebusConfigurer = Configure.With(activator);
    }

    /// <summary>
    ///     Método que permite configurar el modulo de logging.
    /// </summary>
    /// <param name="configurer">The logging fluent configurer.</param>
    /// <returns>
    ///     The fluent string configurer.
    /// </returns>
    public MsmqBusFluentConfigurer Logging(Action<LoggingFluentConfigurer> configurer)
    {
        // Each module builds a fresh sub-configurer, lets the caller fill it, then hands Rebus one
        // combined action of everything recorded.
        var loggingFluentProvider = new LoggingFluentConfigurer();
        configurer(loggingFluentProvider);
        // If the caller recorded nothing, BuildAction returns null and that null is what Rebus
        // receives for this module.
        _rebusConfigurer.Logging(loggingFluentProvider.BuildAction());
        return this;
    }

    /// <summary>
    ///     Método que permite configurar el modulo del transporte.
    /// </summary>
    /// <param name="configurer">The transport fluent configurer.</param>
    /// <returns>
    ///     The fluent string configurer.
    /// </returns>
    public MsmqBusFluentConfigurer Transport(Action<TransportFluentConfigurer> configurer)
    {
        var transportFluentConfigurer = new TransportFluentConfigurer();
        configurer(transportFluentConfigurer);
        // The returned configurer is discarded; the chain continues on this wrapper, which works
        // because Rebus mutates the same configurer instance.
        RebusConfigurer rebusConfigurer =
            _rebusConfigurer.Transport(transportFluentConfigurer.BuildAction());
        return this;
    }

    /// <summary>
    ///     Método que permite configurar el modulo de enrutamiento.
    /// </summary>
    /// <param name="configurer">The routing configurer.</param>
    /// <returns>
    ///     The fluent string configurer.
    /// </returns>
    public MsmqBusFluentConfigurer Routing(
        Action<StandardConfigurer<IRouter>> configurer)
    {
        // Routing passes the caller's action straight to Rebus without a wrapper, so only a null
        // check is done here.
        if (configurer == null)
        {
            throw new ArgumentNullException(nameof(configurer));
        }
        RebusConfigurer rebusConfigurer = _rebusConfigurer.Routing(configurer);
        return this;
    }

    /// <summary>
    ///     Método que permite configurar el modulo de serialización.
    /// </summary>
    /// <param name="configurer">The serialization fluent configurer.</param>
    /// <returns>
    ///     The fluent string configurer.
    /// </returns>
    public MsmqBusFluentConfigurer Serialization(
        Action<SerializationFluentConfigurer> configurer)
    {
        var serializationFluentConfigurer = new SerializationFluentConfigurer();
        configurer(serializationFluentConfigurer);
        RebusConfigurer rebusConfigurer =
            _rebusConfigurer.Serialization(serializationFluentConfigurer.BuildAction());
        return this;
    }

    /// <summary>
    ///     Método que permite configurar el modulo de suscripciones.
    /// </summary>
    /// <param name="configurer">The subscriptions configurer.</param>
    /// <returns>
    ///     The fluent string configurer.
    /// </returns>
    public MsmqBusFluentConfigurer Subscriptions(Action<SubscriptionsConfigurer> configurer)
    {
        var subscriptionsConfigurer = new SubscriptionsConfigurer();
        configurer(subscriptionsConfigurer);
        RebusConfigurer rebusConfigurer =
            _rebusConfigurer.Subscriptions(subscriptionsConfigurer.BuildAction());
        return this;
    }

    /// <summary>
    ///     Método que permite configurar el modulo de sagas.
    /// </summary>
    /// <param name="configurer">The sagas fluent configurer.</param>
    /// <returns>
    ///     The fluent string configurer.
    /// </returns>
    public MsmqBusFluentConfigurer Sagas(Action<SagasFluentConfigurer> configurer)
    {
        // Sagas, Timeouts and Options reject a null action here; Logging, Transport, Serialization
        // and Subscriptions call it directly and fail with NullReferenceException instead.
        if (configurer == null)
        {
            throw new ArgumentNullException(nameof(configurer));
        }
        var sagasFluentConfigurer = new SagasFluentConfigurer();
        configurer(sagasFluentConfigurer);
        RebusConfigurer rebusConfigurer =
            _rebusConfigurer.Sagas(sagasFluentConfigurer.BuildAction());
        return this;
    }

    /// <summary>
    ///     Método que permite configurar el modulo de timeouts.
    /// </summary>
    /// <param name="configurer">The timeouts fluent configurer.</param>
    /// <returns>
    ///     The fluent string configurer.
    /// </returns>
    public MsmqBusFluentConfigurer Timeouts(Action<TimeoutsFluentConfigurer> configurer)
    {
        if (configurer == null)
        {
            throw new ArgumentNullException(nameof(configurer));
        }
        var timeoutFluentConfigurer = new TimeoutsFluentConfigurer();
        configurer(timeoutFluentConfigurer);
        RebusConfigurer rebusConfigurer =
            _rebusConfigurer.Timeouts(timeoutFluentConfigurer.BuildAction());
        return this;
    }

    /// <summary>
    ///     Método que permite configurar el modulo de opciones.
    /// </summary>
    /// <param name="configurer">The options fluent configurer.</param>
    /// <returns>
    ///     The fluent string configurer.
    /// </returns>
    public MsmqBusFluentConfigurer Options(Action<OptionsFluentConfigurer> configurer)
    {
        if (configurer == null)
        {
            throw new ArgumentNullException(nameof(configurer));
        }
        var optionsFluentConfigurer = new OptionsFluentConfigurer();
        configurer(optionsFluentConfigurer);
        RebusConfigurer rebusConfigurer =
            _rebusConfigurer.Options(optionsFluentConfigurer.BuildAction());
        return this;
    }

    /// <summary>
    ///     Método que permite arrancar el bus
    /// </summary>
    /// <returns>
    ///     The msmq of bus.
    /// </returns>
    public IMsmqBus Start()
    {
        // Starting the Rebus configurer builds and starts the bus; all module configuration must
        // be done before this call.
        var bus = _rebusConfigurer.Start();
        // The returned adapter takes ownership of the started bus and disposes it on Dispose.
        return new MsmqBusAdapter(bus);
    }
}
