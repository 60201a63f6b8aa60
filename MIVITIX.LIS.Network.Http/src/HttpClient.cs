using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Text;
using MIVITIX.LIS.Network.Http.Headers;
using MIVITIX.LIS.Network.Http.Headers.Request;
using MIVITIX.LIS.Network.Http.Headers.Response;
using MIVITIX.LIS.Network.Http.Query;
using Newtonsoft.Json;

namespace MIVITIX.LIS.Network.Http
{
    /// <summary>
    /// Sends requests to the resources of one service, signing in with the client's credentials for its
    /// domain, and reads the JSON answers.
    /// </summary>
    public class HttpClient
    {
        private readonly string _baseUrl;
        private readonly NetworkCredential _credential;

        public HttpClient(string baseUrl, string domain, string clientId, string clientKey)
        {
            _baseUrl = baseUrl ?? throw new ArgumentNullException(nameof(baseUrl));
            _credential = new NetworkCredential(clientId, clientKey, domain);
        }

        /// <summary>
        /// Decides whether the server's certificate is accepted on HTTPS.
        /// </summary>
        public RemoteCertificateValidationCallback RemoteCertificateValidationCallback { get; set; }

        public HttpResponse<T> Execute<T>(HttpMethod httpMethod,
                                          HttpResourceRoute httpRoute,
                                          QueryParameterCollection queryParameters,
                                          HttpRequestHeaderCollection httpHeaders,
                                          object content)
        {
            if (httpMethod == null) throw new ArgumentNullException(nameof(httpMethod));
            if (httpRoute == null) throw new ArgumentNullException(nameof(httpRoute));

            string url = _baseUrl.TrimEnd('/') + "/" + httpRoute;
            if (queryParameters != null && queryParameters.Any())
                url += "?" + queryParameters;

            var handler = new HttpClientHandler { Credentials = _credential };
            RemoteCertificateValidationCallback validation = RemoteCertificateValidationCallback;
            if (validation != null)
                handler.ServerCertificateCustomValidationCallback =
                    (request, certificate, chain, errors) => validation(request, certificate, chain, errors);

            using (var client = new global::System.Net.Http.HttpClient(handler))
            using (var request = new HttpRequestMessage(httpMethod, url))
            {
                if (httpHeaders != null)
                {
                    foreach (HttpHeader header in httpHeaders)
                        request.Headers.TryAddWithoutValidation(header.Name, header.Value);
                }

                if (content != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");

                using (HttpResponseMessage response = client.SendAsync(request).GetAwaiter().GetResult())
                {
                    var headers = new HttpResponseHeaderCollection(
                        response.Headers.Concat(response.Content.Headers)
                            .Select(header => new HttpHeader(header.Key, string.Join(",", header.Value))));

                    T result = default(T);
                    if (response.IsSuccessStatusCode)
                    {
                        string body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        result = JsonConvert.DeserializeObject<T>(body);
                    }

                    return new HttpResponse<T>(response.StatusCode, headers, result);
                }
            }
        }
    }
}
