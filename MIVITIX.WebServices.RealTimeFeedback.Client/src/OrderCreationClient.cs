using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace MIVITIX.WebServices.RealTimeFeedback.Client.OrderCreation
{
    /// <summary>
    /// This is the client for the Order Creation Hub.
    /// </summary>
    public class OrderCreationClient : IDisposable, IOrderCreationReceiverClient, IOrderCreationSenderClient
    {
        /// <summary>
        /// The Order Creation Hub
        /// </summary>
        private readonly HubConnection _connection;

        /// <summary>
        /// Set once the client has been disposed, so the connection is not restarted.
        /// </summary>
        private volatile bool _disposed;

        /// <summary>
        /// Event handler delegate for job finished returning the order id
        /// </summary>
        public delegate Task JobFinishedEventHandler(int orderId);

        /// <summary>
        /// Triggered when the job is Finished, returns the order id.
        /// </summary>
        public event JobFinishedEventHandler JobFinished;

        /// <summary>
        /// Parameterized construcotr for OrderCreationClient.
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="key">Connection key</param>
        public OrderCreationClient(string url, string key)
        {
            // The token provider requests a new token for every connect and reconnect, so a token
            // that has expired is not presented again. A failed token request shows up when the
            // connection starts.
            _connection = new HubConnectionBuilder()
                .WithUrl(new Uri(url + "/order-creation-hub"), options =>
                {
                    options.AccessTokenProvider = () => GetJwtToken(url, key);
                })
                .WithAutomaticReconnect()
                .Build();

            // Closed fires only once automatic reconnect has given up or the connection closes for
            // good. The restart then waits a random whole number of seconds from 0 to 4, because
            // Next's upper bound of 5 is exclusive.
            _connection.Closed += async (error) =>
            {
                while (!_disposed && _connection.State == HubConnectionState.Disconnected)
                {
                    await Task.Delay(new Random().Next(0, 5) * 1000);
                    if (_disposed)
                    {
                        return;
                    }
                    try
                    {
                        await _connection.StartAsync();
                        return;
                    }
                    catch (Exception) { }
                }
            };
        }

        /// <summary>
        /// Method to start listening for Finished Jobs
        /// </summary>
        public void StartListeningForFinishedJobs()
        {
            // Each call registers another handler, so calling this twice raises JobFinished twice
            // for every message. The method name must match what the hub sends.
            _connection.On("OnJobFinished", (int orderId) =>
            {
                return JobFinished?.Invoke(orderId) ?? Task.CompletedTask;
            });
        }

        /// <summary>
        /// Method to start connecting and listening from Hub Server
        /// </summary>
        public async Task<bool> StartConnection()
        {
            // Any failure here makes the method return false instead of throwing, including a
            // failed token request.
            try
            {
                await _connection.StartAsync();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Method to dispose connection manually
        /// </summary>
        public void Dispose()
        {
            _disposed = true;
            _connection?.StopAsync();
        }

        /// <summary>
        /// Method to send jobFinished 
        /// </summary>
        /// <param name="orderId">The order id</param>
        public async Task SendJobFinished(int orderId)
        {
            // Send failures are swallowed, so the caller gets no sign that the hub never received
            // the notice.
            try
            {
                await _connection.InvokeAsync("JobFinished", orderId);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Method to get the JWT token for testing purpose.
        /// </summary>
        /// <param name="url">The URL</param>
        /// <param name="key"> Key</param>
        /// <returns>JWT token</returns>
        private async Task<string> GetJwtTokenForTestingPurpose(string url, string key)
        {
            var httpClient = new HttpClient();
            var response = await httpClient.GetAsync(url + "/generate-token" + "?key=" + key);
            response.EnsureSuccessStatusCode();
            var token = await response.Content.ReadAsStringAsync();
            return token;
        }

        /// <summary>
        /// Method to get the JWT token.
        /// </summary>
        /// <param name="url">The URL</param>
        /// <param name="key">Key</param>
        /// <returns>JWT token</returns>
        private async Task<string> GetJwtToken(string url, string key)
        {
            var httpClient = new HttpClient();
            string jsonContent = "{\"Key\":\"" + key + "\"}";
            // The token is read as the raw response body, without JSON parsing.
            var response = await httpClient.PostAsync(url + "/generate-token", new StringContent(jsonContent, Encoding.UTF8, "application/json"));
            response.EnsureSuccessStatusCode();
            var token = await response.Content.ReadAsStringAsync();
            return token;
        }
    }
}
