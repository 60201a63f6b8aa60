/*
 * Writes objects of T as delimited text rows, one column per public property of T, in the order
 * reflection returns them. Header names are the property names split at capital letters. Each
 * value passes through the first formatter registered for its property type, or through ToString,
 * and is then quoted if it contains the separator or the quote string. Pooled strings at offsets 1
 * and 20 act as separator and quote. Output is sequential, so WriteHeaders must come before the
 * first row if a header is wanted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;

namespace MIVITIX.LIS.Export.Csv
{
    public class CsvWriter<T> : IDisposable, IWriter
    {
        private readonly StreamWriter _writer;
        /// <summary>
        /// Filled once by the private constructor; Close sets it to null, so any row written
        /// afterward fails.
        /// </summary>
        private List<string> _properties;
        /// <summary>
        /// A type may have several formatters, but FormatValue uses only the first one.
        /// </summary>
        private readonly IDictionary<Type, List<Func<object, string>>> _formatters;

        CsvWriter()
        {
            _properties = typeof(T).GetProperties().Select(p => p.Name).ToList();
            _formatters = new Dictionary<Type, List<Func<object, string>>>();
        }

        public CsvWriter(string path) : this()
        {
            _writer = new StreamWriter(path);
        }

        public CsvWriter(Stream stream) : this()
        {
            _writer = new StreamWriter(stream);
        }

        public void WriteRow(T element)
        {
            var line = FormatLine(element);
            _writer.WriteLine(line);
        }

        public void WriteRows(IEnumerable<T> elements)
        {
            foreach (var element in elements)
            {
                WriteRow(element);
            }
        }

        /// <summary>
        /// The key is exactly V and is matched against the declared property type, so a
        /// Func&lt;int, string&gt; is not applied to int? properties.
        /// </summary>
        public void AddFormatter<V>(Func<V, string> formatter)
        {
            if (!_formatters.ContainsKey(typeof(V)))
            {
                _formatters.Add(typeof(V), new List<Func<object, string>>());
            }
            _formatters[typeof(V)].Add((o) => formatter((V)o));
        }

        public void WriteHeaders()
        {
            string headers = string.Join(EmbeddedResources.StringPool.GetString(1), _properties.Select(FormatCamelCase));
            _writer.WriteLine(headers);
        }

        public void Close()
        {
            _writer.Close();
            _properties = null;
        }

        public void Flush()
        {
            _writer.Flush();
        }

        public void Dispose()
        {
            _writer.Dispose();
        }

        /// <summary>
        /// Looks each stored name up again with GetProperty for every row and joins the formatted
        /// values with the pooled separator.
        /// </summary>
        string FormatLine(T item)
        {
            var values = _properties
                .Select(typeof(T).GetProperty)
                .Select(p => {
                    if (p != null)
                    {
                        return FormatValue(p.PropertyType, p.GetValue(item));
                    }
                    return string.Empty;
                })
                .ToList();
            return string.Join(EmbeddedResources.StringPool.GetString(1), values);
        }

        string FormatValue(Type type, object value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            string returnValue = string.Empty;
            // A type that has a formatter list never falls back to ToString.
            if (_formatters.ContainsKey(type))
            {
                Func<object, string> formatter = _formatters[type].FirstOrDefault();

                if (formatter != null)
                {
                    returnValue = formatter(value);
                }
            }
            else
            {
                returnValue = value.ToString();
            }

            // Only string and DateTime? values are checked for the pooled prefix at offset 4; a
            // match is rewritten with format string 7.
            if (type == typeof(string) || type == typeof(DateTime?))
            {
                if (returnValue.StartsWith(EmbeddedResources.StringPool.GetString(4)))
                {
                    returnValue = string.Format(EmbeddedResources.StringPool.GetString(7), returnValue);
                }
            }

            // A value containing the separator or the quote string is wrapped in the quote string,
            // and each inner quote string is replaced with pooled string 23.
            if (returnValue.Contains(EmbeddedResources.StringPool.GetString(1)) || returnValue.Contains(EmbeddedResources.StringPool.GetString(20)))
            {
                returnValue = EmbeddedResources.StringPool.GetString(20) + returnValue.Replace(EmbeddedResources.StringPool.GetString(20), EmbeddedResources.StringPool.GetString(23)) + EmbeddedResources.StringPool.GetString(20);
            }

            return returnValue;
        }

        /// <summary>
        /// Inserts a space before each uppercase letter, then trims the leading one. "FirstName"
        /// becomes " First N" after i=5 (insert at 5+1), and ends as "First Name"; "ID" becomes "I
        /// D".
        /// </summary>
        public static string FormatCamelCase(string s)
        {
            var returnValue = new StringBuilder();
            var padding = 0;
            for (var i = 0; i < s.Length; i++)
            {
                returnValue.Append(s[i]);
                if (char.IsUpper(s[i]))
                {
                    returnValue.Insert(i + padding++, ' ');
                }
            }
            return returnValue.ToString().TrimStart();
        }
    }
}
