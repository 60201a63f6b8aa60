#region

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

#endregion

namespace MIVITIX.LIS.Msmq;

/// <summary>
///     El bus de mensajería sobre MSMQ, sin tipos de Rebus para quien lo usa.
/// </summary>
public interface IMsmqBus : IDisposable
{
    Task Send<TMessage>(TMessage message);

    Task SendAdvanced<TMessage>(TMessage message, string queue);

    Task Send<TMessage>(TMessage message, IEnumerable<MsmqHeader> headers);

    Task SendLocal<TMessage>(TMessage message);

    Task SendLocal<TMessage>(TMessage message, IEnumerable<MsmqHeader> headers);

    Task Publish<TMessage>(TMessage message);

    Task Publish<TMessage>(TMessage message, IEnumerable<MsmqHeader> headers);

    Task Reply<TMessage>(TMessage message);

    Task Reply<TMessage>(TMessage message, IEnumerable<MsmqHeader> headers);

    Task Defer<TMessage>(TMessage message, TimeSpan time);

    Task Subscribe<TMessage>();

    Task Subscribe(Type eventType);

    Task Unsuscribe<TMessage>();

    Task Unsuscribe(Type eventType);
}
