using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Network.Http.Query
{
    /// <summary>
    /// The named values sent in the query string of a request, in the order they were added.
    /// </summary>
    public class QueryParameterCollection : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly List<KeyValuePair<string, string>> _parameters = new List<KeyValuePair<string, string>>();

        public void Add<T>(string name, T value)
        {
            if (name == null)
                throw new ArgumentNullException(nameof(name));

            _parameters.Add(new KeyValuePair<string, string>(name, value?.ToString()));
        }

        public override string ToString()
        {
            return string.Join("&", _parameters.Select(parameter =>
                Uri.EscapeDataString(parameter.Key) + "=" + Uri.EscapeDataString(parameter.Value ?? string.Empty)));
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
