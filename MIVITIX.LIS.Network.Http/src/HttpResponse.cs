using System.Net;
using MIVITIX.LIS.Network.Http.Headers.Response;

namespace MIVITIX.LIS.Network.Http
{
    /// <summary>
    /// What the server answered: its status, its headers and, for a successful answer, its body read as T.
    /// </summary>
    public class HttpResponse<T>
    {
        public HttpResponse(HttpStatusCode statusCode, HttpResponseHeaderCollection headers, T result)
        {
            StatusCode = statusCode;
            Headers = headers;
            Result = result;
        }

        public HttpStatusCode StatusCode { get; }

        public bool IsSuccessful => (int)StatusCode >= 200 && (int)StatusCode <= 299;

        public HttpResponseHeaderCollection Headers { get; }

        public T Result { get; }
    }
}
