// Stand-in for Topshelf's ServiceConfigurator<T>: how the host builds the service and which of its
// methods it calls to start, stop, pause, continue and shut it down.
using System;

namespace Topshelf
{
    internal interface IServiceControl
    {
        void Construct();
        void Start();
        void Stop();
        void Pause();
        void Continue();
        void Shutdown();
    }

    public class ServiceConfigurator<T> : IServiceControl where T : class
    {
        private Func<T> _factory;
        private Action<T> _start;
        private Action<T> _stop;
        private Action<T> _pause;
        private Action<T> _continue;
        private Action<T> _shutdown;
        private T _service;

        public void ConstructUsing(Func<T> factory) { _factory = factory; }

        public void WhenStarted(Action<T> start) { _start = start; }

        public void WhenStopped(Action<T> stop) { _stop = stop; }

        public void WhenPaused(Action<T> pause) { _pause = pause; }

        public void WhenContinued(Action<T> @continue) { _continue = @continue; }

        public void WhenShutdown(Action<T> shutdown) { _shutdown = shutdown; }

        void IServiceControl.Construct() { _service = _factory(); }

        void IServiceControl.Start() { _start?.Invoke(_service); }

        void IServiceControl.Stop() { _stop?.Invoke(_service); }

        void IServiceControl.Pause() { _pause?.Invoke(_service); }

        void IServiceControl.Continue() { _continue?.Invoke(_service); }

        void IServiceControl.Shutdown() { _shutdown?.Invoke(_service); }
    }
}
