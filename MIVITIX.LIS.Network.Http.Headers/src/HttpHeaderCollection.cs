/*
 * Keeps HTTP headers as an ordered list of name/value pairs with unique names. It also turns enum
 * members into header names for the request and response subclasses. Those subclasses pass an enum
 * member to GetName, which splits the member name before each capital letter and joins the pieces
 * with hyphens. They then use that name with Add or the indexer. All name matching is exact and
 * case-sensitive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MIVITIX.LIS.Network.Http.Headers.Request;
using MIVITIX.LIS.Network.Http.Headers.Response;

namespace MIVITIX.LIS.Network.Http.Headers
{
    public abstract class HttpHeaderCollection : IEnumerable<HttpHeader>
    {
        private readonly IList<HttpHeader> _headers;

        protected HttpHeaderCollection()
        {
            _headers = new List<HttpHeader>();
        }

        protected HttpHeaderCollection(IEnumerable<HttpHeader> headers)
        {
            // ToList copies the input, so later changes to the caller's sequence do not reach this
            // collection, and a null sequence throws.
            _headers = headers?.ToList() ?? throw new ArgumentNullException(nameof(headers));
        }

        /// <summary>
        /// Returns the value of the first header whose name matches exactly, or null when none
        /// does.
        /// </summary>
        public string this[string headerName] => _headers.FirstOrDefault(header => header.Name == headerName)?.Value;

        public void Add<T>(string name, T value)
        {
            if (name == null)
                throw new ArgumentNullException(nameof(name));

            var header = _headers.FirstOrDefault(c => c.Name == name);

            // The value is stored through ToString, and a null value is stored as null. An
            // existing name throws instead of being overwritten, so changing a value needs Delete
            // first.
            if (header == null)
            {
                header = new HttpHeader(name, value?.ToString());
                _headers.Add(header);
            }
            else
                throw new Exception($"{name} already exists");
        }

        public void Delete(string name)
        {
            if (name == null)
                throw new ArgumentNullException(nameof(name));

            var header = _headers.FirstOrDefault(c => c.Name == name);

            // Deleting a name that is absent does nothing.
            if (header == null)
                return;

            _headers.Remove(header);
        }

        protected string GetName(HttpResponseHeader headerType)
        {
            return GetName(headerType.ToString());
        }

        protected string GetName(HttpRequestHeader headerType)
        {
            return GetName(headerType.ToString());
        }

        private string GetName(string value)
        {
            return string.Join("-", SplitWords(value));
        }

        private string[] SplitWords(string input)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            return UpperCaseStartOfWord.Split(input);
        }

        /// <summary>
        /// The zero-width lookahead matches before each capital letter, so Split cuts the text
        /// there without dropping any characters.
        /// </summary>
        private readonly static Regex UpperCaseStartOfWord = new Regex("(?=[A-Z])");

        #region GenericEnumerator
        public IEnumerator<HttpHeader> GetEnumerator()
        {
            return _headers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
