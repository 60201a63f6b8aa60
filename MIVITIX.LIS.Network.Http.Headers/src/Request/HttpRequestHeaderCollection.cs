/*
 * Builds outgoing request headers, currently only the public-key header. Its name comes from the
 * HttpRequestHeader enum through the base GetName, and it is added with Add.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Network.Http.Headers.Request
{
    public class HttpRequestHeaderCollection : HttpHeaderCollection
    {
        public static readonly HttpRequestHeaderCollection Empty =
            new HttpRequestHeaderCollection(Enumerable.Empty<HttpHeader>());

        public HttpRequestHeaderCollection() { }

        private HttpRequestHeaderCollection(IEnumerable<HttpHeader> headers) : base(headers) { }

        /// <summary>
        /// Calling this twice throws, since Add rejects a name that already exists.
        /// </summary>
        public void SetPublicKey(string publicKey)
        {
            SetHeader(HttpRequestHeader.XRequestPublickey, publicKey);
        }

        /// <summary>
        /// Returns a new empty collection on every call, unlike the shared Empty instance.
        /// </summary>
        public static HttpRequestHeaderCollection GetEmpty()
        {
            return new HttpRequestHeaderCollection(Enumerable.Empty<HttpHeader>());
        }

        private void SetHeader<T>(HttpRequestHeader headerType, T value)
        {
            string headerName = GetName(headerType);
            Add(headerName, value);
        }
    }
}
