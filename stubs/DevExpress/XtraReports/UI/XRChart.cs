// Stand-in for DevExpress.XtraReports.UI.XRChart (DevExpress not served): a report's chart keeps its series,
// template, legend, diagram and data (the XtraCharts types of this stand-in) as the code sets them; a report
// prints it as its series' names.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraCharts;

namespace DevExpress.XtraReports.UI
{
    public class XRChart : XRControl, ISupportInitialize
    {
        public SeriesCollection Series { get; } = new SeriesCollection();
        public Series[] SeriesSerializable { get => Series.ToArray(); set { Series.Clear(); foreach (var s in value ?? new Series[0]) Series.Add(s); } }
        public SeriesBase SeriesTemplate { get; } = new SeriesBase();
        public SeriesNameTemplate SeriesNameTemplate { get; } = new SeriesNameTemplate();
        public string SeriesDataMember { get; set; }
        public Legend Legend { get; } = new Legend();
        public Diagram Diagram { get; set; } = new XYDiagram();
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        internal override string PrintedText() => string.Join(", ", Series.Select(s => s.Name).Where(n => !string.IsNullOrEmpty(n)));
    }

    /// <summary>A chart series' data filter as report charts declare it.</summary>
    public class XRDataFilter : DataFilter
    {
        public XRDataFilter() { }
        public XRDataFilter(string columnName, string dataType, DataFilterCondition condition, object value) : base(columnName, dataType, condition, value) { }
    }
}
