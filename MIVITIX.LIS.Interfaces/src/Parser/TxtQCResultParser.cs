/*
 * Turns delimited QC text into result objects of any IQCResult type. The constructor builds a
 * lookup from QCProperty name to configured column header. Parse reads the first non-empty line as
 * the header and resolves each tagged property of T to a column index in CurrentMap. It then
 * yields one object per remaining line through SetProperties. Parse is an iterator, so CurrentMap
 * is rebuilt only when enumeration starts.
 */
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.LIS.Interfaces.Attributes;
using MIVITIX.LIS.Interfaces.InstrumentQCResultFormat;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MIVITIX.LIS.Interfaces.Parser
{
    public class TxtQCResultParser : IQCParser
    {
        public TxtQCResultParser(InstrumentParserConfiguration configuration)
        {
            MapProperties = MapProperty(configuration.MapList);

            // Each character becomes its own separator, so ",;" splits on either character.
            Separator = configuration.Separator.ToCharArray();
            IsColumnName = configuration.IsColumnName;
            EmptyResult = configuration.EmptyResult;
        }

        private char[] Separator
        {
            get;
            set;
        }

        private bool IsColumnName
        {
            get;
            set;
        }

        private string EmptyResult
        {
            get;
            set;
        }
        /// <summary>
        /// Keys are looked up in upper case, so names in the map list must be upper case to match.
        /// </summary>
        private Dictionary<string, string> MapProperties
        {
            get;
            set;
        }
        /// <summary>
        /// Maps a QCProperty name to its zero-based column index.
        /// </summary>
        public Dictionary<string, int> CurrentMap
        {
            get;
            set;
        }

        #region Internal Methods

        private T SetProperties<T>(string line)
            where T : IQCResult, new()
        {
            T result = new T();
            var splitResult = line.Split(this.Separator);

            foreach (var propertyName in this.CurrentMap.Keys)
            {
                // SingleOrDefault throws if two properties of T share a QCProperty name.
                var pr = typeof(T).GetProperties().Where(MivitixMonitorProperty => MivitixMonitorProperty.GetCustomAttribute(typeof(QCPropertyAttribute)) != null)
                    .SingleOrDefault(MivitixMonitorProperty => (MivitixMonitorProperty.GetCustomAttribute(typeof(QCPropertyAttribute)) as QCPropertyAttribute).Name == propertyName);

                try
                {
                    if (pr != null)
                    {
                        // A column index past the end of a short line throws. The catch then
                        // returns an object with no properties set.
                        pr.SetValue(result, splitResult[this.CurrentMap[propertyName]]);
                    }
                }
                catch (Exception)
                {
                    return new T();
                }
            }
            return result;
        }

        public IEnumerable<T> Parse<T>(string data)
            where T : IQCResult, new()
        {
            // Trimming '\r' accepts both CRLF and LF input, and blank lines are dropped.
            var lines = data.Split('\n').Select(line => line.TrimEnd('\r')).Where(line => line != string.Empty).ToList();
            // If no line is non-empty, this throws once enumeration begins.
            var headerLine = lines[0];

            var splitResults = headerLine.Split(Separator).ToList();
            this.CurrentMap = new Dictionary<string, int>();
            var props = typeof(T).GetProperties().Where(MivitixMonitorProperty => MivitixMonitorProperty.GetCustomAttribute(typeof(QCPropertyAttribute)) != null)
                .Select(
                    MivitixMonitorProperty => MivitixMonitorProperty.GetCustomAttribute(typeof(QCPropertyAttribute)) as QCPropertyAttribute)
                .Select(QCPropertyAttribute => QCPropertyAttribute.Name);

            foreach (var prop in props)
            {
                var propKey = prop;
                string header;

                // A property with no map entry is left out of CurrentMap and stays unset.
                MapProperties.TryGetValue(propKey.ToUpper(), out header);
                if (header != null)
                {
                    int index;
                    if (IsColumnName)
                    {
                        // Matching is case-insensitive, and a missing header gives -1.
                        index = splitResults.FindIndex(h => h.Equals(header, StringComparison.InvariantCultureIgnoreCase));
                    }
                    else
                    {
                        // Positions are 1-based, so "3" becomes index 2. Text that is not a number
                        // throws FormatException.
                        int tmpIndex = Int32.Parse(header);
                        index = tmpIndex - 1;
                    }
                    if (index >= 0)
                    {
                        this.CurrentMap.Add(propKey, index);
                    }
                }
            }

            // The first line is skipped even when columns are addressed by position.
            var data1 = lines.GetRange(1, lines.Count - 1);

            foreach (var line in data1)
            {
                yield return this.SetProperties<T>(line);
            }
        }

        public int GetLinesCount(string data)
        {
            // Counts raw pieces, including blank and header lines, so "a\nb\n" gives 3.
            return data.Split('\n').Length;
        }

        private Dictionary<string, string> MapProperty(string property)
        {
            Dictionary<string, string> tmpMapProperty = new Dictionary<string, string>();
            var tmpProps = property.Split('\n');
            var regexValue = AssemblyLoading.StringTable.ReadString(35);
            foreach (var line in tmpProps)
            {
                var match = System.Text.RegularExpressions.Regex.Match(line, regexValue);
                // Group 1 becomes the key and group 2 the value. Add throws on a repeated key.
                tmpMapProperty.Add(match.Groups[1].Value, match.Groups[2].Value);
            }
            return tmpMapProperty;
        }
        #endregion
    }
}
