/*
 * Wraps a started Rebus bus behind the IMsmqBus interface and passes each call on to the matching
 * Rebus call. Each overload without headers passes an empty header sequence to its header-taking
 * overload. Those overloads reject a null sequence and turn the headers into a name-to-value
 * dictionary before calling Rebus. Each method returns the Rebus task unchanged, so any failure
 * shows up when the caller awaits it.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.LIS.Msmq;
using Rebus.Bus;

#endregion
using IBus = Rebus.Bus.IBus;

namespace MsmqBusInternals;

internal class MsmqBusAdapter : IMsmqBus
{
    /// <summary>
    ///     The reference to the rebus IBus.
    /// </summary>
    private readonly IBus _rebusBus;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MsmqBusAdapter" /> class.
    /// </summary>
    /// <param name="rebusBus">The rebus bus.</param>
    internal MsmqBusAdapter(IBus rebusBus)
    {
        // No null check is made here, which is why Dispose uses a null-conditional call.
        _rebusBus = rebusBus;
    }

    /// <inheritdoc />
    public Task Send<TMessage>(TMessage message)
    {
        return Send(message, Enumerable.Empty<MsmqHeader>());
    }

    /// <inheritdoc />
    public Task SendAdvanced<TMessage>(TMessage message, string queue)
    {
        // Sends straight to the named queue through the advanced routing API instead of the
        // configured router, and attaches no extra headers.
        return _rebusBus.Advanced.Routing.Send(queue, message);
    }

    /// <inheritdoc />
    public Task Send<TMessage>(TMessage message, IEnumerable<MsmqHeader> headers)
    {
        if (headers == null)
        {
            throw new ArgumentNullException(nameof(headers));
        }
        // Header names become dictionary keys, so two headers with the same Name make ToDictionary
        // throw ArgumentException before anything is sent. An empty sequence gives an empty
        // dictionary.
        return _rebusBus.Send(message, headers.ToDictionary(x => x.Name, x => x.Value));
    }

    /// <inheritdoc />
    public Task SendLocal<TMessage>(TMessage message)
    {
        return SendLocal(message, Enumerable.Empty<MsmqHeader>());
    }

    /// <inheritdoc />
    public Task SendLocal<TMessage>(TMessage message, IEnumerable<MsmqHeader> headers)
    {
        if (headers == null)
        {
            throw new ArgumentNullException(nameof(headers));
        }
        return _rebusBus.SendLocal(message, headers.ToDictionary(x => x.Name, x => x.Value));
    }

    /// <inheritdoc />
    public Task Publish<TMessage>(TMessage message)
    {
        return Publish(message, Enumerable.Empty<MsmqHeader>());
    }

    /// <inheritdoc />
    public Task Publish<TMessage>(TMessage message, IEnumerable<MsmqHeader> headers)
    {
        if (headers == null)
        {
            throw new ArgumentNullException(nameof(headers));
        }
        return _rebusBus.Publish(message, headers.ToDictionary(x => x.Name, x => x.Value));
    }

    /// <inheritdoc />
    public Task Reply<TMessage>(TMessage message)
    {
        return Reply(message, Enumerable.Empty<MsmqHeader>());
    }

    /// <inheritdoc />
    public Task Reply<TMessage>(TMessage message, IEnumerable<MsmqHeader> headers)
    {
        if (headers == null)
        {
            throw new ArgumentNullException(nameof(headers));
        }
        return _rebusBus.Reply(message, headers.ToDictionary(x => x.Name, x => x.Value));
    }

    /// <inheritdoc />
    public Task Defer<TMessage>(TMessage message, TimeSpan time)
    {
        // Rebus takes the delay first, so the arguments are swapped here. The message is delivered
        // once the given TimeSpan has passed.
        return _rebusBus.Defer(time, message);
    }

    /// <inheritdoc />
    public Task Subscribe<TMessage>()
    {
        return _rebusBus.Subscribe<TMessage>();
    }

    /// <inheritdoc />
    public Task Subscribe(Type eventType)
    {
        return _rebusBus.Subscribe(eventType);
    }

    /// <inheritdoc />
    public Task Unsuscribe<TMessage>()
    {
        return _rebusBus.Unsubscribe<TMessage>();
    }

    /// <inheritdoc />
    public Task Unsuscribe(Type eventType)
    {
        return _rebusBus.Unsubscribe(eventType);
    }

    /// <summary>
    ///     Realiza las tareas definidas por la aplicación asociadas a la liberación o al restablecimiento de recursos no
    ///     administrados.
    /// </summary>
    public void Dispose()
    {
        // Disposing the adapter also disposes the wrapped Rebus bus.
        _rebusBus?.Dispose();
    }
}
