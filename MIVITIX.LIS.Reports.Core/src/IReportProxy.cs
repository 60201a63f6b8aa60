/*
 * Wraps a report engine behind one interface: callers set display and link or image flags, feed
 * named data sources, string parameters and report or subreport definition streams, then render to
 * bytes by a format string or print by printer name, while SubreportProcessing lets handlers
 * supply data for each subreport.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace MIVITIX.LIS.Reports.Core
{
    public interface IReportProxy : IDisposable
    {
        bool EnableHyperlinks { get; set; }

        bool EnableExternalImages { get; set; }

        string DisplayName { get; set; }

        event EventHandler<IReportSubprocessingEventArgs> SubreportProcessing;

        byte[] Render(string format);

        void Print(string printerName);

        void AddDataSource(string dataSourceName, IEnumerable items);

        IEnumerable GetDataSource(string dataSourceName);

        /// <summary>
        /// Parameter values are strings here, whereas the builder's AddParameter accepts any
        /// object.
        /// </summary>
        void AddParameter(string parameterName, string parameterValue);

        void Clear();

        void SetReport(object localreport);

        void LoadReportDefinition(Stream definition);

        void LoadSubreportDefinition(string subreportName, Stream definition);
    }

    /// <summary>
    /// Given to SubreportProcessing handlers so they can read the subreport's parameters, each
    /// possibly holding several values, and attach its data sources.
    /// </summary>
    public interface IReportSubprocessingEventArgs
    {
        int ParametersCount { get; }

        IList<string> GetParameterValue(int index);  // all value for specific parameter

        string GetParameterValue(int index, int valueIndex); // single value of specific parameter (index) of the multiple values (valueIndex)

        /// <summary>
        /// The by-name overloads mirror the index-based ones above.
        /// </summary>
        IList<string> GetParameterValue(string name);

        string GetParameterValue(string name, int valueIndex);

        void AddDataSource(string dataSourceName, IEnumerable items);
    }
}
