// Stand-in for the maker's licence, profile and account service, which is not rebuilt. It is an HTTP server on
// 127.0.0.1 that answers every request, whatever its route, query, headers, key or date, with 403 Forbidden and no
// body, so no licence, profile or account ever passes it.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace LicenseService
{
    public sealed class RefusingLicenseServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;
        private int _requestCount;

        public RefusingLicenseServer(int port = 0)
        {
            if (port == 0) port = GetFreeLoopbackPort();

            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();

            _thread = new Thread(Serve) { IsBackground = true, Name = "RefusingLicenseServer" };
            _thread.Start();
        }

        /// <summary>The base address to give the client, e.g. http://127.0.0.1:40123/.</summary>
        public string Url { get; }

        /// <summary>How many requests were answered (each with a refusal).</summary>
        public int RequestCount => Volatile.Read(ref _requestCount);

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                Interlocked.Increment(ref _requestCount);
                context.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                context.Response.ContentLength64 = 0;
                context.Response.Close();
            }
        }

        private static int GetFreeLoopbackPort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            if (_listener.IsListening) _listener.Stop();
            _listener.Close();
            _thread.Join(TimeSpan.FromSeconds(5));
        }
    }
}
