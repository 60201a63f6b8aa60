/*
 * Lets callers read and write the key and encoding response headers by method instead of by name.
 * Each accessor turns its HttpResponseHeader member into a header name with GetName, then uses Add
 * or the indexer.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Network.Http.Headers.Response
{
    public class HttpResponseHeaderCollection : HttpHeaderCollection
    {
        public static readonly HttpResponseHeaderCollection Empty =
            new HttpResponseHeaderCollection(Enumerable.Empty<HttpHeader>());

        /// <summary>
        /// A null sequence throws ArgumentNullException in the base constructor.
        /// </summary>
        public HttpResponseHeaderCollection(IEnumerable<HttpHeader> headers) : base(headers)
        {
        }

        public void SetResponseKey(string responseKey)
        {
            SetHeader(HttpResponseHeader.XResponseKey, responseKey);
        }

        public string GetResponseKey()
        {
            return GetHeader(HttpResponseHeader.XResponseKey);
        }

        public void SetResponseEncodingName(string encodingName)
        {
            SetHeader(HttpResponseHeader.XResponseEncoding, encodingName);
        }

        public string GetResponseEncodingName()
        {
            return GetHeader(HttpResponseHeader.XResponseEncoding);
        }

        /// <summary>
        /// Setting a header that already exists throws, because Add rejects duplicate names.
        /// </summary>
        private void SetHeader<T>(HttpResponseHeader headerType, T value)
        {
            string headerName = GetName(headerType);
            Add(headerName, value);
        }

        /// <summary>
        /// Returns null when the header is absent.
        /// </summary>
        private string GetHeader(HttpResponseHeader headerType)
        {
            string headerName = GetName(headerType);
            return this[headerName];
        }
    }
}
