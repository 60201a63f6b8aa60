using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace MIVITIX.WebServices.RealTimeFeedback.Client.Tests
{
    /// <summary>
    /// The order creation service as the client meets it, on 127.0.0.1: its token endpoint and its
    /// hub, speaking the SignalR JSON protocol over long polling (HttpListener has no WebSockets here).
    /// </summary>
    internal sealed class LoopbackHub : IDisposable
    {
        private const char RecordSeparator = '\u001e';
        private const string Token = "loopback-token";
        private readonly HttpListener _listener = new HttpListener();
        private readonly BlockingCollection<string> _toClient = new BlockingCollection<string>();
        private readonly string _key;

        public LoopbackHub(string key)
        {
            _key = key;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            Task.Run(Serve);
        }

        public string Url { get; }

        /// <summary>
        /// The hub methods the client invoked, with their first argument.
        /// </summary>
        public BlockingCollection<KeyValuePair<string, int>> Invocations { get; } = new BlockingCollection<KeyValuePair<string, int>>();

        public void Send(string target, int argument)
        {
            _toClient.Add("{\"type\":1,\"target\":\"" + target + "\",\"arguments\":[" + argument + "]}" + RecordSeparator);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            var path = request.Url.AbsolutePath;
            string answer = string.Empty;
            var status = 200;

            if (path == "/generate-token" && request.HttpMethod == "POST")
            {
                var key = JsonDocument.Parse(body).RootElement.GetProperty("Key").GetString();
                if (key == _key) answer = Token; else status = 401;
            }
            else if (request.Headers["Authorization"] != "Bearer " + Token)
            {
                status = 401;
            }
            else if (path == "/order-creation-hub/negotiate")
            {
                answer = "{\"connectionId\":\"c1\",\"connectionToken\":\"t1\",\"negotiateVersion\":1," +
                         "\"availableTransports\":[{\"transport\":\"LongPolling\",\"transferFormats\":[\"Text\",\"Binary\"]}]}";
            }
            else if (path == "/order-creation-hub" && request.HttpMethod == "GET")
            {
                // A poll returns what is waiting for the client, or nothing after a second.
                var messages = new StringBuilder();
                if (_toClient.TryTake(out var first, 1000))
                {
                    messages.Append(first);
                    while (_toClient.TryTake(out var next)) messages.Append(next);
                }
                answer = messages.ToString();
            }
            else if (path == "/order-creation-hub" && request.HttpMethod == "POST")
            {
                foreach (var record in body.Split(new[] { RecordSeparator }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var message = JsonDocument.Parse(record).RootElement;
                    if (message.TryGetProperty("protocol", out _))
                    {
                        _toClient.Add("{}" + RecordSeparator);
                    }
                    else if (message.GetProperty("type").GetInt32() == 1)
                    {
                        Invocations.Add(new KeyValuePair<string, int>(message.GetProperty("target").GetString(), message.GetProperty("arguments")[0].GetInt32()));
                        if (message.TryGetProperty("invocationId", out var id))
                        {
                            _toClient.Add("{\"type\":3,\"invocationId\":\"" + id.GetString() + "\"}" + RecordSeparator);
                        }
                    }
                }
            }
            else if (path == "/order-creation-hub" && request.HttpMethod == "DELETE")
            {
                status = 202;
            }
            else
            {
                status = 404;
            }

            var bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
